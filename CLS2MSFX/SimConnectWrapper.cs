/*
 * Wraps a native SimConnect session: Connect opens it, subscribes to pause and sim-start
 * notifications and asks for the user aircraft's title and autopilot state every sim frame.
 * Configure then lays out the caller's definitions into a send buffer and one shared receive
 * block. It must follow Connect because it uses the handle and the maps Connect creates. Update is
 * the per-cycle pump: it writes outgoing values or turns them into client events, transmits queued
 * events whose delay has run out, drains every pending message into flags and buffers, and returns
 * copies of the received values.
 */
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

        /// <summary>
        /// Native session handle; null means no connection, and both IsConnected and Disconnect
        /// test it.
        /// </summary>
        private unsafe void* hSimConnect;

        private Simulation simType;

        /// <summary>
        /// Holds the last value handled for each SendToSim id at its sendIdOffsetMap offset, so
        /// Update can compare each new value with the previous one; Configure allocates it.
        /// </summary>
        private unsafe sbyte* sendBuffer;

        /// <summary>
        /// Latest ReceiveFromSim block, with values packed in the order Configure added them;
        /// Update copies each value out by its offset and size.
        /// </summary>
        private unsafe sbyte* receiveBuffer;

        private unsafe sbyte* tmpBuffer;

        /// <summary>
        /// While Configure runs this is the next free offset; afterwards it is the send buffer's
        /// total size.
        /// </summary>
        private int sendBufferOffset;

        /// <summary>
        /// Same role for the receive block; it is also the byte count Update copies from each
        /// received data message.
        /// </summary>
        private int receiveBufferOffset;

        private bool ispaused;

        private bool resetOccurred;

        /// <summary>
        /// Null until the first aircraft data message is drained by Update.
        /// </summary>
        private string planeName;

        private bool planeIsPMDG;

        private bool apActive;

        /// <summary>
        /// Maps a SendToSim id to its byte offset in sendBuffer.
        /// </summary>
        private Dictionary<int,int> sendIdOffsetMap;

        private Dictionary<int,int> receiveIdOffsetMap;

        /// <summary>
        /// Byte width of each received value, used to size the arrays Update returns.
        /// </summary>
        private Dictionary<int,int> receiveIdSizeMap;

        /// <summary>
        /// Every configured definition by id, in both directions; a later entry with the same id
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<int,SimDataDefinition> definitionMap;

        /// <summary>
        /// Client events waiting to be transmitted; Update appends to it, then sends and removes
        /// the entries whose delay is zero.
        /// </summary>
        private List<QueuedEvent> queuedEvents;

        // Ids of the wrapper's own definitions, requests and system events, kept clear of the
        // definition ids the caller chooses.
        private const uint ReceiveDefinitionId = 0x7FFF0001;

        private const uint PlaneDefinitionId = 0x7FFF0002;

        private const uint ReceiveRequestId = 1;

        private const uint PlaneRequestId = 2;

        private const uint PauseEventId = 0x7FFF0001;

        private const uint SimStartEventId = 0x7FFF0002;

        public unsafe SimConnectWrapper()
        {
            // Every pointer starts null and every flag false, so IsConnected reports false and
            // Disconnect does nothing until a connection is opened.
            hSimConnect = default;
            sendBuffer = null;
            receiveBuffer = null;
            tmpBuffer = null;
            sendBufferOffset = 0;
            receiveBufferOffset = 0;
            ispaused = false;
            resetOccurred = false;
            planeIsPMDG = false;
            apActive = false;
        }

        private void initializeCollections()
        {
            sendIdOffsetMap = new Dictionary<int,int>();
            receiveIdOffsetMap = new Dictionary<int,int>();
            receiveIdSizeMap = new Dictionary<int,int>();
            definitionMap = new Dictionary<int,SimDataDefinition>();
            queuedEvents = new List<QueuedEvent>();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Connect(Simulation simType)
        {
            this.simType = simType;
            // Fresh maps on each call drop the definitions from any earlier Configure; Configure
            // and Update read these maps, so Connect has to run first.
            initializeCollections();
            // A new connection holds no definitions yet, so the buffer layout starts over.
            sendBufferOffset = 0;
            receiveBufferOffset = 0;

            void* pSimConnect = null;
            IntPtr name = Marshal.StringToHGlobalAnsi("CLS2MSFX");
            int hr = global::Module1.SimConnect_Open(&pSimConnect, (sbyte*)name.ToPointer(), null, 0, null, 0);
            Marshal.FreeHGlobal(name);
            // On a failed open (negative HRESULT) the handle is left unassigned, no buffer,
            // subscription or request is made, and the caller gets false.
            if (hr < 0)
            {
                return false;
            }

            hSimConnect = pSimConnect;
            // Scratch for one value on its way to the send buffer; 260 bytes hold the widest type.
            tmpBuffer = (sbyte*)global::Module1.malloc(260);

            IntPtr pause = Marshal.StringToHGlobalAnsi("Pause");
            IntPtr simStart = Marshal.StringToHGlobalAnsi("SimStart");
            // These event ids are the ones Update's dispatch loop matches to set ispaused and
            // resetOccurred.
            global::Module1.SimConnect_SubscribeToSystemEvent(hSimConnect, PauseEventId, (sbyte*)pause.ToPointer());
            global::Module1.SimConnect_SubscribeToSystemEvent(hSimConnect, SimStartEventId, (sbyte*)simStart.ToPointer());
            Marshal.FreeHGlobal(pause);
            Marshal.FreeHGlobal(simStart);

            // The loaded aircraft's title (256 bytes) followed by the autopilot master switch.
            IntPtr title = Marshal.StringToHGlobalAnsi("TITLE");
            IntPtr apMaster = Marshal.StringToHGlobalAnsi("AUTOPILOT MASTER");
            IntPtr boolUnit = Marshal.StringToHGlobalAnsi("Bool");
            global::Module1.SimConnect_AddToDataDefinition(hSimConnect, PlaneDefinitionId, (sbyte*)title.ToPointer(), null, global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_STRING256, 0f, uint.MaxValue);
            // The INT32 therefore starts at byte 256, the offset from which Update reads the
            // autopilot flag.
            global::Module1.SimConnect_AddToDataDefinition(hSimConnect, PlaneDefinitionId, (sbyte*)apMaster.ToPointer(), (sbyte*)boolUnit.ToPointer(), global::SIMCONNECT_DATATYPE.SIMCONNECT_DATATYPE_INT32, 0f, uint.MaxValue);
            Marshal.FreeHGlobal(title);
            Marshal.FreeHGlobal(apMaster);
            Marshal.FreeHGlobal(boolUnit);
            // Object 0 is the user's aircraft.
            global::Module1.SimConnect_RequestDataOnSimObject(hSimConnect, PlaneRequestId, PlaneDefinitionId, 0, global::SIMCONNECT_PERIOD.SIMCONNECT_PERIOD_SIM_FRAME, 0, 0, 0, 0);
            return true;
        }

        public virtual unsafe void Configure(SimDataDefinition[] definitions)
        {
            // Each SendToSim value is its own data definition (or client event), so it can be set
            // alone; all ReceiveFromSim values form one definition that arrives as one block.
            foreach (SimDataDefinition definition in definitions)
            {
                // A repeated id keeps only its last definition here, though every entry still
                // advances the buffer offsets below.
                definitionMap[definition.id] = definition;
                // The cast relies on DataType values sharing SIMCONNECT_DATATYPE's numbering.
                global::SIMCONNECT_DATATYPE dataType = (global::SIMCONNECT_DATATYPE)definition.type;
                // Example: a send INT32 with id 5 then a send FLOAT64 with id 6 get offsets 0 and
                // 4 and a 12-byte send buffer; a receive STRING8 with id 7 then a receive INT32
                // with id 8 get offsets 0 and 8 and a 12-byte block. A type sized 0 takes no
                // space.
                int size = getByteCountForDataType(dataType);
                IntPtr name = Marshal.StringToHGlobalAnsi(definition.definitionString);
                IntPtr unit = Marshal.StringToHGlobalAnsi(definition.unitString);
                if (definition.direction == DataDirection.SendToSim)
                {
                    sendIdOffsetMap[definition.id] = sendBufferOffset;
                    sendBufferOffset += size;
                    if (definition.eventType == EventType.EventNone)
                    {
                        // The caller's id doubles as the SimConnect definition id, so Update can
                        // set this value alone with SetDataOnSimObject.
                        global::Module1.SimConnect_AddToDataDefinition(hSimConnect, (uint)definition.id, (sbyte*)name.ToPointer(), (sbyte*)unit.ToPointer(), dataType, 0f, uint.MaxValue);
                    }
                    else
                    {
                        // definitionString names the simulator event.
                        global::Module1.SimConnect_MapClientEventToSimEvent(hSimConnect, (uint)definition.id, (sbyte*)name.ToPointer());
                    }
                }
                else
                {
                    receiveIdOffsetMap[definition.id] = receiveBufferOffset;
                    receiveIdSizeMap[definition.id] = size;
                    receiveBufferOffset += size;
                    // Every receive value joins the one shared definition in loop order, the same
                    // order its offsets follow.
                    global::Module1.SimConnect_AddToDataDefinition(hSimConnect, ReceiveDefinitionId, (sbyte*)name.ToPointer(), (sbyte*)unit.ToPointer(), dataType, 0f, uint.MaxValue);
                }
                Marshal.FreeHGlobal(name);
                Marshal.FreeHGlobal(unit);
            }

            // Both buffers start zeroed: the first value sent is compared against zero.
            sendBuffer = (sbyte*)global::Module1.malloc((ulong)sendBufferOffset);
            receiveBuffer = (sbyte*)global::Module1.malloc((ulong)receiveBufferOffset);
            for (int i = 0; i < sendBufferOffset; i++)
            {
                sendBuffer[i] = 0;
            }
            for (int i = 0; i < receiveBufferOffset; i++)
            {
                receiveBuffer[i] = 0;
            }
            // With no receive values nothing is requested, so the receive block is never filled
            // and Update returns an empty array.
            if (receiveBufferOffset > 0)
            {
                global::Module1.SimConnect_RequestDataOnSimObject(hSimConnect, ReceiveRequestId, ReceiveDefinitionId, 0, global::SIMCONNECT_PERIOD.SIMCONNECT_PERIOD_SIM_FRAME, 0, 0, 0, 0);
            }
        }

        public virtual unsafe SimData[] Update(SimData[] dataToSend)
        {
            // Each id must be a SendToSim id from Configure: otherwise the definitionMap or
            // sendIdOffsetMap lookup throws KeyNotFoundException.
            foreach (SimData data in dataToSend)
            {
                SimDataDefinition definition = definitionMap[data.id];
                int size = getByteCountForDataType((global::SIMCONNECT_DATATYPE)definition.type);
                sbyte* value = sendBuffer + sendIdOffsetMap[data.id];
                // changed becomes a byte-wise test over the type's full width, not an integer
                // comparison.
                bool changed = false;
                for (int i = 0; i < size; i++)
                {
                    // Short data (a string) is padded with zeros to the type's width.
                    tmpBuffer[i] = i < data.data.Length ? (sbyte)data.data[i] : (sbyte)0;
                    changed |= tmpBuffer[i] != value[i];
                }
                // Without onChangeOnly the value goes out on every Update, even when it matches
                // the stored one.
                if (definition.onChangeOnly && !changed)
                {
                    continue;
                }

                // Both reads come before the copy below overwrites the stored value; in the
                // reverse order oldValue would equal newValue and no edge or change would ever be
                // seen.
                int oldValue = getIntValue(value, definition.type);
                int newValue = getIntValue(tmpBuffer, definition.type);
                // The send buffer now holds the new value, which becomes the previous value on the
                // next Update.
                Buffer.MemoryCopy(tmpBuffer, value, size, size);
                switch (definition.eventType)
                {
                    case EventType.EventNone:
                        // Object 0 is the user's aircraft; the bytes come from the send buffer
                        // slot just updated.
                        global::Module1.SimConnect_SetDataOnSimObject(hSimConnect, (uint)definition.id, 0, 0, 0, (uint)size, value);
                        break;
                    // Example for EventOnHigh: 0 to 3 queues eventHighValue, 3 to 5 queues
                    // nothing, and 5 to 0 queues nothing, because the falling edge is used only by
                    // EventOnLow and EventOnBoth.
                    case EventType.EventOnHigh:
                    case EventType.EventOnLow:
                    case EventType.EventOnBoth:
                        // High is any value other than zero.
                        if (oldValue == 0 && newValue != 0 && definition.eventType != EventType.EventOnLow)
                        {
                            queuedEvents.Add(new QueuedEvent(definition.id, definition.eventHighValue));
                        }
                        if (oldValue != 0 && newValue == 0 && definition.eventType != EventType.EventOnHigh)
                        {
                            queuedEvents.Add(new QueuedEvent(definition.id, definition.eventLowValue));
                        }
                        break;
                    case EventType.EventAnalogToInterval:
                        // A change clicks: eventHighValue now, eventLowValue as the release later.
                        if (newValue != oldValue)
                        {
                            transmitMouseClick((uint)definition.id, definition.eventHighValue, definition.eventLowValue);
                        }
                        break;
                    // Queues the value on every Update that reaches this point, changed or not,
                    // unless onChangeOnly filtered it out above.
                    case EventType.AnalogToEvent:
                        queuedEvents.Add(new QueuedEvent(definition.id, newValue));
                        break;
                    // The comparison is made after integer truncation: a Float32 moving from 0.2
                    // to 0.7 reads as 0 both times, so nothing is queued.
                    case EventType.AnalogOnChange:
                        if (newValue != oldValue)
                        {
                            queuedEvents.Add(new QueuedEvent(definition.id, newValue));
                        }
                        break;
                }
            }

            // An event goes out once its delay has counted down, one step per Update.
            for (int i = 0; i < queuedEvents.Count; )
            {
                QueuedEvent queuedEvent = queuedEvents[i];
                if (queuedEvent.delay > 0)
                {
                    queuedEvent.delay--;
                    i++;
                    continue;
                }
                // Group 1 is SIMCONNECT_GROUP_PRIORITY_HIGHEST, flag 16 GROUPID_IS_PRIORITY.
                global::Module1.SimConnect_TransmitClientEvent(hSimConnect, 0, (uint)queuedEvent.id, (uint)queuedEvent.value, 1, 16);
                // i is not advanced, since the next entry has moved into slot i.
                queuedEvents.RemoveAt(i);
            }

            global::SIMCONNECT_RECV* pData;
            uint cbData;
            // Drains every pending message in one Update; the loop ends when GetNextDispatch
            // returns a failing HRESULT, which is how SimConnect reports an empty queue.
            while (global::Module1.SimConnect_GetNextDispatch(hSimConnect, &pData, &cbData) >= 0)
            {
                // Each message is logged only while ToggleDebugInfo(true) is in effect.
                if (global::Module1.mz)
                {
                    Console.WriteLine("SimConnect: {0}, {1} bytes", (global::SIMCONNECT_RECV_ID)pData->dwID, cbData);
                }
                switch ((global::SIMCONNECT_RECV_ID)pData->dwID)
                {
                    case global::SIMCONNECT_RECV_ID.SIMCONNECT_RECV_ID_EVENT:
                        global::SIMCONNECT_RECV_EVENT* pEvent = (global::SIMCONNECT_RECV_EVENT*)pData;
                        if (pEvent->uEventID == PauseEventId)
                        {
                            // For the Pause event a nonzero dwData means paused, so the flag
                            // tracks the latest state reported.
                            ispaused = pEvent->dwData != 0;
                        }
                        else if (pEvent->uEventID == SimStartEventId)
                        {
                            // Several SimStart events between ResetOccurred calls collapse into
                            // one true.
                            resetOccurred = true;
                        }
                        break;
                    case global::SIMCONNECT_RECV_ID.SIMCONNECT_RECV_ID_SIMOBJECT_DATA:
                        global::SIMCONNECT_RECV_SIMOBJECT_DATA* pObjData = (global::SIMCONNECT_RECV_SIMOBJECT_DATA*)pData;
                        // The values start at dwData, packed in definition order.
                        sbyte* pValues = (sbyte*)&pObjData->dwData;
                        if (pObjData->dwRequestID == ReceiveRequestId)
                        {
                            // Copies exactly the receive block's size, so the offsets laid out in
                            // Configure give each byte its meaning.
                            Buffer.MemoryCopy(pValues, receiveBuffer, receiveBufferOffset, receiveBufferOffset);
                        }
                        else if (pObjData->dwRequestID == PlaneRequestId)
                        {
                            // Reads the title up to its first zero byte.
                            planeName = new string(pValues);
                            // Case-sensitive substring test on the title.
                            planeIsPMDG = planeName.Contains("PMDG 737");
                            apActive = *(int*)(pValues + 256) != 0;
                        }
                        break;
                }
            }

            // Each returned SimData gets a fresh copy of its bytes, so later messages that
            // overwrite receiveBuffer leave it as it is.
            SimData[] received = new SimData[receiveIdOffsetMap.Count];
            int index = 0;
            foreach (KeyValuePair<int,int> entry in receiveIdOffsetMap)
            {
                byte[] bytes = new byte[receiveIdSizeMap[entry.Key]];
                Marshal.Copy((IntPtr)(receiveBuffer + entry.Value), bytes, 0, bytes.Length);
                received[index++] = new SimData(entry.Key, bytes);
            }
            return received;
        }

        /// <summary>
        /// Reads a value as an integer, for telling edges and changes apart.
        /// </summary>
        private int getIntValue(sbyte* value, DataType type)
        {
            switch (type)
            {
                case DataType.Int64:
                    return (int)*(long*)value;
                // Float values truncate toward zero: 2.9 gives 2 and -0.7 gives 0.
                case DataType.Float32:
                    return (int)*(float*)value;
                case DataType.Float64:
                    return (int)*(double*)value;
                // Int32 and every other type, strings included, are read from their first 4 bytes.
                default:
                    return *(int*)value;
            }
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
                global::Module1.free(tmpBuffer);
                // Nulling after the free keeps a repeated Disconnect from freeing the same block
                // twice.
                tmpBuffer = null;
            }

            if (hSimConnect != null)
            {
                global::Module1.SimConnect_Close(hSimConnect);
                // Cleared after closing so IsConnected reports false and a second call skips the
                // close.
                hSimConnect = default;
            }

            return;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsPaused()
        {
            // Reflects the last Pause event drained by Update; false before any arrives.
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
            // Taken from the most recent aircraft data drained by Update.
            return apActive;
        }

        public virtual string GetPlaneName()
        {
            // Null until that aircraft data first arrives.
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
                    // The structure types get their fixed sizes here.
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
            // disposing is not consulted; Disconnect's null checks let this run after an explicit
            // Disconnect without closing the handle a second time.
            Disconnect();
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
