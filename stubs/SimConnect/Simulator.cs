// Stand-in for the flight simulator that SimConnect clients talk to (Prepar3D or MSFS, a host
// program): an in-process simulator that keeps simulation variables by name and gives back what
// was set, logs the client events it receives, and reports pause ("Pause"), a flight reset
// ("SimStart") and the loaded aircraft's title (the TITLE variable) to subscribed connections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.FlightSimulator.SimConnect
{
    public static class Simulator
    {
        /// <summary>
        /// TITLE starts as a fixed aircraft title and changes only through SetVariable or SetData,
        /// whereas the real simulator reports the title of whichever aircraft is loaded.
        /// </summary>
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "TITLE", "Boeing 737-800" } };
        private static bool paused;
        internal static readonly List<Connection> connections = new List<Connection>();

        /// <summary>When false no simulator is running and SimConnect_Open fails.</summary>
        public static bool Running = true;

        /// <summary>Client events received, in order: the simulator event's name and its data.</summary>
        public static readonly List<KeyValuePair<string, uint>> Events = new List<KeyValuePair<string, uint>>();

        public static bool Paused
        {
            get { return paused; }
            set
            {
                if (paused != value)
                {
                    paused = value;
                    Raise("Pause", value ? 1u : 0u);
                }
            }
        }

        /// <summary>Restarts the flight, as the simulator's reset does.</summary>
        public static void Reset()
        {
            Raise("SimStart", 0);
        }

        /// <summary>A number (as double) or a string; an unset variable reads as 0.</summary>
        public static object GetVariable(string name)
        {
            object value;
            return variables.TryGetValue(name, out value) ? value : 0.0;
        }

        public static void SetVariable(string name, object value)
        {
            variables[name] = value;
        }

        private static void Raise(string systemEvent, uint data)
        {
            foreach (Connection connection in connections)
                connection.SystemEvent(systemEvent, data);
        }
    }

    /// <summary>One client's open SimConnect handle: its definitions, requests, events and message queue.</summary>
    internal unsafe class Connection
    {
        internal const int S_OK = 0;
        internal const int E_FAIL = unchecked((int)0x80004005);
        private const uint SIMCONNECT_UNUSED = 0xFFFFFFFF;

        private readonly Dictionary<uint, List<KeyValuePair<string, SIMCONNECT_DATATYPE>>> definitions = new Dictionary<uint, List<KeyValuePair<string, SIMCONNECT_DATATYPE>>>();
        private readonly Dictionary<uint, uint[]> requests = new Dictionary<uint, uint[]>();
        private readonly Dictionary<uint, string> clientEvents = new Dictionary<uint, string>();
        private readonly Dictionary<uint, string> systemEvents = new Dictionary<uint, string>();
        private readonly Queue<byte[]> messages = new Queue<byte[]>();
        private IntPtr delivered;
        private bool frameServed;

        internal int AddToDataDefinition(uint defineId, string name, SIMCONNECT_DATATYPE type)
        {
            // Only the numeric and fixed-length string types have a size here, so other SimConnect
            // data types, such as the variable-length string and the structure types, fail with
            // E_FAIL, although the real SimConnect accepts them in a data definition.
            if (Size(type) == 0)
                return E_FAIL;
            List<KeyValuePair<string, SIMCONNECT_DATATYPE>> definition;
            if (!definitions.TryGetValue(defineId, out definition))
                definitions[defineId] = definition = new List<KeyValuePair<string, SIMCONNECT_DATATYPE>>();
            // Any name is accepted here and an unknown one later reads back as 0, whereas the real
            // SimConnect answers a variable name it does not recognise with an exception message.
            definition.Add(new KeyValuePair<string, SIMCONNECT_DATATYPE>(name, type));
            return S_OK;
        }

        internal int RequestData(uint requestId, uint defineId, uint objectId)
        {
            if (!definitions.ContainsKey(defineId))
                return E_FAIL;
            requests[requestId] = new uint[] { defineId, objectId };
            return S_OK;
        }

        internal int SetData(uint defineId, byte* data)
        {
            List<KeyValuePair<string, SIMCONNECT_DATATYPE>> definition;
            if (!definitions.TryGetValue(defineId, out definition))
                return E_FAIL;
            foreach (KeyValuePair<string, SIMCONNECT_DATATYPE> datum in definition)
            {
                // Every datum is stored, read-only ones such as TITLE included, whereas the real
                // simulator does not let a client set TITLE.
                Simulator.SetVariable(datum.Key, Read(data, datum.Value));
                data += Size(datum.Value);
            }
            return S_OK;
        }

        internal int MapClientEvent(uint eventId, string name)
        {
            clientEvents[eventId] = name;
            return S_OK;
        }

        internal int TransmitClientEvent(uint eventId, uint data)
        {
            string name;
            if (!clientEvents.TryGetValue(eventId, out name))
                return E_FAIL;
            Simulator.Events.Add(new KeyValuePair<string, uint>(name, data));
            return S_OK;
        }

        internal int Subscribe(uint eventId, string name)
        {
            systemEvents[eventId] = name;
            // Like the simulator, "Pause" answers at once with the current state.
            if (string.Equals(name, "Pause", StringComparison.OrdinalIgnoreCase))
                messages.Enqueue(EventMessage(eventId, Simulator.Paused ? 1u : 0u));
            return S_OK;
        }

        internal void SystemEvent(string name, uint data)
        {
            foreach (KeyValuePair<uint, string> subscription in systemEvents)
                if (string.Equals(subscription.Value, name, StringComparison.OrdinalIgnoreCase))
                    messages.Enqueue(EventMessage(subscription.Key, data));
        }

        /// <summary>
        /// Hands out the queued messages one per call. When the queue runs empty a new frame starts:
        /// every request's data is queued once, and after that frame E_FAIL tells that nothing is left.
        /// A message stays valid until the next call.
        /// </summary>
        internal int GetNextDispatch(SIMCONNECT_RECV** ppData, uint* pcbData)
        {
            if (delivered != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(delivered);
                delivered = IntPtr.Zero;
            }
            if (messages.Count == 0 && !frameServed)
            {
                frameServed = true;
                foreach (KeyValuePair<uint, uint[]> request in requests)
                    messages.Enqueue(DataMessage(request.Key, request.Value[0], request.Value[1]));
            }
            if (messages.Count == 0)
            {
                frameServed = false;
                return E_FAIL;
            }
            byte[] message = messages.Dequeue();
            delivered = Marshal.AllocHGlobal(message.Length);
            Marshal.Copy(message, 0, delivered, message.Length);
            *ppData = (SIMCONNECT_RECV*)delivered;
            *pcbData = (uint)message.Length;
            return S_OK;
        }

        internal void Close()
        {
            if (delivered != IntPtr.Zero)
                Marshal.FreeHGlobal(delivered);
            delivered = IntPtr.Zero;
            Simulator.connections.Remove(this);
        }

        private byte[] EventMessage(uint eventId, uint data)
        {
            return Message(SIMCONNECT_RECV_ID.SIMCONNECT_RECV_ID_EVENT, new uint[] { SIMCONNECT_UNUSED, eventId, data }, new byte[0]);
        }

        private byte[] DataMessage(uint requestId, uint defineId, uint objectId)
        {
            List<KeyValuePair<string, SIMCONNECT_DATATYPE>> definition = definitions[defineId];
            MemoryStream data = new MemoryStream();
            foreach (KeyValuePair<string, SIMCONNECT_DATATYPE> datum in definition)
                Write(data, Simulator.GetVariable(datum.Key), datum.Value);
            // dwRequestID, dwObjectID, dwDefineID, dwFlags, dwentrynumber, dwoutof, dwDefineCount
            return Message(SIMCONNECT_RECV_ID.SIMCONNECT_RECV_ID_SIMOBJECT_DATA, new uint[] { requestId, objectId, defineId, 0, 1, 1, (uint)definition.Count }, data.ToArray());
        }

        private static byte[] Message(SIMCONNECT_RECV_ID id, uint[] fields, byte[] data)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((uint)(12 + 4 * fields.Length + data.Length));
            writer.Write(4u);
            writer.Write((uint)id);
            foreach (uint field in fields)
                writer.Write(field);
            writer.Write(data);
            return stream.ToArray();
        }

        private static void Write(MemoryStream data, object value, SIMCONNECT_DATATYPE type)
        {
            BinaryWriter writer = new BinaryWriter(data);
            switch (type)
            {
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT32:
                    writer.Write((int)Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    break;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT64:
                    writer.Write((long)Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    break;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT32:
                    writer.Write((float)Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    break;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT64:
                    writer.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    break;
                default:
                    // Fixed-width string: cut to leave room for the terminating zero, padded with zeros.
                    byte[] text = new byte[Size(type)];
                    byte[] chars = Encoding.ASCII.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    Array.Copy(chars, text, Math.Min(chars.Length, text.Length - 1));
                    writer.Write(text);
                    break;
            }
            writer.Flush();
        }

        private static object Read(byte* data, SIMCONNECT_DATATYPE type)
        {
            switch (type)
            {
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT32:
                    return (double)*(int*)data;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT64:
                    return (double)*(long*)data;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT32:
                    return (double)*(float*)data;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT64:
                    return *(double*)data;
                default:
                    int length = 0;
                    while (length < Size(type) - 1 && data[length] != 0)
                        length++;
                    return Encoding.ASCII.GetString(data, length);
            }
        }

        /// <summary>Bytes a datum takes; 0 for the types this stand-in does not simulate.</summary>
        private static int Size(SIMCONNECT_DATATYPE type)
        {
            switch (type)
            {
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT32:
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT32:
                    return 4;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT64:
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT64:
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING8:
                    return 8;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING32:
                    return 32;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING64:
                    return 64;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING128:
                    return 128;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING256:
                    return 256;
                case SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING260:
                    return 260;
                default:
                    return 0;
            }
        }
    }
}
