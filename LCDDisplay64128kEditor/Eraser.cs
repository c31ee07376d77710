/*
 * Clears pixels along the mouse path as squares of the tool's size. MouseDown clears one square
 * and starts a stroke, each MouseMove clears the line from the last point to the new one and moves
 * the start there, and MouseUp ends the stroke. Every handler returns false, so DrawingSurface
 * never commits an overlay for this tool, and cells are changed through setPixel instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    class Eraser : Tool
    {
        private Point startPoint;
        private Point endPoint;
        private bool isDrawing;

        public Eraser(bool[,] drawMap)
            : base(drawMap)
        {
        }

        public override bool MouseDown(System.Drawing.Point p, MouseEventArgs e)
        {
            startPoint = p;
            isDrawing = true;

            // A zero-length line clears one square at the press point, so a single click erases
            // without any movement.
            line(startPoint.X, startPoint.Y, startPoint.X, startPoint.Y, false, size);

            return false;
        }

        public override bool MouseUp(Point p)
        {
            if (isDrawing == true)
            {
                isDrawing = false;
            }

            return false;
        }

        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            if (isDrawing == true)
            {
                endPoint = p;

                line(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, false, size);

                startPoint = p;
            }

            return false;
        }

        /// <summary>
        /// Bresenham line: dx1/dy1 is the diagonal step and dx2/dy2 the straight step along the
        /// longer axis, and numerator starts at half the long span to round. From (0,0) to (4,2),
        /// longest is 4 and shortest is 2, and the squares land at (0,0), (1,1), (2,1), (3,2) and
        /// (4,2).
        /// </summary>
        private void line(int x, int y, int x2, int y2, bool value, int size)
        {
            int w = x2 - x;
            int h = y2 - y;

            int dx1 = 0;
            int dy1 = 0;
            int dx2 = 0;
            int dy2 = 0;

            if (w < 0)
            {
                dx1 = -1;
            }
            else if (w > 0)
            {
                dx1 = 1;
            }

            if (h < 0)
            {
                dy1 = -1;
            }
            else if (h > 0)
            {
                dy1 = 1;
            }

            if (w < 0)
            {
                dx2 = -1;
            }
            else if (w > 0)
            {
                dx2 = 1;
            }

            int longest = Math.Abs(w);     //bresenham alg
            int shortest = Math.Abs(h);

            if (longest <= shortest)
            {
                // When the vertical span is at least as long as the horizontal one, y becomes the
                // main axis and the straight step becomes vertical.
                longest = Math.Abs(h);
                shortest = Math.Abs(w);

                if (h < 0)
                {
                    dy2 = -1;
                }
                else if (h > 0)
                {
                    dy2 = 1;
                }

                dx2 = 0;
            }

            int numerator = longest >> 1;

            for (int i = 0; i <= longest; i++)
            {
                // A size of 3 covers offsets -1 to 1 and a size of 4 covers -2 to 1, so even sizes
                // reach one cell further up and to the left.
                for (int y3 = -(size / 2); y3 < size - (size / 2); y3++)             // make a square of pixels fill
                {                                                               // as a result this code will draw a square 
                    for (int x3 = -(size / 2); x3 < size - (size / 2); x3++)         // all pen size
                    {
                        setPixel(x + x3, y + y3, value);
                    }
                }
            
                numerator += shortest;

                if (numerator >= longest)
                {
                    numerator -= longest;
                    x += dx1;
                    y += dy1;
                }
                else
                {
                    x += dx2;
                    y += dy2;
                }
            }
        }

        public override void drawTool(Graphics g, int pixelSize)
        {
            // The outline matches the erased square; OnPaint has already moved the origin to the
            // cursor cell.
            g.DrawRectangle(Pens.Red,
                -(size / 2) * pixelSize, -(size / 2) * pixelSize, size * pixelSize, size * pixelSize);
        }
    }
}
