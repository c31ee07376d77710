using System.Windows.Forms;

namespace zalnerix.Model
{
    /// <summary>
    /// Contains the information about the key generation
    /// </summary>
    public class KeyGenInfo
    {
        /// <summary>
        /// One entry per key-generation run. The date is kept as text.
        /// </summary>
        public string GeneratedBy;

        public string GeneratedDate;

        public int NumberOfKeysGenerated;
    }
}
