/*
 * Declares the simulator kinds and the interface for a simulator link, which connects for a chosen
 * Simulation, takes data definitions through Configure, and exchanges SimData arrays through
 * Update.
 */
using System;

namespace CLS2MSFX
{
    public enum Simulation { Other = 0, P3D = 1, MSFS2020 = 2 };

    public interface ISimConnectWrapper
    {
        // Connection maintenance
        bool IsApActive();
        String GetPlaneName();
        bool PlaneIs737NGX();
        bool Connect(Simulation simType);
        bool IsConnected();
        void Disconnect();

        // Public functions
        void Configure(SimDataDefinition[] definitions);
        SimData[] Update(SimData[] dataToSend);
        bool IsPaused();
        bool ResetOccurred();
        void ToggleDebugInfo(bool enabled);
    }
}
