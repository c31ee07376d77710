/*
 * Opens the settings window through ShowWindow on a hidden owner form and scripts it with a
 * WinForms timer that runs each step on the visible form whose name or caption matches, in order.
 * Each test gets its own temporary folder holding a bus file with two gateways and two HID
 * devices, and a settings file that ConnSettings creates or reads. After the window closes, the
 * test checks the XML elements written to that file or the object's Settings. The bus variable
 * must be set before any ConnSettings is built, and it is cleared and the folder deleted after
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using ConnectionSettingsWinforms.Model.Enums;
using ConnSettings = ConnectionSettingsWinforms.ConnectionSettingsWinforms;

// Drives the settings window as the license manager's MainForm opens it: ShowWindow(mainWindow) on the object made
// from Config/ConnectionSettings.xml. The simulated hardware comes from the bus file that
// VELMETO_BUS_FILE names, a process-wide setting, so every test using it shares one collection.
[Collection("Bus file")]
public class ConnectionSettingsWinformsTests : IDisposable
{
    /// <summary>
    /// Two gateways on ports 7235 and 19227 and two HID devices, one marked known and one not,
    /// which the search and port tests expect to see; the escaped ampersands come back as plain
    /// ampersands in the saved device path.
    /// </summary>
    private const string Bus = @"<bus>
  <gateway address=""127.0.0.1"" port=""7235"" name=""Velmeto Elektronik E2CAN"" />
  <gateway address=""::1"" port=""19227"" name=""IXXAT CAN@net"" />
  <hid path=""\\?\hid#vid_1d50&amp;pid_6101#1"" name=""CALRENOR Stick"" known=""true"" />
  <hid path=""\\?\hid#vid_046d&amp;pid_c52b&amp;mi_00#2"" name=""USB Input Device"" known=""false"" />
</bus>";

    /// <summary>
    /// Back colour of the selected tile, compared through ToArgb because Color equality also
    /// compares how a colour was made, not just its channels.
    /// </summary>
    private static readonly Color Selected = Color.FromArgb(128, 172, 35);
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a folder of its own under this
    /// unique name.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "cs-tests-" + Guid.NewGuid().ToString("N"));

    public ConnectionSettingsWinformsTests()
    {
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "bus.xml"), Bus);
        // Process-wide, so it must be set before the test creates its ConnSettings, and no test
        // outside the collection may run alongside it.
        Environment.SetEnvironmentVariable("VELMETO_BUS_FILE", Path.Combine(dir, "bus.xml"));
    }

    public void Dispose()
    {
        // Cleared first so nothing started later reads a path whose folder is about to be deleted.
        Environment.SetEnvironmentVariable("VELMETO_BUS_FILE", null);
        Directory.Delete(dir, true);
    }

    private string SettingsFile => Path.Combine(dir, "ConnectionSettings.xml");

    /// <summary>
    /// Reloads the file on every call; Single throws when the element is missing or repeated, so an
    /// unwritten setting fails the test.
    /// </summary>
    private string Saved(string element) => XDocument.Load(SettingsFile).Descendants(element).Single().Value;

    /// <summary>
    /// Searches nested controls too, so controls inside group boxes are found; Single fails on a
    /// missing or duplicated name.
    /// </summary>
    private static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    // Buttons are clicked after the step returns, so a click that opens a dialog does not block the steps.
    private static void Click(Form form, string button) => form.BeginInvoke((Action)(() => Get<Button>(form, button).PerformClick()));

    /// <summary>
    /// Tiles are panels, and Panel has no PerformClick, so the protected OnClick is invoked to
    /// raise Click at once, as a mouse click would.
    /// </summary>
    private static void ClickTile(Form form, string panel) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Panel>(form, panel), new object[] { EventArgs.Empty });

    private static void Select(Form form, string combo, string text)
    {
        ComboBox box = Get<ComboBox>(form, combo);
        // Matches by displayed text; a text that is not listed gives index -1, which clears the
        // selection instead of throwing, so only later assertions reveal a misspelling.
        box.SelectedIndex = box.Items.Cast<object>().Select(i => box.GetItemText(i)).ToList().IndexOf(text);
    }

    /// <summary>
    /// Opens the window with ShowWindow and runs each step on the topmost open window once it has
    /// the step's name (or caption); fails if a step throws or a window is left waiting.
    /// </summary>
    private static void Show(ConnSettings conn, params (string form, Action<Form> act)[] steps)
    {
        // Steps run strictly in order; a step waits until its window is on top.
        var queue = new Queue<(string form, Action<Form> act)>(steps);
        Exception error = null;
        // Deadline after which open windows are closed so a stuck test fails instead of hanging.
        DateTime end = DateTime.Now.AddSeconds(20);
        // The owner becomes the settings window's parent; the timer ticks every 50 ms on the UI
        // thread while ShowWindow shows the window.
        using (var owner = new Form())
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // Application.OpenForms lists forms in the order they opened, so the last visible
                // one is taken as the dialog on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                // A step is tried on every tick but runs only once the top form matches, so it may
                // wait for a dialog opened by the previous step's queued click.
                if (queue.Count > 0 && top != null && (top.Name == queue.Peek().form || top.Text == queue.Peek().form))
                {
                    // On a failure the remaining steps are dropped, so the next ticks take the
                    // branch below and close the windows.
                    try { queue.Dequeue().act(top); }
                    catch (Exception ex) { error = ex; queue.Clear(); }
                }
                else if ((error != null || DateTime.Now > end) && top != null && top != owner)
                {
                    // One window per tick, the top first, so a dialog closes before the settings
                    // window and ShowWindow can return.
                    top.Close();
                }
            };
            owner.Show();
            timer.Start();
            // Returns only after the settings window has closed, whether by a step's click or by
            // the timer.
            conn.ShowWindow(owner);
        }
        if (error != null)
        {
            throw new Exception("Step failed", error);
        }
        // Steps left in the queue mean a window never appeared before the deadline.
        Assert.Empty(queue);
    }

    [Fact]
    public void OpensSavedSettings_TilesEnableTheirGroup_OkSavesCancelDoesNot()
    {
        var conn = new ConnSettings(SettingsFile);
        // Building the object on a missing file writes the defaults at once: Ethernet and a CAN
        // rate of Baud1000.
        Assert.Equal("Ethernet", Saved("ConnectionType"));
        Assert.Equal("Baud1000", Saved("CanBaudrate"));

        Show(conn, ("ConnectionSettingsForm", f =>
        {
            Assert.Equal(Selected.ToArgb(), Get<Panel>(f, "panEthernet").BackColor.ToArgb());
            Assert.Equal("0.0.0.0", Get<TextBox>(f, "txtbxIpAdr").Text);
            Assert.Equal("115200", Get<ComboBox>(f, "cmbobxSpBaudrate").Text);
            // Each tile click must enable only its own group and leave it the single highlighted
            // tile.
            foreach (var (tile, group) in new[] { ("panSerialPort", "grpbxSerialPortSettings"), ("panUsbHid", "grpbxUsbHidSettings"), ("panEthernet", "grpbxEthernetSettings") })
            {
                ClickTile(f, tile);
                Assert.Equal(Selected.ToArgb(), Get<Panel>(f, tile).BackColor.ToArgb());
                // Where keeps the enabled groups in listed order, so the result must be exactly
                // the clicked tile's group.
                Assert.Equal(new[] { group }, new[] { "grpbxEthernetSettings", "grpbxSerialPortSettings", "grpbxUsbHidSettings" }.Where(g => Get<GroupBox>(f, g).Enabled));
                Assert.Equal(1, new[] { "panEthernet", "panSerialPort", "panUsbHid" }.Count(p => Get<Panel>(f, p).BackColor.ToArgb() == Selected.ToArgb()));
            }
            ClickTile(f, "panSerialPort");
            // The combo shows 9600 while the file stores the enum name Baud9600, as checked after
            // OK.
            Select(f, "cmbobxSpBaudrate", "9600");
            Select(f, "cmbobxParity", "Even");
            Select(f, "cmbobxCanBaudrate", "250");
            Click(f, "btnOk");
        }));
        Assert.Equal("SerialPort", Saved("ConnectionType"));
        Assert.Equal("Baud9600", Saved("SerialBaudrate"));
        Assert.Equal("Even", Saved("Parity"));
        Assert.Equal("Baud250", Saved("CanBaudrate"));

        // Opened again it shows what was saved; changes left with Cancel are not written.
        string before = File.ReadAllText(SettingsFile);
        Show(conn, ("ConnectionSettingsForm", f =>
        {
            Assert.Equal(Selected.ToArgb(), Get<Panel>(f, "panSerialPort").BackColor.ToArgb());
            Assert.False(Get<GroupBox>(f, "grpbxEthernetSettings").Enabled);
            Assert.Equal("9600", Get<ComboBox>(f, "cmbobxSpBaudrate").Text);
            Assert.Equal("Even", Get<ComboBox>(f, "cmbobxParity").Text);
            Assert.Equal("250", Get<ComboBox>(f, "cmbobxCanBaudrate").Text);
            ClickTile(f, "panUsbHid");
            Get<TextBox>(f, "txtbxIpAdr").Text = "127.0.0.1";
            Click(f, "btnCancel");
        }));
        Assert.Equal(before, File.ReadAllText(SettingsFile));
        // A fresh object reading the same file still gets SerialPort, so Cancel changed neither
        // the file nor what is read from it.
        Assert.Equal(ConnectionType.SerialPort, new ConnSettings(SettingsFile).Settings.ConnectionType);
    }

    [Fact]
    public void UnreadableFile_FallsBackToDefaultsAndRewritesThem()
    {
        // Truncated XML that cannot be read; the constructor must fall back to defaults and
        // overwrite the file.
        File.WriteAllText(SettingsFile, "<XmlSerializableSettings><CanTimeout>x");
        var conn = new ConnSettings(SettingsFile);
        // 100 is the default timeout and 7235 the default port that end up in the rewritten file.
        Assert.Equal(100, conn.Settings.CanTimeout);
        Assert.Equal("7235", Saved("Port"));
    }

    [Fact]
    public void InvalidIpAddressOrPort_ShowsErrorAndWindowStaysOpen()
    {
        var conn = new ConnSettings(SettingsFile);
        string before = File.ReadAllText(SettingsFile);
        bool stillOpen = false;
        // Mono's message box is a form of its own with the caption strings.Error; it keeps its text in msgbox_text.
        Action<Form> shows(string text) => box =>
        {
            // Closing the box after checking the text brings the settings window back on top for
            // the next step.
            Assert.Equal(text, box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            box.Close();
        };
        // The IP is checked even while the serial tile is chosen, and port 70000 is refused, being
        // above the 65535 that a TCP port allows.
        Show(conn,
            ("ConnectionSettingsForm", f => { ClickTile(f, "panSerialPort"); Get<TextBox>(f, "txtbxIpAdr").Text = "127.0.0.x"; Click(f, "btnOk"); }),
            ("Error", shows("The IP address is not valid.")),
            ("ConnectionSettingsForm", f => { Get<TextBox>(f, "txtbxIpAdr").Text = "127.0.0.1"; Get<TextBox>(f, "textBoxTcpPort").Text = "70000"; Click(f, "btnOk"); }),
            ("Error", shows("The TCP port is not valid.")),
            ("ConnectionSettingsForm", f => { stillOpen = f.Visible; Click(f, "btnCancel"); }));
        // The window stayed open after both refusals until Cancel closed it.
        Assert.True(stillOpen);
        Assert.Equal(before, File.ReadAllText(SettingsFile));
        // Nothing of the refused OKs reaches the settings that the caller connects with.
        Assert.Equal(ConnectionType.Ethernet, conn.Settings.ConnectionType);
        Assert.Equal("0.0.0.0", conn.Settings.TcpSettings.IPAddress);
    }

    [Fact]
    public void GatewayFillsPort_SerialDefaultsResetSerialSettings()
    {
        Show(new ConnSettings(SettingsFile), ("ConnectionSettingsForm", f =>
        {
            // Port of the first gateway in the bus file, shown before any choice.
            Assert.Equal("7235", Get<TextBox>(f, "textBoxTcpPort").Text);
            Select(f, "cmbobxCanGateway", "IXXAT CAN@net");
            Assert.Equal("19227", Get<TextBox>(f, "textBoxTcpPort").Text);
            // A gateway name that is not in the bus file also fills port 7235.
            Select(f, "cmbobxCanGateway", "Port EtherCAN");
            Assert.Equal("7235", Get<TextBox>(f, "textBoxTcpPort").Text);
            Select(f, "cmbobxCanGateway", "IXXAT CAN@net");

            ClickTile(f, "panSerialPort");
            Select(f, "cmbobxSpBaudrate", "9600");
            Select(f, "cmbobxStopBits", "Two");
            Select(f, "cmbobxParity", "Odd");
            Select(f, "cmbobxHandshake", "XOnXOff");
            // Called directly because this button opens no dialog, unlike those clicked through
            // Click.
            Get<Button>(f, "buttonSerialDefaults").PerformClick();
            Assert.Equal(new[] { "115200", "One", "None", "None" }, new[] { "cmbobxSpBaudrate", "cmbobxStopBits", "cmbobxParity", "cmbobxHandshake" }.Select(c => Get<ComboBox>(f, c).Text));
            Click(f, "btnOk");
        }));
        // The second gateway's port and protocol are saved, along with the serial values restored
        // by the defaults button.
        Assert.Equal("19227", Saved("Port"));
        Assert.Equal("Ixxat", Saved("ProtocolType"));
        Assert.Equal("One", Saved("StopBits"));
        Assert.Equal("None", Saved("Handshake"));
    }

    [Fact]
    public void IpSearchListsGateways_UsbSearchListsHidDevices()
    {
        Show(new ConnSettings(SettingsFile),
            ("ConnectionSettingsForm", f => Click(f, "btnIpSearch")),
            ("InterfaceSearchDialog", d =>
            {
                ListBox list = Get<ListBox>(d, "lstbxGateways");
                // Both gateways from the bus file; index 1 is the one at ::1, which the next step
                // expects in the address box.
                Assert.Equal(2, list.Items.Count);
                list.SelectedIndex = 1;
                Click(d, "btnOk");
            }),
            ("ConnectionSettingsForm", f =>
            {
                Assert.Equal("::1", Get<TextBox>(f, "txtbxIpAdr").Text);
                ClickTile(f, "panUsbHid");
                ComboBox usb = Get<ComboBox>(f, "cmbobxUsbPort");
                // Only the HID device marked known is listed until the checkbox is set and the
                // search runs again.
                Assert.Equal(new[] { "CALRENOR Stick" }, usb.Items.Cast<object>().Select(i => i.ToString()));
                Get<CheckBox>(f, "checkBoxListUnknownCalrenorDevices").Checked = true;
                Get<Button>(f, "btnHidSearch").PerformClick();
                Assert.Equal(new[] { "CALRENOR Stick", "USB Input Device" }, usb.Items.Cast<object>().Select(i => i.ToString()));
                usb.SelectedIndex = 1;
                Click(f, "btnOk");
            }));
        Assert.Equal("::1", Saved("IPAddress"));
        Assert.Equal("UsbHid", Saved("ConnectionType"));
        // Saved with a plain ampersand; the escaping existed only in the bus file.
        Assert.Equal(@"\\?\hid#vid_046d&pid_c52b&mi_00#2", Saved("UsbDevicePath"));
    }

    [Fact]
    public void AdvancedSavesCanTimeout()
    {
        Show(new ConnSettings(SettingsFile),
            ("ConnectionSettingsForm", f => Click(f, "btnAdvSettings")),
            ("AdvancedConnectionSettingsForm", a =>
            {
                NumericUpDown timeout = Get<NumericUpDown>(a, "nudCanTimeout");
                // Opens with the default 100 that UnreadableFile also expects.
                Assert.Equal(100, timeout.Value);
                timeout.Value = 250;
                Click(a, "btnOk");
            }),
            ("ConnectionSettingsForm", f => Click(f, "btnOk")));
        // Checked only after both OKs, the advanced dialog's and then the settings window's.
        Assert.Equal("250", Saved("CanTimeout"));
    }
}
