/*
 * Loads connection settings from an XML file and lets the user edit them in a modal dialog. If the
 * file is missing or unreadable, defaults are used and written back to the file. The wrapper
 * builds the dialog once in its constructor and gives it the same settings instance that
 * ShowWindow later saves. ShowWindow writes to disk only when the dialog closes with OK.
 * XmlSerializableSettings holds the public fields that XmlSerializer reads and writes, plus static
 * load, save and default helpers.
 */
using ConnectionSettingsWinforms.Model.Enums;
using ConnectionSettingsWinforms.Model;
using ConnectionSettingsWinforms.View;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System;
using System.IO.Ports;

namespace ConnectionSettingsWinforms
{
    public class ConnectionSettingsWinforms
    {
        private ConnectionSettingsForm settingsForm;
        private XmlSerializableSettings settings;
        private string filepath;

        public ConnectionSettingsWinforms(string filepath)
        {
            this.filepath = filepath;

            // Load returns null on any failure, such as a missing file, malformed XML or an I/O
            // error, and that null selects the default path below.
            settings = XmlSerializableSettings.Load(filepath);
            if (settings == null)
            {
                settings = XmlSerializableSettings.CreateDefault();
                // The boolean from Save is not checked here, so if the write fails the defaults
                // exist only in memory.
                XmlSerializableSettings.Save(filepath, settings);
            }

            settingsForm = new ConnectionSettingsForm(settings);
        }

        public XmlSerializableSettings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;
            }
        }

        public void ShowWindow(Form mainForm)
        {
            var dialogResult = settingsForm.ShowDialog(mainForm);
            if (dialogResult == DialogResult.OK)
            {
                // A cancelled or closed dialog skips this, so nothing is written to disk.
                XmlSerializableSettings.Save(filepath, settings);
            }
        }
    }

    public class XmlSerializableSettings
    {
        public ConnectionType ConnectionType;
        public CanBaudrate CanBaudrate;
        public int CanTimeout;

        public TcpSettings TcpSettings;
        public SerialSettings SerialSettings;
        public UsbHidSettings UsbHidSettings;

        public static XmlSerializableSettings Load(string filepath)
        {
            XmlSerializer xml = new XmlSerializer(typeof(XmlSerializableSettings));
            XmlSerializableSettings settings = null;
            try
            {
                // FileMode.Open throws when the file does not exist, and the empty catch turns
                // that into a null return.
                using (FileStream fs = new FileStream(filepath, FileMode.Open))
                {
                    settings = (XmlSerializableSettings)xml.Deserialize(fs);
                }
            }
            catch (Exception)
            {
            }

            return settings;
        }

        public static bool Save(string filepath, XmlSerializableSettings settings)
        {
            XmlSerializer xml = new XmlSerializer(typeof(XmlSerializableSettings));
            try
            {
                // FileMode.Create replaces any existing file, and any exception during the write
                // is reported as false rather than thrown.
                using (FileStream fs = new FileStream(filepath, FileMode.Create))
                {
                    xml.Serialize(fs, settings);
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static XmlSerializableSettings CreateDefault()
        {
            // The defaults are Ethernet at CAN 1000 with timeout 100 and TCP port 7235. Serial
            // uses 115200 baud, one stop bit and no parity. The COM port and USB device path start
            // empty.
            XmlSerializableSettings settings = new XmlSerializableSettings();
            settings.ConnectionType = ConnectionType.Ethernet;
            settings.CanBaudrate = CanBaudrate.Baud1000;
            settings.CanTimeout = 100;

            settings.TcpSettings = new TcpSettings();
            settings.TcpSettings.IPAddress = "0.0.0.0";
            settings.TcpSettings.Port = 7235;

            settings.SerialSettings = new SerialSettings();
            settings.SerialSettings.COMPort = "";
            settings.SerialSettings.SerialBaudrate = Model.Enums.SerialPortBaudrates.Baud115200;
            settings.SerialSettings.StopBits = StopBits.One;
            settings.SerialSettings.Parity = Parity.None;

            settings.UsbHidSettings = new UsbHidSettings();
            settings.UsbHidSettings.UsbDevicePath = "";

            return settings;
        }
    }
}
