using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GraphControls.Model;

namespace GraphControls.View
{
    /// <summary>
    /// Draws the frame and axis descriptions of a curve diagram and hands painting and mouse input to
    /// the active curve mode.
    /// </summary>
    public class GenericCurveDiagramControl : UserControl
    {
        private double minX = 0;
        private double maxX = 1;
        private double minY = 0;
        private double maxY = 1;
        private string descriptionMinX;
        private string descriptionMaxX;
        private string descriptionMinY;
        private string descriptionMaxY;
        private AbstractCurveControlMode currentMode;
        private double? value;

        private readonly Pen penFrame = new Pen(Brushes.Gray);

        public GenericCurveDiagramControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;

            // The keys are the Tags of GenericCurveControl's tab pages.
            CurveModes = new Dictionary<string, AbstractCurveControlMode>();
            CurveModes.Add("custom", new CustomCurveControlMode(this));
            CurveModes.Add("exponential", new ExponentialCurveControlMode(this));
            CurveModes.Add("expression", new ExpressionCurveControlMode(this));
            // The custom tab is the first one GenericCurveControl shows.
            currentMode = CurveModes["custom"];
        }

        /// <summary>
        /// Raised when a curve mode changed its curve.
        /// </summary>
        public event EventHandler CurveChanged;

        /// <summary>
        /// The curve modes by name: "custom", "exponential" and "expression".
        /// </summary>
        public Dictionary<string, AbstractCurveControlMode> CurveModes { get; private set; }

        /// <summary>
        /// The curve mode that is drawn and gets the mouse input.
        /// </summary>
        public AbstractCurveControlMode CurrentMode
        {
            get { return currentMode; }
            set
            {
                currentMode = value;
                Invalidate();
            }
        }

        public double MinX
        {
            get { return minX; }
            set { minX = value; Invalidate(); }
        }

        public double MaxX
        {
            get { return maxX; }
            set { maxX = value; Invalidate(); }
        }

        public double MinY
        {
            get { return minY; }
            set { minY = value; Invalidate(); }
        }

        public double MaxY
        {
            get { return maxY; }
            set { maxY = value; Invalidate(); }
        }

        /// <summary>
        /// Text at the start of the X axis; null shows MinX.
        /// </summary>
        public string DescriptionMinX
        {
            get { return descriptionMinX; }
            set { descriptionMinX = value; Invalidate(); }
        }

        public string DescriptionMaxX
        {
            get { return descriptionMaxX; }
            set { descriptionMaxX = value; Invalidate(); }
        }

        public string DescriptionMinY
        {
            get { return descriptionMinY; }
            set { descriptionMinY = value; Invalidate(); }
        }

        public string DescriptionMaxY
        {
            get { return descriptionMaxY; }
            set { descriptionMaxY = value; Invalidate(); }
        }

        /// <summary>
        /// Current input value (between MinX and MaxX), marked on the curve; null marks nothing.
        /// </summary>
        public double? Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public void FireCurveChanged()
        {
            CurveChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // Same area as the curve modes' transforms: the last pixel is at Left + w.
            int w = Width - Padding.Horizontal - 1;
            int h = Height - Padding.Vertical - 1;
            g.DrawRectangle(penFrame, Padding.Left, Padding.Top, w, h);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            g.DrawString(descriptionMinX ?? minX.ToString(), Font, Brushes.Black,
                new PointF(Padding.Left, Padding.Top + h + 3), format);
            format.Alignment = StringAlignment.Far;
            g.DrawString(descriptionMaxX ?? maxX.ToString(), Font, Brushes.Black,
                new PointF(Padding.Left + w, Padding.Top + h + 3), format);
            format.LineAlignment = StringAlignment.Far;
            g.DrawString(descriptionMinY ?? minY.ToString(), Font, Brushes.Black,
                new PointF(Padding.Left - 3, Padding.Top + h), format);
            format.LineAlignment = StringAlignment.Near;
            g.DrawString(descriptionMaxY ?? maxY.ToString(), Font, Brushes.Black,
                new PointF(Padding.Left - 3, Padding.Top), format);
            format.Dispose();

            if (currentMode == null)
            {
                return;
            }
            currentMode.PaintDiagram(g);
            // The modes translate g without restoring it.
            g.ResetTransform();
            if (value.HasValue)
            {
                currentMode.PaintValue(g, value.Value);
                g.ResetTransform();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (currentMode != null && currentMode.MouseDown(this, e))
            {
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (currentMode != null && currentMode.MouseUp(this, e))
            {
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (currentMode != null && currentMode.MouseMove(this, e))
            {
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (currentMode != null && currentMode.MouseLeave(this, e))
            {
                Invalidate();
            }
        }
    }
}
