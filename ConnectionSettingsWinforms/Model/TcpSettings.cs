using ConnectionSettingsWinforms.Model.Enums;

namespace ConnectionSettingsWinforms.Model
{
    public class TcpSettings
    {
        public string IPAddress;
        public ushort Port;
        public CanOverEthernetProtocolType ProtocolType;

        /// <summary>
        /// The port the form puts into the port box when the IXXAT CAN@net gateway is chosen.
        /// </summary>
        public ushort IXXATGatewayPort = 19227;

        /// <summary>
        /// The port the form puts into the port box for the other gateways (Horch protocol).
        /// </summary>
        public ushort CANGatewayPort = 7235;
    }
}
