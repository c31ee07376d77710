// Stand-in for the Velmeto Elektronik communication library (Communication.dll): the Ethernet CAN
// gateways and their search, answered from the bus file's <gateway> elements.
namespace VelmetoElektronik.Communication
{
    public class EthernetGateway
    {
        public EthernetGateway(string address, ushort port, string name)
        {
            Address = address;
            Port = port;
            Name = name;
        }

        public string Address { get; }

        public ushort Port { get; }

        public string Name { get; }

        /// <summary>
        /// The gateways that answer the search on the network.
        /// </summary>
        public static EthernetGateway[] Search()
        {
            return BusFile.Load().Gateways;
        }

        public override string ToString()
        {
            return Address + ":" + Port + "  " + Name;
        }
    }
}
