/*
 * Declares the operations for creating, loading and saving a license data file protected by a
 * password and a salt string.
 */
namespace zalnerix.Control
{
    using zalnerix.Model;
    using zalnerix.Model.Enum;

    public interface IZipHelper
    {
        LoadorCreateResult Create(string filePath, string password, string saltString);
        LoadorCreateResult Load(string filePath, string password, string saltString);
        StatusFileOperationEnum Save(LicenseFileData data, string filePath, string password, string saltString);
    }
}
