// Stand-in for the force-feedback device that RemoteInterface talks to: listens on
// 127.0.0.1:15080 until stopped. A line "error <axis> <hex code>" on standard input stores an error
// for that axis (for example "error Elevator 4210").
using System;
using System.Linq;
using System.Net;
using System.Threading;

namespace RemoteInterfaceDevice
{
    static class Program
    {
        static void Main()
        {
            var device = new Device(IPAddress.Loopback);
            device.Start();
            Console.WriteLine("Device listening on 127.0.0.1:{0} with axes {1}", Device.Port, string.Join(", ", device.Axes.Select(a => a.Name)));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Axis axis = parts.Length == 3 && parts[0] == "error" ? device.Axes.FirstOrDefault(a => a.Name == parts[1]) : null;
                if (axis != null)
                {
                    device.AddError(axis, Convert.ToUInt16(parts[2], 16));
                    Console.WriteLine("Error 0x{0} stored for {1}", parts[2], axis.Name);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
