namespace zalnerix.Control
{
    using Serilog;
    using VelmetoElektronik.Communication;
    using zalnerix.Model;

    /// <summary>
    /// Provides methods to manage devices
    /// </summary>
    public class DeviceController
    {
        /// <summary>
        /// Holds no state, and the constructor does nothing.
        /// </summary>
        public DeviceController()
        {
            
        }
    }
}
