// Stand-in for the force-feedback device that RemoteInterface (Form1) talks to over TCP port
// 15080. Each request is three little-endian 32-bit words (command, axis mask, sub-command or
// setting id) and an optional value; each reply is sent at once: two header bytes (command, length
// of the rest), the result code, then the records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RemoteInterfaceDevice
{
    public class Device
    {
        public const int Port = 15080;

        private const byte Success = 0;
        private const byte BadArgumentLength = 3;

        private readonly TcpListener listener;
        private readonly List<Socket> clients = new List<Socket>();
        private Thread acceptThread;

        public Device(IPAddress address)
        {
            listener = new TcpListener(address, Port);
            Axes = new List<Axis>
            {
                new Axis("Elevator", 0x0001, 0x02),
                new Axis("Aileron", 0x0002, 0x01),
                new Axis("Rudder", 0x0004, 0x05),
            };
        }

        /// <summary>The axes this device has.</summary>
        public List<Axis> Axes { get; }

        public void Start()
        {
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true };
            acceptThread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (Socket client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
            acceptThread?.Join(1000);
        }

        /// <summary>Stores an error for the axis, stamped with the current time.</summary>
        public void AddError(Axis axis, ushort errorCode)
        {
            lock (Axes)
            {
                axis.Errors.Add(new KeyValuePair<ushort, uint>(errorCode, (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(Socket client)
        {
            byte[] request = new byte[1024];
            try
            {
                int length;
                while ((length = client.Receive(request)) > 0)
                {
                    client.Send(Answer(request, length));
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
        }

        /// <summary>Handles one request and builds its whole reply.</summary>
        private byte[] Answer(byte[] request, int length)
        {
            uint command = BitConverter.ToUInt32(request, 0);
            uint mask = BitConverter.ToUInt32(request, 4);
            uint word3 = BitConverter.ToUInt32(request, 8);
            List<Axis> masked = Axes.Where(a => (a.Mask & mask) != 0).ToList();
            byte[] reply;
            lock (Axes)
            {
                if (command == 205 && word3 == 0)
                {
                    reply = Reply(205, Success, masked.SelectMany(a => Words(a.Id, a.State, a.Temperature)).ToArray());
                }
                else if (command == 205 && word3 == 4)
                {
                    var records = new MemoryStream();
                    foreach (Axis axis in masked)
                    {
                        foreach (KeyValuePair<ushort, uint> error in axis.Errors)
                        {
                            records.Write(Words(axis.Id, error.Key), 0, 4);
                            records.Write(BitConverter.GetBytes(error.Value), 0, 4);
                        }
                    }
                    reply = Reply(205, Success, records.ToArray());
                }
                else if (command == 205 && word3 == 1)
                {
                    masked.ForEach(a => a.State = 1);
                    reply = Reply(205, Success);
                }
                else if (command == 206)
                {
                    reply = StoreSetting(request, length, masked);
                }
                else if (command == 208)
                {
                    reply = Reply(208, Success, masked.SelectMany(a => Words(a.Id, a.RawPosition)).ToArray());
                }
                else
                {
                    masked.ForEach(a => a.Overrides.Add(word3));
                    reply = Reply(209, Success);
                }
            }
            Console.WriteLine("Request {0}, mask 0x{1:X8}, word 0x{2:X}, {3} value bytes: result {4}, {5} reply bytes",
                command, mask, word3, length - 12, reply[2], reply.Length);
            return reply;
        }

        /// <summary>206: the setting id in the third word says how long the value after it is.</summary>
        private byte[] StoreSetting(byte[] request, int length, List<Axis> masked)
        {
            uint setting = BitConverter.ToUInt32(request, 8);
            int valueLength;
            switch (setting)
            {
                case 0x10: valueLength = (length - 12) / 2 * 2; break; // force profile: two-byte values, high byte first, as many as sent
                case 0x50: valueLength = 2; break;  // autopilot force
                case 0x70: valueLength = 1; break;  // autopilot active
                case 0x80: valueLength = 4; break;  // autopilot position
                default: valueLength = 4; break;    // trim position
            }
            if (length - 12 != valueLength)
            {
                return Reply(206, BadArgumentLength, (byte)(length - 12), (byte)valueLength);
            }
            foreach (Axis axis in masked)
            {
                switch (setting)
                {
                    case 0x50:
                        axis.AutopilotForce = BitConverter.ToUInt16(request, 12);
                        break;
                    case 0x70:
                        axis.AutopilotActive = request[12] != 0;
                        break;
                    case 0x80:
                        axis.AutopilotPosition = axis.Position = BitConverter.ToSingle(request, 12);
                        break;
                    case 0x90:
                        axis.TrimPosition = axis.Position = BitConverter.ToSingle(request, 12);
                        break;
                }
            }
            return Reply(206, Success);
        }

        private static byte[] Words(params ushort[] values)
        {
            return values.SelectMany(BitConverter.GetBytes).ToArray();
        }

        private static byte[] Reply(byte command, byte result, params byte[] records)
        {
            var reply = new List<byte> { command, (byte)(records.Length + 1), result };
            reply.AddRange(records);
            return reply.ToArray();
        }
    }
}
