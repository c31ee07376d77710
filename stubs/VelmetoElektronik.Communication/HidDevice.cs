// Stand-in for the Velmeto Elektronik communication library (Communication.dll): a USB HID device
// as CommUsbHid finds it, taken from the bus file's <hid> elements.
namespace VelmetoElektronik.Communication
{
    public class HidDevice
    {
        public HidDevice(string path, string name, bool isKnown)
        {
            Path = path;
            Name = name;
            IsKnown = isKnown;
        }

        /// <summary>
        /// The device path that opens the device.
        /// </summary>
        public string Path { get; }

        public string Name { get; }

        /// <summary>
        /// False for devices that are not Velmeto Elektronik (CALRENOR) devices.
        /// </summary>
        public bool IsKnown { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
