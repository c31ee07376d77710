// Stand-in for one axis of the force-feedback device that RemoteInterface (Form1) talks to:
// the state that the device's TCP protocol reads and sets.
using System.Collections.Generic;

namespace RemoteInterfaceDevice
{
    public class Axis
    {
        public Axis(string name, uint mask, ushort id)
        {
            Name = name;
            Mask = mask;
            Id = id;
        }

        public string Name { get; }
        /// <summary>Bit of this axis in a request's axis mask (Form1's AxisCodes).</summary>
        public uint Mask { get; }
        /// <summary>Device id in the reply records (Form1's DevNames).</summary>
        public ushort Id { get; }

        /// <summary>0 Not Connected, 1 Operational, 2 Not Initialized, 3 Error In Drive.</summary>
        public ushort State = 2;
        public ushort Temperature = 30;

        public float TrimPosition;
        public ushort AutopilotForce;
        public bool AutopilotActive;
        public float AutopilotPosition;
        /// <summary>Position from -1.0 to 1.0; follows the trim and autopilot positions last set.</summary>
        public float Position;
        /// <summary>Override ids (209) enabled for this axis.</summary>
        public readonly HashSet<uint> Overrides = new HashSet<uint>();
        /// <summary>Error code and time stamp (seconds since 1970-01-01 UTC) of each stored error.</summary>
        public readonly List<KeyValuePair<ushort, uint>> Errors = new List<KeyValuePair<ushort, uint>>();

        /// <summary>Raw position value as the device reports it: 32767 is the centre.</summary>
        public ushort RawPosition
        {
            get { return (ushort)System.Math.Round(32767 + Position * 32767); }
        }
    }
}
