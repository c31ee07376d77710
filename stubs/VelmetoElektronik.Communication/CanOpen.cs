// Stand-in for the Velmeto Elektronik communication library (Communication.dll): the CANopen
// master. It opens the transport the connection settings choose when the bus file lists
// it, scans the node ids and reads and writes the nodes' object entries (SDO) in the bus file. At
// every access it reads the bus file anew; when the opened gateway, port or HID device is gone,
// the connection is lost. The simulated devices cannot check a license key: they refuse every key
// written to them and report unlicensed afterwards.
using System;

namespace VelmetoElektronik.Communication
{
    public class CanOpen
    {
        /// <summary>
        /// The devices' license object: sub 5 holds the hardware license features, sub 6 the key.
        /// </summary>
        private const ushort LicenseObjectIndex = 0x2100;
        private const byte HardwareLicenseFeaturesSubIndex = 0x05;
        private const byte LicenseKeySubIndex = 0x06;

        /// <summary>
        /// Tells whether the opened transport is still in the bus file; null while closed.
        /// </summary>
        private Func<BusFile, bool> isTransportPresent;

        /// <summary>
        /// Raised at the first access after the opened transport left the bus.
        /// </summary>
        public event EventHandler ConnectionLost;

        public bool OpenEthernet(string ipAddress, ushort port)
        {
            return Open(bus => bus.HasGateway(ipAddress, port));
        }

        public bool OpenSerialPort(string portName)
        {
            return Open(bus => bus.HasSerialPort(portName));
        }

        public bool OpenUsbHid(string devicePath)
        {
            return Open(bus => bus.HasHidDevice(devicePath));
        }

        public void Close()
        {
            isTransportPresent = null;
        }

        /// <summary>
        /// The ids of the nodes that answer on the bus.
        /// </summary>
        public byte[] ScanNodeIds()
        {
            BusFile bus = Access();
            return bus == null ? new byte[0] : bus.NodeIds;
        }

        /// <summary>
        /// SDO upload: the entry's bytes, or null if the node or entry does not answer.
        /// </summary>
        public byte[] SdoRead(byte nodeId, ushort index, byte subIndex)
        {
            BusFile bus = Access();
            return bus == null ? null : bus.ReadEntry(nodeId, index, subIndex);
        }

        /// <summary>
        /// SDO download: false if the node or entry does not answer.
        /// </summary>
        public bool SdoWrite(byte nodeId, ushort index, byte subIndex, byte[] data)
        {
            BusFile bus = Access();
            if (bus == null || !bus.WriteEntry(nodeId, index, subIndex, data))
            {
                return false;
            }

            if (index == LicenseObjectIndex && subIndex == LicenseKeySubIndex)
            {
                // The device refuses the key: its hardware license bits (top two) no longer say licensed.
                byte[] features = bus.ReadEntry(nodeId, LicenseObjectIndex, HardwareLicenseFeaturesSubIndex);
                if (features != null && features.Length == 4)
                {
                    features[3] &= 0x3F;
                    bus.WriteEntry(nodeId, LicenseObjectIndex, HardwareLicenseFeaturesSubIndex, features);
                }
            }

            return true;
        }

        private bool Open(Func<BusFile, bool> isPresent)
        {
            if (!isPresent(BusFile.Load()))
            {
                return false;
            }

            isTransportPresent = isPresent;
            return true;
        }

        /// <summary>
        /// The bus as it is now, or null when closed or the transport is gone.
        /// </summary>
        private BusFile Access()
        {
            if (isTransportPresent == null)
            {
                return null;
            }

            BusFile bus = BusFile.Load();
            if (!isTransportPresent(bus))
            {
                isTransportPresent = null;
                ConnectionLost?.Invoke(this, EventArgs.Empty);
                return null;
            }

            return bus;
        }
    }
}
