/*
 * Mouse down stamps the brush once at the press point and starts a stroke; each move while drawing
 * stamps a line from the last point to the new one, so fast moves leave no gaps, and mouse up ends
 * the stroke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Sets pixels along the mouse path with a square brush of the current size, writing straight
    /// into the shared draw map.
    /// </summary>
    class Pinsel : Tool
    {
        private Point startPoint;
        private bool isDrawing;

        public Pinsel(bool[,] drawMap)
            : base(drawMap)
        {
        }

        public override bool MouseDown(Point p, MouseEventArgs e)
        {
            startPoint = p;
            isDrawing = true;
            line(p, p);
            return false;
        }

        public override bool MouseUp(Point p)
        {
            isDrawing = false;
            return false;
        }

        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            if (isDrawing == true)
            {
                line(startPoint, p);
                startPoint = p;
            }

            return false;
        }

        private void line(Point a, Point b)
        {
            // One stamp per step along the longer axis, with positions rounded to even: (0,0) to
            // (4,2) gives 4 steps with centers (0,0), (1,0), (2,1), (3,2), (4,2); equal points
            // give a single stamp.
            int steps = Math.Max(Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
            for (int i = 0; i <= steps; i++)
            {
                int x = steps == 0 ? a.X : a.X + (int)Math.Round((b.X - a.X) * i / (double)steps);
                int y = steps == 0 ? a.Y : a.Y + (int)Math.Round((b.Y - a.Y) * i / (double)steps);
                // Offsets run from -(size/2) to size-size/2-1: -1..1 for size 3 and -2..1 for size
                // 4, so even sizes reach one pixel further up and left.
                for (int y3 = -(size / 2); y3 < size - (size / 2); y3++)       // square of pen size
                {
                    for (int x3 = -(size / 2); x3 < size - (size / 2); x3++)
                    {
                        setPixel(x + x3, y + y3, true);
                    }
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
