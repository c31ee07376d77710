/*
 * Lists the states a license key can be in, from no key through requested and applied, each with
 * display text.
 */
using System.ComponentModel;

namespace zalnerix.Model.Enum
{
    public enum LicenseManagerStatus
    {
        [Description("Nothing Scheduled")]
        NoKey,

        [Description("Key Available")]
        KeyAvailable,

        [Description("Key Requested")]
        KeyRequested,

        [Description("Key Applied")]
        KeyApplied,

        [Description("Device Ignored")]
        DeviceIgnored
    }
}
