/*
 * Flood-fills with a breadth-first queue from the point where the mouse is released, writing the
 * new pixels through setPixel into the tool's buffer. A press arms or disarms the fill through
 * canFill, and the release reads that flag and runs the fill. The release then returns true so
 * DrawingSurface copies the buffer into the draw map. Moving the mouse and drawing the cursor do
 * nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Flood fill that turns the connected region of clear pixels at the release point into set
    /// pixels. A right click cancels it.
    /// </summary>
    class Fill : Tool
    {
        private Point startPoint;
        /// <summary>
        /// Set on every press and read on the next release; it starts false, so a release with no
        /// press in this tool fills nothing.
        /// </summary>
        private bool canFill = false;

        public Fill(bool[,] drawMap) : base(drawMap)
        {
        }

        /// <summary>
        /// Both branches return false, so a press never applies anything by itself; it only decides
        /// whether the coming release may fill.
        /// </summary>
        public override bool MouseDown(System.Drawing.Point p, MouseEventArgs e)          //right mouse button is cancel
        {
            if (e.Button != MouseButtons.Right)
            {
                canFill = true;
                return false;
            }
            else
            {
                canFill = false;
                return false;
            }
        }

        public override bool MouseUp(Point p)
        {
            if (canFill == true)
            {
                // The fill starts at the release cell, not the press cell, so dragging between the
                // two moves where the fill begins.
                startPoint = p;
                //flood fill
                fill(startPoint.X, startPoint.Y, false, true);
                // Returning true makes DrawingSurface apply the tool buffer that setPixel wrote
                // into.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returning false means dragging never changes the image with this tool.
        /// </summary>
        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            return false;
        }

        /// <summary>
        /// Left empty, so no cursor preview is drawn at the origin that OnPaint moves to the mouse
        /// cell.
        /// </summary>
        public override void drawTool(Graphics g, int pixelSize)
        {

        }

        /// <summary>
        /// sColor is the value to be replaced and dColor the value written; MouseUp passes false
        /// and true. The seed and its four direct neighbours are handled first, each checked
        /// against sColor, and the queue loop below spreads from them.
        /// </summary>
        private void fill(int x, int y, bool sColor, bool? dColor)
        {

            // Visited flags, indexed as y * width + x, so that no pixel is queued twice.
            bool[] visited = new bool[Program.width * Program.height];

            for (int i = 0; i < visited.Length; i++)
            {
                visited[i] = false;
            }

            // getPixel returns null outside the image, and null is treated as a border.
            if (getPixel(x, y) == sColor && getPixel(x, y) != null)
            {
                setPixel(x, y, dColor);
            }
            else
            {
                // A pixel that is already set (or outside) starts no fill.
                return;
            }

            Queue<Point> myQueue;

            myQueue = new Queue<Point>();

            bool? zwischen = getPixel(x + 1, y);
            Point zwischenp;

            // A neighbour is taken only if it holds sColor, is in range and does not already hold
            // dColor. For example, a seed at (5,5) with (6,5) clear queues (6,5) and marks it as
            // visited.
            if (zwischen == sColor && zwischen != null && zwischen != dColor)
            {
                zwischenp = new Point(x + 1, y);
                myQueue.Enqueue(zwischenp);
                // The flat index is y * width + x, so (x=3, y=2) gives 2 * width + 3.
                visited[(y) * Program.width + (x + 1)] = true;
                setPixel(x + 1, y, dColor);
            }

            zwischen = getPixel(x, y + 1);
            if (zwischen != sColor || zwischen == null || zwischen == dColor)
            {

            }
            else
            {
                zwischenp = new Point(x, y + 1);
                myQueue.Enqueue(zwischenp);
                visited[(y + 1) * Program.width + (x)] = true;
                setPixel(x, y + 1, dColor);
            }

            zwischen = getPixel(x - 1, y);
            if (zwischen != sColor || zwischen == null || zwischen == dColor)
            {

            }
            else
            {
                zwischenp = new Point(x - 1, y);
                myQueue.Enqueue(zwischenp);
                visited[(y) * Program.width + (x - 1)] = true;
                setPixel(x - 1, y, dColor);
            }

            zwischen = getPixel(x, y - 1);
            if (zwischen != sColor || zwischen == null || zwischen == dColor)
            {

            }
            else
            {
                zwischenp = new Point(x, y - 1);
                myQueue.Enqueue(zwischenp);
                visited[(y - 1) * Program.width + (x)] = true;
                setPixel(x, y - 1, dColor);
            }

            // Each pixel is marked as visited and set at the moment it is queued, not when it is
            // dequeued, so a pixel reached from two neighbours is queued only once.
            while (myQueue.Count > 0)
            {
                zwischenp = myQueue.Dequeue();
                // The parameters x and y are reused for the dequeued point, since their first
                // values are not needed after the seed step.
                x = zwischenp.X;
                y = zwischenp.Y;

                zwischen = getPixel(x + 1, y);
                // In the loop, only pixels already equal to dColor or out of range block the
                // spread; sColor is not checked again.
                if (zwischen == dColor || zwischen == null)
                {

                }
                else
                {
                    zwischenp = new Point(x + 1, y);
                    if (x >= 0 && visited[(y * Program.width + x + 1)] == false)
                    {
                        myQueue.Enqueue(zwischenp);
                        visited[(y) * Program.width + (x + 1)] = true;
                        setPixel(x + 1, y, dColor);
                    }
                }

                zwischen = getPixel(x, y + 1);
                if (zwischen == dColor || zwischen == null)
                {

                }
                else
                {
                    zwischenp = new Point(x, y + 1);
                    if (x >= 0 && visited[((y + 1) * Program.width + x)] == false)
                    {
                        myQueue.Enqueue(zwischenp);
                        visited[(y + 1) * Program.width + (x)] = true;
                        setPixel(x, y + 1, dColor);
                    }
                }

                zwischen = getPixel(x - 1, y);
                if (zwischen == dColor || zwischen == null)
                {

                }
                else
                {
                    zwischenp = new Point(x - 1, y);
                    if (x >= 0 && visited[(y * Program.width + x - 1)] == false)
                    {
                        myQueue.Enqueue(zwischenp);
                        visited[(y) * Program.width + (x - 1)] = true;
                        setPixel(x - 1, y, dColor);
                    }
                }

                zwischen = getPixel(x, y - 1);
                if (zwischen == dColor || zwischen == null)
                {

                }
                else
                {
                    zwischenp = new Point(x, y - 1);
                    // This upward check reads index (y - 1) * width + x, and the getPixel test
                    // before it must pass for that index to be read.
                    if (visited[((y - 1) * Program.width + x)] == false)
                    {
                        myQueue.Enqueue(zwischenp);
                        visited[(y - 1) * Program.width + (x)] = true;
                        setPixel(x, y - 1, dColor);
                    }
                }

            }
            // Replacing the array lets the large flag buffer be released as soon as the fill ends.
            visited = new bool[0];

        }
    }
}
