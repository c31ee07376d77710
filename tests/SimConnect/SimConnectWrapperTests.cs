/*
 * Drives SimConnectWrapper against the static in-process Simulator. Each test connects, passes
 * SimDataDefinitions to Configure, and then calls Update with SimData values keyed by definition
 * id. It then checks the Simulator's variables and recorded events, or the data Update returns.
 * Because Simulator is static, the constructor resets its running, paused, event and variable
 * state before every test, and Dispose disconnects and resets Module1.mz.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CLS2MSFX;
using Microsoft.FlightSimulator.SimConnect;
using Xunit;

// The simulator stand-in is one static in-process simulator, so these tests share one class and run in turn.
public class SimConnectWrapperTests : IDisposable
{
    /// <summary>
    /// One wrapper per test instance; it stays unconnected until a test calls Connect.
    /// </summary>
    private readonly SimConnectWrapper sim = new SimConnectWrapper();

    public SimConnectWrapperTests()
    {
        Simulator.Running = true;
        Simulator.Paused = false;
        Simulator.Events.Clear();
        Simulator.SetVariable("TITLE", "Boeing 737-800");
        Simulator.SetVariable("AUTOPILOT MASTER", 0.0);
    }

    public void Dispose()
    {
        sim.Disconnect();
        Module1.mz = false;
    }

    /// <summary>
    /// Every definition built here writes an Int32 with unit Number. The edge and analog tests show
    /// 7 being sent on a rising edge or press and 3 on a falling edge or release.
    /// </summary>
    private static SimDataDefinition Send(int id, string name, EventType eventType, bool onChangeOnly = false)
    {
        return new SimDataDefinition(id, DataDirection.SendToSim, DataType.Int32, name, "Number", eventType, 7, 3, onChangeOnly);
    }

    private static SimData Value(int id, int value)
    {
        // Four bytes in machine byte order, matching the Int32 data type that Send declares.
        return new SimData(id, BitConverter.GetBytes(value));
    }

    private List<string> EventsAfter(params int[][] values)
    {
        // Position i in a step goes to definition id i + 1, with one Update per step. Events are
        // not cleared here, so the list holds everything recorded since the last Clear.
        foreach (int[] step in values)
            sim.Update(step.Select((v, i) => Value(i + 1, v)).ToArray());
        return Simulator.Events.Select(e => e.Key + "=" + e.Value).ToList();
    }

    [Fact]
    public void ConnectThenDisconnectTwice()
    {
        Assert.True(sim.Connect(Simulation.P3D));
        Assert.True(sim.IsConnected());
        // A second Disconnect and a Dispose must both leave the wrapper disconnected without
        // throwing, and Connect must work again after a Disconnect.
        sim.Disconnect();
        Assert.False(sim.IsConnected());
        sim.Disconnect();
        Assert.False(sim.IsConnected());
        Assert.True(sim.Connect(Simulation.P3D));
        sim.Dispose();
        Assert.False(sim.IsConnected());
    }

    [Fact]
    public void ConnectFailsWithoutRunningSimulator()
    {
        Simulator.Running = false;
        Assert.False(sim.Connect(Simulation.MSFS2020));
        Assert.False(sim.IsConnected());
    }

    [Fact]
    public void SentValuesComeBackInTheirLayout()
    {
        sim.Connect(Simulation.MSFS2020);
        sim.Configure(new[]
        {
            new SimDataDefinition(1, DataDirection.SendToSim, DataType.Float64, "ELEVATOR TRIM POSITION", "Radians", EventType.EventNone, 0, 0, false),
            new SimDataDefinition(2, DataDirection.SendToSim, DataType.String8, "ATC FLIGHT NUMBER", null, EventType.EventNone, 0, 0, false),
            new SimDataDefinition(10, DataDirection.ReceiveFromSim, DataType.Int32, "ATC HEAVY", "Bool", EventType.EventNone, 0, 0, false),
            new SimDataDefinition(11, DataDirection.ReceiveFromSim, DataType.Float64, "ELEVATOR TRIM POSITION", "Radians", EventType.EventNone, 0, 0, false),
            new SimDataDefinition(12, DataDirection.ReceiveFromSim, DataType.String8, "ATC FLIGHT NUMBER", null, EventType.EventNone, 0, 0, false),
        });
        Simulator.SetVariable("ATC HEAVY", 1.0);
        // Only the two SendToSim definitions get data here; the second Update sends nothing and
        // returns the ReceiveFromSim values.
        sim.Update(new[] { new SimData(1, BitConverter.GetBytes(0.25)), new SimData(2, new byte[] { (byte)'L', (byte)'H', (byte)'4' }) });
        SimData[] received = sim.Update(new SimData[0]);

        // Only ReceiveFromSim ids come back, in definition order, sized by data type: Int32 is 4
        // bytes, Float64 is 8 and String8 is 8. So "LH4" comes back padded with five zero bytes,
        // the variable set to 1.0 returns as Int32 1, and the 0.25 written through id 1 reads back
        // through id 11.
        Assert.Equal(new[] { 10, 11, 12 }, received.Select(d => d.id));
        Assert.Equal(new[] { 4, 8, 8 }, received.Select(d => d.data.Length));
        Assert.Equal(1, BitConverter.ToInt32(received[0].data, 0));
        Assert.Equal(0.25, BitConverter.ToDouble(received[1].data, 0));
        Assert.Equal("LH4\0\0\0\0\0", System.Text.Encoding.ASCII.GetString(received[2].data));
    }

    [Fact]
    public void OnChangeOnlyLeavesTheSimulatorsValueUntilTheHardwareChanges()
    {
        sim.Connect(Simulation.MSFS2020);
        sim.Configure(new[] { Send(1, "LIGHT TAXI", EventType.EventNone, true), Send(2, "LIGHT NAV", EventType.EventNone) });
        sim.Update(new[] { Value(1, 1), Value(2, 1) });
        // The simulator's values change behind the wrapper while the hardware values stay at 1.
        Simulator.SetVariable("LIGHT TAXI", 0.0);
        Simulator.SetVariable("LIGHT NAV", 0.0);
        sim.Update(new[] { Value(1, 1), Value(2, 1) });
        // LIGHT TAXI is on-change-only and its value 1 did not change, so it is not rewritten and
        // stays 0, while LIGHT NAV is rewritten to 1. Once TAXI's value becomes 2, it is sent
        // again.
        Assert.Equal(0.0, Simulator.GetVariable("LIGHT TAXI"));
        Assert.Equal(1.0, Simulator.GetVariable("LIGHT NAV"));
        sim.Update(new[] { Value(1, 2), Value(2, 1) });
        Assert.Equal(2.0, Simulator.GetVariable("LIGHT TAXI"));
    }

    [Fact]
    public void EdgeEventsFollowTheirEventType()
    {
        sim.Connect(Simulation.P3D);
        sim.Configure(new[] { Send(1, "GEAR_UP", EventType.EventOnHigh), Send(2, "GEAR_DOWN", EventType.EventOnLow), Send(3, "AP_MASTER", EventType.EventOnBoth) });
        // Steps 0, 1, 2, 0 traced: the first zeros fire nothing; 0 to 1 is a rising edge that
        // fires GEAR_UP=7 and AP_MASTER=7; 1 to 2 stays high and fires nothing; 2 to 0 falls and
        // fires GEAR_DOWN=3 and AP_MASTER=3.
        List<string> events = EventsAfter(new[] { 0, 0, 0 }, new[] { 1, 1, 1 }, new[] { 2, 2, 2 }, new[] { 0, 0, 0 });
        Assert.Equal(new[] { "GEAR_UP=7", "AP_MASTER=7", "GEAR_DOWN=3", "AP_MASTER=3" }, events);
    }

    [Fact]
    public void AnalogEventsAndDelayedRelease()
    {
        sim.Connect(Simulation.P3D);
        sim.Configure(new[] { Send(1, "AXIS_ELEVATOR_SET", EventType.AnalogToEvent), Send(2, "HEADING_BUG_SET", EventType.AnalogOnChange), Send(3, "PMDG_KNOB", EventType.EventAnalogToInterval) });
        // The first Update fires all three: the elevator axis with its value 5, the heading with
        // 90, and the knob's press with 7.
        Assert.Equal(new[] { "AXIS_ELEVATOR_SET=5", "HEADING_BUG_SET=90", "PMDG_KNOB=7" }, EventsAfter(new[] { 5, 90, 1 }));
        Simulator.Events.Clear();
        // The release waits 30 Updates.
        for (int i = 0; i < 29; i++)
            sim.Update(new[] { Value(2, 90), Value(3, 1) });
        // After 29 more Updates the unchanged heading has sent nothing and the knob's release is
        // still pending. The next Update, with no data, is the 30th and sends the release value 3.
        Assert.Empty(Simulator.Events);
        Assert.Equal(new[] { "PMDG_KNOB=3" }, EventsAfter(new int[0]));
    }

    [Fact]
    public void SimulatorStateAndDebugFlag()
    {
        sim.Connect(Simulation.P3D);
        sim.Update(new SimData[0]);
        // With the constructor's defaults, no state flag is set and the plane name equals the
        // TITLE variable.
        Assert.False(sim.IsPaused() || sim.ResetOccurred() || sim.PlaneIs737NGX() || sim.IsApActive());
        Assert.Equal("Boeing 737-800", sim.GetPlaneName());

        Simulator.Paused = true;
        // Pause, reset, the new title and autopilot 1.0 all take effect on the next Update. Debug
        // output goes to Console, so it is captured here and restored in finally, even if Update
        // throws.
        Simulator.Reset();
        Simulator.SetVariable("TITLE", "PMDG 737-800NGX");
        Simulator.SetVariable("AUTOPILOT MASTER", 1.0);
        sim.ToggleDebugInfo(true);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { sim.Update(new SimData[0]); } finally { Console.SetOut(console); }

        Assert.True(Module1.mz);
        Assert.Contains("SIMCONNECT_RECV_ID_EVENT", output.ToString());
        Assert.True(sim.IsPaused());
        // ResetOccurred reports the reset once and then returns false, so reading it clears it.
        Assert.True(sim.ResetOccurred());
        Assert.False(sim.ResetOccurred());
        Assert.Equal("PMDG 737-800NGX", sim.GetPlaneName());
        Assert.True(sim.PlaneIs737NGX());
        Assert.True(sim.IsApActive());

        // With debug off, the next Update must leave Module1.mz false, and unpausing must clear
        // IsPaused.
        sim.ToggleDebugInfo(false);
        Simulator.Paused = false;
        sim.Update(new SimData[0]);
        Assert.False(Module1.mz);
        Assert.False(sim.IsPaused());
    }
}
