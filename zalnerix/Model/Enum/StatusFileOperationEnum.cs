/*
 * Names the results that license file operations and device connections report, each carrying
 * user-facing text in its Description attribute. ZipHelper uses a subset: Create returns
 * FileCreated, Load returns FileSuccessfullyLoaded or one of the error values, and Save returns
 * FileSaved, FileBlocked or NoAccesRights.
 */
using System.ComponentModel;

namespace zalnerix.Model.Enum
{
    /// <summary>
    /// Possible combinations on saving or loading
    /// </summary>
    public enum StatusFileOperationEnum
    {
        //Succesful enums
        [Description("License file loaded successfully.")]
        FileSuccessfullyLoaded,
        [Description("License file created successfully.")]
        FileCreated,

        // File contains errors
        [Description("License file got modified without permission.")]
        FileModified,
        /// <summary>
        /// Load returns this when the zip library raises ZipException while opening or reading the
        /// archive.
        /// </summary>
        [Description("License file is not in the correct format.")]
        FileInvalid,
        [Description("License file security is invalid.")]
        InvalidPassword,
        /// <summary>
        /// Returned when the hash matches but the XML cannot be deserialized.
        /// </summary>
        [Description("License file data store is broken.")]
        InvalidXml,
        /// <summary>
        /// Returned when either hash.txt or lic.xml is absent from the archive.
        /// </summary>
        [Description("License file is not completely.")]
        MissingFileEntry,

        // File operation erros
        [Description("License file with same name exists allready.")]
        FileExists,
        [Description("License file dose not exist.")]
        FileMissing,
        [Description("Licenc file is blocked by another Program.")]
        FileBlocked,
        [Description("Licenc file can not be accessed with the current rights.")]
        NoAccesRights,

        // Misc File Operation enums
        [Description("License file saved successfully.")]
        FileSaved,
        [Description("Create aborted.")]
        FileNotCreated,
        [Description("Load aborted.")]
        FileNotOpened,

        // Connect enums
        [Description("Connecting...")]
        Connecting,
        [Description("Successfully connected.")]
        ConnectSuccess,
        [Description("Connect aborted or no device found.")]
        ConnectAborted,
        [Description("Disconnected because no end device was found.")]
        ConnectNoEndDevice,
        [Description("Disconected.")]
        Disconect
    }
}
