// Example: connects SimConnectWrapper to the in-process simulator stand-in, configures values in
// both directions, runs Update a few times while the simulator's state changes, and prints what
// came back. "debug" as argument turns the wrapper's debug output on.
using System;
using System.Collections.Generic;
using CLS2MSFX;
using Microsoft.FlightSimulator.SimConnect;

namespace SimConnectExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            ISimConnectWrapper sim = new SimConnectWrapper();
            sim.ToggleDebugInfo(args.Length > 0 && args[0] == "debug");
            // The concatenation calls Connect before IsConnected, so the second value shows the
            // state after connecting.
            Console.WriteLine("Connect: " + sim.Connect(Simulation.MSFS2020) + ", IsConnected: " + sim.IsConnected());

            // Ids 1 to 4 are the sending definitions that the SimData in Update name, and ids 10
            // to 12 are the ones read back. Each payload fits its DataType: a double's 8 bytes for
            // Float64, an int's 4 bytes for Int32.
            sim.Configure(new[]
            {
                new SimDataDefinition(1, DataDirection.SendToSim, DataType.Float64, "GENERAL ENG THROTTLE LEVER POSITION:1", "Percent", EventType.EventNone, 0, 0, false),
                new SimDataDefinition(2, DataDirection.SendToSim, DataType.Int32, "LIGHT LANDING", "Bool", EventType.EventNone, 0, 0, true),
                new SimDataDefinition(3, DataDirection.SendToSim, DataType.Int32, "GEAR_UP", "", EventType.EventOnHigh, 1, 0, false),
                new SimDataDefinition(4, DataDirection.SendToSim, DataType.Int32, "GEAR_DOWN", "", EventType.EventOnLow, 0, 1, false),
                new SimDataDefinition(10, DataDirection.ReceiveFromSim, DataType.Float64, "GENERAL ENG THROTTLE LEVER POSITION:1", "Percent", EventType.EventNone, 0, 0, false),
                new SimDataDefinition(11, DataDirection.ReceiveFromSim, DataType.Int32, "LIGHT LANDING", "Bool", EventType.EventNone, 0, 0, false),
                new SimDataDefinition(12, DataDirection.ReceiveFromSim, DataType.String64, "ATC ID", null, EventType.EventNone, 0, 0, false),
            });
            // Set before the loop, so the ATC ID is in place before the first Update.
            Simulator.SetVariable("ATC ID", "D-EXMP");

            // Over the five steps the throttle goes 0, 20, 40, 60, 80, and the gear value goes 0,
            // 0, 1, 1, 0, so it rises once at step 2 and falls once at step 4.
            for (int step = 0; step < 5; step++)
            {
                // What the simulator's user does meanwhile.
                if (step == 1) Simulator.SetVariable("TITLE", "PMDG 737-800NGX");
                if (step == 2) { Simulator.Paused = true; Simulator.SetVariable("AUTOPILOT MASTER", 1.0); }
                // Step 3 ends step 2's pause and calls Simulator.Reset, and the next print shows
                // how the wrapper reports both.
                if (step == 3) { Simulator.Paused = false; Simulator.Reset(); }

                // The hardware: throttle moves, landing light on from step 1, gear lever up at steps 2 and 3.
                SimData[] received = sim.Update(new[]
                {
                    new SimData(1, BitConverter.GetBytes(20.0 * step)),
                    new SimData(2, BitConverter.GetBytes(step >= 1 ? 1 : 0)),
                    new SimData(3, BitConverter.GetBytes(step == 2 || step == 3 ? 1 : 0)),
                    new SimData(4, BitConverter.GetBytes(step == 2 || step == 3 ? 1 : 0)),
                });

                // received[0] to received[2] are read as ids 10, 11 and 12 in their configured
                // order, and the string field is ASCII with its trailing zero bytes stripped.
                Console.WriteLine("Update {0}: throttle {1}, landing light {2}, ATC ID \"{3}\"", step,
                    BitConverter.ToDouble(received[0].data, 0), BitConverter.ToInt32(received[1].data, 0),
                    System.Text.Encoding.ASCII.GetString(received[2].data).TrimEnd('\0'));
                Console.WriteLine("  paused {0}, reset {1}, plane \"{2}\", 737NGX {3}, AP {4}",
                    sim.IsPaused(), sim.ResetOccurred(), sim.GetPlaneName(), sim.PlaneIs737NGX(), sim.IsApActive());
            }

            // Lists each event name and number that the Simulator class collected during the run.
            foreach (KeyValuePair<string, uint> simEvent in Simulator.Events)
                Console.WriteLine("Simulator received event " + simEvent.Key + " (" + simEvent.Value + ")");
            // Disconnect runs twice in a row, so a repeated call on a closed connection is run
            // too.
            sim.Disconnect();
            sim.Disconnect();
            Console.WriteLine("After Disconnect: IsConnected " + sim.IsConnected());
        }
    }
}
