// Stand-in for the SimConnect client functions (SimConnect.h/SimConnect.lib) and the C runtime's
// malloc and free, as the decompiled C++/CLI wrapper calls them through its global module class,
// here Module1. mz is the wrapper's global debug flag. Each function answers with an HRESULT and
// works on the in-process simulator (Simulator.cs).
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;

public static unsafe class Module1
{
    public static bool mz;

    public static void* malloc(ulong size)
    {
        return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
    }

    public static void free(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }

    /// <summary>
    /// Apart from the Running check, the name, hWnd, UserEventWin32, hEventHandle and ConfigIndex
    /// are ignored, while SimConnect signals waiting messages through that window message or event.
    /// </summary>
    public static int SimConnect_Open(void** phSimConnect, sbyte* szName, void* hWnd, uint UserEventWin32, void* hEventHandle, uint ConfigIndex)
    {
        if (!Simulator.Running)
            return Connection.E_FAIL;
        Connection connection = new Connection();
        Simulator.connections.Add(connection);
        *phSimConnect = GCHandle.ToIntPtr(GCHandle.Alloc(connection)).ToPointer();
        return Connection.S_OK;
    }

    public static int SimConnect_Close(void* hSimConnect)
    {
        Connection connection = Get(hSimConnect);
        if (connection == null)
            return Connection.E_FAIL;
        connection.Close();
        GCHandle.FromIntPtr((IntPtr)hSimConnect).Free();
        return Connection.S_OK;
    }

    /// <summary>
    /// UnitsName, fEpsilon and DatumID are ignored; SimConnect converts values to the given units.
    /// </summary>
    public static int SimConnect_AddToDataDefinition(void* hSimConnect, uint DefineID, sbyte* DatumName, sbyte* UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.AddToDataDefinition(DefineID, new string(DatumName), DatumType);
    }

    /// <summary>
    /// Period, Flags, origin, interval and limit are not passed on, while SimConnect sends data as
    /// often as Period asks.
    /// </summary>
    public static int SimConnect_RequestDataOnSimObject(void* hSimConnect, uint RequestID, uint DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, uint Flags, uint origin, uint interval, uint limit)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.RequestData(RequestID, DefineID, ObjectID);
    }

    public static int SimConnect_SetDataOnSimObject(void* hSimConnect, uint DefineID, uint ObjectID, uint Flags, uint ArrayCount, uint cbUnitSize, void* pDataSet)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.SetData(DefineID, (byte*)pDataSet);
    }

    public static int SimConnect_MapClientEventToSimEvent(void* hSimConnect, uint EventID, sbyte* EventName)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.MapClientEvent(EventID, new string(EventName));
    }

    public static int SimConnect_TransmitClientEvent(void* hSimConnect, uint ObjectID, uint EventID, uint dwData, uint GroupID, uint Flags)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.TransmitClientEvent(EventID, dwData);
    }

    public static int SimConnect_SubscribeToSystemEvent(void* hSimConnect, uint EventID, sbyte* SystemEventName)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.Subscribe(EventID, new string(SystemEventName));
    }

    public static int SimConnect_GetNextDispatch(void* hSimConnect, SIMCONNECT_RECV** ppData, uint* pcbData)
    {
        Connection connection = Get(hSimConnect);
        return connection == null ? Connection.E_FAIL : connection.GetNextDispatch(ppData, pcbData);
    }

    private static Connection Get(void* hSimConnect)
    {
        return hSimConnect == null ? null : (Connection)GCHandle.FromIntPtr((IntPtr)hSimConnect).Target;
    }
}
