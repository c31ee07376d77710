using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Text tool: a click places the cursor, typed characters are drawn as pixels into the buffer
    /// until pasteNotPasted hands them over.
    /// </summary>
    class Font : Tool
    {
        private System.Drawing.Font font;
        private Bitmap textImage;               // the typed text, drawn black on white
        private Point cursor;                   // where the current line of text starts
        private string text = "";
        private float textWidth;                // width of the current line in pixels
        private StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();

        public Font()
        {
            // Throws when the font is not installed.
            font = new System.Drawing.Font(new FontFamily("DejaVu Sans Mono"), 10, GraphicsUnit.Pixel);
            textImage = new Bitmap(Program.width, Program.height);
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            Reset();
        }

        public override bool MouseDown(Point p, MouseEventArgs e)
        {
            cursor = p;
            text = "";
            textWidth = 0;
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

        public override void OnKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            using (Graphics g = Graphics.FromImage(textImage))
            {
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                g.DrawString(e.KeyChar.ToString(), font, Brushes.Black, cursor.X + textWidth, cursor.Y, format);
                text += e.KeyChar;
                textWidth = g.MeasureString(text, font, PointF.Empty, format).Width;
            }
            for (int x = 0; x < Program.width; x++)
            {
                for (int y = 0; y < Program.height; y++)
                {
                    if (textImage.GetPixel(x, y).GetBrightness() < 0.5f)
                        setPixel(x, y, (bool?)true);
                }
            }
        }

        /// <summary>
        /// Returns the typed pixels and clears them.
        /// </summary>
        public bool[,] pasteNotPasted()
        {
            bool[,] pixels = new bool[Program.width, Program.height];
            for (int x = 0; x < Program.width; x++)
            {
                for (int y = 0; y < Program.height; y++)
                {
                    pixels[x, y] = DrawMap[x, y] == true;
                }
            }
            Reset();
            return pixels;
        }

        public override void Reset()
        {
            base.Reset();
            text = "";
            textWidth = 0;
            using (Graphics g = Graphics.FromImage(textImage))
            {
                g.Clear(Color.White);
            }
        }

        public override void drawTool(Graphics g, int pixelSize)
        {
            g.ResetTransform();     // the text cursor is drawn where it is, not at the mouse
            int x = (int)(cursor.X + textWidth) * pixelSize;
            g.DrawLine(Pens.Red, x, cursor.Y * pixelSize, x, (cursor.Y + 10) * pixelSize);
        }
    }
}
