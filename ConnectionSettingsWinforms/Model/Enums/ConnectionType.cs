/*
 * Lists the three kinds of link a connection can be made over.
 */
namespace ConnectionSettingsWinforms.Model.Enums
{
    public enum ConnectionType
    {
        Ethernet,
        SerialPort,
        UsbHid
    }
}
