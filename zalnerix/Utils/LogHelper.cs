using System;
using System.Windows.Forms;
using zalnerix.Model;

namespace zalnerix.Utils
{
    public static class LogHelper
    {
        /// <summary>
        /// Returns the application mode string
        /// </summary>
        /// <param name="advancedMode"></param>
        /// <returns></returns>
        public static string GetApplicationModeString(bool advancedMode)
        {
            return (advancedMode ? "Advanced" : "Simple") + " Mode";
        }

        /// <summary>
        /// Returns the device's identity in a string format
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static string GetDeviceIdentityString(Device device)
        {
            // A null device yields a fixed message instead of throwing. Product code and GUID
            // print as eight uppercase hex digits, e.g. 0x0000ABCD, and the serial number prints
            // in decimal.
            return device == null
               ? "Device Identity not available!"
               : "Product Code = 0x" + device.ProductCode.ToString("X8") + "; Serial Number = " + device.SerialNumber.ToString() + "; GUID = 0x" + device.Guid.ToString("X8");
        }
    }
}
