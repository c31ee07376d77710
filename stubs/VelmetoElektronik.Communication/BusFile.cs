// Stand-in for the Velmeto Elektronik communication library (Communication.dll): the simulated
// hardware. Reads and writes the bus file that the environment variable VELMETO_BUS_FILE names
// (format: see bus.sample.xml). Without the variable or the file the bus is empty.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VelmetoElektronik.Communication
{
    internal class BusFile
    {
        public const string EnvironmentVariable = "VELMETO_BUS_FILE";

        private readonly string path;
        private readonly XElement bus;

        private BusFile(string path, XElement bus)
        {
            this.path = path;
            this.bus = bus;
        }

        /// <summary>
        /// Reads the bus file as it is now; call again to see changes.
        /// </summary>
        public static BusFile Load()
        {
            string path = Environment.GetEnvironmentVariable(EnvironmentVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return new BusFile(null, new XElement("bus"));
            }

            return new BusFile(path, XDocument.Load(path).Root);
        }

        public EthernetGateway[] Gateways
        {
            get
            {
                return bus.Elements("gateway")
                    .Select(g => new EthernetGateway((string)g.Attribute("address"), (ushort)(int)g.Attribute("port"), (string)g.Attribute("name") ?? ""))
                    .ToArray();
            }
        }

        public string[] SerialPorts
        {
            get { return bus.Elements("serial").Select(s => (string)s.Attribute("name")).ToArray(); }
        }

        /// <summary>
        /// All HID devices, the unknown ones included.
        /// </summary>
        public HidDevice[] HidDevices
        {
            get
            {
                return bus.Elements("hid")
                    .Select(h => new HidDevice((string)h.Attribute("path"), (string)h.Attribute("name") ?? "", ((bool?)h.Attribute("known")) ?? true))
                    .ToArray();
            }
        }

        public byte[] NodeIds
        {
            get { return bus.Elements("node").Select(n => (byte)(int)n.Attribute("id")).OrderBy(id => id).ToArray(); }
        }

        public bool HasGateway(string address, int port)
        {
            return Gateways.Any(g => g.Address == address && g.Port == port);
        }

        public bool HasSerialPort(string name)
        {
            return SerialPorts.Contains(name);
        }

        public bool HasHidDevice(string devicePath)
        {
            return HidDevices.Any(h => h.Path == devicePath);
        }

        /// <summary>
        /// The entry's bytes, or null if the node or the entry does not exist.
        /// </summary>
        public byte[] ReadEntry(byte nodeId, ushort index, byte subIndex)
        {
            XElement entry = FindEntry(nodeId, index, subIndex);
            if (entry == null)
            {
                return null;
            }

            return ((string)entry.Attribute("value") ?? "")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(b => byte.Parse(b, NumberStyles.HexNumber))
                .ToArray();
        }

        /// <summary>
        /// Stores the bytes in an existing entry and saves the file; false if the node or the
        /// entry does not exist.
        /// </summary>
        public bool WriteEntry(byte nodeId, ushort index, byte subIndex, byte[] value)
        {
            XElement entry = FindEntry(nodeId, index, subIndex);
            if (entry == null || path == null)
            {
                return false;
            }

            entry.SetAttributeValue("value", string.Join(" ", value.Select(b => b.ToString("X2"))));
            bus.Document.Save(path);
            return true;
        }

        private XElement FindEntry(byte nodeId, ushort index, byte subIndex)
        {
            XElement node = bus.Elements("node").FirstOrDefault(n => (int)n.Attribute("id") == nodeId);
            if (node == null)
            {
                return null;
            }

            return node.Elements("entry").FirstOrDefault(e =>
                ushort.Parse((string)e.Attribute("index"), NumberStyles.HexNumber) == index
                && byte.Parse((string)e.Attribute("subindex"), NumberStyles.HexNumber) == subIndex);
        }
    }
}
