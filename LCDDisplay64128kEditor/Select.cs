/*
 * A press inside the floating selection starts a move; any other press first puts down a floating
 * selection, then starts a new rectangle. Dragging grows the rectangle from the start point, and
 * release copies the covered pixels into copyMap and shows them with move(0,0). Moves by mouse or
 * arrow keys shift position and rebuild the overlay. Only pasteIfnotpasted writes the overlay back
 * into drawMap; clearCopyMap drops the selection and the overlay without writing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Drag a rectangle to select pixels, then move them with the mouse or the arrow keys. While
    /// the selection floats, the buffer clears its old place and shows it at the new one;
    /// pasteIfnotpasted writes that into the draw map.
    /// </summary>
    class Select : Tool
    {
        private Point startPoint;
        private Point movePoint;
        private Rectangle selection;            // the selected rectangle in draw map coordinates
        private Point position;                 // where the selection floats now
        private bool[,] copyMap;                // the selected pixels, null if none
        private bool isSelecting;
        private bool isMoving;

        public Select(bool[,] drawMap)
            : base(drawMap)
        {
        }

        public override bool MouseDown(Point p, MouseEventArgs e)
        {
            // The hit test uses the floating position, so a press on the moved copy grabs it
            // again.
            if (copyMap != null && new Rectangle(position, selection.Size).Contains(p))
            {
                isMoving = true;
                movePoint = p;
                return false;
            }

            // A press outside commits any floating selection before a new one starts, so moved
            // pixels are kept.
            pasteIfnotpasted();
            startPoint = p;
            selection = new Rectangle(p, new Size(1, 1));
            isSelecting = true;
            return false;
        }

        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            if (isSelecting == true)
            {
                // The +1 keeps both corner pixels in either drag direction: start (5,5) and mouse
                // (2,7) give X 2, Y 5, width 4, height 3.
                selection = Rectangle.FromLTRB(Math.Min(startPoint.X, p.X), Math.Min(startPoint.Y, p.Y),
                    Math.Max(startPoint.X, p.X) + 1, Math.Max(startPoint.Y, p.Y) + 1);
            }
            else if (isMoving == true)
            {
                // Moves by the delta since the last event, then takes this point as the new
                // reference.
                move(p.X - movePoint.X, p.Y - movePoint.Y);
                movePoint = p;
            }

            return false;
        }

        public override bool MouseUp(Point p)
        {
            if (isSelecting == true)
            {
                // Updates the rectangle with the release point even if no move event reported it.
                MouseMove(p, drawMap);
                isSelecting = false;

                // lift the selected pixels
                copyMap = new bool[selection.Width, selection.Height];
                for (int x = 0; x < selection.Width; x++)
                {
                    for (int y = 0; y < selection.Height; y++)
                    {
                        copyMap[x, y] = drawMap[selection.X + x, selection.Y + y];
                    }
                }
                // The copy starts at its source, so move(0,0) draws the overlay with nothing
                // visibly shifted.
                position = selection.Location;
                move(0, 0);
            }
            isMoving = false;

            return false;
        }

        public override void movingKeyPress(KeyEventArgs e)
        {
            if (copyMap == null)
                return;

            switch (e.KeyCode)
            {
                case Keys.Left: move(-1, 0); break;
                case Keys.Right: move(1, 0); break;
                case Keys.Up: move(0, -1); break;
                case Keys.Down: move(0, 1); break;
            }
        }

        private void move(int dx, int dy)
        {
            // position is a field, so Offset changes it in place rather than a copy of the Point
            // struct.
            position.Offset(dx, dy);
            Reset();
            // The overlay is rebuilt from copyMap: set pixels are cleared at the source first,
            // then drawn at position, so where both overlap the copy wins; unset pixels are
            // skipped and never erase what lies under the destination.
            for (int x = 0; x < selection.Width; x++)
            {
                for (int y = 0; y < selection.Height; y++)
                {
                    if (copyMap[x, y] == true)
                        setPixel(selection.X + x, selection.Y + y, (bool?)false);
                }
            }
            for (int x = 0; x < selection.Width; x++)
            {
                for (int y = 0; y < selection.Height; y++)
                {
                    if (copyMap[x, y] == true)
                        setPixel(position.X + x, position.Y + y, (bool?)true);
                }
            }
        }

        /// <summary>
        /// Put a floating selection down into the draw map.
        /// </summary>
        public void pasteIfnotpasted()
        {
            if (copyMap != null)
            {
                for (int x = 0; x < Program.width; x++)
                {
                    for (int y = 0; y < Program.height; y++)
                    {
                        // Cells the overlay left null keep their drawMap value.
                        if (DrawMap[x, y] != null)
                            drawMap[x, y] = (bool)DrawMap[x, y];
                    }
                }
            }
            // Also runs with no selection, resetting the overlay and both flags.
            clearCopyMap();
        }

        public override void clearCopyMap()
        {
            copyMap = null;
            isSelecting = false;
            isMoving = false;
            Reset();
        }

        public override void drawTool(Graphics g, int pixelSize)
        {
            if (isSelecting == true || copyMap != null)
            {
                Rectangle r = isSelecting ? selection : new Rectangle(position, selection.Size);
                g.ResetTransform();     // the selection is drawn where it is, not at the mouse
                using (Pen pen = new Pen(Color.Blue) { DashStyle = DashStyle.Dash })
                {
                    g.DrawRectangle(pen, r.X * pixelSize, r.Y * pixelSize, r.Width * pixelSize, r.Height * pixelSize);
                }
            }
        }
    }
}
