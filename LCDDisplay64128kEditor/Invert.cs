/*
 * On mouse down it walks the whole Program.width by Program.height map and sets each pixel,
 * through setPixel, to the opposite of its value in drawMap; moves and releases do nothing and no
 * cursor is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// A click inverts every pixel of the shared draw map.
    /// </summary>
    class Invert : Tool
    {
        public Invert(bool[,] drawMap)
            : base(drawMap)
        {
        }

        public override bool MouseDown(Point p, MouseEventArgs e)
        {
            for (int x = 0; x < Program.width; x++)
            {
                for (int y = 0; y < Program.height; y++)
                {
                    setPixel(x, y, !drawMap[x, y]);
                }
            }

            return false;
        }

        public override bool MouseUp(Point p)
        {
            return false;
        }

        public override bool MouseMove(Point p, bool[,] drawMap)
        {
            return false;
        }

        public override void drawTool(Graphics g, int pixelSize)
        {
        }
    }
}
