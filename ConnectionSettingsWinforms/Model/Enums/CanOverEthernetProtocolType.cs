/*
 * Names the two CAN-over-Ethernet protocols that can be chosen: Horch and Ixxat.
 */
namespace ConnectionSettingsWinforms.Model.Enums
{
    public enum CanOverEthernetProtocolType
    {
        Horch,
        Ixxat
    }
}
