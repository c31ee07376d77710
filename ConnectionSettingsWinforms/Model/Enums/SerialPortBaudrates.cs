namespace ConnectionSettingsWinforms.Model.Enums
{
    /// <summary>
    /// Serial baud rates; each value is the rate itself, since the form lists the values as ints
    /// and converts the chosen text back with Convert.ToInt32.
    /// </summary>
    public enum SerialPortBaudrates
    {
        Baud1200 = 1200,
        Baud2400 = 2400,
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud14400 = 14400,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200,
        Baud230400 = 230400,
        Baud460800 = 460800,
        Baud921600 = 921600
    }
}
