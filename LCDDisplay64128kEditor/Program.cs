using System;
using System.Drawing;
using System.Windows.Forms;

namespace LCDDisplay64128kEditor
{
    static class Program
    {
        public const int width = 128;           // image width in pixels
        public const int height = 64;           // image height in pixels

        /// <summary>
        /// The main window: a tool bar for the tools, the pen size, undo, redo, clear, save and
        /// load, the drawing surface and the bounding rectangle of the drawing.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form form = new Form { Text = "LCD Display 128x64 Editor", FormBorderStyle = FormBorderStyle.FixedSingle };
            DrawingSurface surface = new DrawingSurface();
            ToolStrip bar = new ToolStrip { Dock = DockStyle.Top };
            StatusStrip status = new StatusStrip();
            ToolStripStatusLabel bounds = new ToolStripStatusLabel("Bounds:");

            foreach (string name in new[] { "Pinsel", "Line", "Rect", "Circle", "Fill", "Eraser", "Select", "Invert", "Text" })
                bar.Items.Add(name, null, (s, e) => surface.SetTool(((ToolStripItem)s).Text));
            ToolStripDropDownButton size = new ToolStripDropDownButton("Size");
            for (int i = 1; i <= 8; i++)
                size.DropDownItems.Add(i.ToString(), null, (s, e) => surface.SetSize(int.Parse(((ToolStripItem)s).Text)));
            bar.Items.Add(size);
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add("Undo", null, (s, e) => surface.Undo());
            bar.Items.Add("Redo", null, (s, e) => surface.Redo());
            bar.Items.Add("Clear", null, (s, e) => surface.clearAll());
            bar.Items.Add("Save", null, (s, e) => surface.save());
            bar.Items.Add("Load", null, (s, e) => surface.load());
            status.Items.Add(bounds);
            surface.BoundsChanged += rect => bounds.Text = "Bounds: " + rect;
            surface.PreviewKeyDown += (s, e) => e.IsInputKey = true;     // the arrow keys move a selection

            surface.Location = new Point(0, bar.Height);
            form.Controls.Add(surface);
            form.Controls.Add(bar);
            form.Controls.Add(status);
            form.ClientSize = new Size(surface.Width, bar.Height + surface.Height + status.Height);
            Application.Run(form);
        }
    }
}
