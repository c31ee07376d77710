/*
 * Edits a shared XmlSerializableSettings object in a modal dialog with three connection tiles
 * (Ethernet, serial port and USB HID), plus a CAN baudrate shared by all of them. The constructor
 * fills the fixed option lists and builds the two sub-dialogs, which are given the same settings
 * object. Load then selects the saved values and scans the COM and HID devices. Tile clicks set
 * selectedConnType and enable one group box, while the hover handlers only recolour tiles that are
 * not selected. FormClosing checks the TCP port and IP address and, when the result is OK, writes
 * every field back, including those in the disabled group boxes.
 */
using VelmetoElektronik.Communication;
using ConnectionSettingsWinforms.Model.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ConnectionSettingsWinforms.View
{
    public class ConnectionSettingsForm : Form
    {
        /// <summary>
        /// Reused across clicks. Only an OK result copies its SelectedIpAdress into txtbxIpAdr.
        /// </summary>
        private InterfaceSearchDialog ifSearchDialog;
        /// <summary>
        /// Built with the same settings object as this form. Its dialog result is not checked when
        /// it closes.
        /// </summary>
        private AdvancedConnectionSettingsForm advConnSettings;
        /// <summary>
        /// Set only by the three click handlers. The hover handlers compare against it, and
        /// FormClosing stores it. If the saved type matches none of the three tiles, it keeps the
        /// enum's default value.
        /// </summary>
        private ConnectionType selectedConnType;
        /// <summary>
        /// Read by Load, by the gateway handler and by the device searches. It is written only in
        /// FormClosing and only on OK.
        /// </summary>
        private XmlSerializableSettings settings;
        private GroupBox grpbxEthernetSettings;
        private Label label3;
        private Label label2;
        private GroupBox grpbxSerialPortSettings;
        private Label label5;
        private ComboBox cmbobxSerialPort;
        private Label label4;
        private ComboBox cmbobxSpBaudrate;
        private Panel panConnTypes;
        private Button btnCancel;
        private Button btnOk;
        private Panel panEthernet;
        private Label label6;
        private PictureBox pictureBox1;
        private Panel panSerialPort;
        private Label label7;
        private PictureBox pictureBox2;
        private Button btnIpSearch;
        private TextBox txtbxIpAdr;
        private Button btnAdvSettings;
        private Label label8;
        private ComboBox cmbobxParity;
        private Label label1;
        private ComboBox cmbobxStopBits;
        private Label label9;
        private ComboBox cmbobxHandshake;
        private ComboBox cmbobxCanBaudrate;
        private Label label10;
        private Label label11;
        private ComboBox cmbobxCanGateway;
        private Panel panUsbHid;
        private Label label13;
        private PictureBox pictureBox4;
        private GroupBox grpbxUsbHidSettings;
        private Label label18;
        private ComboBox cmbobxUsbPort;
        private Button buttonSerialDefaults;
        private CheckBox checkBoxListUnknownCalrenorDevices;
        private Button btnHidSearch;
        private Button btnComSearch;
        private TextBox textBoxTcpPort;
        /// <summary>
        /// Index into cmbobxCanGateway, remembered only while this form instance lives. Setting it
        /// in Load fires SelectedIndexChanged, which refills the TCP port box.
        /// </summary>
        private int _canGateway = 0;
        /// <summary>
        /// The same green as the selected colour at alpha 110 of 255 (about 43 %), so hover shows a
        /// paler version of the selection.
        /// </summary>
        private Color connTypeMouseOverColor = Color.FromArgb(110, 128, 172, 35);
        /// <summary>
        /// Fully opaque, and used only for the selected tile.
        /// </summary>
        private Color connTypeSelectedColor = Color.FromArgb(128, 172, 35);
        /// <summary>
        /// These three strings are both the gateway item texts and the values that FormClosing and
        /// the gateway handler compare Text against, so each comparison follows the field.
        /// </summary>
        private string portGateway = "Port EtherCAN";
        private string calrenorGateway = "Velmeto Elektronik E2CAN";
        private string ixxatgateway = "IXXAT CAN@net";
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null and only the base
        /// dispose runs.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Fills the option lists and creates the sub-dialogs. Saved values are selected later in
        /// Load, after the form's controls exist.
        /// </summary>
        public ConnectionSettingsForm(XmlSerializableSettings settings)
        {
            // This must run first, because the loops below add items to combos that it creates.
            InitializeComponent();
            this.settings = settings;

            // Enter confirms and Esc cancels. btnOk's DialogResult of OK is what makes FormClosing
            // write the settings back.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Serial Ports
            foreach (int baudrate in Enum.GetValues(typeof(SerialPortBaudrates)))
            {
                // Items are boxed ints, not enum values. Load looks them up with
                // IndexOf((int)...), and FormClosing casts them back to the enums, so both rely on
                // this.
                cmbobxSpBaudrate.Items.Add(baudrate);
            }

            // These are boxed ints as well. FormClosing unboxes SelectedItem straight to
            // CanBaudrate, which works because the boxed type is the enum's underlying int.
            foreach (int baudrate in Enum.GetValues(typeof(CanBaudrate)))
            {
                cmbobxCanBaudrate.Items.Add(baudrate);
            }

            // Names rather than values are listed because these combos are Sorted, so their order
            // differs from the enum order. Load therefore selects by Text, and FormClosing maps
            // back with Enum.Parse.
            foreach (string stopBits in Enum.GetNames(typeof(StopBits)))
            {
                cmbobxStopBits.Items.Add(stopBits);
            }

            foreach (string parity in Enum.GetNames(typeof(Parity)))
            {
                cmbobxParity.Items.Add(parity);
            }

            foreach (string handshake in Enum.GetNames(typeof(Handshake)))
            {
                cmbobxHandshake.Items.Add(handshake);
            }

            // This order fixes the indices kept in _canGateway. Index 0 is the E2CAN entry, which
            // is selected on first load.
            cmbobxCanGateway.Items.Add(calrenorGateway);
            cmbobxCanGateway.Items.Add(ixxatgateway);
            cmbobxCanGateway.Items.Add(portGateway);


            // Created once and reused each time the search or advanced button is clicked.
            ifSearchDialog = new InterfaceSearchDialog(settings);
            advConnSettings = new AdvancedConnectionSettingsForm(settings);
        }

        /// <summary>
        /// Drops the first three characters and parses the rest, e.g. "COM12" gives 12. A name not
        /// of the form "COM" plus digits makes Convert.ToInt32 throw.
        /// </summary>
        public int PortNameToPortNumber(string portName)
        {
            portName = portName.Remove(0, 3);
            return Convert.ToInt32(portName);
        }

        /// <summary>
        /// Runs once before the first show, after the constructor. It restores the tile first, then
        /// the gateway, IP address and CAN rate, then rescans the devices before selecting the
        /// serial values.
        /// </summary>
        private void ConnectionSettings_Load(object sender, EventArgs e)
        {
           // The click handlers are reused here so the highlight, the enabled group box and
           // selectedConnType are all set from the saved type.
           if(settings.ConnectionType == ConnectionType.Ethernet)
            {
                // sender is the form here, but the click handlers ignore it.
                ethernet_Click(sender, e);
            }

            // When none of the three types matches, no tile is highlighted and no group box is
            // disabled.
            if(settings.ConnectionType == ConnectionType.SerialPort)
            {
                serialPort_Click(sender, e);
            }

            if(settings.ConnectionType == ConnectionType.UsbHid)
            {
                hid_Click(sender, e);
            }
            // Gateway
            cmbobxCanGateway.SelectedIndex = _canGateway;

            // IP-Address
            txtbxIpAdr.Text = settings.TcpSettings.IPAddress.ToString();

            // CAN
            cmbobxCanBaudrate.SelectedIndex = cmbobxCanBaudrate.Items.IndexOf((int)settings.CanBaudrate);

            // Both lists must be filled before the COM port selection below, which searches the
            // filled list.
            searchCOMDevices();
            searchHIDDevices();

            // COM-Port
            if (settings.SerialSettings.COMPort.Equals(""))
            {
                // With no saved port, the first listed port is taken. If the list is empty,
                // nothing is selected.
                if (cmbobxSerialPort.Items.Count >= 1)
                    cmbobxSerialPort.SelectedIndex = 0;

            }
            else
            {
                // IndexOf gives -1 if the saved port is no longer present, which clears the
                // selection.
                cmbobxSerialPort.SelectedIndex = cmbobxSerialPort.Items.IndexOf(settings.SerialSettings.COMPort);
            }
            // For example, a saved value of 115200 finds the boxed 115200 that the constructor
            // added.
            cmbobxSpBaudrate.SelectedIndex = cmbobxSpBaudrate.Items.IndexOf((int)settings.SerialSettings.SerialBaudrate);
            // Selecting by text works because the lists hold enum names, not indices.
            cmbobxStopBits.Text = settings.SerialSettings.StopBits.ToString();
            cmbobxParity.Text = settings.SerialSettings.Parity.ToString();
            cmbobxHandshake.Text = settings.SerialSettings.Handshake.ToString();
            // Puts keyboard focus on OK instead of the first tab stop.
            btnOk.Select();
        }

        /// <summary>
        /// Runs on every close, whether from OK, Cancel or the title-bar button. DialogResult tells
        /// them apart.
        /// </summary>
        private void ConnectionSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK writes back; Cancel or closing the window leaves the settings untouched.
            // The address and the port are checked first, so an OK that stays open writes nothing.
            if (DialogResult == DialogResult.OK)
            {
                // TCP-Port
                if (!ushort.TryParse(textBoxTcpPort.Text, out ushort tcpPort))
                {
                    MessageBox.Show(strings.InvalidTcpPort, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting Cancel keeps the form open, so the user can correct the value and
                    // press OK again.
                    e.Cancel = true;
                    return;
                }

                // IP-Address
                if (IPAddress.TryParse(txtbxIpAdr.Text, out var ipAdd))
                {
                    IPAddress adr;
                    if (IPAddress.TryParse(txtbxIpAdr.Text, out adr))
                    {
                        // The text is stored as typed. IPAddress.TryParse also accepts shortened
                        // forms such as "10.1".
                        settings.TcpSettings.IPAddress = txtbxIpAdr.Text;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(strings.InvalidIpAdr, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }

                // This is the type from the last tile click, or from Load if no tile was clicked.
                settings.ConnectionType = selectedConnType;

                // Gateway
                _canGateway = cmbobxCanGateway.SelectedIndex;
                // Every gateway other than the IXXAT entry, including Port EtherCAN, uses the
                // Horch protocol.
                if (cmbobxCanGateway.Text == ixxatgateway)
                {
                    settings.TcpSettings.ProtocolType = CanOverEthernetProtocolType.Ixxat;
                }
                else
                {
                    settings.TcpSettings.ProtocolType = CanOverEthernetProtocolType.Horch;
                }

                // TCP-Port
                settings.TcpSettings.Port = tcpPort;

                // CAN
                settings.CanBaudrate = (CanBaudrate)cmbobxCanBaudrate.SelectedItem;

                // COM-Port
                settings.SerialSettings.COMPort = cmbobxSerialPort.Text;
                // The combo text is the decimal value of a SerialPortBaudrates member, so it
                // converts back to the enum.
                settings.SerialSettings.SerialBaudrate = (SerialPortBaudrates)Convert.ToInt32(cmbobxSpBaudrate.Text);
                // Each of these needs a selected item; Enum.Parse turns the listed name back into
                // the value.
                settings.SerialSettings.StopBits = (StopBits)Enum.Parse(typeof(StopBits), (string)cmbobxStopBits.SelectedItem);
                settings.SerialSettings.Parity = (Parity)Enum.Parse(typeof(Parity), (string)cmbobxParity.SelectedItem);
                settings.SerialSettings.Handshake = (Handshake)Enum.Parse(typeof(Handshake), (string)cmbobxHandshake.SelectedItem);

                // HID
                if (cmbobxUsbPort.SelectedIndex != -1)
                {
                    // Items are the HidDevice objects added in searchHIDDevices; only the device
                    // path is persisted.
                    settings.UsbHidSettings.UsbDevicePath = ((HidDevice)cmbobxUsbPort.SelectedItem).Path;
                }
            }
        }

        /// <summary>
        /// Rebuilds the HID list and reselects a device. It is called from Load and from the search
        /// button.
        /// </summary>
        private void searchHIDDevices()
        {
            cmbobxUsbPort.Items.Clear();
            // The check box decides whether unknown devices are included in the list.
            HidDevice[] hidDeviceList = CommUsbHid.FindCALRENORDevices(checkBoxListUnknownCalrenorDevices.Checked);
            cmbobxUsbPort.Items.AddRange(hidDeviceList);
            bool found = false;
            // The saved device path is preferred. Otherwise the first device is taken, or -1 when
            // none is found, so FormClosing keeps the stored path.
            for (int i = 0; i < hidDeviceList.Length; i++)
            {
                // The comparison is exact and case-sensitive against the stored path.
                if (hidDeviceList[i].Path.Equals(settings.UsbHidSettings.UsbDevicePath))
                {
                    cmbobxUsbPort.SelectedIndex = i;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                if (cmbobxUsbPort.Items.Count > 0)
                {
                    cmbobxUsbPort.SelectedIndex = 0;
                }
                else
                {
                    cmbobxUsbPort.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the COM list and reselects the port stored in settings, not the one currently
        /// chosen in the box.
        /// </summary>
        private void searchCOMDevices()
        {
            // Mono lists /dev/tty* devices, which have no COM number; only COM ports are listed.
            string[] ports = Array.FindAll(SerialPort.GetPortNames(), p => Regex.IsMatch(p, "^COM[0-9]+$"));

            // Sorting numerically puts COM10 after COM9; a string sort would place it after COM1.
            int[] iPorts = Array.ConvertAll(ports, new Converter<string, int>(PortNameToPortNumber));
            Array.Sort(iPorts);

            // Clearing resets the selection to -1, so a saved port that is no longer present stays
            // unselected.
            cmbobxSerialPort.Items.Clear();
            foreach (var port in iPorts)
            {
                // Names are rebuilt from the parsed number, so a name like "COM03" would be listed
                // as "COM3".
                cmbobxSerialPort.Items.Add("COM" + port.ToString());
            }

            // A saved port is selected only if its text matches an item exactly. Otherwise the
            // index stays at -1 after Clear.
            for (int i = 0; i < cmbobxSerialPort.Items.Count; i++)
            {
                if (cmbobxSerialPort.Items[i].ToString() == settings.SerialSettings.COMPort)
                {
                    cmbobxSerialPort.SelectedIndex = i;
                    break;
                }
            }
        }

        private void btnIpSearch_Click(object sender, EventArgs e)
        {
            // When the search dialog is cancelled, the typed address is left unchanged.
            if (ifSearchDialog.ShowDialog() == DialogResult.OK)
            {
                txtbxIpAdr.Text = ifSearchDialog.SelectedIpAdress;
            }
        }

        /// <summary>
        /// The hover handlers never touch the panel of the selected type, so its highlight survives
        /// mouse movement.
        /// </summary>
        private void ethernet_MouseLeave(object sender, EventArgs e)
        {
            // Leaving a tile restores the container's background colour.
            if (selectedConnType != ConnectionType.Ethernet)
            {
                panEthernet.BackColor = panConnTypes.BackColor;
            }
        }

        /// <summary>
        /// MouseMove fires repeatedly while the pointer moves, but setting the same colour again
        /// has no further effect.
        /// </summary>
        private void ethernet_MouseMove(object sender, MouseEventArgs e)
        {
            if (selectedConnType != ConnectionType.Ethernet)
            {
                panEthernet.BackColor = connTypeMouseOverColor;
            }
        }

        private void serialPort_MouseLeave(object sender, EventArgs e)
        {
            if (selectedConnType != ConnectionType.SerialPort)
            {
                panSerialPort.BackColor = panConnTypes.BackColor;
            }
        }

        private void serialPort_MouseMove(object sender, MouseEventArgs e)
        {
            if (selectedConnType != ConnectionType.SerialPort)
            {
                panSerialPort.BackColor = connTypeMouseOverColor;
            }
        }
        
        private void usbHid_MouseLeave(object sender, EventArgs e)
        {
            if (selectedConnType != ConnectionType.UsbHid)
            {
                panUsbHid.BackColor = panConnTypes.BackColor;
            }
        }

        private void usbHid_MouseMove(object sender, MouseEventArgs e)
        {
            if (selectedConnType != ConnectionType.UsbHid)
            {
                panUsbHid.BackColor = connTypeMouseOverColor;
            }
        }

        /// <summary>
        /// Each click handler sets all three tiles and group boxes, so exactly one type is
        /// highlighted and editable. selectedConnType is what FormClosing saves.
        /// </summary>
        private void ethernet_Click(object sender, EventArgs e)
        {
            panEthernet.BackColor = connTypeSelectedColor;
            panSerialPort.BackColor = panConnTypes.BackColor;
            panUsbHid.BackColor = panConnTypes.BackColor;
            // Disabling a group box also disables its child controls. FormClosing still saves the
            // values from the disabled boxes.
            grpbxEthernetSettings.Enabled = true;
            grpbxSerialPortSettings.Enabled = false;
            grpbxUsbHidSettings.Enabled = false;


            selectedConnType = ConnectionType.Ethernet;
        }

        private void serialPort_Click(object sender, EventArgs e)
        {
            panSerialPort.BackColor = connTypeSelectedColor;
            panEthernet.BackColor = panConnTypes.BackColor;
            panUsbHid.BackColor = panConnTypes.BackColor;

            grpbxEthernetSettings.Enabled = false;
            grpbxSerialPortSettings.Enabled = true;
            grpbxUsbHidSettings.Enabled = false;

            selectedConnType = ConnectionType.SerialPort;
        }

        private void hid_Click(object sender, EventArgs e)
        {
            panEthernet.BackColor = panConnTypes.BackColor;
            panSerialPort.BackColor = panConnTypes.BackColor;
            panUsbHid.BackColor = connTypeSelectedColor;
            grpbxEthernetSettings.Enabled = false;
            grpbxSerialPortSettings.Enabled = false;
            grpbxUsbHidSettings.Enabled = true;

            selectedConnType = ConnectionType.UsbHid;
        }

        private void btnAdvSettings_Click(object sender, EventArgs e)
        {
            // The result is ignored here. Any effect comes through the settings object the dialog
            // was built with.
            advConnSettings.ShowDialog();
        }


        /// <summary>
        /// An immutable pair of a ushort id and a name, exposed through read-only properties.
        /// </summary>
        private class UShortItem
        {
            private ushort id;
            private string name;

            public UShortItem(ushort id, string name)
            {
                this.id = id;
                this.name = name;
            }

            public string Name
            {
                get { return name; }
            }

            public ushort Id
            {
                get { return id; }
            }
        }

        /// <summary>
        /// Any change of gateway overwrites the port box with that gateway's default port from the
        /// settings, discarding what was typed.
        /// </summary>
        private void cmbobxCanGateway_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, choosing the IXXAT entry shows IXXATGatewayPort, while E2CAN or Port
            // EtherCAN shows CANGatewayPort.
            if(cmbobxCanGateway.Text == ixxatgateway)
            {
                textBoxTcpPort.Text = settings.TcpSettings.IXXATGatewayPort.ToString();
            }
            else
            {
                textBoxTcpPort.Text = settings.TcpSettings.CANGatewayPort.ToString();
            }
        }

        private void buttonSerialDefaults_Click(object sender, EventArgs e)
        {
            // These strings must match item texts exactly, since the stop bit, parity and
            // handshake lists hold enum names.
            cmbobxSpBaudrate.Text = "115200";
            cmbobxStopBits.Text = StopBits.One.ToString();
            cmbobxParity.Text = Parity.None.ToString();
            cmbobxHandshake.Text = Handshake.None.ToString();
        }

        private bool usb_isCompositeDevice(string usbPath)
        {
            // Matches "&mi_" followed by two lowercase letters or digits anywhere in the path. For
            // example, "...&mi_01#..." matches, but "&MI_01" does not, because the pattern is
            // case-sensitive.
            Regex regex = new Regex(@"(&mi_)([a-z0-9]{2})");
            return regex.Match(usbPath).Success;
        }

        private bool usb_isFirstCompositeInterface(string usbPath)
        {
            // For example, "&mi_00" matches and "&mi_01" does not. There is no anchor, so
            // "&mi_001" also matches.
            Regex regex = new Regex(@"(&mi_)(00)");
            return regex.Match(usbPath).Success;
        }

        private void btnHidSearch_Click(object sender, EventArgs e)
        {
            // Rescans using the current state of the "List unknown Devices" check box. The stored
            // path is still preferred when it is found.
            searchHIDDevices();
        }

        private void btnComSearch_Click(object sender, EventArgs e)
        {
            // Rescanning clears the current choice unless it equals the port saved in settings.
            searchCOMDevices();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The click and hover handlers are attached to each tile's panel, label and picture, so
        /// pointing anywhere on a tile acts on it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionSettingsForm));
            this.grpbxEthernetSettings = new GroupBox();
            this.textBoxTcpPort = new TextBox();
            this.label11 = new Label();
            this.cmbobxCanGateway = new ComboBox();
            this.txtbxIpAdr = new TextBox();
            this.btnIpSearch = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.cmbobxCanBaudrate = new ComboBox();
            this.label10 = new Label();
            this.grpbxSerialPortSettings = new GroupBox();
            this.buttonSerialDefaults = new Button();
            this.label9 = new Label();
            this.cmbobxHandshake = new ComboBox();
            this.label8 = new Label();
            this.cmbobxParity = new ComboBox();
            this.btnComSearch = new Button();
            this.label1 = new Label();
            this.cmbobxStopBits = new ComboBox();
            this.label4 = new Label();
            this.cmbobxSpBaudrate = new ComboBox();
            this.label5 = new Label();
            this.cmbobxSerialPort = new ComboBox();
            this.panConnTypes = new Panel();
            this.panUsbHid = new Panel();
            this.label13 = new Label();
            this.pictureBox4 = new PictureBox();
            this.panSerialPort = new Panel();
            this.label7 = new Label();
            this.pictureBox2 = new PictureBox();
            this.panEthernet = new Panel();
            this.label6 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.btnAdvSettings = new Button();
            this.grpbxUsbHidSettings = new GroupBox();
            this.checkBoxListUnknownCalrenorDevices = new CheckBox();
            this.label18 = new Label();
            this.cmbobxUsbPort = new ComboBox();
            this.btnHidSearch = new Button();
            this.grpbxEthernetSettings.SuspendLayout();
            this.grpbxSerialPortSettings.SuspendLayout();
            this.panConnTypes.SuspendLayout();
            this.panUsbHid.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panSerialPort.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panEthernet.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpbxUsbHidSettings.SuspendLayout();
            this.SuspendLayout();

            this.grpbxEthernetSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpbxEthernetSettings.Controls.Add(this.textBoxTcpPort);
            this.grpbxEthernetSettings.Controls.Add(this.label11);
            this.grpbxEthernetSettings.Controls.Add(this.cmbobxCanGateway);
            this.grpbxEthernetSettings.Controls.Add(this.txtbxIpAdr);
            this.grpbxEthernetSettings.Controls.Add(this.btnIpSearch);
            this.grpbxEthernetSettings.Controls.Add(this.label3);
            this.grpbxEthernetSettings.Controls.Add(this.label2);
            this.grpbxEthernetSettings.Location = new Point(12, 72);
            this.grpbxEthernetSettings.Name = "grpbxEthernetSettings";
            this.grpbxEthernetSettings.Size = new Size(180, 293);
            this.grpbxEthernetSettings.TabIndex = 6;
            this.grpbxEthernetSettings.TabStop = false;
            this.grpbxEthernetSettings.Text = "Ethernet Settings";

            this.textBoxTcpPort.Location = new Point(6, 129);
            this.textBoxTcpPort.Name = "textBoxTcpPort";
            this.textBoxTcpPort.Size = new Size(110, 20);
            this.textBoxTcpPort.TabIndex = 16;

            this.label11.AutoSize = true;
            this.label11.Location = new Point(3, 21);
            this.label11.Name = "label11";
            this.label11.Size = new Size(77, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "CAN Gateway:";

            this.cmbobxCanGateway.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxCanGateway.FormattingEnabled = true;
            this.cmbobxCanGateway.Location = new Point(6, 40);
            this.cmbobxCanGateway.Name = "cmbobxCanGateway";
            this.cmbobxCanGateway.Size = new Size(168, 21);
            this.cmbobxCanGateway.TabIndex = 0;
            this.cmbobxCanGateway.SelectedIndexChanged += new EventHandler(this.cmbobxCanGateway_SelectedIndexChanged);

            this.txtbxIpAdr.Location = new Point(6, 85);
            this.txtbxIpAdr.Name = "txtbxIpAdr";
            this.txtbxIpAdr.Size = new Size(110, 20);
            this.txtbxIpAdr.TabIndex = 1;

            this.btnIpSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnIpSearch.BackColor = SystemColors.Control;
            this.btnIpSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnIpSearch.FlatAppearance.BorderColor = Color.Black;
            this.btnIpSearch.FlatAppearance.BorderSize = 0;
            this.btnIpSearch.FlatAppearance.MouseDownBackColor = SystemColors.GradientActiveCaption;
            this.btnIpSearch.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnIpSearch.Image = ((Image)(resources.GetObject("btnIpSearch.Image")));
            this.btnIpSearch.Location = new Point(123, 84);
            this.btnIpSearch.Name = "btnIpSearch";
            this.btnIpSearch.Size = new Size(51, 22);
            this.btnIpSearch.TabIndex = 2;
            this.btnIpSearch.TextAlign = ContentAlignment.BottomCenter;
            this.btnIpSearch.UseVisualStyleBackColor = false;
            this.btnIpSearch.Click += new EventHandler(this.btnIpSearch_Click);

            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 113);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Port:";

            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 67);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IP Address:";

            this.cmbobxCanBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxCanBaudrate.FormattingEnabled = true;
            this.cmbobxCanBaudrate.Location = new Point(232, 376);
            this.cmbobxCanBaudrate.Name = "cmbobxCanBaudrate";
            this.cmbobxCanBaudrate.Size = new Size(111, 21);
            this.cmbobxCanBaudrate.TabIndex = 4;

            this.label10.AutoSize = true;
            this.label10.Location = new Point(148, 379);
            this.label10.Name = "label10";
            this.label10.Size = new Size(78, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "CAN Baudrate:";

            this.grpbxSerialPortSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpbxSerialPortSettings.Controls.Add(this.buttonSerialDefaults);
            this.grpbxSerialPortSettings.Controls.Add(this.label9);
            this.grpbxSerialPortSettings.Controls.Add(this.cmbobxHandshake);
            this.grpbxSerialPortSettings.Controls.Add(this.label8);
            this.grpbxSerialPortSettings.Controls.Add(this.cmbobxParity);
            this.grpbxSerialPortSettings.Controls.Add(this.btnComSearch);
            this.grpbxSerialPortSettings.Controls.Add(this.label1);
            this.grpbxSerialPortSettings.Controls.Add(this.cmbobxStopBits);
            this.grpbxSerialPortSettings.Controls.Add(this.label4);
            this.grpbxSerialPortSettings.Controls.Add(this.cmbobxSpBaudrate);
            this.grpbxSerialPortSettings.Controls.Add(this.label5);
            this.grpbxSerialPortSettings.Controls.Add(this.cmbobxSerialPort);
            this.grpbxSerialPortSettings.Location = new Point(198, 72);
            this.grpbxSerialPortSettings.Name = "grpbxSerialPortSettings";
            this.grpbxSerialPortSettings.Size = new Size(180, 293);
            this.grpbxSerialPortSettings.TabIndex = 6;
            this.grpbxSerialPortSettings.TabStop = false;
            this.grpbxSerialPortSettings.Text = "Serial Port Settings";

            this.buttonSerialDefaults.Location = new Point(6, 264);
            this.buttonSerialDefaults.Name = "buttonSerialDefaults";
            this.buttonSerialDefaults.Size = new Size(75, 23);
            this.buttonSerialDefaults.TabIndex = 14;
            this.buttonSerialDefaults.Text = "Defaults";
            this.buttonSerialDefaults.UseVisualStyleBackColor = true;
            this.buttonSerialDefaults.Click += new EventHandler(this.buttonSerialDefaults_Click);

            this.label9.AutoSize = true;
            this.label9.Location = new Point(3, 205);
            this.label9.Name = "label9";
            this.label9.Size = new Size(65, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Handshake:";

            this.cmbobxHandshake.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxHandshake.FormattingEnabled = true;
            this.cmbobxHandshake.Location = new Point(6, 222);
            this.cmbobxHandshake.Name = "cmbobxHandshake";
            this.cmbobxHandshake.Size = new Size(168, 21);
            this.cmbobxHandshake.Sorted = true;
            this.cmbobxHandshake.TabIndex = 4;

            this.label8.AutoSize = true;
            this.label8.Location = new Point(3, 159);
            this.label8.Name = "label8";
            this.label8.Size = new Size(36, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Parity:";

            this.cmbobxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxParity.FormattingEnabled = true;
            this.cmbobxParity.Location = new Point(6, 176);
            this.cmbobxParity.Name = "cmbobxParity";
            this.cmbobxParity.Size = new Size(168, 21);
            this.cmbobxParity.Sorted = true;
            this.cmbobxParity.TabIndex = 3;

            this.btnComSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnComSearch.BackColor = SystemColors.Control;
            this.btnComSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnComSearch.FlatAppearance.BorderColor = Color.Black;
            this.btnComSearch.FlatAppearance.BorderSize = 0;
            this.btnComSearch.FlatAppearance.MouseDownBackColor = SystemColors.GradientActiveCaption;
            this.btnComSearch.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnComSearch.Image = ((Image)(resources.GetObject("btnComSearch.Image")));
            this.btnComSearch.Location = new Point(122, 39);
            this.btnComSearch.Name = "btnComSearch";
            this.btnComSearch.Size = new Size(51, 22);
            this.btnComSearch.TabIndex = 2;
            this.btnComSearch.TextAlign = ContentAlignment.BottomCenter;
            this.btnComSearch.UseVisualStyleBackColor = false;
            this.btnComSearch.Click += new EventHandler(this.btnComSearch_Click);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 113);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "StopBits:";

            this.cmbobxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxStopBits.FormattingEnabled = true;
            this.cmbobxStopBits.Location = new Point(6, 130);
            this.cmbobxStopBits.Name = "cmbobxStopBits";
            this.cmbobxStopBits.Size = new Size(168, 21);
            this.cmbobxStopBits.Sorted = true;
            this.cmbobxStopBits.TabIndex = 2;

            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 67);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Baudrate:";

            this.cmbobxSpBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxSpBaudrate.FormattingEnabled = true;
            this.cmbobxSpBaudrate.Location = new Point(6, 84);
            this.cmbobxSpBaudrate.MaxDropDownItems = 20;
            this.cmbobxSpBaudrate.Name = "cmbobxSpBaudrate";
            this.cmbobxSpBaudrate.Size = new Size(168, 21);
            this.cmbobxSpBaudrate.TabIndex = 1;

            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(58, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Serial Port:";

            this.cmbobxSerialPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxSerialPort.FormattingEnabled = true;
            this.cmbobxSerialPort.Location = new Point(6, 40);
            this.cmbobxSerialPort.Name = "cmbobxSerialPort";
            this.cmbobxSerialPort.Size = new Size(110, 21);
            this.cmbobxSerialPort.TabIndex = 0;

            this.panConnTypes.BackColor = SystemColors.ControlDark;
            this.panConnTypes.BorderStyle = BorderStyle.FixedSingle;
            this.panConnTypes.Controls.Add(this.panUsbHid);
            this.panConnTypes.Controls.Add(this.panSerialPort);
            this.panConnTypes.Controls.Add(this.panEthernet);
            this.panConnTypes.Location = new Point(12, 0);
            this.panConnTypes.Name = "panConnTypes";
            this.panConnTypes.Size = new Size(552, 65);
            this.panConnTypes.TabIndex = 7;

            this.panUsbHid.BackColor = SystemColors.ControlDark;
            this.panUsbHid.BorderStyle = BorderStyle.FixedSingle;
            this.panUsbHid.Controls.Add(this.label13);
            this.panUsbHid.Controls.Add(this.pictureBox4);
            this.panUsbHid.Location = new Point(371, 3);
            this.panUsbHid.Name = "panUsbHid";
            this.panUsbHid.Size = new Size(176, 57);
            this.panUsbHid.TabIndex = 12;
            this.panUsbHid.Click += new EventHandler(this.hid_Click);
            this.panUsbHid.MouseLeave += new EventHandler(this.usbHid_MouseLeave);
            this.panUsbHid.MouseMove += new MouseEventHandler(this.usbHid_MouseMove);

            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(62, 41);
            this.label13.Name = "label13";
            this.label13.Size = new Size(58, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "USB HID";

            this.pictureBox4.BackColor = Color.Transparent;
            this.pictureBox4.Image = ((Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new Point(74, 14);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(32, 19);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 9;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new EventHandler(this.hid_Click);

            this.panSerialPort.BackColor = SystemColors.ControlDark;
            this.panSerialPort.BorderStyle = BorderStyle.FixedSingle;
            this.panSerialPort.Controls.Add(this.label7);
            this.panSerialPort.Controls.Add(this.pictureBox2);
            this.panSerialPort.Location = new Point(185, 3);
            this.panSerialPort.Name = "panSerialPort";
            this.panSerialPort.Size = new Size(180, 57);
            this.panSerialPort.TabIndex = 10;
            this.panSerialPort.Click += new EventHandler(this.serialPort_Click);
            this.panSerialPort.MouseLeave += new EventHandler(this.serialPort_MouseLeave);
            this.panSerialPort.MouseMove += new MouseEventHandler(this.serialPort_MouseMove);

            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(55, 41);
            this.label7.Name = "label7";
            this.label7.Size = new Size(66, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Serial Port";
            this.label7.Click += new EventHandler(this.serialPort_Click);
            this.label7.MouseLeave += new EventHandler(this.serialPort_MouseLeave);
            this.label7.MouseMove += new MouseEventHandler(this.serialPort_MouseMove);

            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(69, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(42, 40);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.serialPort_Click);
            this.pictureBox2.MouseLeave += new EventHandler(this.serialPort_MouseLeave);
            this.pictureBox2.MouseMove += new MouseEventHandler(this.serialPort_MouseMove);

            this.panEthernet.BackColor = SystemColors.ControlDark;
            this.panEthernet.BorderStyle = BorderStyle.FixedSingle;
            this.panEthernet.Controls.Add(this.label6);
            this.panEthernet.Controls.Add(this.pictureBox1);
            this.panEthernet.Location = new Point(3, 3);
            this.panEthernet.Name = "panEthernet";
            this.panEthernet.Size = new Size(176, 57);
            this.panEthernet.TabIndex = 9;
            this.panEthernet.Click += new EventHandler(this.ethernet_Click);
            this.panEthernet.MouseLeave += new EventHandler(this.ethernet_MouseLeave);
            this.panEthernet.MouseMove += new MouseEventHandler(this.ethernet_MouseMove);

            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(61, 41);
            this.label6.Name = "label6";
            this.label6.Size = new Size(55, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Ethernet";
            this.label6.Click += new EventHandler(this.ethernet_Click);
            this.label6.MouseLeave += new EventHandler(this.ethernet_MouseLeave);
            this.label6.MouseMove += new MouseEventHandler(this.ethernet_MouseMove);

            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(69, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(40, 34);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.ethernet_Click);
            this.pictureBox1.MouseLeave += new EventHandler(this.ethernet_MouseLeave);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.ethernet_MouseMove);

            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(489, 374);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(408, 374);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;

            this.btnAdvSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAdvSettings.Location = new Point(10, 374);
            this.btnAdvSettings.Name = "btnAdvSettings";
            this.btnAdvSettings.Size = new Size(80, 23);
            this.btnAdvSettings.TabIndex = 2;
            this.btnAdvSettings.Text = "Advanced...";
            this.btnAdvSettings.UseVisualStyleBackColor = true;
            this.btnAdvSettings.Click += new EventHandler(this.btnAdvSettings_Click);

            this.grpbxUsbHidSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpbxUsbHidSettings.Controls.Add(this.checkBoxListUnknownCalrenorDevices);
            this.grpbxUsbHidSettings.Controls.Add(this.label18);
            this.grpbxUsbHidSettings.Controls.Add(this.cmbobxUsbPort);
            this.grpbxUsbHidSettings.Controls.Add(this.btnHidSearch);
            this.grpbxUsbHidSettings.Location = new Point(384, 72);
            this.grpbxUsbHidSettings.Name = "grpbxUsbHidSettings";
            this.grpbxUsbHidSettings.Size = new Size(180, 293);
            this.grpbxUsbHidSettings.TabIndex = 14;
            this.grpbxUsbHidSettings.TabStop = false;
            this.grpbxUsbHidSettings.Text = "USB Settings";

            this.checkBoxListUnknownCalrenorDevices.AutoSize = true;
            this.checkBoxListUnknownCalrenorDevices.Location = new Point(6, 132);
            this.checkBoxListUnknownCalrenorDevices.Name = "checkBoxListUnknownCalrenorDevices";
            this.checkBoxListUnknownCalrenorDevices.Size = new Size(131, 17);
            this.checkBoxListUnknownCalrenorDevices.TabIndex = 16;
            this.checkBoxListUnknownCalrenorDevices.Text = "List unknown Devices";
            this.checkBoxListUnknownCalrenorDevices.UseVisualStyleBackColor = true;

            this.label18.AutoSize = true;
            this.label18.Location = new Point(3, 21);
            this.label18.Name = "label18";
            this.label18.Size = new Size(69, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "USB Device:";

            this.cmbobxUsbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbobxUsbPort.FormattingEnabled = true;
            this.cmbobxUsbPort.Location = new Point(6, 40);
            this.cmbobxUsbPort.Name = "cmbobxUsbPort";
            this.cmbobxUsbPort.Size = new Size(168, 21);
            this.cmbobxUsbPort.TabIndex = 0;

            this.btnHidSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnHidSearch.BackColor = SystemColors.Control;
            this.btnHidSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnHidSearch.FlatAppearance.BorderColor = Color.Black;
            this.btnHidSearch.FlatAppearance.BorderSize = 0;
            this.btnHidSearch.FlatAppearance.MouseDownBackColor = SystemColors.GradientActiveCaption;
            this.btnHidSearch.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnHidSearch.Image = ((Image)(resources.GetObject("btnHidSearch.Image")));
            this.btnHidSearch.Location = new Point(6, 83);
            this.btnHidSearch.Name = "btnHidSearch";
            this.btnHidSearch.Size = new Size(51, 22);
            this.btnHidSearch.TabIndex = 2;
            this.btnHidSearch.TextAlign = ContentAlignment.BottomCenter;
            this.btnHidSearch.UseVisualStyleBackColor = false;
            this.btnHidSearch.Click += new EventHandler(this.btnHidSearch_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(576, 409);
            this.Controls.Add(this.grpbxUsbHidSettings);
            this.Controls.Add(this.btnAdvSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbobxCanBaudrate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panConnTypes);
            this.Controls.Add(this.grpbxSerialPortSettings);
            this.Controls.Add(this.grpbxEthernetSettings);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connection Settings";
            this.FormClosing += new FormClosingEventHandler(this.ConnectionSettings_FormClosing);
            this.Load += new EventHandler(this.ConnectionSettings_Load);
            this.grpbxEthernetSettings.ResumeLayout(false);
            this.grpbxEthernetSettings.PerformLayout();
            this.grpbxSerialPortSettings.ResumeLayout(false);
            this.grpbxSerialPortSettings.PerformLayout();
            this.panConnTypes.ResumeLayout(false);
            this.panUsbHid.ResumeLayout(false);
            this.panUsbHid.PerformLayout();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panSerialPort.ResumeLayout(false);
            this.panSerialPort.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panEthernet.ResumeLayout(false);
            this.panEthernet.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpbxUsbHidSettings.ResumeLayout(false);
            this.grpbxUsbHidSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
