using System;

namespace GraphControls.Util
{
    /// <summary>
    /// Math helpers for the curve modes.
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// How strongly a modifier of 1 (or -1) bends the curve.
        /// </summary>
        private const double CURVATURE = 5.0;

        /// <summary>
        /// Transforms a normalized (0-1) linear value onto an exponential curve from 0 to max.
        /// </summary>
        /// <param name="x">Normalized value (0-1).</param>
        /// <param name="modifier">0 is the straight line, positive values bend the curve down (slow start),
        /// negative values bend it up (fast start). The trackbar gives -1 to 1.</param>
        /// <param name="max">Value of the curve at x = 1.</param>
        /// <returns>The transformed value, 0 at x = 0 and max at x = 1.</returns>
        public static double TransformNormalizedLinearToExponential(double x, double modifier, double max)
        {
            if (modifier == 0)
            {
                return x * max;
            }
            double k = modifier * CURVATURE;
            return max * (Math.Exp(k * x) - 1) / (Math.Exp(k) - 1);
        }

        /// <summary>
        /// Limits a value to the range min..max.
        /// </summary>
        public static float limit(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}
