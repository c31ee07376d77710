using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphControls.Model
{
    /** Abstract interface that should be implemented by any Control Mode. */
    public abstract class AbstractCurveControlMode
    {
        protected View.GenericCurveDiagramControl mainControl;

        /// <summary>
        /// The mode keeps this control for its whole life and reads its current size and padding on
        /// every transform, so a resize takes effect without re-creating the mode.
        /// </summary>
        public AbstractCurveControlMode(View.GenericCurveDiagramControl mainControl)
        {
            this.mainControl = mainControl;
        }

        /// <summary>
        /// Handles Mouse Leave event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>True if the curve should be redrawn.</returns>
        public abstract bool MouseLeave(object sender, EventArgs e);

        /// <summary>
        /// Handles Mouse Move event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>True if the curve should be redrawn.</returns>
        public abstract bool MouseMove(object sender, MouseEventArgs e);

        /// <summary>
        /// Handles Mouse Up event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>True if the curve should be redrawn.</returns>
        public abstract bool MouseUp(object sender, MouseEventArgs e);

        /// <summary>
        /// Handles Mouse Down event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>True if the curve should be redrawn.</returns>
        public abstract bool MouseDown(object sender, MouseEventArgs e);

        /// <summary>
        /// Paints the diagram.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        public abstract void PaintDiagram(Graphics g);

        /// <summary>
        /// Paints the value indicator for the supplied value.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="value">The value.</param>
        public abstract void PaintValue(Graphics g, double value);

        /// <summary>
        /// Transforms a point in the control to a normalized (0-1:0-1) format.
        /// </summary>
        /// <param name="p">Point to transform.</param>
        /// <returns>Tranformed point.</returns>
        protected PointF transformToNormalized(Point p)
        {
            // The -1 makes the last pixel of the drawing area map to exactly 1. For example, Width
            // 110 with 5 px padding on each side gives w = 99, so a point at Left + 99 maps to 1.
            int w = mainControl.Width - mainControl.Padding.Horizontal - 1;
            int h = mainControl.Height - mainControl.Padding.Vertical - 1;
            float x = (p.X - (float)mainControl.Padding.Left) / w;
            // Y is not flipped here, so 0 is the top edge. transformFromNormalized flips Y, so the
            // two methods are not inverses on the Y axis.
            float y = (p.Y - (float)mainControl.Padding.Top) / h;
            // Points outside the padded area are clamped to the 0-1 range, so a mouse in the
            // padding still gives a valid point.
            x = x < 0 ? 0 : x > 1 ? 1 : x;
            y = y < 0 ? 0 : y > 1 ? 1 : y;
            return new PointF(x, y);
        }

        /// <summary>
        /// Transforms a normalized point to a point in the control.
        /// </summary>
        /// <param name="p">Normalized point.</param>
        /// <returns>Transformed point to the control.</returns>
        protected Point transformFromNormalized(PointF p)
        {
            int w = mainControl.Width - mainControl.Padding.Horizontal - 1;
            int h = mainControl.Height - mainControl.Padding.Vertical - 1;
            // Y is flipped so that 0 is drawn at the bottom of the area and 1 at the top. Casting
            // to int truncates toward zero.
            return new Point((int)(mainControl.Padding.Left + p.X * w),
                (int)(mainControl.Padding.Top + h * (1 - p.Y)));
        }

        /// <summary>
        /// Translates to a normalized point in the graphics object.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="p">Point to translate to.</param>
        protected void translateToPoint(Graphics g, PointF p)
        {
            int w = mainControl.Width - mainControl.Padding.Horizontal - 1;
            int h = mainControl.Height - mainControl.Padding.Vertical - 1;
            // This changes the transform of g and does not restore it, so later drawing on g is
            // offset by the same amount.
            g.TranslateTransform(mainControl.Padding.Left + w * p.X,
                mainControl.Padding.Top + h * (1 - p.Y));
        }

        /// <summary>
        /// Gets distance between the mouse point and a normalized (0-1:0-1) point.
        /// </summary>
        /// <param name="mousePoint">Mouse Point (in regular format)</param>
        /// <param name="p">Normalized point</param>
        /// <returns>Distance between the mouse point and the point.</returns>
        protected float getDistanceToPointF(Point mousePoint, PointF p)
        {
            // The mouse point comes back with Y measured from the top. It is compared against 1 -
            // p.Y so both values use the same orientation.
            PointF fPoint = transformToNormalized(mousePoint);
            float x = Math.Abs(p.X - fPoint.X);
            float y = Math.Abs(1 - p.Y - fPoint.Y);
            // This is the sum of the X and Y differences, not the straight-line distance. For
            // example, differences of 0.1 and 0.2 give 0.3.
            return x + y;
        }
    }
}
