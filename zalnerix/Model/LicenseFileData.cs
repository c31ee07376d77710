using System.Collections.Generic;

namespace zalnerix.Model
{
    /// <summary>
    /// This model is the saved license file's data, which will be loaded into the datagrid
    /// </summary>
    public class LicenseFileData
    {
        public string CreatedBy;

        public string CreatedDate;
        public string ModifiedBy;
        public string ModifiedDate;

        public List<Device> Devices;
        public List<KeyGenInfo> KeyGenInfo;

        /// <summary>
        /// Both lists start empty rather than null, so a new file can take devices and
        /// key-generation entries straight away.
        /// </summary>
        public LicenseFileData()
        {
            Devices = new List<Device>();
            KeyGenInfo = new List<KeyGenInfo>();
        }
    }
}
