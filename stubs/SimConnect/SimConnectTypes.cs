// Stand-in for the SimConnect SDK's types (SimConnect.h) that SimConnectWrapper uses: the data
// types, the request period and the received message layouts (packed, DWORD fields).
using System.Runtime.InteropServices;

public enum SIMCONNECT_DATATYPE
{
    SIMCONNECT_DATATYPE_INVALID,
    SIMCONNECT_DATATYPE_INT32,
    SIMCONNECT_DATATYPE_INT64,
    SIMCONNECT_DATATYPE_FLOAT32,
    SIMCONNECT_DATATYPE_FLOAT64,
    SIMCONNECT_DATATYPE_STRING8,
    SIMCONNECT_DATATYPE_STRING32,
    SIMCONNECT_DATATYPE_STRING64,
    SIMCONNECT_DATATYPE_STRING128,
    SIMCONNECT_DATATYPE_STRING256,
    SIMCONNECT_DATATYPE_STRING260,
    SIMCONNECT_DATATYPE_STRINGV,
    SIMCONNECT_DATATYPE_INITPOSITION,
    SIMCONNECT_DATATYPE_MARKERSTATE,
    SIMCONNECT_DATATYPE_WAYPOINT,
    SIMCONNECT_DATATYPE_LATLONALT,
    SIMCONNECT_DATATYPE_XYZ,
}

// Only the period the wrapper asks for; the stand-in sends such data once per frame.
public enum SIMCONNECT_PERIOD
{
    SIMCONNECT_PERIOD_SIM_FRAME = 3,
}

public enum SIMCONNECT_RECV_ID
{
    SIMCONNECT_RECV_ID_NULL,
    SIMCONNECT_RECV_ID_EXCEPTION,
    SIMCONNECT_RECV_ID_OPEN,
    SIMCONNECT_RECV_ID_QUIT,
    SIMCONNECT_RECV_ID_EVENT,
    SIMCONNECT_RECV_ID_EVENT_OBJECT_ADDREMOVE,
    SIMCONNECT_RECV_ID_EVENT_FILENAME,
    SIMCONNECT_RECV_ID_EVENT_FRAME,
    SIMCONNECT_RECV_ID_SIMOBJECT_DATA,
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIMCONNECT_RECV
{
    public uint dwSize;
    public uint dwVersion;
    public uint dwID;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIMCONNECT_RECV_EVENT
{
    public SIMCONNECT_RECV header;
    public uint uGroupID;
    public uint uEventID;
    public uint dwData;
}

// dwData is the first DWORD of the data block, which goes on past the struct.
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIMCONNECT_RECV_SIMOBJECT_DATA
{
    public SIMCONNECT_RECV header;
    public uint dwRequestID;
    public uint dwObjectID;
    public uint dwDefineID;
    public uint dwFlags;
    public uint dwentrynumber;
    public uint dwoutof;
    public uint dwDefineCount;
    public uint dwData;
}
