// Stand-in for the Velmeto Elektronik communication library (Communication.dll): the USB HID
// device search, answered from the bus file's <hid> elements.
using System.Linq;

namespace VelmetoElektronik.Communication
{
    public static class CommUsbHid
    {
        /// <summary>
        /// The HID devices present; the unknown ones only when listUnknown is set.
        /// </summary>
        public static HidDevice[] FindCALRENORDevices(bool listUnknown)
        {
            return BusFile.Load().HidDevices.Where(d => d.IsKnown || listUnknown).ToArray();
        }
    }
}
