// Stand-in for the Velmeto Elektronik communication library (Communication.dll): the CANopen
// master that talks to the nodes of the simulated bus (see BusFile).
namespace VelmetoElektronik.Communication
{
    public partial class CanOpen
    {
    }
}
