namespace zalnerix.Control
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using Serilog;
    using zalnerix.Model;
    using zalnerix.Model.CustomEvents;
    using zalnerix.Model.Enum;
    using zalnerix.Utils;

    /// <summary>
    /// Holds the license file and the connection to the bus. This part: the license file and the settings.
    /// </summary>
    public partial class MainController
    {
        private const string PASSWORD = "Velmeto-BLM-Lic";
        private const string SALT = "BulkLicenseManager";

        private IZipHelper _zipHelper;
        private MainModel _mainModel;
        private string _licenseFilePath;
        /// <summary>
        /// Status of the last create or load, given back when ZipHelper refuses to save after a failed load.
        /// </summary>
        private StatusFileOperationEnum _fileStatus;

        /// <summary>
        /// Raised with the status of each save the controller makes on its own
        /// </summary>
        public event EventHandler<StatusMsgEventArgs> StatusChanged;

        public MainController(IZipHelper zipHelper, MainModel mainModel)
        {
            _zipHelper = zipHelper;
            _mainModel = mainModel;
            _mainModel.ExecutingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The current license file, null until one is created or loaded
        /// </summary>
        public LicenseFileData LicenseFile { get; private set; }

        public StatusFileOperationEnum CreateZip(string path)
        {
            LoadorCreateResult result = _zipHelper.Create(path, PASSWORD, SALT);
            LicenseFile = result._xmlModel;
            _licenseFilePath = path;
            _fileStatus = result._status;
            return result._status;
        }

        public StatusFileOperationEnum LoadZip(string path)
        {
            LoadorCreateResult result = _zipHelper.Load(path, PASSWORD, SALT);
            LicenseFile = result._xmlModel;
            _licenseFilePath = path;
            _fileStatus = result._status;
            return result._status;
        }

        public StatusFileOperationEnum SaveZip()
        {
            try
            {
                return _zipHelper.Save(LicenseFile, _licenseFilePath, PASSWORD, SALT);
            }
            catch (Exception ex)
            {
                // ZipHelper refuses to overwrite a file whose load failed
                Log.Error(ex.Message);
                return _fileStatus;
            }
        }

        /// <summary>
        /// Saves the license file and tells the status
        /// </summary>
        private StatusFileOperationEnum SaveAndReport()
        {
            StatusFileOperationEnum status = SaveZip();
            StatusChanged?.Invoke(this, new StatusMsgEventArgs(status, status == StatusFileOperationEnum.FileSaved ? Color.Green : Color.Red));
            return status;
        }

        /// <summary>
        /// Reads the advanced mode settings, or makes new ones when there are none
        /// </summary>
        public AdvancedModeModel GetAdvancedModel()
        {
            string path = Path.Combine(_mainModel.SettingsPath, _mainModel.AdvSettingsFileName);
            AdvancedModeModel model = null;
            if (File.Exists(path))
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open))
                    {
                        model = (AdvancedModeModel)new XmlSerializer(typeof(AdvancedModeModel)).Deserialize(fs);
                    }
                }
                catch (InvalidOperationException)
                {
                    Log.Warning("Advanced settings unreadable, using defaults.");
                }
            }
            if (model == null)
            {
                // An empty path lets the simple mode create license.belf
                model = new AdvancedModeModel("");
            }
            _mainModel.AdvancedModeModel = model;
            return model;
        }

        public void SaveAdvSettings(AdvancedModeModel model)
        {
            using (FileStream fs = new FileStream(Path.Combine(_mainModel.SettingsPath, _mainModel.AdvSettingsFileName), FileMode.Create))
            {
                new XmlSerializer(typeof(AdvancedModeModel)).Serialize(fs, model);
            }
        }

        /// <summary>
        /// Opens the folder of the current license file in the file manager
        /// </summary>
        public void OpenExplorer()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(_licenseFilePath));
            Log.Information("Opening " + folder);
            ShellHelper.Open(folder);
        }
    }
}
