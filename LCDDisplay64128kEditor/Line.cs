using System;
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Drag from the start point to preview the shape in the tool buffer; releasing the mouse
    /// applies it. Rect and Circle draw other shapes the same way.
    /// </summary>
    class Line : Tool
    {
        private Point startPoint;
        private bool isDrawing;

        public override bool MouseDown(Point p, MouseEventArgs e)
        {
            startPoint = p;
            isDrawing = true;
            Reset();
            shape(startPoint, p);
            return false;
        }

        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            if (isDrawing == true)
            {
                Reset();
                shape(startPoint, p);
            }

            return false;
        }

        public override bool MouseUp(Point p)
        {
            if (isDrawing == true)
            {
                isDrawing = false;
                Reset();
                shape(startPoint, p);
                return true;                // apply the buffer
            }

            return false;
        }

        protected virtual void shape(Point a, Point b)
        {
            int steps = Math.Max(Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
            for (int i = 0; i <= steps; i++)
            {
                dot(steps == 0 ? a.X : a.X + (int)Math.Round((b.X - a.X) * i / (double)steps),
                    steps == 0 ? a.Y : a.Y + (int)Math.Round((b.Y - a.Y) * i / (double)steps));
            }
        }

        /// <summary>
        /// A square of pen size into the buffer.
        /// </summary>
        protected void dot(int x, int y)
        {
            for (int y3 = -(size / 2); y3 < size - (size / 2); y3++)
            {
                for (int x3 = -(size / 2); x3 < size - (size / 2); x3++)
                {
                    setPixel(x + x3, y + y3, (bool?)true);
                }
            }
        }

        public override void drawTool(Graphics g, int pixelSize)
        {
            g.DrawRectangle(Pens.Red,
                -(size / 2) * pixelSize, -(size / 2) * pixelSize, size * pixelSize, size * pixelSize);
        }
    }
}
