/*
 * Hosts a GenericCurveControl in a shown 600 by 480 form, reaches its private child controls by
 * reflection and plays mouse input on its diagram by invoking the protected On handlers at pixels
 * computed from normalized curve points. Results are read back through SaveCurveSettings and the
 * diagram's properties, or by rendering the diagram to a bitmap and looking for dark or red pixels
 * near where a point should be drawn. Each test gets a fresh form and control from the
 * constructor, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GraphControls.Model;
using GraphControls.Util;
using GraphControls.View;
using Xunit;

namespace GraphControls.Tests
{
    /// <summary>
    /// Drives GenericCurveControl in a shown form like a user: buttons, tabs, trackbar, range boxes
    /// and mouse input on the diagram.
    /// </summary>
    public class GenericCurveControlTests : IDisposable
    {
        private readonly Form form = new Form { ClientSize = new Size(600, 480) };
        private readonly GenericCurveControl control = new GenericCurveControl();

        public GenericCurveControlTests()
        {
            form.Controls.Add(control);
            form.Show();
            // Handles the messages queued by showing, so the form is laid out before tests read
            // the diagram's size or render it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Field<T>(string name)
        {
            // A wrong field name makes GetField return null, so the test fails with a
            // NullReferenceException.
            return (T)typeof(GenericCurveControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        // Pixel of a normalized point, as the curve modes map it.
        private Point Pixel(float x, float y)
        {
            GenericCurveDiagramControl d = control.Diagram;
            // One pixel less than the inner size, so x = 1 lands on the last column; for a width
            // of 200 with padding 10 on each side w is 179, and x = 0.5 gives 10 + 89.5, rounded
            // to 100.
            int w = d.Width - d.Padding.Horizontal - 1;
            int h = d.Height - d.Padding.Vertical - 1;
            // Y is flipped: y = 1 is the top row inside the padding and y = 0 the bottom one.
            return new Point((int)Math.Round(d.Padding.Left + x * w), (int)Math.Round(d.Padding.Top + h * (1 - y)));
        }

        // Raises a mouse event on the diagram the way the message loop does.
        private void Mouse(string name, float x, float y)
        {
            Point p = Pixel(x, y);
            MethodInfo m = typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance);
            // The left button is reported on moves as well, so a move between down and up acts as
            // a drag; moves carry zero clicks, downs and ups one.
            m.Invoke(control.Diagram, new object[] { new MouseEventArgs(MouseButtons.Left, name == "MouseMove" ? 0 : 1, p.X, p.Y, 0) });
        }

        private void Click(float x, float y)
        {
            Mouse("MouseMove", x, y);
            Mouse("MouseDown", x, y);
            Mouse("MouseUp", x, y);
        }

        private void Drag(float x1, float y1, float x2, float y2)
        {
            Mouse("MouseMove", x1, y1);
            Mouse("MouseDown", x1, y1);
            // A move halfway gives the diagram an intermediate position before the end point.
            Mouse("MouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse("MouseMove", x2, y2);
            Mouse("MouseUp", x2, y2);
        }

        private Bitmap Render()
        {
            Bitmap b = new Bitmap(control.Diagram.Width, control.Diagram.Height);
            control.Diagram.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            return b;
        }

        // True if a pixel near the normalized point matches (within 3 px).
        private bool Near(Bitmap b, float x, float y, Func<Color, bool> match)
        {
            Point p = Pixel(x, y);
            // GetPixel throws for points within 3 px of the bitmap's edge, so checks are made only
            // at points well inside.
            for (int dx = -3; dx <= 3; dx++)
                for (int dy = -3; dy <= 3; dy++)
                    if (match(b.GetPixel(p.X + dx, p.Y + dy)))
                        return true;
            return false;
        }

        /// <summary>
        /// Dark enough for the curve line, while excluding the background and the red value marker.
        /// </summary>
        private static bool Black(Color c) => c.R < 100 && c.G < 100 && c.B < 100;

        private static void AssertPoint(float x, float y, PointF p)
        {
            Assert.InRange(p.X, x - 0.01f, x + 0.01f);
            Assert.InRange(p.Y, y - 0.01f, y + 0.01f);
        }

        [Fact]
        public void CustomCurve_AddMoveRemoveClear_AreSaved()
        {
            // Switching mode through the property, as the tab would.
            control.CurveMode = "custom";
            // Add is the button checked at start.
            Click(0.5f, 0.2f);
            // A second click without moving adds no point on top of it.
            Mouse("MouseDown", 0.5f, 0.2f);
            List<PointF> points = control.SaveCurveSettings().customCurveMode.points;
            // The two end points plus the one just added, which sorts between them at index 1.
            Assert.Equal(3, points.Count);
            AssertPoint(0.5f, 0.2f, points[1]);

            // Listeners hear of the point where the drag ends.
            PointF reported = PointF.Empty;
            // Reads points[1] when the event fires; as the test reads it, the list from
            // SaveCurveSettings is the one the drag changes, so no new save is needed.
            control.Diagram.CurveChanged += (s, e) => reported = points[1];
            Field<RadioButton>("radioButtonMove").Checked = true;
            // Starts on the point added above and ends at (0.3, 0.8).
            Drag(0.5f, 0.2f, 0.3f, 0.8f);
            AssertPoint(0.3f, 0.8f, points[1]);
            AssertPoint(0.3f, 0.8f, reported);
            // An end point keeps its X.
            Drag(1f, 1f, 0.6f, 0.4f);
            // Dragged from (1, 1) towards (0.6, 0.4), the end point keeps x = 1 and takes only y =
            // 0.4.
            AssertPoint(1f, 0.4f, points[2]);

            // Remove deletes an inner point only.
            Field<RadioButton>("radioButtonRemove").Checked = true;
            // Clicking the start point removes nothing; the next click removes the inner point at
            // (0.3, 0.8), leaving two.
            Click(0f, 0f);
            Click(0.3f, 0.8f);
            points = control.SaveCurveSettings().customCurveMode.points;
            Assert.Equal(2, points.Count);

            Field<RadioButton>("radioButtonAdd").Checked = true;
            Click(0.2f, 0.5f);
            Click(0.7f, 0.5f);
            Assert.Equal(4, control.SaveCurveSettings().customCurveMode.points.Count);
            // Clear keeps only the end points, with their current heights: the right one stays at
            // the 0.4 set by the drag.
            Field<Button>("buttonClear").PerformClick();
            points = control.SaveCurveSettings().customCurveMode.points;
            Assert.Equal(2, points.Count);
            AssertPoint(0f, 0f, points[0]);
            AssertPoint(1f, 0.4f, points[1]);
        }

        [Fact]
        public void Exponential_TrackBarBendsCurve_AndModifierIsSaved()
        {
            control.CurveMode = "exponential";
            Assert.IsType<ExponentialCurveControlMode>(control.Diagram.CurrentMode);
            using (Bitmap straight = Render())
            {
                // With the modifier still 0 the curve is the straight line through (0.5, 0.5).
                Assert.True(Near(straight, 0.5f, 0.5f, Black));
            }

            // The track bar is in hundredths: 50 gives modifier 0.5, and elsewhere -25 matches
            // -0.25.
            Field<TrackBar>("trackBar1").Value = 50;
            SettingsCurve saved = control.SaveCurveSettings();
            Assert.Equal("exponential", saved.curveMode);
            Assert.Equal(0.5, saved.exponentialCurveMode.modifier);

            control.Diagram.Value = 0.75;
            // Expected heights come from the same transform the mode draws with; at x = 0.5 with
            // modifier 0.5 the result is below 0.45, so the line has left (0.5, 0.5).
            float y = (float)MathUtils.TransformNormalizedLinearToExponential(0.5, 0.5, 1);
            float valueY = (float)MathUtils.TransformNormalizedLinearToExponential(0.75, 0.5, 1);
            using (Bitmap bent = Render())
            {
                // The bent curve has moved away from the straight line's midpoint.
                Assert.False(Near(bent, 0.5f, 0.5f, Black));
                Assert.True(Near(bent, 0.5f, y, Black));
                // The current value is marked on the curve.
                Assert.Equal(Color.FromArgb(255, 0, 0), bent.GetPixel(Pixel(0.75f, valueY).X, Pixel(0.75f, valueY).Y));
            }
        }

        [Fact]
        public void MathUtils_ExponentialKeepsEnds_AndBendsToEitherSide()
        {
            // Modifier 0 leaves a value unchanged, and the third argument scales the result, so
            // inputs 0 and 1 map to 0 and 5 for every modifier.
            Assert.Equal(0.3, MathUtils.TransformNormalizedLinearToExponential(0.3, 0, 1), 6);
            foreach (double modifier in new[] { -1.0, -0.3, 0.3, 1.0 })
            {
                Assert.Equal(0, MathUtils.TransformNormalizedLinearToExponential(0, modifier, 5), 6);
                Assert.Equal(5, MathUtils.TransformNormalizedLinearToExponential(1, modifier, 5), 6);
            }
            // Positive starts slow (below the line), negative starts fast (above it).
            Assert.InRange(MathUtils.TransformNormalizedLinearToExponential(0.5, 0.5, 1), 0, 0.45);
            // A negative modifier lifts the midpoint above the line: 0.5 maps to at least 0.55.
            Assert.InRange(MathUtils.TransformNormalizedLinearToExponential(0.5, -0.5, 1), 0.55, 1);
            // Limit clamps into [0, 1] from either side.
            Assert.Equal(1f, MathUtils.limit(3f, 0f, 1f));
            Assert.Equal(0f, MathUtils.limit(-3f, 0f, 1f));
        }

        [Fact]
        public void RangeBoxes_SetDiagramRanges_AndLoadRestoresSavedCurve()
        {
            Field<TextBox>("textBoxMaxX").Text = "200";
            // Setting Text alone changes MaxX, with no separate confirmation.
            Assert.Equal(200, control.Diagram.MaxX);
            // Text that does not parse leaves the range.
            Field<TextBox>("textBoxMaxX").Text = "-";
            // A text that does not parse as a number keeps the last valid range.
            Assert.Equal(200, control.Diagram.MaxX);

            // The four arguments become MinX, MaxX, MinY and MaxY, as checked below.
            SettingsCurve settings = new SettingsCurve(-10, 10, 2, 5);
            settings.curveMode = "custom";
            settings.exponentialCurveMode.modifier = -0.25;
            settings.customCurveMode.points = new List<PointF> { new PointF(0, 0.5f), new PointF(0.4f, 0.1f), new PointF(1, 0.9f) };
            control.LoadCurveSettings(settings);

            GenericCurveDiagramControl d = control.Diagram;
            Assert.Equal(new[] { -10.0, 10, 2, 5 }, new[] { d.MinX, d.MaxX, d.MinY, d.MaxY });
            Assert.Equal("custom", control.CurveMode);
            Assert.Same(d.CurveModes["custom"], d.CurrentMode);
            Assert.Equal(-0.25, ((ExponentialCurveControlMode)d.CurveModes["exponential"]).Modifier);
            // Loading sets the track bar from the modifier: -0.25 becomes -25.
            Assert.Equal(-25, Field<TrackBar>("trackBar1").Value);

            SettingsCurve saved = control.SaveCurveSettings();
            Assert.Equal("custom", saved.curveMode);
            Assert.Equal(-0.25, saved.exponentialCurveMode.modifier);
            // PointF equality is exact, so the points must come back without any change of value.
            Assert.Equal(new[] { new PointF(0, 0.5f), new PointF(0.4f, 0.1f), new PointF(1, 0.9f) }, saved.customCurveMode.points);
        }

        [Fact]
        public void Expression_DrawsCurve_AndBrokenExpressionGivesCompilerMessage()
        {
            ExpressionCurveControlMode mode = (ExpressionCurveControlMode)control.Diagram.CurveModes["expression"];
            string error;
            Assert.True(mode.SetExpression("x*x", out error));
            // Success leaves an empty error string.
            Assert.Equal("", error);
            control.Diagram.CurrentMode = mode;
            using (Bitmap b = Render())
            {
                // x*x at x = 0.5 gives 0.25, drawn below the straight line's midpoint.
                Assert.True(Near(b, 0.5f, 0.25f, Black));
                Assert.False(Near(b, 0.5f, 0.5f, Black));
            }

            Assert.False(mode.SetExpression("x*", out error));
            // The failure message carries the C# compiler's diagnostic code.
            Assert.Contains("CS1733", error);
            // A failed expression leaves the previous one in place.
            Assert.Equal("x*x", mode.Expression);
            // The curve keeps x*x when its points are computed again.
            mode.UpdatePoints();
            using (Bitmap b = Render())
            {
                Assert.True(Near(b, 0.5f, 0.25f, Black));
            }
        }
    }
}
