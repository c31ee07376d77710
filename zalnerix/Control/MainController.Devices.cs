/*
 * Handles the CANopen bus for the license file. Connect opens the bus that the settings choose,
 * scans node ids, reads each node's identity and license entries by SDO, and merges the devices
 * into LicenseFile.Devices. A non-null _mainModel.Can together with ScannedDevices means
 * connected: IsOnBus needs both, and Disconnect and OnConnectionLost clear both. Request, revoke,
 * ignore and unignore all go through ChangeStatus, which can zero a device's 16-byte key on the
 * bus and in the file. ApplyKey writes the file's key and judges the result only by the hardware
 * features read back afterwards; changes are saved through SaveAndReport, except for a bulk
 * ApplyKey.
 */
namespace zalnerix.Control
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ConnectionSettingsWinforms;
    using ConnectionSettingsWinforms.Model.Enums;
    using Serilog;
    using VelmetoElektronik.Communication;
    using zalnerix.Model;
    using zalnerix.Model.CustomEvents;
    using zalnerix.Model.Enum;
    using zalnerix.Utils;

    /// <summary>
    /// This part: the bus, the connected devices and their keys.
    /// </summary>
    public partial class MainController
    {
        // CANopen identity
        private const ushort DEVICE_TYPE_INDEX = 0x1000;
        private const ushort IDENTITY_INDEX = 0x1018;
        private const byte IDENTITY_SUB_VENDOR_ID = 1;
        private const byte IDENTITY_SUB_PRODUCT_CODE = 2;
        private const byte IDENTITY_SUB_REVISION = 3;
        private const byte IDENTITY_SUB_SERIAL = 4;

        // License object (manufacturer area)
        private const ushort LICENSE_INDEX = 0x2100;
        /// <summary>
        /// Read as a single byte in ReadDevice.
        /// </summary>
        private const byte LICENSE_SUB_NUMBER_OF_ENTRIES = 0;
        private const byte LICENSE_SUB_GUID = 1;
        private const byte LICENSE_SUB_UID = 2;
        private const byte LICENSE_SUB_FEATURES = 3;
        private const byte LICENSE_SUB_EXPIRY_DATE = 4;
        private const byte LICENSE_SUB_HARDWARE_FEATURES = 5;
        /// <summary>
        /// A 16-byte entry; ChangeStatus removes a key by writing 16 zero bytes here.
        /// </summary>
        private const byte LICENSE_SUB_KEY = 6;

        /// <summary>
        /// The devices found by the last connect; the license file's own Device objects
        /// </summary>
        public List<Device> ScannedDevices { get; } = new List<Device>();

        /// <summary>
        /// Raised when the bus is gone while connected
        /// </summary>
        public event Action ConnectionLost;

        /// <summary>
        /// Raised by ApplyKey when the key cannot be written or the device refuses it.
        /// </summary>
        public event EventHandler<ApplicationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Opens the bus the settings choose, scans it and merges the devices into the license file.
        /// </summary>
        /// <returns>false when the bus cannot be opened</returns>
        public bool Connect(XmlSerializableSettings settings)
        {
            CanOpen can = new CanOpen();
            bool isOpen;
            // Any connection type other than Ethernet or serial port opens USB HID.
            switch (settings.ConnectionType)
            {
                case ConnectionType.Ethernet:
                    isOpen = can.OpenEthernet(settings.TcpSettings.IPAddress, settings.TcpSettings.Port);
                    break;
                case ConnectionType.SerialPort:
                    isOpen = can.OpenSerialPort(settings.SerialSettings.COMPort);
                    break;
                default:
                    isOpen = can.OpenUsbHid(settings.UsbHidSettings.UsbDevicePath);
                    break;
            }
            // On failure nothing else changes: _mainModel.Can and ScannedDevices keep their old
            // values.
            if (!isOpen)
            {
                Log.Error("Could not open the " + settings.ConnectionType + " connection.");
                return false;
            }

            byte[] nodeIds = can.ScanNodeIds();
            // The bus did open, so true is returned, but the bus is closed again and neither
            // _mainModel.Can nor ScannedDevices is touched; the red status reports the empty bus.
            if (nodeIds.Length == 0)
            {
                Log.Warning("No end device found.");
                can.Close();
                StatusChanged?.Invoke(this, new StatusMsgEventArgs(StatusFileOperationEnum.ConnectNoEndDevice, System.Drawing.Color.Red));
                return true;
            }

            ScannedDevices.Clear();
            foreach (byte nodeId in nodeIds)
            {
                Device scanned = ReadDevice(can, nodeId);
                // IsSameDevice picks the file's entry for the scanned hardware, and the first
                // match wins.
                Device known = LicenseFile.Devices.FirstOrDefault(d => d.IsSameDevice(scanned));
                if (known == null)
                {
                    // New to the file
                    scanned.LicenseStatus = LicenseManagerStatus.NoKey;
                    LicenseFile.Devices.Add(scanned);
                    known = scanned;
                }
                else
                {
                    // Known: keeps the file's status and key
                    known.NodeId = scanned.NodeId;
                    known.VendorId = scanned.VendorId;
                    known.LicenseUidData = scanned.LicenseUidData;
                    known.LicenseFeatures = scanned.LicenseFeatures;
                    known.LicensensExpiryDate = scanned.LicensensExpiryDate;
                    known.HardwareLicenseFeatures = scanned.HardwareLicenseFeatures;
                    known.LicenseNumberOfEntries = scanned.LicenseNumberOfEntries;
                }
                Log.Information("Node " + nodeId + ": " + LogHelper.GetDeviceIdentityString(known));
                // The file's object is listed, not the scanned copy, so later status and key
                // changes reach the file.
                ScannedDevices.Add(known);
            }

            // The handler is attached only after a successful scan; OnConnectionLost then clears
            // the connection state.
            can.ConnectionLost += (sender, e) => OnConnectionLost();
            _mainModel.Can = can;
            Log.Information(ScannedDevices.Count + " device(s) connected.");
            // Saves the merged file, including any devices added above.
            SaveAndReport();
            return true;
        }

        public void Disconnect()
        {
            // Close runs only when connected, but the clearing runs in both cases, so a second
            // call only clears and logs again.
            if (_mainModel.Can != null)
            {
                _mainModel.Can.Close();
            }
            _mainModel.Can = null;
            ScannedDevices.Clear();
            Log.Information("Disconnected.");
        }

        public void RequestKey(Device device)
        {
            RequestDevices(new List<Device> { device }, false);
        }

        public void RevokeKey(Device device)
        {
            RevokeDevices(new List<Device> { device });
        }

        public void IgnoreDevice(Device device)
        {
            IgnoreDevices(new List<Device> { device });
        }

        /// <summary>
        /// Marks the devices KeyRequested
        /// </summary>
        /// <param name="keepKeys">false: a present key is removed from the file and from the connected device</param>
        public void RequestDevices(List<Device> devices, bool keepKeys)
        {
            // keepKeys true leaves the keys alone; false zeros them, as revoke and ignore always
            // do. Unignore never touches keys.
            ChangeStatus(devices, LicenseManagerStatus.KeyRequested, !keepKeys);
        }

        public void RevokeDevices(List<Device> devices)
        {
            ChangeStatus(devices, LicenseManagerStatus.NoKey, true);
        }

        public void IgnoreDevices(List<Device> devices)
        {
            ChangeStatus(devices, LicenseManagerStatus.DeviceIgnored, true);
        }

        public void UnignoreDevices(List<Device> devices)
        {
            ChangeStatus(devices, LicenseManagerStatus.NoKey, false);
        }

        /// <summary>
        /// Writes the file's key to the device; KeyApplied only when the device then reports licensed.
        /// </summary>
        /// <param name="isBulk">true: one of many, the caller saves the file afterwards</param>
        public void ApplyKey(Device device, bool isBulk)
        {
            // For a device that is not on the bus, or when the SDO write fails, ErrorOccurred is
            // raised and the method returns without a status change or a save.
            if (!IsOnBus(device) || !WriteKey(device, device.LicenseKeyData))
            {
                ErrorOccurred?.Invoke(this, new ApplicationErrorEventArgs("The key could not be written to the device."));
                return;
            }

            // WriteKey has just read back the hardware features, and their top two bits must be 0
            // then 1. For example, 0x40000005 gives KeyApplied, while 0xC0000000 and 0x00000000
            // are refused and the status stays as it was.
            if ((device.HardwareLicenseFeatures & 0xC0000000) == 0x40000000)
            {
                device.LicenseStatus = LicenseManagerStatus.KeyApplied;
                Log.Information("Key applied: " + LogHelper.GetDeviceIdentityString(device));
            }
            else
            {
                Log.Warning("Key refused: " + LogHelper.GetDeviceIdentityString(device));
                ErrorOccurred?.Invoke(this, new ApplicationErrorEventArgs("The device refused the key: it reports unlicensed."));
            }

            // The file is saved even after a refusal, since WriteKey has updated
            // HardwareLicenseFeatures.
            if (!isBulk)
            {
                SaveAndReport();
            }
        }

        /// <summary>
        /// Sets the status of the devices, removing their keys if asked, and saves the file.
        /// A device that can't be reached to remove its key keeps its state.
        /// </summary>
        private void ChangeStatus(List<Device> devices, LicenseManagerStatus status, bool removeKey)
        {
            bool isChanged = false;
            foreach (Device device in devices)
            {
                if (removeKey)
                {
                    // A device on the bus must accept the zero key, or it is skipped with its
                    // status and key unchanged. A device not on the bus gets its key zeroed in the
                    // file only.
                    if (IsOnBus(device) && !WriteKey(device, new byte[16]))
                    {
                        continue;
                    }
                    device.LicenseKeyData = new byte[16];
                }
                device.LicenseStatus = status;
                Log.Information(EnumHelper.GetDescription(status) + ": " + LogHelper.GetDeviceIdentityString(device));
                isChanged = true;
            }

            // Nothing is saved when the list is empty or every device was skipped.
            if (isChanged)
            {
                SaveAndReport();
            }
        }

        private bool IsOnBus(Device device)
        {
            // Needs an open bus and a device from the last scan.
            return _mainModel.Can != null && ScannedDevices.Contains(device);
        }

        /// <summary>
        /// Writes a key to the device and reads back its hardware license features
        /// </summary>
        private bool WriteKey(Device device, byte[] key)
        {
            // Callers check IsOnBus first, so Can is set here.
            CanOpen can = _mainModel.Can;
            if (!can.SdoWrite((byte)device.NodeId, LICENSE_INDEX, LICENSE_SUB_KEY, key))
            {
                return false;
            }
            // Read back after every successful write, including the zero key, so the stored
            // features follow what the device reports.
            device.HardwareLicenseFeatures = ReadUInt32(can, (byte)device.NodeId, LICENSE_INDEX, LICENSE_SUB_HARDWARE_FEATURES);
            return true;
        }

        private void OnConnectionLost()
        {
            Log.Error("Connection lost!");
            // State is cleared before ConnectionLost is raised, so handlers already see a
            // disconnected controller.
            _mainModel.Can = null;
            ScannedDevices.Clear();
            ConnectionLost?.Invoke();
        }

        private Device ReadDevice(CanOpen can, byte nodeId)
        {
            // One SDO read per entry, in argument order: vendor id, device type, product code,
            // revision, serial, the GUID entry as a UInt32, the 16-byte UID, features, the 2-byte
            // expiry date as a UInt16, the 16-byte key, status NoKey and the node id. An entry
            // that does not answer becomes 0 or zero bytes.
            Device device = new Device(
                ReadUInt32(can, nodeId, IDENTITY_INDEX, IDENTITY_SUB_VENDOR_ID),
                ReadUInt32(can, nodeId, DEVICE_TYPE_INDEX, 0),
                ReadUInt32(can, nodeId, IDENTITY_INDEX, IDENTITY_SUB_PRODUCT_CODE),
                ReadUInt32(can, nodeId, IDENTITY_INDEX, IDENTITY_SUB_REVISION),
                ReadUInt32(can, nodeId, IDENTITY_INDEX, IDENTITY_SUB_SERIAL),
                ReadUInt32(can, nodeId, LICENSE_INDEX, LICENSE_SUB_GUID),
                ReadBytes(can, nodeId, LICENSE_INDEX, LICENSE_SUB_UID, 16),
                ReadUInt32(can, nodeId, LICENSE_INDEX, LICENSE_SUB_FEATURES),
                BitConverter.ToUInt16(ReadBytes(can, nodeId, LICENSE_INDEX, LICENSE_SUB_EXPIRY_DATE, 2), 0),
                ReadBytes(can, nodeId, LICENSE_INDEX, LICENSE_SUB_KEY, 16),
                LicenseManagerStatus.NoKey,
                nodeId);
            device.HardwareLicenseFeatures = ReadUInt32(can, nodeId, LICENSE_INDEX, LICENSE_SUB_HARDWARE_FEATURES);
            device.LicenseNumberOfEntries = ReadBytes(can, nodeId, LICENSE_INDEX, LICENSE_SUB_NUMBER_OF_ENTRIES, 1)[0];
            return device;
        }

        private uint ReadUInt32(CanOpen can, byte nodeId, ushort index, byte subIndex)
        {
            // On the usual little-endian platform, an answer of 0x01, 0x02 is padded to 01 02 00
            // 00 and gives 0x00000201.
            return BitConverter.ToUInt32(ReadBytes(can, nodeId, index, subIndex, 4), 0);
        }

        /// <summary>
        /// Reads an entry as the given number of bytes (little endian); an entry that doesn't answer reads as zeros
        /// </summary>
        private byte[] ReadBytes(CanOpen can, byte nodeId, ushort index, byte subIndex, int length)
        {
            byte[] data = new byte[length];
            byte[] read = can.SdoRead(nodeId, index, subIndex);
            if (read != null)
            {
                // Longer answers are cut to the requested length and shorter ones are padded with
                // zeros, so the result always has the requested length.
                Array.Copy(read, data, Math.Min(length, read.Length));
            }
            return data;
        }
    }
}
