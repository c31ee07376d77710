namespace zalnerix.Model
{
    using System.Collections.Generic;
    using System.IO;
    using System.Security;
    using VelmetoElektronik.Communication;

    /// <summary>
    /// The MainModel class is the main class to store data related to Mainform.cs
    /// </summary>
    public class MainModel
    {
        private List<ColumnInfo> _columns = new List<ColumnInfo>();
        private string _fileFilter = "License files (*.belf)|*.belf";
        /// <summary>
        /// This is static, so the default file name is shared by every instance and read through
        /// the static FileName property.
        /// </summary>
        private static string _fileName = "license.belf";
        private string _connectionSettingsFileName = "ConnectionSettings.xml";

        private string _advSettingsFileName = "AdvSettings.xml";

        
        private string _helpFileName = "Velmeto Bulk License Manager - User's Guide" + ".pdf";
        private string _licenseMailAddress = "license@velmeto-elektronik.com";
        private string _supportMailAddress = "support@velmeto-elektronik.com";

        /// <summary>
        /// Initializes a new instance of the <see cref="MainModel" /> class.
        /// </summary>
        public MainModel()
        {
            // With no bus object, IsConnected reads false until Can is assigned.
            Can = null;
        }

        public List<ColumnInfo> Columns
        {
            get => _columns; set => _columns = value;
        }

        public string FileFilter => _fileFilter;

        public static string FileName => _fileName;

        /// <summary>
        /// Checks whether application is in advanced mode
        /// </summary>
        public bool IsInAdvancedMode { get => AdvancedModeModel != null && AdvancedModeModel.IsInAdvancedMode; set { if (AdvancedModeModel != null) AdvancedModeModel.IsInAdvancedMode = value; } }

        /// <summary>
        /// Checks whether the application has connected to a bus
        /// </summary>
        public bool IsConnected { get => Can != null; set { if (!value) Can = null; } }
        /// <summary>
        /// The IsConnected getter reads nothing but whether this is non-null.
        /// </summary>
        public CanOpen Can { get; set; }
        /// <summary>
        /// While this is null, IsInAdvancedMode reads false and writes to it are ignored.
        /// </summary>
        public AdvancedModeModel AdvancedModeModel { get; set; }
        public string ExecutingPath { get; set; }

        /// <summary>
        /// Gets the location of the saved config files
        /// </summary>
        public string SettingsPath
        {
            get
            {
                // The folder name is appended by concatenation, so ExecutingPath must be set
                // first. With it null, the result is just "\\Config", which is rooted at the
                // current drive.
                return Path.Combine(ExecutingPath + "\\Config");
            }
        }

        /// <summary>
        /// Gets the name of the last saved Connection Settings config file
        /// </summary>
        public string ConnectionSettingsFileName { get => _connectionSettingsFileName; }

        /// <summary>
        /// Gets the name of the last saved Advanced Settings config file
        /// </summary>
        public string AdvSettingsFileName { get => _advSettingsFileName; }

        /// <summary>
        /// Gets the location of the documentation folder
        /// </summary>
        public string DocumentationPath
        {
            get
            {
                // This follows the same rule as SettingsPath, e.g. an ExecutingPath of C:\App
                // gives C:\App\Doc.
                return Path.Combine(ExecutingPath + "\\Doc");
            }
        }

        /// <summary>
        /// Gets the name of the help (user's guide) file
        /// </summary>
        public string HelpFileName { get => _helpFileName; }

        /// <summary>
        /// Gets the receiver of license requests
        /// </summary>
        public string LicenseMailAddress { get => _licenseMailAddress; }

        /// <summary>
        /// Gets the receiver of support requests
        /// </summary>
        public string SupportMailAddress { get => _supportMailAddress; }
    }
}
