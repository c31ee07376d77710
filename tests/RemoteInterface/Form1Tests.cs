/*
 * Runs Form1 end to end against a RemoteInterfaceDevice Device that listens in the same process.
 * It reaches the form's private controls, fields and methods by reflection and presses them as a
 * user would. xUnit builds a new instance for each test, so every test gets its own Device and
 * shown form, and Dispose closes both afterwards. Get finds controls by field name, Click selects
 * the owning tab page before pressing, Drag raises a trackbar's Scroll, and WaitFor pumps the
 * message loop while the form's polling thread posts updates. Asserts check both the form's text
 * boxes and the Device's own axes, errors and overrides.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RemoteInterface;
using RemoteInterfaceDevice;
using Xunit;

namespace RemoteInterfaceTests
{
    /// <summary>
    /// Drives the remote interface's Form1 against the device stand-in, started in-process on port 15080 of the
    /// first free loopback address (127.0.0.1, else 127.0.0.2, ...), which the test types in.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// StartDevice starts this before the form exists, and Dispose stops it after the form is
        /// closed.
        /// </summary>
        private readonly Device device;
        /// <summary>
        /// The loopback address the Device bound to; Connect types it into ipAdrBox.
        /// </summary>
        private readonly string address;
        private readonly Form1 form = new Form1();

        /// <summary>
        /// The form is shown so that its controls are visible, because PerformClick does nothing on
        /// a button that cannot be selected.
        /// </summary>
        public Form1Tests()
        {
            device = StartDevice(out address);
            form.Show();
        }

        public void Dispose()
        {
            // The form goes first and the Device last, the reverse of the order in the
            // constructor.
            form.Close();
            form.Dispose();
            device.Stop();
        }

        private static Device StartDevice(out string address)
        {
            for (int i = 1; ; i++)
            {
                address = "127.0.0." + i;
                var candidate = new Device(IPAddress.Parse(address));
                try
                {
                    candidate.Start();
                    return candidate;
                }
                catch (SocketException) when (i < 50)
                {
                }
            }
        }

        private T Get<T>(string name)
        {
            // GetField returns null for an unknown name, so a misspelt field ends in a
            // NullReferenceException, and a field of another type ends in an InvalidCastException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Connect(string ip)
        {
            // button1 toggles: pressed while disconnected it connects, pressed while connected it
            // disconnects, as the first test shows.
            Get<TextBox>("ipAdrBox").Text = ip;
            Get<Button>("button1").PerformClick();
        }

        private void Click(string tabPage, string button)
        {
            // Selecting the tab first makes the button on that page visible; on a hidden page
            // PerformClick would not raise Click.
            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>(tabPage);
            Get<Button>(button).PerformClick();
        }

        /// <summary>Moves a trackbar as the user's drag does: new value, then Scroll.</summary>
        private static void Drag(TrackBar trackBar, int value)
        {
            // Setting Value alone raises ValueChanged but not Scroll, so OnScroll is invoked by
            // reflection to raise the Scroll event the form handles.
            trackBar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trackBar, new object[] { EventArgs.Empty });
        }

        /// <summary>Pumps the UI thread (the polling thread's GuiChanger calls need it) until the condition holds.</summary>
        private static bool WaitFor(Func<bool> condition)
        {
            // Gives up after 5 seconds and returns the final check, so the caller's Assert.True
            // fails with its message instead of hanging.
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                // DoEvents runs the queued GuiChanger calls on this thread, and Sleep keeps the
                // loop from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        private float BarValue()
        {
            var bar = Get<AxisValueControl>("aileronView");
            // Reads the private float that the bar draws from; both SetValue and the form's
            // polling write it.
            return (float)typeof(AxisValueControl).GetField("value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar);
        }

        /// <summary>
        /// Single throws unless the Device has exactly one axis with this name.
        /// </summary>
        private Axis Elevator => device.Axes.Single(a => a.Name == "Elevator");

        [Fact]
        public void Connect_IsOfferedForDottedIPv4Only_AndConnectsAndDisconnects()
        {
            var connect = Get<Button>("button1");
            // Three parts, an octet above 255, five parts and a host name must all leave the
            // button disabled.
            foreach (string text in new[] { "127.0.0", "256.0.0.1", "127.0.0.1.5", "localhost" })
            {
                Get<TextBox>("ipAdrBox").Text = text;
                Assert.False(connect.Enabled, text);
            }

            // Connecting flips the button to Disconnect, enables the tabs and locks the address
            // box; pressing the button again undoes all three.
            Connect(address);
            Assert.Equal("Disconnect", connect.Text);
            Assert.True(Get<TabControl>("tabControl1").Enabled);
            Assert.False(Get<TextBox>("ipAdrBox").Enabled);

            connect.PerformClick();
            Assert.Equal("Connect", connect.Text);
            Assert.False(Get<TabControl>("tabControl1").Enabled);
            Assert.True(Get<TextBox>("ipAdrBox").Enabled);
        }

        [Fact]
        public void Connect_WithNoDeviceListening_ShowsMessageAndStaysDisconnected()
        {
            // With the Device stopped, nothing listens on the address, so the form's connect
            // attempt fails and a message box opens.
            device.Stop();
            // The message box is modal: a timer in its loop records and closes it.
            Form shown = null;
            // The 200 ms ticks run inside the box's modal loop; shown stays null if no box ever
            // opens, which fails the NotNull below.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                shown?.Close();
            };
            timer.Start();
            Connect(address);
            timer.Stop();

            Assert.NotNull(shown);
            Assert.Equal("Connect", Get<Button>("button1").Text);
            Assert.False(Get<TabControl>("tabControl1").Enabled);
        }

        [Fact]
        public void StateControl_WritesParsedStatusErrorsAndInit()
        {
            Connect(address);
            var output = Get<TextBox>("OutputText");

            // A fresh Device has no errors, so the reply is the header plus one fixed line.
            Click("tabPage1", "GetErrors");
            Assert.Equal("Get Errors Success:" + Environment.NewLine + "There are no Errors", output.Text);

            Click("tabPage1", "GetStatus");
            // Before Init every pilot reports Not Initialized; Contains is used because the other
            // pilots' lines follow this one.
            Assert.Contains("Device: Elevator Pilot, Device State: Not Initialized, Device Tempereature: 30 °C", output.Text);

            Click("tabPage1", "Init");
            Assert.Equal("Device Initialized", output.Text);

            // After Init all three pilots report Operational, one per line after the header, in
            // the order Elevator, Aileron, Rudder.
            Click("tabPage1", "GetStatus");
            string[] lines = output.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(new[] { "Get Status Success:",
                "Device: Elevator Pilot, Device State: Operational, Device Tempereature: 30 °C",
                "Device: Aileron Pilot, Device State: Operational, Device Tempereature: 30 °C",
                "Device: Rudder Pilot, Device State: Operational, Device Tempereature: 30 °C" }, lines);

            // The added code must appear as the named error of the Elevator pilot; StartsWith
            // leaves the timestamp out of the comparison.
            device.AddError(Elevator, 0x4210);
            Click("tabPage1", "GetErrors");
            Assert.StartsWith("Get Errors Success:" + Environment.NewLine + "Device: Elevator Pilot, Errorcode: Error Overtemperature Motor, Timestamp: ", output.Text);
        }

        [Fact]
        public void SetForceProfile_IsAnswered()
        {
            Connect(address);
            Click("tabPage2", "SetForceProfil");
            // The force-profile reply goes to outputBox2, not to OutputText.
            Assert.Equal("Force Profile set", Get<TextBox>("outputBox2").Text);
        }

        [Fact]
        public void ReadPosition_ShowsTrimPositionLastSet_StopResetsBar_UnknownAxisIsReported()
        {
            Connect(address);
            var tabs = Get<TabControl>("tabControl1");
            tabs.SelectedTab = Get<TabPage>("tabPage4");
            Get<ComboBox>("comboBoxTrimAxis").SelectedItem = "Elevator";
            // Trackbar value -3 becomes trim -0.3 on the Elevator axis, a factor of 10 that the
            // autopilot test's 7 to 0.7 also shows.
            Drag(Get<TrackBar>("trackBarTrim"), -3);
            Assert.Equal(-0.3f, Elevator.TrimPosition);

            tabs.SelectedTab = Get<TabPage>("tabPage3");
            var readPos = Get<Button>("ReadPos");
            Get<ComboBox>("axisDropDown").SelectedItem = "Elevator";
            // Repeated because a stop can land while the polling thread waits on a bar update.
            for (int run = 0; run < 3; run++)
            {
                // The first press starts polling and the bar must reach the -0.3 trim set above;
                // the second press stops it, resets the button text, and after one DoEvents the
                // bar must read 0.
                readPos.PerformClick();
                Assert.True(WaitFor(() => Math.Abs(BarValue() + 0.3f) < 0.001f), "bar shows -0.3");
                readPos.PerformClick();
                Assert.Equal("Start reading position", readPos.Text);
                Application.DoEvents();
                Assert.Equal(0f, BarValue());
            }

            // Buttons used while the position is polled each get their own reply.
            readPos.PerformClick();
            // Twenty GetStatus presses while polling runs, and each must get a status reply rather
            // than a position answer.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();                         // lets the polling thread go on
                Click("tabPage1", "GetStatus");
                Assert.StartsWith("Get Status Success:", Get<TextBox>("OutputText").Text);
            }
            // Polling must have survived the status requests and must still show the trim.
            Assert.True(WaitFor(() => Math.Abs(BarValue() + 0.3f) < 0.001f), "bar still shows -0.3");
            // Click left tabPage1 selected, so tabPage3 is selected again before ReadPos is
            // pressed to stop polling.
            tabs.SelectedTab = Get<TabPage>("tabPage3");
            readPos.PerformClick();

            // The Device has no Collective axis, so polling ends by itself: the button reverts,
            // outputBox3 reports the axis, and the dropdown can be used again.
            Get<ComboBox>("axisDropDown").SelectedItem = "Collective";
            readPos.PerformClick();
            Assert.True(WaitFor(() => readPos.Text == "Start reading position"));
            Assert.Equal("This axis is not connected or valid.", Get<TextBox>("outputBox3").Text);
            Assert.True(Get<ComboBox>("axisDropDown").Enabled);

            // Disconnecting while polling ends the polling, not the program.
            Get<ComboBox>("axisDropDown").SelectedItem = "Elevator";
            readPos.PerformClick();
            // button1 disconnects while polling runs; the wait checks that polling ends and the
            // button reverts.
            Get<Button>("button1").PerformClick();
            Assert.True(WaitFor(() => readPos.Text == "Start reading position"));
        }

        [Fact]
        public void AxisBars_FillTheInnerHeight_AndSignedVerticalBarsGrowFromTheMiddle()
        {
            // Sets the value, renders the control to a bitmap and reports whether pixel (x, y) has
            // the DarkBlue fill colour.
            Func<AxisValueControl, float, int, int, bool> filled = (bar, value, x, y) =>
            {
                bar.SetValue(value);
                using (var b = new System.Drawing.Bitmap(bar.Width, bar.Height))
                {
                    bar.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, b.Width, b.Height));
                    return b.GetPixel(x, y).ToArgb() == System.Drawing.Color.DarkBlue.ToArgb();
                }
            };
            var horizontal = Get<AxisValueControl>("aileronView");
            horizontal.Size = new System.Drawing.Size(120, 30);
            // Width 120 puts the middle at 60: 0.5 fills toward the right, so x=80 is filled, and
            // -0.5 fills toward the left, so x=40 is filled. At y=25, near the bottom of the
            // 30-pixel height, the fill must still be present.
            Assert.True(filled(horizontal, 0.5f, 80, 25));
            Assert.True(filled(horizontal, -0.5f, 40, 25));

            var vertical = new AxisValueControl { IsVertical = true, Size = new System.Drawing.Size(20, 100) };
            // Height 100 puts the middle at 50: 0.5 fills upward, covering y=35 but not y=65, and
            // -0.5 fills downward, covering y=65 but not y=35.
            Assert.True(filled(vertical, 0.5f, 10, 35) && !filled(vertical, 0.5f, 10, 65));
            Assert.True(filled(vertical, -0.5f, 10, 65) && !filled(vertical, -0.5f, 10, 35));
        }

        [Fact]
        public void AutopilotAndOverrideControls_SendTheirSettings()
        {
            Connect(address);
            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>("tabPage5");
            Get<ComboBox>("comboBoxAPAxis").SelectedItem = "Elevator";
            // The axis is chosen first, then force 450, the active flag and trackbar value 7,
            // which arrives as 0.7. Aileron staying at 0 shows that only the chosen axis was
            // written.
            Get<NumericUpDown>("numericUpDownAPForce").Value = 450;
            Get<CheckBox>("checkBoxAPActive").Checked = true;
            Drag(Get<TrackBar>("trackBarAPPos"), 7);

            Assert.Equal(450, Elevator.AutopilotForce);
            Assert.True(Elevator.AutopilotActive);
            Assert.Equal(0.7f, Elevator.AutopilotPosition);
            Assert.Equal(0f, device.Axes.Single(a => a.Name == "Aileron").AutopilotPosition);

            // Both override buttons must reach every axis; the ids are sorted, so the order in
            // which they were sent does not matter.
            Click("tabPage6", "buttonEnableOverrideAPPos");
            Click("tabPage6", "buttonEnableOverrideAP");
            Assert.All(device.Axes, a => Assert.Equal(new uint[] { 3, 4 }, a.Overrides.OrderBy(o => o)));

            // Each answer was taken off the socket: the next request still gets its own reply.
            Click("tabPage1", "Init");
            Assert.Equal("Device Initialized", Get<TextBox>("OutputText").Text);
        }

        [Fact]
        public void Parsers_ReportBadCommandAndBadLength_AndThrowOnPartialRecords()
        {
            // GetStatusFunc is called directly with raw reply bytes, so no connection is needed,
            // and its result is read from OutputText.
            MethodInfo getStatus = typeof(Form1).GetMethod("GetStatusFunc", BindingFlags.NonPublic | BindingFlags.Instance);
            var output = Get<TextBox>("OutputText");

            // The expected text shows the three four-byte groups after the first byte, each
            // written in array order: 205, 0, 0, 0 becomes 0xCD000000.
            getStatus.Invoke(form, new object[] { new byte[] { 2, 205, 0, 0, 0, 255, 255, 255, 255, 7, 0, 0, 0 } });
            Assert.Equal("Bad ID or Command:" + Environment.NewLine + "Command: 0xCD000000, 0xFFFFFFFF, 0x07000000", output.Text);

            // Here the second and third bytes appear as the actual and the required length.
            getStatus.Invoke(form, new object[] { new byte[] { 4, 8, 12 } });
            Assert.Equal("Bad Length:" + Environment.NewLine + "Actual length: 8, Required length: 12", output.Text);

            // An unknown device id is skipped; a trailing partial record clears the output and throws.
            getStatus.Invoke(form, new object[] { new byte[] { 0, 0x50, 0, 1, 0, 20, 0 } });
            Assert.Equal("Get Status Success:", output.Text);
            // This array differs from the one above only by id 2 and one extra byte at the end.
            // Invoke wraps the thrown exception in a TargetInvocationException, so the inner
            // message is checked, and OutputText must have been cleared.
            var error = Assert.Throws<TargetInvocationException>(() => getStatus.Invoke(form, new object[] { new byte[] { 0, 2, 0, 1, 0, 20, 0, 9 } }));
            Assert.Equal("Data Loss", error.InnerException.Message);
            Assert.Equal("", output.Text);
        }
    }
}
