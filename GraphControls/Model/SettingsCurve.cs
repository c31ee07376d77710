/*
 * Serializable settings for a curve: both axis ranges default to 0..1, the selected mode name
 * defaults to "exponential", and each mode's own settings object is created with the instance so
 * none starts null.
 */
using System;
using System.Reflection;

namespace GraphControls.Model
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class SettingsCurve
    {
        public double curveMinX = 0;
        public double curveMinY = 0;
        public double curveMaxX = 1;
        public double curveMaxY = 1;
        public string curveMode = "exponential";

        public SettingsCustomCurveMode customCurveMode = new SettingsCustomCurveMode();
        public SettingsExponentialCurveMode exponentialCurveMode = new SettingsExponentialCurveMode();
        public SettingsExpressionCurveMode expressionCurveMode = new SettingsExpressionCurveMode();

        public SettingsCurve() { }

        /// <summary>
        /// Arguments come in the order minX, maxX, minY, maxY, not the field order.
        /// </summary>
        public SettingsCurve(double minX, double maxX, double minY, double maxY)
        {
            this.curveMinX = minX;
            this.curveMaxX = maxX;
            this.curveMinY = minY;
            this.curveMaxY = maxY;
        }
    }
}
