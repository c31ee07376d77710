using System.Linq;
using VelmetoElektronik.Communication;
using zalnerix.Model;
using zalnerix.Model.Enum;

namespace zalnerix.Model
{
    /// <summary>
    /// Used to hold the results from loading or creating the license file
    /// </summary>
    public class LoadorCreateResult
    {
        /// <summary>
        /// Pairs the loaded or created file data with the operation status. Both fields are
        /// readonly and set once, in the constructor.
        /// </summary>
        public readonly LicenseFileData _xmlModel;
        public readonly StatusFileOperationEnum _status;

        public LoadorCreateResult(LicenseFileData xmlModel, StatusFileOperationEnum status)
        {
            _xmlModel = xmlModel;
            _status = status;
        }

    }
}
