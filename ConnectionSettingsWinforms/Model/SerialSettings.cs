/*
 * Plain public fields for a serial link: the port name, the baud rate, and the stop bits, parity
 * and handshake types of System.IO.Ports.
 */
using ConnectionSettingsWinforms.Model.Enums;
using System.IO.Ports;

namespace ConnectionSettingsWinforms.Model
{
    public class SerialSettings
    {
        public string COMPort;
        public SerialPortBaudrates SerialBaudrate;
        public StopBits StopBits;
        public Parity Parity;
        public Handshake Handshake;
    }
}
