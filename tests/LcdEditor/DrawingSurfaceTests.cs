/*
 * Exercises the drawing surface end to end inside a real, shown form. A nested subclass turns grid
 * cell coordinates into the protected mouse, key and key-press events. Each test then checks the
 * bool DrawMap of the surface model and the last rectangle the BoundsChanged event reported. The
 * constructor wires that handler and shows the form before any input is sent, and Dispose tears
 * the form down again; xUnit builds a fresh instance for each Fact, so no state carries between
 * tests. The save and load tests answer the modal file dialog from a timer, because the key press
 * that opens it blocks until it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LCDDisplay64128kEditor;
using Xunit;

namespace LcdEditor.Tests
{
    /// <summary>
    /// Drives DrawingSurface in a shown form like a user: tools chosen by name, mouse on the grid
    /// cells, keys, and checks the image and the bounds it reports.
    /// </summary>
    public class DrawingSurfaceTests : IDisposable
    {
        // Raises the protected input events the way the message loop does.
        private class Surface : DrawingSurface
        {
            private static MouseEventArgs At(int x, int y, MouseButtons b = MouseButtons.Left)
            {
                // Maps cell (x, y) to the middle of an 8 by 8 pixel cell, so cell (3, 2) becomes
                // pixel (28, 20); the click count is 1 and the wheel delta 0.
                return new MouseEventArgs(b, 1, x * 8 + 4, y * 8 + 4, 0);
            }

            public void Down(int x, int y, MouseButtons b = MouseButtons.Left) { OnMouseDown(At(x, y, b)); }
            public void Hover(int x, int y) { OnMouseMove(At(x, y)); }
            public void Up(int x, int y, MouseButtons b = MouseButtons.Left) { OnMouseUp(At(x, y, b)); }

            /// <summary>
            /// The two Hover calls give move-driven tools more than one move event. With integer
            /// division, a drag from (0, 5) to (30, 20) passes (15, 12) on its way.
            /// </summary>
            public void Drag(int x, int y, int x2, int y2)
            {
                Down(x, y);
                Hover((x + x2) / 2, (y + y2) / 2);
                Hover(x2, y2);
                Up(x2, y2);
            }

            /// <summary>
            /// Down and Up on the same cell with no move in between, as a plain click.
            /// </summary>
            public void Press(int x, int y, MouseButtons b = MouseButtons.Left)
            {
                Down(x, y, b);
                Up(x, y, b);
            }

            /// <summary>
            /// Modifiers are OR-ed into one Keys value, as in Keys.Control | Keys.Z, so shortcuts
            /// reach the surface through OnKeyDown alone.
            /// </summary>
            public void Key(Keys k) { OnKeyDown(new KeyEventArgs(k)); }

            /// <summary>
            /// Raises only KeyPress, one per character, with no KeyDown or KeyUp, so typed text has
            /// to be taken from OnKeyPress.
            /// </summary>
            public void Type(string s)
            {
                foreach (char c in s)
                    OnKeyPress(new KeyPressEventArgs(c));
            }
        }

        private readonly Form form = new Form();
        private readonly Surface surface = new Surface();
        /// <summary>
        /// Keeps its old value when no event fires, so an assert on it checks the most recent
        /// report, whenever that came.
        /// </summary>
        private Rectangle bounds;

        public DrawingSurfaceTests()
        {
            form.Controls.Add(surface);
            // The handler only stores the rectangle; asserts read it after the action that should
            // have raised it.
            surface.BoundsChanged += r => bounds = r;
            form.Show();
            // Lets the pending show and layout messages run, so the surface has its handle and
            // size before input arrives.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Read afresh on every use, so it follows whatever array the model holds now, including
        /// after a load or a clear.
        /// </summary>
        private bool[,] Map { get { return surface.DrawingSurfaceModel.DrawMap; } }

        private int Count()
        {
            // Cast<bool> walks the two-dimensional array cell by cell; only the number of true
            // cells matters here.
            return Map.Cast<bool>().Count(b => b);
        }

        [Fact]
        public void EachToolDrawsAndTheBoundsFollow()
        {
            surface.SetSize(2);
            surface.Drag(2, 2, 20, 2);                          // Pinsel, 2 pixels wide
            // At size 2 the stroke from (2,2) to (20,2) covers (1,1) through (20,2). The extra
            // pixel goes up and left, so (21,2) and (2,3) stay clear.
            Assert.True(Map[1, 1] && Map[20, 2] && !Map[21, 2] && !Map[2, 3]);
            // Width and height are the difference of the extreme coordinates, not the pixel count.
            // Pixels 1..20 by 1..2 therefore give (1, 1, 19, 1).
            Assert.Equal(new Rectangle(1, 1, 19, 1), bounds);

            surface.SetTool("Line");
            surface.Drag(0, 10, 10, 20);
            Assert.True(Map[0, 10] && Map[5, 15] && Map[10, 20]);

            surface.SetTool("Rect");
            surface.Drag(30, 10, 40, 20);
            // Only the outline is drawn: corners and edge midpoints are set, while the inside
            // point (35,15) stays clear.
            Assert.True(Map[30, 10] && Map[40, 15] && Map[35, 20] && !Map[35, 15]);

            surface.SetTool("Fill");
            surface.Press(35, 15, MouseButtons.Right);          // right click cancels
            Assert.False(Map[35, 15]);
            // Pressing on the outline starts on a set pixel, so neither the inside nor the outside
            // gets filled.
            surface.Press(30, 15);                              // on a set pixel: nothing to fill
            Assert.False(Map[35, 15] || Map[29, 15]);
            surface.Press(35, 15);
            // The fill reaches the inner corners (31,11) and (39,19) and stops at the outline,
            // leaving (41,15) and (35,21) clear.
            Assert.True(Map[31, 11] && Map[39, 19] && !Map[41, 15] && !Map[35, 21]);

            surface.SetTool("Circle");
            surface.Drag(60, 30, 65, 30);
            // The drag length of 5 becomes the radius around the start point (60,30). The four
            // points 5 away on each axis are set, and the centre is not.
            Assert.True(Map[65, 30] && Map[55, 30] && Map[60, 25] && Map[60, 35] && !Map[60, 30]);
            // The bounds now cover everything drawn so far, from x 0 (the line) and y 1 (the
            // brush) to (65, 35), which gives width 65 and height 34.
            Assert.Equal(new Rectangle(0, 1, 65, 34), bounds);

            surface.SetTool("Eraser");
            // Size 2 over row 0, then size 3 over row 2, clears the brush stroke and the top of
            // the line. The fill inside the rectangle at (35,15) survives.
            surface.Drag(0, 0, 127, 0);
            surface.SetSize(3);
            surface.Drag(2, 2, 127, 2);
            Assert.False(Map[1, 1] || Map[20, 2] || Map[40, 3]);
            Assert.True(Map[35, 15]);

            surface.SetTool("Invert");
            int set = Count();
            surface.Press(100, 50);
            // Every pixel of the 128 by 64 map flips, so the new count is 8192 minus the old
            // count, and the bounds become the whole surface.
            Assert.Equal(128 * 64 - set, Count());
            Assert.Equal(new Rectangle(0, 0, 127, 63), bounds);
        }

        [Fact]
        public void ShapesPreviewInTheBufferUntilReleased()
        {
            surface.SetTool("Line");
            // While the button is held, the line lives only in a preview buffer. The preview
            // towards (10,10) leaves nothing behind, and DrawMap gets the final line only on
            // release.
            surface.Down(0, 10);
            surface.Hover(10, 10);
            Assert.False(Map[5, 10]);                           // previewed only
            surface.Hover(10, 20);
            surface.Up(10, 20);
            Assert.True(Map[5, 15] && !Map[5, 10]);
        }

        [Fact]
        public void UndoAndRedoWholeStrokesAndClearEmpties()
        {
            surface.Drag(0, 0, 30, 0);
            surface.Drag(0, 5, 30, 20);
            surface.Key(Keys.Control | Keys.Z);
            // The second stroke goes back as one step, leaving the 31 pixels of the first one,
            // columns 0 to 30 of row 0.
            Assert.Equal(31, Count());
            surface.Key(Keys.Control | Keys.Z);
            Assert.Equal(0, Count());
            surface.Key(Keys.Control | Keys.Z);                 // nothing left to undo
            // The extra undo on an empty history must do nothing, so these two redos bring back
            // both strokes.
            surface.Key(Keys.Control | Keys.Y);
            surface.Key(Keys.Control | Keys.Y);
            Assert.True(Map[0, 0] && Map[30, 20]);

            surface.Key(Keys.Control | Keys.Z);
            // Even a one-cell drag counts as a stroke and drops the redo entries, so the Control+Y
            // after it restores nothing.
            surface.Drag(50, 50, 50, 50);                       // a new stroke drops the redo history
            surface.Key(Keys.Control | Keys.Y);
            Assert.True(Map[50, 50] && !Map[30, 20]);

            surface.clearAll();
            Assert.Equal(0, Count());
            surface.Undo();                                     // clear cannot be undone
            Assert.Equal(0, Count());
        }

        // Answers the next file dialog with the path, as a user types it; the home folder is chosen
        // first, since the folder Mono's dialog remembers may be gone. An error box shown instead
        // is closed with the dialog, so the test fails instead of hanging.
        private static void Answer(string path)
        {
            // Ticks run on the UI thread inside the modal loop of the dialog that the key press
            // opens, polling every 500 ms.
            Timer timer = new Timer { Interval = 500 };
            bool answered = false;
            timer.Tick += (s, e) =>
            {
                // Only modal forms count: the file dialog, or a message box shown after it.
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
                // The first tick that finds a dialog answers it. Any later tick that still finds a
                // modal form closes it, so the blocked key handler returns and the asserts fail
                // instead of waiting.
                if (answered || open.Count == 0)
                {
                    open.ForEach(f => f.Close());
                    timer.Dispose();
                    return;
                }
                answered = true;
                Form dialog = open.Last();
                // The control that has focus when the dialog opens is taken as the file name box,
                // and it is read before the home folder is clicked.
                Control name = dialog.ActiveControl;
                // Searches one level below the dialog's top controls for the text Personal. Its
                // protected OnClick is raised by reflection because the control offers no public
                // click.
                Control home = dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.Text == "Personal");
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(home, new object[] { EventArgs.Empty });
                name.Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
                timer.Dispose();
            };
            timer.Start();
        }

        [Fact]
        public void SaveWritesAnRbiFileAndLoadReadsItBack()
        {
            // A fixed name in the temp folder, deleted first so that a file left there from before
            // cannot pass the size check.
            string path = Path.Combine(Path.GetTempPath(), "lcdeditor-test.rbi");
            File.Delete(path);
            // A one-cell drag sets the single pixel (1,2). The rectangle then reaches the last
            // column and row.
            surface.Drag(1, 2, 1, 2);
            surface.SetTool("Rect");
            surface.Drag(10, 9, 127, 63);
            // Clone copies the array, so the clearing that follows does not change the expected
            // image.
            bool[,] drawn = (bool[,])Map.Clone();

            Answer(path);
            surface.Key(Keys.Control | Keys.S);
            byte[] bytes = File.ReadAllBytes(path);
            // 1024 bytes hold the 128 by 64 bits. Column 1 starting at byte 8 means each column
            // takes 8 bytes for its 64 rows.
            Assert.Equal(1024, bytes.Length);
            Assert.Equal(4, bytes[8]);                          // column 1, row 2: byte 8, bit 2

            surface.clearAll();
            Answer(path);
            surface.Key(Keys.Control | Keys.L);
            Assert.Equal(drawn, Map);
            // The bounds are checked only after Refresh, so the report for the loaded image, (1,2)
            // to (127,63), is expected from the repaint.
            surface.Refresh();
            Assert.Equal(new Rectangle(1, 2, 126, 61), bounds);

            // A shorter file loads as far as it reaches.
            File.WriteAllBytes(path, new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 4 });
            // Only byte 8, bit 2 is set, so the load gives exactly pixel (1,2) and clears the rest
            // of the earlier image.
            Answer(path);
            surface.Key(Keys.Control | Keys.L);
            Assert.True(Map[1, 2]);
            Assert.Equal(1, Count());
            File.Delete(path);
        }

        [Fact]
        public void MovedSelectionStaysWhenAnotherToolIsChosen()
        {
            surface.Drag(2, 2, 5, 2);
            surface.Drag(2, 8, 5, 8);
            surface.SetTool("Select");
            // The selection from (1,1) to (6,3) holds the first stroke only.
            surface.Drag(1, 1, 6, 3);
            // Each arrow key moves the selection one cell: two right and one down puts the stroke
            // at columns 4 to 7 of row 3.
            surface.Key(Keys.Right);
            surface.Key(Keys.Right);
            surface.Key(Keys.Down);
            // This drag moves the selection two more rows, so the stroke ends on row 5.
            surface.Drag(6, 3, 6, 5);                           // drag inside the selection moves it
            // Choosing another tool commits the moved pixels, so the stroke is found only at its
            // new place.
            surface.SetTool("Pinsel");

            Assert.False(Map[2, 2] || Map[3, 2]);
            Assert.True(Map[4, 5] && Map[7, 5] && !Map[8, 5]);
            Assert.True(Map[2, 8] && Map[5, 8]);                // outside the selection, untouched
        }

        [Fact]
        public void TypedTextIsInTheImageAfterChoosingAnotherTool()
        {
            surface.SetTool("Text");
            // The click at (10,10) places where the text starts.
            surface.Press(10, 10);
            surface.Type("AB");
            Assert.Equal(0, Count());                           // still floating
            surface.SetTool("Pinsel");
            surface.Refresh();

            // Two glyphs set more than 20 pixels. The ranges leave room for the exact size and
            // spacing of the font.
            Assert.True(Count() > 20);
            Assert.InRange(bounds.X, 10, 12);
            Assert.InRange(bounds.Right, 18, 24);
            Assert.InRange(bounds.Y, 10, 14);
        }
    }
}
