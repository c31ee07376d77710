using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.FlightSimulator.SimConnect;

namespace CLS2MSFX
{
    /// <summary>
    /// Owns the SimConnect handle and native buffers. Disconnect releases the handle and the
    /// temporary buffer, and it may be called more than once.
    /// </summary>
    public unsafe class SimConnectWrapper : ISimConnectWrapper, IDisposable
    {

        private unsafe void* hSimConnect;

        private Simulation simType;

        private unsafe sbyte* sendBuffer;

        private unsafe sbyte* receiveBuffer;

        private unsafe sbyte* tmpBuffer;

        private int sendBufferOffset;

        private int receiveBufferOffset;

        private bool ispaused;

        private bool resetOccurred;

        private string planeName;

        private bool planeIsPMDG;

        private bool apActive;

        private Dictionary<int,int> sendIdOffsetMap;

        private Dictionary<int,int> receiveIdOffsetMap;

        private Dictionary<int,int> receiveIdSizeMap;

        private Dictionary<int,SimDataDefinition> definitionMap;

        private List<QueuedEvent> queuedEvents;

        public unsafe SimConnectWrapper()
        {
            // Every pointer starts null and every flag false, so IsConnected reports false and
            // Disconnect does nothing until a connection is opened.
            hSimConnect = default;
            sendBuffer = (sbyte*)((nint)0);
            receiveBuffer = (sbyte*)((nint)0);
            tmpBuffer = (sbyte*)((nint)0);
            sendBufferOffset = 0;
            receiveBufferOffset = 0;
            ispaused = false;
            resetOccurred = false;
            planeIsPMDG = false;
            apActive = false;
        }

        private void initializeCollections()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsConnected()
        {
            // A non-null handle is the only connection test. Disconnect clears it after closing.
            return hSimConnect != null;
        }

        public virtual unsafe void Disconnect()
        {
            if (tmpBuffer != null)
            {
                global::Module1.free((void*)tmpBuffer);
                // Nulling after the free keeps a repeated Disconnect from freeing the same block
                // twice.
                tmpBuffer = (sbyte*)((nint)0);
            }

            void* pSimConnect = hSimConnect;
            if (pSimConnect != (void*)0)
            {
                global::Module1.SimConnect_Close(pSimConnect);
                // Cleared after closing so IsConnected reports false and a second call skips the
                // close.
                hSimConnect = default;
            }

            return;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsPaused()
        {
            return ispaused;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ResetOccurred()
        {
            // Read-once flag: a true result clears it, so later calls return false until a new
            // reset sets it again.
            if (resetOccurred)
            {
                resetOccurred = false;
                return true;
            }

            return false;
        }

        public virtual void ToggleDebugInfo([MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            global::Module1.mz = enabled;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsApActive()
        {
            return apActive;
        }

        public virtual string GetPlaneName()
        {
            return planeName;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PlaneIs737NGX()
        {
            return planeIsPMDG;
        }

        private void transmitMouseClick(uint id, int click, int release)
        {
            // The press is added before the release, so it stays ahead of it in the list. Only the
            // release gets the extra argument of 30.
            queuedEvents.Add(new QueuedEvent((int)id, click));
            queuedEvents.Add(new QueuedEvent((int)id, release, 30));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sizes in bytes. Strings are fixed-width, so a STRING8 takes 8 bytes and an INT32
        /// followed by a STRING64 spans 68. Unlisted types return 0 and take no space.
        /// </summary>
        private int getByteCountForDataType(global::SIMCONNECT_DATATYPE dataType)
        {
            switch (dataType)
            {
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT32:
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT32:
                    return 4;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT64:
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_FLOAT64:
                    return 8;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING8:
                    return 8;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING32:
                    return 32;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING64:
                    return 64;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING128:
                    return 128;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING256:
                    return 256;
                case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING260:
                    return 260;
                default:
                    switch (dataType)
                    {
                        case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INITPOSITION:
                            return 56;
                        case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_MARKERSTATE:
                            return 68;
                        case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_WAYPOINT:
                            return 44;
                        case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_LATLONALT:
                            return 24;
                        case global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_XYZ:
                            return 24;
                        default:
                            return 0;
                    }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            // Cleanup runs first, then the finalizer is skipped for this object.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
