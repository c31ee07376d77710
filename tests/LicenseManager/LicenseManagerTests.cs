/*
 * Runs the license manager's main window inside the test process. Each test gets a fresh temp
 * folder as current directory, and the executable's Config folder is deleted so every start looks
 * like a first start unless a test writes settings. Start builds the window and pumps messages
 * until its start-up, including a connect on a worker thread, has finished. Click presses a menu
 * item or button and answers each expected modal dialog from a 50 ms timer, failing on any other
 * dialog. Private controls are reached by reflection through their field names, and Dispose closes
 * every window, clears the bus variable and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Serilog;
using Xunit;
using zalnerix.Control;
using zalnerix.View;
using WinTimer = System.Windows.Forms.Timer;

// Drives the license manager's MainForm as a user does, in a working folder of its own. The executable's folder
// holds Config/; the simulated bus comes from the file VELMETO_BUS_FILE names (process-wide), so
// these tests share the "Bus file" collection.
[Collection("Bus file")]
public partial class LicenseManagerTests : IDisposable
{
    /// <summary>
    /// A new GUID per test instance keeps the tests' folders apart.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "lm-tests-" + Guid.NewGuid().ToString("N"));
    private readonly string oldDir = Directory.GetCurrentDirectory();
    /// <summary>
    /// Config sits beside the assembly that holds MainForm, not in the working folder, so it
    /// outlives each test and is reset in every constructor.
    /// </summary>
    private static readonly string ConfigDir = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Config");

    public LicenseManagerTests()
    {
        Directory.CreateDirectory(dir);
        // Files the program creates with relative names, such as license.belf, land in this
        // folder.
        Directory.SetCurrentDirectory(dir);
        if (Directory.Exists(ConfigDir))
        {
            Directory.Delete(ConfigDir, true);
        }
        // Set before any window starts, so the program's first bus access reads this test's
        // bus.xml.
        Environment.SetEnvironmentVariable("VELMETO_BUS_FILE", Path.Combine(dir, "bus.xml"));
        // As Program.Main configures it
        Log.Logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteToGridView().CreateLogger();
        // A WinForms context on the test thread lets posted work come back to this thread, where
        // the DoEvents calls run it.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
    }

    public void Dispose()
    {
        // ToList copies the list first, because disposing a form changes OpenForms during the
        // loop.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        Environment.SetEnvironmentVariable("VELMETO_BUS_FILE", null);
        Directory.SetCurrentDirectory(oldDir);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Reads a private instance field from the runtime type of owner. A wrong name makes GetField
    /// return null, so the call throws.
    /// </summary>
    private static T Get<T>(object owner, string field) =>
        (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    private static void Pump(Func<bool> until)
    {
        // Pumps messages in 10 ms steps for up to 20 seconds. The final assert checks the
        // condition once more, so the test fails with "timed out" instead of hanging.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!until() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(until(), "timed out");
    }

    private string Status() => Get<ToolStripStatusLabel>(form, "toolStripStatusLabelMsg").Text;

    /// <summary>
    /// The third cell of each row, as a string or null, from the single DataGridView inside the log
    /// control.
    /// </summary>
    private List<string> LogRows() =>
        Get<Control>(form, "gridLog1").Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value as string).ToList();

    private MainForm form;

    /// <summary>
    /// Starts the program's window and waits until the start (and a connect it runs) is done.
    /// </summary>
    private MainForm Start()
    {
        // A second Start in one test closes the earlier window first, so the new window reads what
        // the first one saved.
        if (form != null && !form.IsDisposed)
        {
            form.Close();
        }
        form = new MainForm();
        form.Show();
        // advSetModel is set once the start-up has read the advanced settings; before that, the
        // window is not ready for the checks.
        Pump(() => Get<object>(form, "advSetModel") != null);
        Settle();
        return form;
    }

    /// <summary>
    /// Lets the window finish what a click started (a connect runs on a worker thread).
    /// </summary>
    private void Settle()
    {
        // Waits while the connect item reads Connecting..., then pumps 300 ms more, so updates
        // posted back by the worker reach the window.
        Pump(() => Get<ToolStripItem>(form, "connectToolStripMenuItem").Text != "Connecting...");
        DateTime end = DateTime.Now.AddMilliseconds(300);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Clicks a menu item or button; each step then runs on the topmost dialog once it has the
    /// step's name or caption. Fails if a step throws, is never reached, or another dialog opens.
    /// </summary>
    private void Click(object owner, string item, params (string form, Action<Form> act)[] steps)
    {
        var queue = new Queue<(string form, Action<Form> act)>(steps);
        Exception error = null;
        using (var timer = new WinTimer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // The most recently opened visible modal form is the dialog on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null)
                {
                    return;
                }
                // A step matches by form name or by caption, so file dialogs are matched by titles
                // such as Save As.
                if (queue.Count > 0 && (top.Name == queue.Peek().form || top.Text == queue.Peek().form))
                {
                    // An exception in a step is kept, the remaining steps are dropped and the
                    // dialog is closed, so the click can return. The error is rethrown after the
                    // timer is disposed.
                    try { queue.Dequeue().act(top); }
                    catch (Exception ex) { error = ex; queue.Clear(); top.Close(); }
                }
                else if (queue.Count == 0)
                {
                    // A dialog that appears after all steps are used up is closed and counted as a
                    // failure.
                    error = new Exception("Unexpected dialog " + top.Text);
                    top.Close();
                }
            };
            timer.Start();
            object target = Get<object>(owner, item);
            if (target is ToolStripItem menuItem)
            {
                // PerformClick blocks while a modal dialog is open, and the timer ticks inside
                // that dialog's loop.
                menuItem.PerformClick();
            }
            else
            {
                ((Button)target).PerformClick();
            }
            // A step whose dialog never appears leaves the queue non-empty, so Pump times out.
            Pump(() => queue.Count == 0);
            Settle();
        }
        if (error != null)
        {
            throw new Exception("Step failed", error);
        }
    }

    [Fact]
    public void FirstStart_CreatesLicenseFileAndConfig_TriesConnect()
    {
        Start();
        // Both settings files are written at first start, even though no dialog was answered.
        Assert.True(File.Exists(Path.Combine(ConfigDir, "AdvSettings.xml")));
        Assert.True(File.Exists(Path.Combine(ConfigDir, "ConnectionSettings.xml")));
        Assert.True(File.Exists(Path.Combine(dir, "license.belf")));
        // Without ConnectionSettings.xml prepared by a test, the start-up connect cannot open the
        // gateway.
        Assert.Equal("Connect aborted or no device found.", Status());
        Assert.Contains("Creating new license file", LogRows());
        Assert.Contains("Could not open the Ethernet connection.", LogRows());
        AssertLogAndStatusShown();
    }

    /// <summary>
    /// The Log box shows rows of the log grid, above the status strip, all inside the window.
    /// </summary>
    private void AssertLogAndStatusShown()
    {
        var log = Get<GroupBox>(form, "groupBox1");
        var strip = Get<StatusStrip>(form, "statusStrip");
        // At least one log row is actually displayed, not just present in the grid.
        Assert.True(Get<Control>(form, "gridLog1").Controls.OfType<DataGridView>().Single().DisplayedRowCount(false) > 0);
        Assert.True(log.Bottom <= strip.Top && strip.Visible);
        // The strip's bounds are mapped to the screen and back into the form, so a strip pushed
        // below the window fails.
        Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(strip.Parent.RectangleToScreen(strip.Bounds))));
    }

    /// <summary>
    /// Toggles Advanced Mode: simple mode shows the device tab alone, advanced mode all pages in
    /// order, on the file tab unless connected, with the four device buttons inside the window.
    /// </summary>
    private void ToggleAdvancedMode(bool connected)
    {
        Click(form, "advancedModeToolStripMenuItem");
        bool advanced = Get<ToolStripMenuItem>(form, "advancedModeToolStripMenuItem").Checked;
        var tabs = Get<TabControl>(form, "tabControlMain");
        var devices = Get<TabPage>(form, "tabPageDevices");
        var file = Get<TabPage>(form, "tabPageLicensFile");
        // Advanced mode puts the file tab first and the device tab second.
        Assert.Equal(advanced ? new[] { file, devices } : new[] { devices }, tabs.TabPages.Cast<TabPage>());
        Assert.Same(advanced && !connected ? file : devices, tabs.SelectedTab);
        Assert.True(tabs.SelectedTab.Visible);
        AssertLogAndStatusShown();
        if (advanced)
        {
            // The device tab is selected to check that its buttons fit. The tab the mode chose is
            // then selected again, so the next toggle starts from that state.
            tabs.SelectedTab = devices;
            var buttons = Get<FlowLayoutPanel>(Get<DevicesTabUserControl>(form, "devicesTabUserControl"), "flowLayoutPanel1");
            Assert.All(buttons.Controls.Cast<Control>(), b => Assert.True(buttons.ClientRectangle.Contains(b.Bounds), b.Name));
            Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(buttons.RectangleToScreen(buttons.ClientRectangle))));
            tabs.SelectedTab = connected ? devices : file;
        }
    }

    private static void Accept(Form dialog) => ((Button)dialog.AcceptButton).PerformClick();

    /// <summary>
    /// Recursive: each child is yielded, followed by all of its descendants, depth first.
    /// </summary>
    private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

    // The file dialog's name box shows the name the program proposes
    private static ComboBox FileNameBox(Form dialog) => All(dialog).OfType<ComboBox>().Single(b => b.Text == "license.belf");

    /// <summary>
    /// Advanced mode with no last file, so the next start comes up in advanced mode without
    /// reopening a file.
    /// </summary>
    private static void StartAdvanced()
    {
        Directory.CreateDirectory(ConfigDir);
        File.WriteAllText(Path.Combine(ConfigDir, "AdvSettings.xml"),
            "<AdvancedModeModel><IsInAdvancedMode>true</IsInAdvancedMode><LastUsedFilepath /></AdvancedModeModel>");
    }

    [Fact]
    public void AdvancedCreate_ShowsFileData()
    {
        StartAdvanced();
        Start();
        Click(form, "createLicensefileToolStripMenuItem", ("Save As", Accept));
        // The title ends with the file name only, without its folder.
        Assert.EndsWith(" - license.belf", form.Text);
        Assert.DoesNotContain("/", form.Text);
        Assert.True(File.Exists(Path.Combine(dir, "license.belf")));
        Assert.Equal("License file created successfully.", Status());
        var tab = Get<LicenseFileTabUserControl>(form, "licenseFileTabUserControl");
        Assert.Equal(Environment.UserName, Get<Label>(tab, "labelDataCreator").Text);
        Assert.NotEqual("", Get<Label>(tab, "labelDataCreation").Text);
        Assert.NotEqual("", Get<Label>(tab, "labelDataEdit").Text);
        Assert.Equal(Path.Combine(dir, "license.belf"), Get<Label>(tab, "labelDataPath").Text);

        // A license file that can't be written is not remembered.
        Click(form, "createLicensefileToolStripMenuItem", ("Save As", f =>
        {
            // A 300-character name is expected to fail on writing. The status reports it, and both
            // the title and the remembered path keep the earlier file.
            FileNameBox(f).Text = new string('a', 300) + ".belf";
            Accept(f);
        }));
        Assert.Equal("Licenc file is blocked by another Program.", Status());
        Assert.EndsWith(" - license.belf", form.Text);
        Assert.Contains("license.belf</LastUsedFilepath>", File.ReadAllText(Path.Combine(ConfigDir, "AdvSettings.xml")));
    }

    [Fact]
    public void Open_LoadsAndSaves_BadFilesShowTheirStatus()
    {
        StartAdvanced();
        Start();
        Click(form, "createLicensefileToolStripMenuItem", ("Save As", Accept));
        string file = Path.Combine(dir, "license.belf");
        DateTime created = File.GetLastWriteTimeUtc(file);
        // Sleeping over a second makes a later write time distinguishable, since opening is
        // expected to save the file again.
        Thread.Sleep(1100);
        Click(form, "openLicensefileToolStripMenuItem", ("Open", Accept));
        Assert.Equal("License file loaded successfully.", Status());
        Assert.True(File.GetLastWriteTimeUtc(file) > created);
        Assert.True(Get<TabControl>(form, "tabControlMain").Enabled);

        // Plain text in a .belf file is rejected as the wrong format; the status turns red and the
        // tabs are disabled.
        File.WriteAllText(Path.Combine(dir, "bad.belf"), "no zip");
        Click(form, "openLicensefileToolStripMenuItem", ("Open", f =>
        {
            FileNameBox(f).Text = "bad.belf";
            Accept(f);
        }));
        Assert.Equal("License file is not in the correct format.", Status());
        Assert.Equal(System.Drawing.Color.Red, Get<ToolStripStatusLabel>(form, "toolStripStatusLabelMsg").ForeColor);
        Assert.False(Get<TabControl>(form, "tabControlMain").Enabled);

        // Changed outside the program: lic.xml rewritten with the program's own password
        string password = (string)typeof(MainController).GetField("PASSWORD", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // Rewrites lic.xml inside the zip with the same password and AES-256 encryption, adding an
        // x to the creator. Opening must then detect the change.
        using (var zip = new Ionic.Zip.ZipFile(file) { Password = password, Encryption = Ionic.Zip.EncryptionAlgorithm.WinZipAes256 })
        {
            var xml = new MemoryStream();
            zip["lic.xml"].ExtractWithPassword(xml, password);
            zip.UpdateEntry("lic.xml", System.Text.Encoding.UTF8.GetString(xml.ToArray()).Replace("<CreatedBy>", "<CreatedBy>x"));
            zip.Save();
        }
        Click(form, "openLicensefileToolStripMenuItem", ("Open", Accept));
        Assert.Equal("License file got modified without permission.", Status());
        Assert.False(Get<TabControl>(form, "tabControlMain").Enabled);
        // Saving after the failed load is refused without ending the program
        Assert.Equal(zalnerix.Model.Enum.StatusFileOperationEnum.FileModified, Get<MainController>(form, "mainController").SaveZip());

        // Missing: the simple-mode start reopens a file that is gone
        File.WriteAllText(Path.Combine(ConfigDir, "AdvSettings.xml"),
            "<AdvancedModeModel><IsInAdvancedMode>false</IsInAdvancedMode><LastUsedFilepath>gone.belf</LastUsedFilepath></AdvancedModeModel>");
        // Simple mode with a remembered path that does not exist reports the missing file and
        // disables the tabs.
        Start();
        Assert.Equal("License file dose not exist.", Status());
        Assert.False(Get<TabControl>(form, "tabControlMain").Enabled);
    }

    [Fact]
    public void AdvancedMode_TogglesTabAndButtons_IsRemembered()
    {
        Start();
        var tabs = Get<TabControl>(form, "tabControlMain");
        var devices = Get<DevicesTabUserControl>(form, "devicesTabUserControl");
        // A first start is in simple mode, showing the device tab alone.
        Assert.Single(tabs.TabPages);
        Click(form, "advancedModeToolStripMenuItem");
        Assert.Equal(2, tabs.TabPages.Count);
        tabs.SelectedTab = Get<TabPage>(form, "tabPageDevices");
        Assert.True(Get<Button>(devices, "btnRequestKey").Visible);
        // The mode is saved as soon as it is toggled, so the next start picks it up.
        Assert.Contains("<IsInAdvancedMode>true</IsInAdvancedMode>", File.ReadAllText(Path.Combine(ConfigDir, "AdvSettings.xml")));

        Start();
        Assert.True(Get<ToolStripMenuItem>(form, "advancedModeToolStripMenuItem").Checked);
        Assert.Equal(2, Get<TabControl>(form, "tabControlMain").TabPages.Count);
        Click(form, "advancedModeToolStripMenuItem");
        Assert.Single(Get<TabControl>(form, "tabControlMain").TabPages);
        // Six toggles end in the same mode, checking the layout each time.
        for (int i = 0; i < 6; i++)
        {
            ToggleAdvancedMode(false);
        }

        // The next simple-mode start reopens the last file
        Start();
        // The first start in this test created license.belf and the settings remember it, so this
        // simple-mode start reopens it.
        Assert.Contains("Opening license file", LogRows());
        Assert.NotNull(Get<MainController>(form, "mainController").LicenseFile);
        Assert.EndsWith(" - license.belf", form.Text);
    }

    [Fact]
    public void About_InfoCopyrightHelp()
    {
        Start();
        Click(form, "infoToolStripMenuItem", ("Info", f =>
        {
            Assert.Equal("Version 1.0.0", Get<Label>(f, "labelVersion").Text);
            f.Close();
        }));
        Click(form, "CopyrightToolStripMenuItem", ("Copyright", f =>
        {
            Assert.Contains("Copyright © Velmeto Elektronik", Get<Label>(f, "labelCopyright").Text);
            f.Close();
        }));
        // Without the guide beside Config, help only logs the missing file.
        Click(form, "helpToolStripMenuItem");
        Assert.Contains("Help file missing.", LogRows());

        // With the guide present its path goes to the desktop's opener and the window stays open
        string doc = Path.Combine(Path.GetDirectoryName(ConfigDir), "Doc");
        string guide = Path.Combine(doc, "Velmeto Bulk License Manager - User's Guide.pdf");
        Directory.CreateDirectory(doc);
        File.WriteAllText(guide, "%PDF-1.4");
        try
        {
            Assert.Equal(guide, Opened("helpToolStripMenuItem"));
            Assert.True(form.Visible);
        }
        finally
        {
            Directory.Delete(doc, true);
        }
    }

    /// <summary>
    /// Runs the click with a stand-in for the desktop's opener (xdg-open) and gives what it was handed.
    /// </summary>
    private string Opened(string item)
    {
        // The script named xdg-open appends its first argument to a calls file next to itself.
        // Putting its folder first in PATH makes the program's open call find this script.
        string bin = Path.Combine(dir, "fakebin");
        Directory.CreateDirectory(bin);
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/calls\"\n");
        // The script must be executable for the PATH lookup to run it.
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            Click(form, item);
            Pump(() => File.Exists(Path.Combine(bin, "calls")));
            // The wait gives the script time to finish writing before the file is read.
            Thread.Sleep(200);
            return File.ReadAllText(Path.Combine(bin, "calls")).Trim();
        }
        finally
        {
            // PATH is restored and the calls file removed even when the click fails, so later
            // calls start from an empty record.
            Environment.SetEnvironmentVariable("PATH", path);
            File.Delete(Path.Combine(bin, "calls"));
        }
    }

    [Fact]
    public void OpenDirectory_HandsFolderToFileManager()
    {
        Start();
        // The folder handed over is the working folder, where license.belf lives.
        Assert.Equal(dir, Opened("openLicenfileDirectoryToolStripMenuItem"));
    }

    [Fact]
    public void ContactItems_HandMailtoLinks()
    {
        Start();
        // Subject and body are percent-encoded, with spaces as %20 and the colon as %3A, and the
        // body names the current license file.
        Assert.Equal("mailto:license@velmeto-elektronik.com?subject=License%20Request&body=Please%20find%20attached%20the%20license%20file%3A%20license.belf",
            Opened("requestLicensesToolStripMenuItem"));
        Assert.Equal("mailto:support@velmeto-elektronik.com?subject=Support%20Request", Opened("requestSupportToolStripMenuItem"));
    }
}
