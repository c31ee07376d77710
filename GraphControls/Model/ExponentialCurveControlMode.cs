/*
 * Keeps a 100-point sampled copy of an exponential curve in normalized 0–1 space and draws it as a
 * polyline on the owning control. The points are rebuilt from the modifier through
 * Util.MathUtils.TransformNormalizedLinearToExponential on construction and on each Modifier
 * change, and every rebuild calls FireCurveChanged and Invalidate on the control. All mouse
 * handlers do nothing and return false, so the curve cannot be edited with the mouse. PaintValue
 * maps a value from the control's MinX..MaxX range to normalized x, computes y with the same
 * transform and marks it with a red dot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphControls.Model
{
    /// <summary>
    /// Exponential curve mode.
    /// </summary>
    public class ExponentialCurveControlMode : AbstractCurveControlMode
    {
        /// <summary>
        /// 100 normalized control points for representing the curve.
        /// </summary>
        private readonly PointF[] controlPoints;
        /// <summary>
        /// Current exponential modifier setting.
        /// </summary>
        private double modifier;

        /// <summary>
        /// Exponential curve pen.
        /// </summary>
        private readonly Pen penBlack = new Pen(Brushes.Black);

        public ExponentialCurveControlMode(View.GenericCurveDiagramControl mainControl) : base(mainControl)
        {
            modifier = 0.0;
            controlPoints = new PointF[100];
            // mainControl is already set by the base constructor, so updatePoints can notify and
            // invalidate it here.
            updatePoints();
        }

        /// <summary>
        /// Current exponential modifier setting.
        /// </summary>
        public double Modifier
        {
            get => modifier;
            set
            {
                modifier = value;
                updatePoints();
            }
        }

        /// <summary>
        /// Updates the control points based on the exponential settings.
        /// </summary>
        private void updatePoints()
        {
            for (int i = 0; i < controlPoints.Length; i++)
            {
                // Dividing by Length - 1 (99) puts the first sample at x = 0 and the last at
                // exactly x = 1; for example i = 33 gives x ≈ 0.333.
                controlPoints[i] = new PointF((float)i / (controlPoints.Length - 1),
                    (float)Util.MathUtils.TransformNormalizedLinearToExponential((float)i / (controlPoints.Length - 1),
                    modifier, 1));
            }

            mainControl.FireCurveChanged();
            mainControl.Invalidate();
        }

        public override bool MouseLeave(object sender, EventArgs e)
        {
            return false;
        }

        public override bool MouseMove(object sender, MouseEventArgs e)
        {
            return false;
        }

        public override bool MouseUp(object sender, MouseEventArgs e)
        {
            return false;
        }

        public override bool MouseDown(object sender, MouseEventArgs e)
        {
            return false;
        }

        public override void PaintDiagram(Graphics g)
        {
            // Stops one short so each point pairs with the next: 100 points give 99 line segments.
            for (int i = 0; i < controlPoints.Length - 1; i++)
            {
                PointF p = controlPoints[i];
                PointF p2 = controlPoints[i + 1];
                Point adjustedP = transformFromNormalized(p);
                Point adjustedP2 = transformFromNormalized(p2);
                g.DrawLine(penBlack, adjustedP, adjustedP2);
            }
        }

        public override void PaintValue(Graphics g, double value)
        {
            float adjustedX;
            // Values outside the range are clamped to the edges; with MinX 0 and MaxX 10, a value
            // of 2.5 gives x = 0.25. When MinX equals MaxX every value takes one of the first two
            // branches, so the division is never reached with a zero span.
            if (value <= mainControl.MinX)
            {
                adjustedX = 0;
            }
            else if (value >= mainControl.MaxX)
            {
                adjustedX = 1;
            }
            else
            {
                adjustedX = (float)((value - mainControl.MinX) / (mainControl.MaxX - mainControl.MinX));
            }
            float adjustedY = (float)Util.MathUtils.TransformNormalizedLinearToExponential(adjustedX, modifier, 1);

            PointF p = new PointF(adjustedX, adjustedY);
            // The dot is drawn relative to the translated origin, so an 11-pixel box starting at
            // -5,-5 is centred on the point.
            translateToPoint(g, p);
            g.FillEllipse(Brushes.Red, -5, -5, 11, 11);
        }
    }
}
