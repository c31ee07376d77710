/*
 * Edits a grid of on/off pixels shown as 8-screen-pixel cells, keeping the image in a
 * DrawingSurfaceModel and passing mouse and key input to the current Tool. Tools either change the
 * model's map directly or fill a nullable overlay (the tool's DrawMap), which applyDrawBuffer
 * copies in when a handler returns true; OnPaint shows the overlay on top of the model. Each mouse
 * press first pushes a clone of the map on the undo stack, and undo, redo and load copy cells into
 * the existing array, so the array handed to tools in initialize stays the one in use. After
 * edits, locate recomputes the bounds of the set pixels and raises BoundsChanged, while save and
 * load pack the map into a 1024-byte raw file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    public class DrawingSurface : Panel
    {
        /// <summary>
        /// Every draw-map cell is this many screen pixels wide and high;
        /// transformToDrawMapCoordinates divides by it and initialize sizes the control with it.
        /// </summary>
        private const int pixelSize = 8;                    // the pixel size on screen              

        /// <summary>
        /// Holds the image and its bounds; it is created once and shared with the code generator
        /// and, through its DrawMap array, with the tools that take that array.
        /// </summary>
        private DrawingSurfaceModel drawSurfModel;
        private CodeGenerator codeGen;

        public delegate void RectangleDelegate(Rectangle rect);
        /// <summary>
        /// Raised by locate only when the bounds of the set pixels change, carrying
        /// GetBoundingRectangle's result.
        /// </summary>
        public event RectangleDelegate BoundsChanged;

        Range ranger = new Range();

        private bool[,] zwischenspeicherungDesDraws;


        //---------------------
        //Undo und Redo
        private bool[,] zwischenspeicher;
        /// <summary>
        /// Both stacks hold full clones of the draw map stored as Array. A mouse press pushes to
        /// undo and clears redo, Undo moves the current map to redo, and Redo moves it back to
        /// undo.
        /// </summary>
        Stack<Array> drawMapsUndoSaver = new Stack<Array>();
        Stack<Array> drawMapsRedoSaver = new Stack<Array>();
        /// <summary>
        /// Staging buffers: load decodes the file into loadSaver before copying it to the map, and
        /// save copies the map into saveSaver before encoding it.
        /// </summary>
        bool[,] loadSaver = new bool[Program.width, Program.height];
        bool[,] saveSaver = new bool[Program.width, Program.height];
        /// <summary>
        /// File image shared by save and load, in which each byte holds eight consecutive pixels of
        /// one column; save always writes all 1024 bytes.
        /// </summary>
        byte[] bytes = new byte[1024];


        //-------------------------------
        // Drawing objects
        private Pen penStrong = new Pen(Color.Red);
        private Pen penNormal = new Pen(Color.LightGray);
        private Brush blackBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Receives all mouse and key input; initialize sets it to Pinsel, and SetTool never
        /// replaces it with a null entry.
        /// </summary>
        Tool currentTool;
        //-------------------------------

        MouseButtons mouseButtonz;

        /// <summary>
        /// Kept in raw screen coordinates so that OnPaint can place the tool cursor on the cell
        /// under the mouse.
        /// </summary>
        private Point mouseLocation = new Point(0, 0);      // the current mouse position

        /// <summary>
        /// Tools keyed by name; the "Text" entry is null when its constructor threw.
        /// </summary>
        private Dictionary<string, Tool> tools;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingSurface"/> class.
        /// </summary>
        public DrawingSurface()
        {
            drawSurfModel = new DrawingSurfaceModel();
            codeGen = new CodeGenerator(drawSurfModel);
            
            // Sized from Program.width and Program.height, like the save and load buffers above.
            zwischenspeicherungDesDraws = new bool[Program.width, Program.height];

            // Reduce flickering while on screen drawings.
            this.DoubleBuffered = true;
            
            tools = new Dictionary<string, Tool>();

            // Needs drawSurfModel to be set first, because several tools receive its DrawMap
            // array.
            this.initialize();

            // Hook up events.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingSurface_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawingSurface_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawingSurface_MouseMove);

            // A Panel is not selectable by default; without this and TabStop the control could not
            // take focus and would get no KeyDown or KeyPress events.
            SetStyle(ControlStyles.Selectable, true);   // make control selectable
            TabStop = true;
            this.KeyPress += new KeyPressEventHandler(DrawingSurface_KeyPress);
            this.KeyDown += new KeyEventHandler(DrawingSurface_KeyDown);
        }

        private void DrawingSurface_KeyPress(object sender, KeyPressEventArgs e)
        {
            // No null check here, so currentTool must already be set; initialize guarantees this.
            currentTool.OnKeyPress(e);
            this.Invalidate();
        }

        /// <summary>
        /// Handles the Ctrl shortcuts first, then passes every key, whether or not it was a
        /// shortcut, to the tool's movingKeyPress, and then repaints.
        /// </summary>
        private void DrawingSurface_KeyDown(object sender, KeyEventArgs e)
        {
            // undo & redo control block
            if (e.Control == true && e.KeyCode == Keys.Z)
            {
                Undo();

            }
            else if (e.Control == true && e.KeyCode == Keys.Y)
            {
                Redo();
            }

            //save & load control block
            else if (e.Control == true && e.KeyCode == Keys.S)
            {
                save();
            }
            else if (e.Control == true && e.KeyCode == Keys.L)
            {
                load();
            }

            //arrow buttons
            currentTool.movingKeyPress(e);

            this.Invalidate();
        }

        /// <summary>
        /// Set the control size and register the tools.
        /// </summary>
        private void initialize()
        {
            //-------------------------------
            // Set control size
            this.Width = pixelSize * Program.width + 1;      // +1: besseres Bild
            this.Height = pixelSize * Program.height + 1;    // +1: besseres Bild
            //-------------------------------

            tools.Clear();

            // Add tools and their names as strings to the dictionary. 
            tools.Add("Pinsel", new Pinsel(this.drawSurfModel.DrawMap));
            // Tools that edit the map in place get the model's current DrawMap array, while Rect,
            // Line and Circle get none. The dictionary is cleared just above, so a second call
            // from changeSize does not make Add throw on duplicate keys.
            tools.Add("Rect", new Rect());
            tools.Add("Line", new Line());
            tools.Add("Circle", new Circle());
            tools.Add("Fill", new Fill(this.drawSurfModel.DrawMap));
            tools.Add("Eraser", new Eraser(this.drawSurfModel.DrawMap));
            tools.Add("Select", new Select(this.drawSurfModel.DrawMap));
            tools.Add("Invert", new Invert(drawSurfModel.DrawMap));

            //Font constructor can throw an exception so we better wrap it up
            Tool font;
            try
            {
                font = new Font();
                font.Cursor = Cursors.IBeam;
            }
            catch (Exception) { font = null; }

            // The null entry is still registered, so SetTool can tell a tool that failed to load
            // apart from a name that was never registered.
            tools.Add("Text", font);
            // Set the current tool by its key name.
            currentTool = tools["Pinsel"];
        }

        public void SetSize(int size)
        {
            // Sets the size on the current tool object only.
            currentTool.Size = size;
        }

        /// <summary>
        /// Switches tools by name after committing the outgoing tool's pending content. Select
        /// pastes itself, while the map returned by Text is merged by OR, so it can set pixels but
        /// never clear them. An unregistered name throws. A registered but null tool (Text after a
        /// failed constructor) shows a message and keeps the current tool, whose copy map has
        /// already been cleared.
        /// </summary>
        public void SetTool(string name)
        {
            if (tools.ContainsKey(name))
            {
                if (currentTool == tools["Select"])
                {
                    ((Select)currentTool).pasteIfnotpasted();
                }
                if (currentTool == tools["Text"])
                {
                    bool[,] zwischen = ((Font)currentTool).pasteNotPasted();
                    for (int i = 0; i < Program.width; i++)
                    {
                        for (int j = 0; j < Program.height; j++)
                        {
                            if (zwischen[i, j] == true)
                                this.drawSurfModel.DrawMap[i, j] = true;
                        }
                    }
                }
                currentTool.clearCopyMap();
                this.Focus();        // set focus on this control
                if (tools[name] != null)
                {
                    currentTool = tools[name];

                    // set cursor
                    this.Cursor = currentTool.Cursor;
                }
                else
                {
                    string message = "The tool " + name + " is missing!";
                    MessageBox.Show(message, "SetTool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
                throw new Exception("The tool name is not registered in the 'tools' list.");
        }

        /// <summary>
        /// Compute the draw map coordinate from the mouse location,
        /// using the applied zoom value.
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        private Point transformToDrawMapCoordinates(Point mouseLocation)
        {            
            // Integer division maps a screen pixel to its cell, so (19, 42) gives (2, 5). C#
            // division truncates toward zero, so a small negative such as -5 gives 0, and the
            // clamp below catches the remaining out-of-range values.
            int drawMapCoordX = mouseLocation.X / DrawingSurface.pixelSize;
            int drawMapCoordY = mouseLocation.Y / DrawingSurface.pixelSize;

            // avoid overflows
            drawMapCoordX = drawMapCoordX < 0 ? 0 : drawMapCoordX > Program.width - 1 ? Program.width - 1 : drawMapCoordX;
            drawMapCoordY = drawMapCoordY < 0 ? 0 : drawMapCoordY > Program.height - 1 ? Program.height - 1 : drawMapCoordY;

            return new Point(drawMapCoordX, drawMapCoordY);
        }

        /// <summary>
        /// Apply the drawing to the draw map.
        /// </summary>
        private void applyDrawBuffer()
        {
            // if there are unapplied drawing on the current drawSurface
            if (currentTool != null)
            {
                // travel through the drawMapBuffer, 
                for (int y = 0; y < Program.height; y++)
                {
                    for (int x = 0; x < Program.width; x++)
                    {
                        // if the current pixel is overdrawn,
                        // by the drawMapBuffer pixel
                        if (currentTool.DrawMap[x, y] != null)
                        {
                            // The tool's DrawMap is an overlay of nullable cells in which null
                            // means untouched. Only cells the tool set, to true or to false,
                            // overwrite the model, so a committed overlay can erase as well as
                            // draw.
                            this.drawSurfModel.DrawMap[x, y] = (bool)currentTool.DrawMap[x, y];
                        }
                    }
                }

                // finished drawing, so reset the tool so it will not draw again
                currentTool.Reset();
            }

            // Each commit ends by refreshing the bounds, which may raise BoundsChanged.
            this.locate();
        }

        /// <summary>
        /// the event that occurs when the mouse moves.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawingSurface_MouseMove(object sender, MouseEventArgs e)
        {
            // Stored raw; OnPaint converts it again to place the tool cursor.
            this.mouseLocation = e.Location;
            Point newPoint = transformToDrawMapCoordinates(e.Location);

            // forward the mouse move call to the current tool           
            if (currentTool != null)
            {
                // The tool gets the model's map and returns true when its overlay should be
                // committed now. Tools that write the map themselves, such as Eraser, return
                // false.
                bool applyToDrawMap = currentTool.MouseMove(newPoint, this.drawSurfModel.DrawMap);
                if (applyToDrawMap)
                    applyDrawBuffer();

                this.Invalidate();
            }
        }

        /// <summary>
        /// the event that occurs when a mouse-button released.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawingSurface_MouseUp(object sender, MouseEventArgs e)
        {
            Point dest = transformToDrawMapCoordinates(e.Location);


            // forward the mouse move call to the current tool           
            if (currentTool != null)
            {
                // A true result commits the tool's overlay into the model.
                bool applyDrawBuffer = currentTool.MouseUp(dest);
                if (applyDrawBuffer)
                    this.applyDrawBuffer();

                this.Invalidate();
            }

            this.locate();
        }

        /// <summary>
        /// the event that occurs when a mouse-button pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void DrawingSurface_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();        // set focus on this control
            Point dest = transformToDrawMapCoordinates(e.Location);

            this.mouseButtonz = e.Button;

            // forward the mouse move call to the current tool            
            if (currentTool != null)
            {
                // The snapshot is taken before the tool touches the map, so one Undo restores the
                // state from before this press and any drag that follows it. A new edit also
                // empties the redo history.
                this.pushToUndo();
                this.drawMapsRedoSaver.Clear();

                bool drwBuffer = currentTool.MouseDown(dest, e);
                if (drwBuffer)
                {
                    this.applyDrawBuffer();
                }

                this.Invalidate();
            }
            this.locate();
        }

        /// <summary>
        /// the event that forces the image to be drawn again.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            // Draw horizontal lines
            for (int i = 0; i <= Program.height; i++)
            {
                int currentYPos = pixelSize * i;
                Pen currentDrawPen = penNormal;

                // make bold lines every new height
                if (i % 8 == 0)
                    currentDrawPen = penStrong;

                // Every eighth row boundary uses the red pen, marking the 8-row bands that locate
                // reports as HeightA and HeightB.
                g.DrawLine(currentDrawPen, 0, currentYPos, pixelSize * Program.width, currentYPos);
            }

            // Draw vertical lines
            for (int i = 0; i <= Program.width; i++)
            {
                int currentXPos = pixelSize * i;
                Pen currentDrawPen = penNormal;

                // Vertical lines all use the light pen and run from y 0 down to a fixed 512 screen
                // pixels.
                g.DrawLine(currentDrawPen, currentXPos, 0, currentXPos, 512);
            }

            // fill up all current draw map pixels
            for (int y = 0; y < Program.height; y++)
            {
                for (int x = 0; x < Program.width; x++)
                {
                    bool fillPixel = false;         // to fill or not to fill 
                    // if the tool is NOT null, then
                    // the draw map is not null
                    // check the current tool' draw map
                    // else it is,
                    // we strongly rely on the current draw map here
                    if (currentTool != null && currentTool.DrawMap[x, y] != null)
                    {
                        // A non-null overlay cell wins over the model, so a tool's preview can
                        // show a pixel as cleared as well as set before it is committed.
                        fillPixel = (bool)currentTool.DrawMap[x, y];
                    }
                    else
                    {
                        fillPixel = drawSurfModel.DrawMap[x, y];
                    }

                    if (fillPixel)
                    {
                        // Each cell is filled one pixel in from its grid lines and pixelSize - 1
                        // wide. Cell (2, 5), for example, fills 7x7 pixels starting at (17, 41),
                        // so the grid stays visible.
                        g.FillRectangle(blackBrush,
                            x * pixelSize + 1, y * pixelSize + 1, pixelSize - 1, pixelSize - 1);
                    }

                }
            }

            // attach the mouse curser to the corrent drawing location
            Point dest = transformToDrawMapCoordinates(mouseLocation);
            // Moves the origin to the top-left corner of the cell under the mouse, so each tool
            // draws its cursor relative to (0, 0) in screen pixels.
            g.TranslateTransform(dest.X * DrawingSurface.pixelSize, dest.Y * DrawingSurface.pixelSize);


            // forward the redraw call to the current tool            
            if (currentTool != null)
            {
                currentTool.drawTool(g, pixelSize);
            }

            // Bounds are also recomputed on every repaint.
            this.locate();
        }

        //redo methodu

        public void Redo()
        {
            
            //eğer redo stackinde en az bir aksiyon olduğuna eminsek:
            if (this.drawMapsRedoSaver.Count() != 0)
            {
                // The current map goes onto the undo stack before the redo state is copied in, so
                // Undo can step back again. Cells are copied one by one instead of swapping the
                // array, which keeps the array object the tools were given.
                this.zwischenspeicher = (bool[,])drawMapsRedoSaver.Pop();
                this.pushToUndo();
                for (int i = 0; i < Program.width; i++)
                {
                    for (int j = 0; j < Program.height; j++)
                    {
                        this.drawSurfModel.DrawMap[i, j] = this.zwischenspeicher[i, j];
                    }
                }
                this.Invalidate();
            }

            this.locate();

        }


        //undo methodu

        public void Undo()
        {

            //eğer undo stackinde en az bir aksiyon olduğuna eminsek:
            if (this.drawMapsUndoSaver.Count != 0)
            {
                this.zwischenspeicher = (bool[,])drawMapsUndoSaver.Pop();
                // A clone of the current map goes to redo before the popped snapshot overwrites it
                // cell by cell.
                drawMapsRedoSaver.Push((bool[,])this.drawSurfModel.DrawMap.Clone());
                for (int i = 0; i < Program.width; i++)
                {
                    for (int j = 0; j < Program.height; j++)
                    {
                        this.drawSurfModel.DrawMap[i, j] = this.zwischenspeicher[i, j];
                    }
                }
                this.Invalidate();
            }

            this.locate();

        }

        


        /// <summary>
        /// Writes the map to a .rbi file of 1024 bytes. Pixel (i, j) gets bit address height * i +
        /// j, so the rows of a column are consecutive bits and the lowest row of each group of
        /// eight lands in bit 0. With a height of 64, pixel (1, 3) has address 67, which is byte 8,
        /// bit 3, value 8. A pending Select paste is committed first so it is included.
        /// </summary>
        public void save()
        {
            if (currentTool == tools["Select"])
            {
                ((Select)currentTool).pasteIfnotpasted();
            }
            // The map is copied out before the modal dialog opens, so the saved image is the one
            // from this moment.
            for (int i = 0; i < Program.width; i++)
            {
                for (int j = 0; j < Program.height; j++)
                {
                    saveSaver[i, j] = this.drawSurfModel.DrawMap[i, j];
                }
            }

            SaveFileDialog save = new SaveFileDialog();
            save.CheckPathExists = true;
            save.Filter = "Raw Binary Image|*.rbi";
            save.AddExtension = true;
            DialogResult result = save.ShowDialog();
            // Cancel or an empty name writes nothing; FileMode.Create replaces an existing file of
            // the same name.
            if (result == DialogResult.OK && save.FileName != null && save.FileName != "")
            {
                FileStream file = new FileStream(save.FileName, FileMode.Create, FileAccess.Write);
                // Sums the values of the set bits for the byte being built.
                uint Buffer = 0;
                for (int i = 0; i < Program.width; i++)
                {
                    for (int j = 0; j < Program.height; j++)
                    {
                        uint adress = (uint)(Program.height * i + j);
                        uint index = adress / 8;                  //which byte
                        uint ust = adress % 8;                     //which bit
                        uint isValue = (uint)Math.Pow(2, ust);

                        //----------------------
                        if (saveSaver[i, j] == true)
                        {
                            Buffer += isValue;
                        }

                        //---------------------
                        if (isValue == 128)
                        {
                            // The byte is stored once its bit 7 has been added, and the sum
                            // restarts for the next byte.
                            bytes[index] = Convert.ToByte(Buffer);
                            Buffer = 0;
                        }

                    }
                }
                try
                {
                    // All 1024 bytes are written, whatever part of them the map filled. A write
                    // error is logged and shown, and the file is still closed afterwards.
                    file.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception caught in process: {0}", e.ToString());
                    MessageBox.Show(e.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                file.Close();
            }
        }

        /// <summary>
        /// Reads a file into the map using the same bit layout as save, where bit k of a byte
        /// becomes row j + k of its column. Any file is accepted. The map is replaced cell by cell,
        /// and undo and redo are emptied, so Ctrl+Z cannot return to the image from before the
        /// load.
        /// </summary>
        public void load()
        {

            if (currentTool == tools["Select"])
            {
                ((Select)currentTool).pasteIfnotpasted();
            }

            OpenFileDialog open = new OpenFileDialog();
            open.CheckFileExists = true;
            open.Filter = "Raw Binary Image|*.rbi|Any File|*.*";
            DialogResult result = open.ShowDialog();
            if (result == DialogResult.OK && open.FileName != null && open.FileName != "")
            {


                // The file is copied into the 1024-byte image; a shorter file leaves the rest clear.
                byte[] fileBytes = File.ReadAllBytes(open.FileName);
                Array.Clear(bytes, 0, bytes.Length);
                Array.Copy(fileBytes, bytes, Math.Min(fileBytes.Length, bytes.Length));

                //------------------------
                int wert = 0;             //byte'dan okunan değer 
                for (int i = 0; i < Program.width; i++)
                {
                    // j += 7 followed by j++ advances one byte (eight rows) per pass, and the
                    // inner loop handles rows j to j + 7.
                    for (int j = 0; j < Program.height; j += 7, j++)
                    {
                        int k2 = 0;
                        for (int k = 7; k >= 0; k--)            //one byte oku
                        {
                            // k2 counts up from 0 while k counts down. When the address reaches
                            // the first bit of a byte (address % 8 == 0), the whole byte is loaded
                            // into wert.
                            uint adress = (uint)(Program.height * i + j + k2);
                            uint index = adress / 8;                  //which byte
                            uint ust = adress % 8;                     //which bit
                            uint isValue = (uint)Math.Pow(2, ust);
                            int z = (int)Math.Pow(2, k);
                            if (isValue == 1)           //her baytın 1. bitine geldiğinde o baytı okuyor ve değeri "wert" değişkenine atıyor
                            {
                                wert = Convert.ToInt32(bytes[index]);
                            }

                            //----------------------
                            if (wert >= z)
                            {
                                // Bits are removed from highest to lowest by subtracting powers of
                                // two. A byte of 5 sets rows j + 2 and j and clears the other six.
                                wert = wert - z;
                                this.loadSaver[i, j + k] = true;
                            }
                            else
                            {
                                this.loadSaver[i, j + k] = false;
                            }
                            k2++;
                        }
                    }
                }
                // Copied in place so that the array held by the tools stays current.
                for (int j = 0; j < Program.height; j++)
                {
                    for (int i = 0; i < Program.width; i++)
                    {
                        this.drawSurfModel.DrawMap[i, j] = this.loadSaver[i, j];
                    }
                }
                this.Invalidate();
                // The shared buffer is zeroed after load.
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = 0;
                }

                // Earlier snapshots are dropped, so undo cannot go back past the load.
                drawMapsRedoSaver.Clear();
                drawMapsUndoSaver.Clear();
            }
        }


        /// <summary>
        /// X and Y are the leftmost set column and the top set row, from the values stored by the
        /// last locate. Width and height are differences of the outer values, so set pixels at (3,
        /// 10) and (7, 20) give (3, 10, 4, 10), and a single pixel gives a 0x0 rectangle.
        /// </summary>
        public Rectangle GetBoundingRectangle()
        {
            return new Rectangle(
                drawSurfModel.WidthA,
                drawSurfModel.PixelHA,
                drawSurfModel.WidthB - drawSurfModel.WidthA,
                drawSurfModel.PixelHB - drawSurfModel.PixelHA);
        }

        /// <summary>
        /// Scans the model map four times to find the top set row, the bottom set row, and the
        /// leftmost and rightmost set columns. HeightA and HeightB are those rows divided by 8, so
        /// row 10 is band 1. An empty map yields all zeros. The model is updated and BoundsChanged
        /// raised only when some value differs, so the frequent calls from OnPaint and the mouse
        /// handlers fire nothing when the bounds stay put.
        /// </summary>
        public void locate()
        {

            int wa = 0;
            int wb = 0;
            int ha = 0;
            int hb = 0;

            int pha = 0;
            int phb = 0;

            for (int j = 0; j < Program.height; j++)
            {
                for (int i = 0; i < Program.width; i++)
                {
                    if (drawSurfModel.DrawMap[i, j] == true)
                    {
                        ha = j / 8;
                        pha = j;
                        j = Program.height;     //break for i and j
                        i = Program.width;
                    }
                }
            }

            for (int j = Program.height - 1; j >= 0; j--)
            {
                for (int i = Program.width - 1; i >= 0; i--)
                {
                    if (drawSurfModel.DrawMap[i, j] == true)
                    {
                        hb = j / 8;
                        phb = j;
                        j = -1;     //break for i and j
                        i = -1;
                    }
                }
            }

            for (int i = 0; i < Program.width; i++)
            {
                for (int j = 0; j < Program.height; j++)
                {
                    if (drawSurfModel.DrawMap[i, j] == true)
                    {
                        wa = i;
                        i = Program.width;      //break for i and j
                        j = Program.height;
                    }
                }
            }

            for (int i = Program.width - 1; i >= 0; i--)
            {
                for (int j = Program.height - 1; j >= 0; j--)
                {
                    if (drawSurfModel.DrawMap[i, j] == true)
                    {
                        wb = i;
                        i = -1;     //break for i and j
                        j = -1;
                    }
                }
            }

            if (wa != drawSurfModel.WidthA || wb != drawSurfModel.WidthB ||
                ha != drawSurfModel.HeightA || hb != drawSurfModel.HeightB ||
                pha != drawSurfModel.PixelHA || drawSurfModel.PixelHB != phb)
            {
                // values changed
                drawSurfModel.WidthA = wa;
                drawSurfModel.WidthB = wb;
                drawSurfModel.HeightA = ha;
                drawSurfModel.HeightB = hb;

                drawSurfModel.PixelHA = pha;
                drawSurfModel.PixelHB = phb;

                if (BoundsChanged != null)
                {
                    BoundsChanged(this.GetBoundingRectangle());
                }
            }
        }

        /// <summary>
        /// Clears every pixel and empties both history stacks, so a clear cannot be undone. Before
        /// the wipe, the pending Select or Text paste is taken the same way as in SetTool.
        /// </summary>
        public void clearAll()
        {
            bool[,] zwischen = new bool[Program.width, Program.height];
            if (currentTool == tools["Select"])
            {
                ((Select)currentTool).pasteIfnotpasted();
            }
            if (currentTool == tools["Text"])
            {
                zwischen = ((Font)currentTool).pasteNotPasted();
                for (int i = 0; i < Program.width; i++)
                {
                    for (int j = 0; j < Program.height; j++)
                    {
                        if (zwischen[i, j] == true)
                            this.drawSurfModel.DrawMap[i, j] = true;
                    }
                }
            }
            for (int i = 0; i < Program.width; i++)
            {
                for (int j = 0; j < Program.height; j++)
                {
                    this.drawSurfModel.DrawMap[i, j] = false;
                }
            }
            this.drawMapsUndoSaver.Clear();
            this.drawMapsRedoSaver.Clear();
            this.Invalidate();
        }


        /// <summary>
        /// Clone makes a separate array of values, so later edits to the live map leave the
        /// snapshot unchanged.
        /// </summary>
        public void pushToUndo()        //undo stackine pushlama
        {
            this.drawMapsUndoSaver.Push((bool[,])this.drawSurfModel.DrawMap.Clone());
        }


        /// <summary>
        /// Replaces the map with a new array of the given size, then rebuilds the tools so the ones
        /// that take the map get the new array. History is emptied because old snapshots have the
        /// old shape. initialize sizes the control from Program.width and Program.height, not from
        /// these arguments.
        /// </summary>
        public void changeSize(int width, int height)
        {
            this.drawSurfModel.DrawMap = new bool[width, height];
            drawMapsRedoSaver.Clear();
            drawMapsUndoSaver.Clear();
            initialize();
            this.Invalidate();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawingSurface
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ResumeLayout(false);

        }
        public DrawingSurfaceModel DrawingSurfaceModel
        {
            get { return drawSurfModel; }
        }
    }
}
