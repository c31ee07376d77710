using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Base of every tool. A tool either writes straight into the shared draw map it was built
    /// with (setPixel with a bool), or into its own buffer DrawMap (setPixel with a bool?), which
    /// DrawingSurface shows over the image and applies when a mouse call returns true.
    /// </summary>
    public abstract class Tool
    {
        protected bool[,] drawMap;                  // the shared draw map, null if not given
        private bool?[,] drawMapBuffer;             // null = not drawn
        protected int size = 1;                     // the pen size

        public Cursor Cursor = Cursors.Cross;

        public Tool()
        {
            drawMapBuffer = new bool?[Program.width, Program.height];
        }

        public Tool(bool[,] drawMap)
            : this()
        {
            this.drawMap = drawMap;
        }

        public bool?[,] DrawMap
        {
            get { return drawMapBuffer; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        // The returned value tells DrawingSurface to apply the buffer to the draw map.
        public abstract bool MouseDown(Point p, MouseEventArgs e);
        public abstract bool MouseUp(Point p);
        public abstract bool MouseMove(Point p, bool[,] drawMap);
        public abstract void drawTool(Graphics g, int pixelSize);

        public virtual void OnKeyPress(KeyPressEventArgs e)
        {
        }

        public virtual void movingKeyPress(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Forget the buffer, after it was applied.
        /// </summary>
        public virtual void Reset()
        {
            drawMapBuffer = new bool?[Program.width, Program.height];
        }

        public virtual void clearCopyMap()
        {
        }

        /// <summary>
        /// Set a pixel straight in the shared draw map; outside the image nothing happens.
        /// </summary>
        protected void setPixel(int x, int y, bool value)
        {
            if (x >= 0 && x < Program.width && y >= 0 && y < Program.height)
                drawMap[x, y] = value;
        }

        /// <summary>
        /// Set a pixel in the buffer; outside the image nothing happens.
        /// </summary>
        protected void setPixel(int x, int y, bool? value)
        {
            if (x >= 0 && x < Program.width && y >= 0 && y < Program.height)
                drawMapBuffer[x, y] = value;
        }

        /// <summary>
        /// The pixel as it is shown: the buffer over the draw map. Null outside the image.
        /// </summary>
        protected bool? getPixel(int x, int y)
        {
            if (x < 0 || x >= Program.width || y < 0 || y >= Program.height)
                return null;
            if (drawMapBuffer[x, y] != null)
                return drawMapBuffer[x, y];
            return drawMap != null && drawMap[x, y];
        }
    }
}
