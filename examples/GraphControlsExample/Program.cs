/*
 * Loads a SettingsCurve from the XML file named by the first argument, or a built-in three-point
 * custom curve, into a GenericCurveControl. The bottom panel's button switches the diagram to the
 * expression mode only when SetExpression accepts the text, and the number box moves the value
 * marker. Closing the window prints the current settings as XML.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GraphControls.Model;
using GraphControls.View;

namespace GraphControlsExample
{
    /// <summary>
    /// Shows GenericCurveControl with a loaded SettingsCurve and prints what SaveCurveSettings returns
    /// (as XML) when the window closes. Usage: GraphControlsExample.exe [curve.xml]
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SettingsCurve));
            SettingsCurve settings;
            if (args.Length > 0)
            {
                // A missing file, or one that does not deserialize as a SettingsCurve, throws out
                // of Main before any window opens.
                using (FileStream stream = File.OpenRead(args[0]))
                {
                    settings = (SettingsCurve)serializer.Deserialize(stream);
                }
            }
            else
            {
                settings = new SettingsCurve(0, 100, 0, 1);
                settings.curveMode = "custom";
                settings.customCurveMode.points.Add(new PointF(0, 0));
                settings.customCurveMode.points.Add(new PointF(0.5f, 0.25f));
                settings.customCurveMode.points.Add(new PointF(1, 1));
            }

            Application.EnableVisualStyles();
            Form form = new Form { Text = "GraphControls example", ClientSize = new Size(600, 545) };
            GenericCurveControl curveControl = new GenericCurveControl { Dock = DockStyle.Fill };
            curveControl.LoadCurveSettings(settings);

            // The diagram's third mode has no tab: an expression box shows it.
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 55 };
            TextBox textBoxExpression = new TextBox { Text = "x*x", Width = 150 };
            Button buttonExpression = new Button { Text = "Show f(x)", AutoSize = true };
            NumericUpDown valueBox = new NumericUpDown { Minimum = -100000, Maximum = 100000, DecimalPlaces = 2 };
            Label labelError = new Label { AutoSize = true, ForeColor = Color.Red };
            buttonExpression.Click += (s, e) =>
            {
                // The diagram's constructor fills the "expression" key with an
                // ExpressionCurveControlMode, so this lookup and cast hold.
                ExpressionCurveControlMode mode = (ExpressionCurveControlMode)curveControl.Diagram.CurveModes["expression"];
                string error;
                // On failure CurrentMode stays as it was; in both cases the label takes the
                // returned error text, replacing any earlier message.
                if (mode.SetExpression(textBoxExpression.Text, out error))
                {
                    curveControl.Diagram.CurrentMode = mode;
                }
                labelError.Text = error;
            };
            // The number goes to Value unchanged, even outside MinX to MaxX, and Value's setter
            // repaints the diagram.
            valueBox.ValueChanged += (s, e) => curveControl.Diagram.Value = (double)valueBox.Value;
            panel.Controls.Add(new Label { Text = "f(x) =", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            panel.Controls.Add(textBoxExpression);
            panel.Controls.Add(buttonExpression);
            panel.Controls.Add(new Label { Text = "Value", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            panel.Controls.Add(valueBox);
            panel.Controls.Add(labelError);

            // Docking lays out the last-added control first, so the panel takes the bottom strip
            // and the filling curve control gets the rest.
            form.Controls.Add(curveControl);
            form.Controls.Add(panel);
            // Uses the serializer that reads the argument, so the printed XML can be saved and
            // passed back in.
            form.FormClosing += (s, e) => serializer.Serialize(Console.Out, curveControl.SaveCurveSettings());
            Application.Run(form);
        }
    }
}
