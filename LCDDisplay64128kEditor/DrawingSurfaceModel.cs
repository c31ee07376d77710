/*
 * Plain holder for the image and the bounds of its set pixels; the map is allocated at
 * Program.width by Program.height, and all bounds start at 0. DrawingSurface.locate fills in the
 * bounds: WidthA and WidthB are the leftmost and rightmost set columns, PixelHA and PixelHB the
 * top and bottom set rows, and HeightA and HeightB those rows divided by 8.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LCDDisplay64128kEditor
{
    public class DrawingSurfaceModel
    {
        private bool[,] drawMap;
        private int widthA;
        private int widthB;
        private int heightA;
        private int heightB;
        private int pixelHA;
        private int pixelHB;

        public DrawingSurfaceModel()
        {
            drawMap = new bool[Program.width, Program.height];
            widthA = 0;
            widthB = 0;
            heightA = 0;
            heightB = 0;

            pixelHA = 0;
            pixelHB = 0;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        // so that it will not show in the properties view.
        public bool[,] DrawMap
        {
            get { return drawMap; }
            // Replaces the array reference, so tools given the old array keep it;
            // DrawingSurface.changeSize rebuilds the tools after setting this.
            set { drawMap = value; }
        }

        public int HeightA
        {
            get { return heightA; }
            set { heightA = value; }
        }

        public int HeightB
        {
            get { return heightB; }
            set { heightB = value; }
        }

        public int WidthA
        {
            get { return widthA; }
            set { widthA = value; }
        }

        public int WidthB
        {
            get { return widthB; }
            set { widthB = value; }
        }

        public int PixelHA
        {
            get { return pixelHA; }
            set { pixelHA = value; }
        }

        public int PixelHB
        {
            get { return pixelHB; }
            set { pixelHB = value; }
        }
    }

}
