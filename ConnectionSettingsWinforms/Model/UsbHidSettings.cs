/*
 * Holds a single string field, the path of the USB HID device to open.
 */
namespace ConnectionSettingsWinforms.Model
{
    public class UsbHidSettings
    {
        public string UsbDevicePath;
    }
}
