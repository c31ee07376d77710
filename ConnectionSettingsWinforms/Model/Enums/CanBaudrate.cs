namespace ConnectionSettingsWinforms.Model.Enums
{
    /// <summary>
    /// CAN bit rates in kbit/s; each value is the rate itself, since the form lists the values as
    /// ints.
    /// </summary>
    public enum CanBaudrate
    {
        Baud10 = 10,
        Baud20 = 20,
        Baud50 = 50,
        Baud100 = 100,
        Baud125 = 125,
        Baud250 = 250,
        Baud500 = 500,
        Baud800 = 800,
        Baud1000 = 1000
    }
}
