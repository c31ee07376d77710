/*
 * Draws a bar gauge for one float axis value inside a panel. SetValue stores the value and
 * invalidates the control only when the value changes, and that invalidation drives OnPaint to
 * redraw. OnPaint fills the interior, draws the value bar according to IsVertical and
 * PositiveOnly, then draws the border last.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
namespace RemoteInterface
{
    public class AxisValueControl : Panel
    {
	
	/// <summary>
	/// Drawn as a fraction of the available length and never clamped: 1 fills one half of a
	/// centered bar or all of a positive-only vertical bar.
	/// </summary>
	private float value = 0;
	
        private Brush fillBrush;
        private Brush borderBrush;
        private Brush normalValueBrush;
        private Brush overPowerBrush;
        private Brush overPowerMarginBrush;
	
        private Pen borderPen;
        private Pen valuePen;
        private bool isVertical = false;
        private bool positiveOnly = false;

        public AxisValueControl()
            : base()
        {
	
            // Double buffering composes each repaint off screen, which avoids flicker during
            // frequent value updates.
            this.DoubleBuffered = true;
            this.Size = new Size(120, 20);

            // Create pen and brush objects.
            fillBrush = new SolidBrush(Color.LightBlue);
            isVertical = false;
            normalValueBrush = new SolidBrush(Color.DarkBlue);

            overPowerBrush = new SolidBrush(Color.Red);
            borderBrush = new SolidBrush(Color.Black);
            overPowerMarginBrush = new HatchBrush(
                  HatchStyle.LightUpwardDiagonal, Color.LightBlue, Color.DarkRed);

            borderPen = new Pen(borderBrush, 2);
            valuePen = new Pen(normalValueBrush, 1);
        }


        public bool PositiveOnly{
            get{
                return positiveOnly;
            }set{
                positiveOnly =value;
            }
        }

        public bool IsVertical
        {
            get
            {
                return isVertical;
            }
            set
            {
                isVertical = value;
            }
        }

        /// <summary>
        /// Skipping equal values avoids needless repaints when the same reading arrives repeatedly.
        /// </summary>
        public void SetValue(float value)
        {
            if (this.value != value)
            {
                this.value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// OnPaint refills the whole interior on every paint, so erasing the background first would
        /// only add flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do not allow the background to be painted.
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            // This code assumes the control has been sized by some external entity.
            Graphics graphics = pe.Graphics;


            graphics.FillRectangle(fillBrush, 2, 2, this.Width - 4, this.Height - 4);
            if (!isVertical)
            {
                if (value >= 0)
                {
                    // Positive bars start at the center, computed with integer division: Width 120
                    // gives (118)/2 = 59, so value 0.5 draws 29.5 pixels rightward from x = 59.
                    graphics.FillRectangle(normalValueBrush, (this.Width - 2) / 2, 2, (this.Width - 2) / 2 * value, this.Height - 4);
                }
                else
                {
                    // Negating makes the width positive, and the bar ends at the center: value
                    // -0.5 gives w = 29.5 and x = 29.5.
                    float w = (this.Width - 2) / 2 * value * -1;
                    float x = (this.Width - 2) / 2 - w;
                    graphics.FillRectangle(normalValueBrush, x, 2, w, this.Height - 4);
                }
            }
            else
            {
                if (positiveOnly)
                {
                    // The bar grows up from the bottom edge: Height 100 and value 0.25 give h =
                    // 24, drawn from y = 74.
                    float h =  (this.Height - 4) * value;
                    graphics.FillRectangle(normalValueBrush, 2, 2 + this.Height -4 - h, this.Width - 4, h);
                }
                else
                {
                    // Signed values grow from the middle, upward when positive and downward when
                    // negative, as the horizontal bar grows from its middle.
                    float h = (this.Height - 2) / 2 * value;
                    if (value >= 0)
                    {
                        graphics.FillRectangle(normalValueBrush, 2, (this.Height - 2) / 2 - h, this.Width - 4, h);
                    }
                    else
                    {
                        graphics.FillRectangle(normalValueBrush, 2, (this.Height - 2) / 2, this.Width - 4, -h);
                    }
                }
            }
            // The border is drawn last so it sits over the edges of the fill and the bar.
            graphics.DrawRectangle(borderPen, 1, 1, this.Width - 2, this.Height - 2);
        }
    }
}
