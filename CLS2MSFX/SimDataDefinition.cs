/*
 * Describes one exchanged simulator value: its id, whether it flows from or to the simulation, its
 * DataType, its definition and unit strings, an EventType with high and low event values, and an
 * on-change-only flag.
 */
using System;

namespace CLS2MSFX
{
    public enum DataDirection
    {
        ReceiveFromSim,   // Simulation -> 737
        SendToSim,        // 737 -> Simulation
    };

    public enum EventType
    {
        EventNone,
        EventOnHigh,
        EventOnLow,
        EventOnBoth,
        EventAnalogToInterval,
        AnalogToEvent,
        AnalogOnChange,
    };

    /// <summary>
    /// The value type of a definition, numbered as SIMCONNECT_DATATYPE so that a cast maps one
    /// onto the other. Strings are fixed-width.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Numbering from 1 fixes the later members in sequence, so Float64 is 4 and String260 is
        /// 10.
        /// </summary>
        Int32 = 1,
        Int64,
        Float32,
        Float64,
        String8,
        String32,
        String64,
        String128,
        String256,
        String260,
    };

    public class SimDataDefinition
    {
        public int id;
        public DataDirection direction;
        public DataType type;
        public String definitionString;
        public String unitString;
        public EventType eventType;
        public int eventHighValue;
        public int eventLowValue;
        public bool onChangeOnly;

        /// <summary>
        /// Copies every argument into its field unchecked, so null strings or a low value above the
        /// high value are kept as given.
        /// </summary>
        public SimDataDefinition(int id, DataDirection direction, DataType type, String definitionString, String unitString, EventType eventType, int eventHighValue, int eventLowValue, bool onChangeOnly)
        {
            this.id = id;
            this.direction = direction;
            this.type = type;
            this.definitionString = definitionString;
            this.unitString = unitString;
            this.eventType = eventType;
            this.eventHighValue = eventHighValue;
            this.eventLowValue = eventLowValue;
            this.onChangeOnly = onChangeOnly;
        }
    }
}
