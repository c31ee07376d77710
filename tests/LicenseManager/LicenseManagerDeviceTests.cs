using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ConnectionSettingsWinforms;
using Xunit;
using zalnerix.Control;
using zalnerix.Model;
using zalnerix.Model.CustomEvents;
using zalnerix.Model.Enum;
using zalnerix.View;

// The bus side: a bus file with a gateway on 127.0.0.1:7235 and nodes whose identity and license
// objects (0x2100) the license manager reads.
public partial class LicenseManagerTests
{
    private string BusFile => Path.Combine(dir, "bus.xml");

    private void Bus(bool gateway, params int[] nodes)
    {
        // A local function for one entry element, whose value is space-separated hex bytes.
        string Entry(string index, string sub, string value) => $"<entry index=\"{index}\" subindex=\"{sub}\" value=\"{value}\" />";
        var bus = new StringBuilder("<bus>");
        if (gateway)
        {
            bus.Append("<gateway address=\"127.0.0.1\" port=\"7235\" />");
        }
        // Each value that carries n has it as its first byte, and the bytes are read low byte
        // first. For node 6, product code bytes 06 61 00 00 show as 0x00006106, and serial bytes
        // 06 30 00 00 show as 12294 (0x3006).
        foreach (int n in nodes)
        {
            bus.Append($"<node id=\"{n}\">")
                .Append(Entry("1000", "00", "91 01 0F 00"))
                .Append(Entry("1018", "01", "1D 05 00 00"))
                .Append(Entry("1018", "02", $"{n:X2} 61 00 00"))
                .Append(Entry("1018", "04", $"{n:X2} 30 00 00"))
                .Append(Entry("2100", "01", $"{n:X2} C3 B2 A1"))
                .Append(Entry("2100", "02", string.Join(" ", Enumerable.Repeat($"{n:X2}", 16))))
                .Append(Entry("2100", "04", "20 30"))
                .Append(Entry("2100", "05", "03 00 00 40"))
                .Append(Entry("2100", "06", string.Join(" ", Enumerable.Repeat("00", 16))))
                .Append("</node>");
        }
        // The file is rewritten as a whole, so a later call replaces the previous gateway and
        // nodes completely.
        File.WriteAllText(BusFile, bus.Append("</bus>").ToString());
    }

    private static XmlSerializableSettings Settings()
    {
        // Only the IP address is changed. The tests expect the default port to reach the gateway
        // on 7235, and a different port to fail.
        XmlSerializableSettings settings = XmlSerializableSettings.CreateDefault();
        settings.TcpSettings.IPAddress = "127.0.0.1";
        Directory.CreateDirectory(ConfigDir);
        XmlSerializableSettings.Save(Path.Combine(ConfigDir, "ConnectionSettings.xml"), settings);
        return settings;
    }

    /// <summary>
    /// Reads one node's key entry (index 2100, subindex 06) back from the bus file, so a test sees
    /// what an apply or request wrote to the device. Single throws if the node or entry is missing
    /// or repeated.
    /// </summary>
    private string KeyOnBus(int node) =>
        XDocument.Load(BusFile).Descendants("node").Single(n => (int)n.Attribute("id") == node)
            .Elements("entry").Single(e => (string)e.Attribute("index") == "2100" && (string)e.Attribute("subindex") == "06").Attribute("value").Value;

    private DevicesTabUserControl DevicesTab => Get<DevicesTabUserControl>(form, "devicesTabUserControl");

    private ListBox DeviceList => Get<ListBox>(DevicesTab, "listBoxDeviceList");

    private string DeviceLabel(string name) => Get<Label>(DevicesTab, name).Text;

    /// <summary>
    /// The devices held by the controller's license file; tests change their status and key
    /// directly through this list.
    /// </summary>
    private List<Device> FileDevices => Get<MainController>(form, "mainController").LicenseFile.Devices;

    /// <summary>
    /// Advanced mode, a new license file, connected to the bus; on the device tab.
    /// </summary>
    private void StartAdvancedConnected()
    {
        Bus(true, 5, 6, 7);
        Settings();
        StartAdvanced();
        Start();
        // The Save As dialog is accepted with the proposed name, which creates license.belf in the
        // working folder before connecting.
        Click(form, "createLicensefileToolStripMenuItem", ("Save As", Accept));
        Click(form, "connectToolStripMenuItem");
        Assert.Equal(3, DeviceList.Items.Count);
    }

    [Fact]
    public void ConnectListsDevices_FileGainsThem_DisconnectEmpties()
    {
        Bus(true, 5, 6, 7);
        Settings();
        // Without advanced settings, the start itself creates the file and connects, so the list
        // fills without any click.
        Start();
        Assert.Equal(new[] { "5", "6", "7" }, DeviceList.Items.Cast<object>().Select(i => i.ToString()));
        // The status after the start-up connect is the file save, since connecting writes the
        // newly found devices into the file.
        Assert.Equal("License file saved successfully.", Status());
        // Index 1 is node 6; its product code shows in hex, its serial in decimal and its GUID in
        // hex.
        DeviceList.SelectedIndex = 1;
        Assert.Equal("0x00006106", DeviceLabel("labelDataProductCode"));
        Assert.Equal("12294", DeviceLabel("labelDataSerialNumber"));
        Assert.Equal("0xA1B2C306", DeviceLabel("labelDataGUID"));
        Assert.Equal("01-02-2024", DeviceLabel("labelDataLicenseExpiryDate"));
        Assert.Equal("Nothing Scheduled", DeviceLabel("labelDataLicenseManagerStatus"));
        Assert.Equal("Is licensed", DeviceLabel("labelDataHardwareLicense"));

        // Saved with the three devices, NoKey
        string password = (string)typeof(MainController).GetField("PASSWORD", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        string salt = (string)typeof(MainController).GetField("SALT", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        LicenseFileData saved = new ZipHelper().Load(Path.Combine(dir, "license.belf"), password, salt)._xmlModel;
        Assert.Equal(new[] { 0x6105u, 0x6106u, 0x6107u }, saved.Devices.Select(d => d.ProductCode));
        Assert.All(saved.Devices, d => Assert.Equal(LicenseManagerStatus.NoKey, d.LicenseStatus));

        // An even number of toggles returns to simple mode, with each toggle checking the layout
        // in the connected state.
        for (int i = 0; i < 4; i++)
        {
            ToggleAdvancedMode(true);
        }

        // While connected, the same menu item disconnects, which empties the list.
        Click(form, "connectToolStripMenuItem");
        Assert.Empty(DeviceList.Items);
        Assert.Equal("Disconected.", Status());
        for (int i = 0; i < 4; i++)
        {
            ToggleAdvancedMode(false);
        }
    }

    [Fact]
    public void NoGatewayAtAddress_Aborts_NoNode_Disconnects()
    {
        // A gateway with no nodes behind it.
        Bus(true);
        // Before Settings writes the address, connect cannot open the gateway and reports an
        // abort. With the address, the gateway answers but finds no node, so the program
        // disconnects and offers Connect again.
        Start();
        Assert.Equal("Connect aborted or no device found.", Status());
        Settings();
        Start();
        Assert.Equal("Disconnected because no end device was found.", Status());
        Assert.Equal("Connect", Get<ToolStripItem>(form, "connectToolStripMenuItem").Text);
    }

    [Fact]
    public void GatewayGone_ActionLosesConnection()
    {
        StartAdvancedConnected();
        // The gateway vanishes while the program is connected. The next device action fails, the
        // list is cleared, and the file device keeps NoKey.
        Bus(false, 5, 6, 7);
        Click(DevicesTab, "btnRequestKey");
        Assert.Equal("Connection lost!", Status());
        Assert.Empty(DeviceList.Items);
        Assert.Equal(LicenseManagerStatus.NoKey, FileDevices[0].LicenseStatus);
    }

    [Fact]
    public void DeviceTabActions_ConfirmOnce_ApplyIsRefused()
    {
        StartAdvancedConnected();
        // Request and revoke on a device without a key switch its status with no dialog.
        Click(DevicesTab, "btnRequestKey");
        Assert.Equal("Key Requested", DeviceLabel("labelDataLicenseManagerStatus"));
        Click(DevicesTab, "btnRevokeKey");
        Assert.Equal("Nothing Scheduled", DeviceLabel("labelDataLicenseManagerStatus"));

        // As if the vendor's key generation had delivered keys for 5 and 6
        foreach (Device device in FileDevices.Take(2))
        {
            // Key bytes 1 to 16, so the key written to the bus shows as 01 to 10 in hex.
            device.LicenseStatus = LicenseManagerStatus.KeyAvailable;
            device.LicenseKeyData = Enumerable.Range(1, 16).Select(b => (byte)b).ToArray();
        }
        // Moving the selection away and back makes the tab show the changed first device.
        DeviceList.SelectedIndex = 1;
        DeviceList.SelectedIndex = 0;
        // The key is written to node 5, yet the node still reports unlicensed. The error provider
        // shows the refusal, and the status stays Key Available.
        Click(DevicesTab, "btnApplyKey");
        Assert.Equal("The device refused the key: it reports unlicensed.",
            Get<ErrorProvider>(DevicesTab, "errorProviderDevicesTab").GetError(Get<Button>(DevicesTab, "btnApplyKey")));
        Assert.Equal("Key Available", DeviceLabel("labelDataLicenseManagerStatus"));
        Assert.Equal("Is not licensed", DeviceLabel("labelDataHardwareLicense"));
        Assert.Equal("01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F 10", KeyOnBus(5));

        // Ignoring a device that has a key asks first; cancelling leaves the status as it was.
        Click(DevicesTab, "btnIgnore", ("Confirm Ignore", f => ((Button)f.CancelButton).PerformClick()));
        Assert.Equal("Key Available", DeviceLabel("labelDataLicenseManagerStatus"));
        // Requesting over an available key asks again, with a checkbox that must be ticked.
        // Confirming clears the key to 16 zero bytes, both in the file and on the bus.
        Click(DevicesTab, "btnRequestKey", ("Confirm Request", f =>
        {
            All(f).OfType<CheckBox>().Single().Checked = true;
            ((Button)f.AcceptButton).PerformClick();
        }));
        Assert.Equal("Key Requested", DeviceLabel("labelDataLicenseManagerStatus"));
        Assert.Equal(new byte[16], FileDevices[0].LicenseKeyData);
        Assert.Equal(string.Join(" ", Enumerable.Repeat("00", 16)), KeyOnBus(5));

        // Not asked again
        DeviceList.SelectedIndex = 1;
        // Node 6 also holds a key, but Click with no steps fails on any dialog. So after the
        // checkbox was ticked once, request and ignore must run without asking.
        Click(DevicesTab, "btnRequestKey");
        Assert.Equal("Key Requested", DeviceLabel("labelDataLicenseManagerStatus"));
        Click(DevicesTab, "btnIgnore");
        Assert.Equal(LicenseManagerStatus.DeviceIgnored, FileDevices[1].LicenseStatus);
    }

    [Fact]
    public void LicenseFileTab_ActionsOnRowsAndWholeTab_Counts()
    {
        StartAdvancedConnected();
        Get<TabControl>(form, "tabControlMain").SelectedTab = Get<TabPage>(form, "tabPageLicensFile");
        var tab = Get<LicenseFileTabUserControl>(form, "licenseFileTabUserControl");
        var statusTabs = Get<TabControl>(tab, "tabControlKeyStatus");
        // Counts takes the number in brackets from each status page title, in page order; "Nothing
        // Scheduled (3)" gives 3.
        ListView List(int i) => statusTabs.TabPages[i].Controls.OfType<ListView>().Single();
        string Counts() => string.Join(" ", statusTabs.TabPages.Cast<TabPage>().Select(p => p.Text.Split('(').Last().TrimEnd(')')));
        Assert.Equal("Nothing Scheduled (3)", statusTabs.TabPages[0].Text);
        Assert.Equal("3 0 0 0 0", Counts());

        // Rows follow the device order of the file, so the second row is FileDevices[1]. Its
        // request moves it to the third page.
        List(0).Items[1].Selected = true;
        Click(tab, "btnRequestKey");
        Assert.Equal("2 0 1 0 0", Counts());
        Assert.Equal(LicenseManagerStatus.KeyRequested, FileDevices[1].LicenseStatus);

        // Select all acts on the page shown, so the two unscheduled devices move to the fifth
        // page, while the requested one stays.
        Get<CheckBox>(tab, "cbSelectAll").Checked = true;
        Click(tab, "btnIgnore");
        Assert.Equal("0 0 1 0 2", Counts());
        Get<CheckBox>(tab, "cbSelectAll").Checked = false;

        statusTabs.SelectedIndex = 4;
        // Control+A is raised on the list by reflection, and it is expected to select every row.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(List(4), new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
        Assert.Equal(2, List(4).SelectedItems.Count);
        Click(tab, "btnUnignore");
        Assert.Equal("2 0 1 0 0", Counts());

        statusTabs.SelectedIndex = 2;
        // Revoking the requested device returns all three devices to the first page.
        List(2).Items[0].Selected = true;
        Click(tab, "btnRevokeKey");
        Assert.Equal("3 0 0 0 0", Counts());
    }

    [Fact]
    public void ConnectRules_MergeNewAndKnown_NoNode_OpenFailure()
    {
        Bus(true, 5, 6);
        // Built without the window, so the return value of Connect and the status events can be
        // checked directly.
        var model = new MainModel();
        var controller = new MainController(new ZipHelper(), model);
        controller.CreateZip(Path.Combine(dir, "rules.belf"));
        // Matches node 5 on device type, product code, serial and GUID, and already holds a
        // requested key.
        var known = new Device { DeviceType = 0x000F0191, ProductCode = 0x6105, SerialNumber = 0x3005, Guid = 0xA1B2C305,
            LicenseStatus = LicenseManagerStatus.KeyRequested, LicenseKeyData = Enumerable.Repeat((byte)7, 16).ToArray() };
        controller.LicenseFile.Devices.Add(known);
        var statuses = new List<StatusFileOperationEnum>();
        controller.StatusChanged += (s, e) => statuses.Add(e.Status);
        XmlSerializableSettings settings = Settings();

        // Connect keeps the known object for node 5, gives it its node id and leaves its status
        // and key alone. Node 6 is added as one new NoKey object, which appears in both lists.
        Assert.True(controller.Connect(settings));
        Assert.NotNull(model.Can);
        Assert.Equal(2, controller.LicenseFile.Devices.Count);
        Assert.Same(known, controller.ScannedDevices[0]);
        Assert.Equal(5, known.NodeId);
        Assert.Equal(LicenseManagerStatus.KeyRequested, known.LicenseStatus);
        Assert.Equal(Enumerable.Repeat((byte)7, 16), known.LicenseKeyData);
        Assert.Same(controller.LicenseFile.Devices[1], controller.ScannedDevices[1]);
        Assert.Equal(LicenseManagerStatus.NoKey, controller.ScannedDevices[1].LicenseStatus);
        // The only status event is the file save.
        Assert.Equal(StatusFileOperationEnum.FileSaved, Assert.Single(statuses));
        controller.Disconnect();
        Assert.Null(model.Can);

        Bus(true);
        // With no nodes, Connect still returns true, but it releases the bus and reports
        // ConnectNoEndDevice.
        Assert.True(controller.Connect(settings));
        Assert.Null(model.Can);
        Assert.Equal(StatusFileOperationEnum.ConnectNoEndDevice, statuses.Last());

        // No gateway listens on this port, so Connect returns false and keeps no bus.
        settings.TcpSettings.Port = 7236;
        Assert.False(controller.Connect(settings));
        Assert.Null(model.Can);
    }
}
