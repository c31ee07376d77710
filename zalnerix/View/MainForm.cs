using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalnerix.Control;
using zalnerix.Model;
using System.Text.RegularExpressions;
using System.IO;
using zalnerix.Model.Enum;
using Serilog;
using zalnerix.Utils;
using zalnerix.Model.CustomEvents;

namespace zalnerix.View
{
    /// <summary>
    /// Main window containing all GUI components
    /// </summary>
    public partial class MainForm : Form
    {
        private ConnectionSettingsWinforms.ConnectionSettingsWinforms connSettings;
        private MainController mainController;
        private MainModel mainModel;
        private AdvancedModeModel advSetModel;
        private string exeDir = "";
        private List<TabPage> originalTabPages;
        private EventHandler<StatusMsgEventArgs> statusChangedOnSaving;
        /// <summary>
        /// Status messages raised during a connect are parked in savedArgs and
        /// ErrorOccurredWhileConnecting, then shown once the connect has finished.
        /// </summary>
        private StatusMsgEventArgs savedArgs;
        private bool ErrorOccurredWhileConnecting;
        private bool isConnecting;
        private bool SimplemodeIsSet;

        /// <summary>
        /// Initializes all components, loads settings
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Eventhandlers need to be initialized after all components
            statusChangedOnSaving = new EventHandler<StatusMsgEventArgs>(MsgChangedOnSaving);
            mainModel = new MainModel();
            ZipHelper zipHelper = new ZipHelper();
            mainController = new MainController(zipHelper, mainModel);
            exeDir = this.mainModel.ExecutingPath;
            mainController.StatusChanged += this.statusChangedOnSaving;
            mainController.ConnectionLost += ConnectionLostEventHandler;
            // connSettings is set from construction on, since ConnectionProcess reads
            // connSettings.Settings.
            connSettings = checkConnSettings();
            // originalTabPages keeps a reference to every tab page before HideTab removes any,
            // because a removed page can only be added back from here.
            originalTabPages = new List<TabPage>();
            foreach (TabPage tabpage in tabControlMain.TabPages)
            {
                originalTabPages.Add(tabpage);
            }
            SetSize();
            // The tab control and the directory and connect items stay disabled until a license
            // file is loaded or created.
            DeactivateFormControlls();
            HideTab();
        }

        /// <summary>
        /// Starts Bulk License Manager in easy mode
        /// </summary>
        private void StartEasyMode()
        {
            bool startConnectingProcess = false;
            // advSetModel is first assigned here. OpenProcess(string), CreateProcess(string) and
            // the advanced-mode toggle write to it, so this has to run before any of them.
            advSetModel = mainController.GetAdvancedModel();
            HideTab();
            if (!mainModel.IsInAdvancedMode)
            {
                // In simple mode LastUsedFilepath picks the flow: empty creates license.belf
                // without a dialog, "MULTI" asks for a file, anything else reopens that path. The
                // automated create returns false because no dialog was confirmed, so the connect
                // at the end is skipped for it.
                SelectDeviceTab();
                // If application is not in advanced mode, a process should be started depending advanced mode settings
                if(advSetModel.LastUsedFilepath.Equals(""))
                {
                    // Create new license.belf and connect
                    startConnectingProcess = CreateProcess(true);
                }
                else if(advSetModel.LastUsedFilepath.Equals("MULTI"))
                {
                    // Open management dialog and wait for file selecting
                    startConnectingProcess = OpenProcess();
                }
                else
                {
                    // A failure while reopening the remembered path leaves the form without a file
                    // instead of ending startup.
                    try
                    {
                        // Open last used file
                        startConnectingProcess = OpenProcess(advSetModel.LastUsedFilepath);
                    }
                    catch(Exception)
                    {
                        startConnectingProcess = false;
                    }
                }

                //If process like create or open file was successfull start with connecting
                if(startConnectingProcess)
                    ConnectionProcess();
            }
        }

        /// <summary>
        /// Consumes a StatusMsgEventArgs event and stores the properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MsgChangedOnSaving(object sender, StatusMsgEventArgs args)
        {
            // While connecting, only the latest message is kept. It is shown when the connect
            // ends, after the state text written there, so that text does not hide it.
            if (isConnecting)
            {
                savedArgs = args;
                ErrorOccurredWhileConnecting = true;
                return;
            }

            SetStatusstripText(args.Status, args.StatusColor);
        }

        /// <summary>
        /// Validates the given Status Msg and updates the GUI components
        /// </summary>
        /// <param name="status"></param>
        /// <returns>The status which was validated</returns>
        private StatusFileOperationEnum EvaluateLoadOrCreateStatus(StatusFileOperationEnum status)
        {
            // Loaded and created files are saved back right away. The original status is returned
            // only when that save reports FileSaved. Otherwise the save status is shown in red and
            // returned instead, which makes the caller's success check fail.
            StatusFileOperationEnum saveStatus;

            switch (status)
            {
                case StatusFileOperationEnum.FileSuccessfullyLoaded:
                    saveStatus = mainController.SaveZip();
                    if (saveStatus == StatusFileOperationEnum.FileSaved)
                    {
                        SetStatusstripText(status, Color.Green);
                        return status;
                    }
                    else
                    {
                        SetStatusstripText(saveStatus, Color.Red);
                        return saveStatus;
                    }
                case StatusFileOperationEnum.FileCreated:
                    saveStatus = mainController.SaveZip();
                    if (saveStatus == StatusFileOperationEnum.FileSaved)
                    {
                        SetStatusstripText(status, Color.Green);
                        return status;
                    }
                    else
                    {
                        SetStatusstripText(saveStatus, Color.Red);
                        return saveStatus;
                    }
                case StatusFileOperationEnum.ConnectSuccess:
                    SetStatusstripText(status, Color.Green);
                    return status;
                case StatusFileOperationEnum.Connecting:
                    SetStatusstripText(status, Color.Black);
                    return status;
                case StatusFileOperationEnum.Disconect:
                    SetStatusstripText(status, Color.Black);
                    return status;
                // Everything else, including FileNotOpened, FileNotCreated and ConnectAborted, is
                // shown as an error.
                default:
                    SetStatusstripText(status, Color.Red);
                    return status;
            }
        }

        /// <summary>
        /// Sets a color and the text for the Statusstrip
        /// </summary>
        /// <param name="status"></param>
        /// <param name="color"></param>
        private void SetStatusstripText(StatusFileOperationEnum status, Color color)
        {
            string status_Text = EnumHelper.GetDescription(status);
            SetStatusstripText(status_Text, color);
        }

        /// <summary>
        /// Sets a color and the text for the Statusstrip
        /// </summary>
        /// <param name="errorText"></param>
        /// <param name="color"></param>
        private void SetStatusstripText(string errorText, Color color)
        {
            toolStripStatusLabelMsg.Text = errorText;
            toolStripStatusLabelMsg.ForeColor = color;
        }

        /// <summary>
        /// Enables the GUI controll components
        /// </summary>
        private void ActivateFormControlls()
        {
            tabControlMain.Enabled = true;
            connectToolStripMenuItem.Enabled = true;
            conToolStripMenuItem.Enabled = true;
            openDirectoryToolStripMenuItem.Enabled = true;
            openLicenfileDirectoryToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Disables the GUI controll components
        /// </summary>
        private void DeactivateFormControlls()
        {
            tabControlMain.Enabled = false;
            connectToolStripMenuItem.Enabled = false;
            conToolStripMenuItem.Enabled = false;
            openDirectoryToolStripMenuItem.Enabled = false;
            openLicenfileDirectoryToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Popup window to show errors
        /// </summary>
        /// <param name="errorTxt"></param>
        public static void ShowError(string errorTxt)
        {
            MessageBox.Show(errorTxt, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Button event for opening the connectionsettings window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connSettings.ShowWindow(this);
        }

        /// <summary>
        /// Button event to start connecting or disconnecting process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectionProcess();
        }

        /// <summary>
        /// Button event to start connecting or disconnecting process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectionProcess();
        }

        /// <summary>
        /// Performs a connection operation (eighter connect or disconnect)
        /// </summary>
        private void ConnectionProcess()
        {
			
			// The same entry point connects or disconnects depending on mainModel.IsConnected, so
			// both menu items toggle. The catch only sees exceptions thrown on the UI thread while
			// the tasks are set up; failures inside the tasks reach the continuations.
			try
			{
				if (!mainModel.IsConnected)
				{
				// A call made while a connect is still in flight returns here without effect.
				if (isConnecting)
					return;

				isConnecting = true;
				ChangeToWaitCursor();
				Update();
				// Connect, file and settings items are disabled until the task ends, so no file or
				// settings change can start mid-connect.
				DisableForConnecting();

				// Connect runs on a pool thread so the window keeps pumping messages meanwhile.
				System.Threading.Tasks.Task<bool> backgroundTask = Task<bool>.Factory.StartNew(() =>
				{
					return mainController.Connect(connSettings.Settings);
				});

				// Continuations use the UI synchronization context because they touch controls, so
				// FromCurrentSynchronizationContext must be called on the UI thread. This one runs
				// on every outcome. Reading Result rethrows when Connect threw, and the faulted
				// case is finished by the OnlyOnFaulted continuation below.
				backgroundTask.ContinueWith(t =>
				{
					// Only the connect items come back here. File and settings items stay disabled
					// while connected and are enabled again by setUINoConnection.
					connectToolStripMenuItem.Enabled = true;
					conToolStripMenuItem.Enabled = true;

					ChangeToDefaultCursor();

					// true with a live connection means connected, true without one is shown as
					// disconnected, and false means aborted.
					if (backgroundTask.Result && mainModel.IsConnected)
					{
						setConnectedState();
					}
					else if (backgroundTask.Result && !mainModel.IsConnected)
					{
						setDisconnectedState();
					}
					else
					{
						setConnectionAbortedState();
					}

					// Both tabs are refreshed whatever the outcome.
					devicesTabUserControl.FillList();
					licenseFileTabUserControl.InsertFileData();

					isConnecting = false;

					// Applied after the state methods above so a message parked during the connect
					// replaces their status text.
					if (ErrorOccurredWhileConnecting)
					{
						ErrorOccurredWhileConnecting = false;
						SetStatusstripText(savedArgs.Status, savedArgs.StatusColor);
					}

				}, TaskScheduler.FromCurrentSynchronizationContext());

				// Runs only when Connect threw. The lines after Result in the continuation above
				// do not run then, so the flag and the UI are reset here.
				backgroundTask.ContinueWith(t =>
				{
					Log.Fatal("Connecting process aborted");
					this.isConnecting = false;
					setConnectionAbortedState();

					if (ErrorOccurredWhileConnecting)
					{
						ErrorOccurredWhileConnecting = false;
						SetStatusstripText(savedArgs.Status, savedArgs.StatusColor);
					}
				}, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

				}
                else
                {
					// Disconnect has no result to check. The first continuation has no options, so
					// it also runs after a fault: a failed disconnect still shows the disconnected
					// state and is logged by the second.
					var backgroundTask = Task.Factory.StartNew(() =>
					{
						mainController.Disconnect();
					});

					backgroundTask.ContinueWith(t =>
					{
						ChangeToDefaultCursor();
						setDisconnectedState();
						devicesTabUserControl.DisconectRoutine();

					}, TaskScheduler.FromCurrentSynchronizationContext());

					Action<Task> errorAction = t =>
					{
						Log.Fatal("Diconnecting process aborted");
					};
					backgroundTask.ContinueWith(errorAction, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
				}
			}catch(Exception ex)
            {
				Log.Fatal(ex.Message);
			}
        }

        /// <summary>
        /// Sets the GUI in connection-mode 
        /// </summary>
        private void setConnectedState()
        {
            // ConnectionProcess branches on IsConnected, so the same items now disconnect; text
            // and icon follow that.
            connectToolStripMenuItem.Text = "Disconnect";
            connectToolStripMenuItem.Image = Properties.Resources.Disconnected_32x32;
            conToolStripMenuItem.Image = Properties.Resources.Disconnected_32x32;
            EvaluateLoadOrCreateStatus(StatusFileOperationEnum.ConnectSuccess);
            SelectDeviceTab();
        }

        /// <summary>
        /// Sets the GUI in disconnection-mode 
        /// </summary>
        private void setDisconnectedState()
        {
            EvaluateLoadOrCreateStatus(StatusFileOperationEnum.Disconect);
            devicesTabUserControl.DisconectRoutine();
            setUINoConnection();
        }

        /// <summary>
        /// Sets the GUI in UI mode in which no connection is made 
        /// </summary>
        private void setConnectionAbortedState()
        {
            EvaluateLoadOrCreateStatus(StatusFileOperationEnum.ConnectAborted);
            setUINoConnection();
        }

        /// <summary>
        /// Sets GUI settings
        /// </summary>
        private void setUINoConnection()
        {
            // Undoes DisableForConnecting. Advanced mode lands on the file tab, simple mode on the
            // device tab, the only tab it shows.
            connectToolStripMenuItem.Text = "Connect";
            connectToolStripMenuItem.Image = Properties.Resources.Connected_32x32;
            conToolStripMenuItem.Image = Properties.Resources.Connected_32x32;
            connectToolStripMenuItem.Enabled = true;
            conToolStripMenuItem.Enabled = true;
            connectionSettingsToolStripMenuItem.Enabled = true;
            openLicensefileToolStripMenuItem.Enabled = true;
            OpenToolStripMenuItem.Enabled = true;
            createLicensefileToolStripMenuItem.Enabled = true;
            CreateToolStripMenuItem.Enabled = true;
            if (this.mainModel.IsInAdvancedMode)
            {
                SelectFileTab();
            }
            else
            {
                SelectDeviceTab();
            }
        }

        /// <summary>
        /// Disables GUI components
        /// </summary>
        private void DisableForConnecting()
        {
            connectToolStripMenuItem.Text = "Connecting...";
            EvaluateLoadOrCreateStatus(StatusFileOperationEnum.Connecting);
            connectToolStripMenuItem.Enabled = false;
            conToolStripMenuItem.Enabled = false;
            connectionSettingsToolStripMenuItem.Enabled = false;
            openLicensefileToolStripMenuItem.Enabled = false;
            OpenToolStripMenuItem.Enabled = false;
            createLicensefileToolStripMenuItem.Enabled = false;
            CreateToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Button event to identify the selected Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            IdentifyTab();
        }

        /// <summary>
        /// Initializes the GUI depending on selected Tab
        /// </summary>
        private void IdentifyTab()
        {
            // Cursor.Current only lasts until the message loop runs again, so the wait cursor
            // covers just this synchronous refresh.
            Cursor.Current = Cursors.WaitCursor;
            if(tabControlMain.SelectedTab == tabPageLicensFile)
            {
                UpdateLicenseFileTab();
                SetSize();
            }
            if(tabControlMain.SelectedTab == tabPageDevices)
            {
                UpdateDeviceTab();
                SetSize();
            }
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the window size depending on mode and selected tab
        /// </summary>
        private void SetSize()
        {
            // Advanced mode resizes on every call and clears the flag. Simple mode resizes only on
            // the first call after that, so a size the user picks there persists until the mode
            // changes.
            if (mainModel.IsInAdvancedMode)
            {
                if (tabControlMain.SelectedTab == tabPageLicensFile)
                {
                    SetSizeLicenseFileTab();
                }
                if (tabControlMain.SelectedTab == tabPageDevices)
                {
                    SetSizeDeviceTab();
                }
                SimplemodeIsSet = false;
                return;
            }

            if (!SimplemodeIsSet)
            {
                SetSizeDeviceTab();
                SimplemodeIsSet = true;
            }
        }

        /// <summary>
        /// Sets the window size for the device tab
        /// </summary>
        private void SetSizeDeviceTab()
        {
            // The designer's MinimumSize of 750x850. Mono neither raises a smaller size to the
            // minimum nor scales the minimum with the font as it scales the controls, so the size
            // is set in full and scaled like the controls.
            this.Size = ScaleToFont(new Size(750, 850));
        }

        /// <summary>
        /// Sets the window size for the license file tab
        /// </summary>
        private void SetSizeLicenseFileTab()
        {
            // 1200 wide at the 850 height of the MinimumSize, scaled like the controls.
            this.Size = ScaleToFont(new Size(1200, 850));
        }

        /// <summary>
        /// Scales a size given at the designer's font (AutoScaleDimensions 6x13) to the form's font
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private Size ScaleToFont(Size size)
        {
            return new Size((int)(size.Width * CurrentAutoScaleDimensions.Width / 6F),
                (int)(size.Height * CurrentAutoScaleDimensions.Height / 13F));
        }

        /// <summary>
        /// Button event to start file-open-operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenLicensefileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenProcess();
        }

        /// <summary>
        /// Button event to start file-open-operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenProcess();
        }

        /// <summary>
        /// Opens all files from license file window and imports them
        /// </summary>
        /// <returns></returns>
        private bool OpenProcess()
        {
            // Returns false when the dialog is cancelled. RestoreDirectory puts the working
            // directory back after the dialog, so GetCurrentDirectory keeps giving the same start
            // folder next time.
            string selectedFile = null;
            bool openAndConnectRes = false;
            Cursor.Current = Cursors.WaitCursor;
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = Directory.GetCurrentDirectory();
                fileDialog.Filter = mainModel.FileFilter;
                fileDialog.FileName = MainModel.FileName;
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    selectedFile = fileDialog.FileName;
                    openAndConnectRes = OpenProcess(selectedFile);
                }
            }
            Cursor.Current = Cursors.Default;
            return openAndConnectRes;
        }

        /// <summary>
        /// Opens a license file and imports all files to the application
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool OpenProcess(string fileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool isLicenseFileLoaded = false;
            // Null means no file was chosen and is reported as FileNotOpened.
            if (fileName != null)
            {
                isLicenseFileLoaded = LoadZipFile(fileName);
                if (isLicenseFileLoaded)
                {
                    UpdateLicenseFileTab();
                    this.Text = Application.ProductName + " - " + GetLicensefileName(fileName);
                    licenseFileTabUserControl.InsertPath(fileName);
                    // The path is remembered only after a successful load, and the next
                    // simple-mode start reopens it.
                    advSetModel.LastUsedFilepath = fileName;
                    mainController.SaveAdvSettings(advSetModel);
                    // Simple mode connects as soon as a file is open; advanced mode waits for the
                    // user.
                    if (!mainModel.IsInAdvancedMode)
                    {
                        ConnectionProcess();
                    }
                } 
            }
            else
            {
                EvaluateLoadOrCreateStatus(StatusFileOperationEnum.FileNotOpened);
                this.Text = Application.ProductName;
                licenseFileTabUserControl.InsertPath("");
            }
            Cursor.Current = Cursors.Default;

            if (mainModel.IsInAdvancedMode)
            {
                SelectFileTab();
            }
            else
            {
                SelectDeviceTab();
            }

            return isLicenseFileLoaded;
        }

        /// <summary>
        /// Loads a license file and imports its files to the application
        /// </summary>
        /// <param name="filePath"></param>
        private bool LoadZipFile(string filePath)
        {
            Log.Information("Opening license file");
            StatusFileOperationEnum loadLicenseFileStatus = mainController.LoadZip(filePath);
            // Show connect Status on Statusstrip
            loadLicenseFileStatus = EvaluateLoadOrCreateStatus(loadLicenseFileStatus);
            // Counts as loaded only when the controller holds a LicenseFile and the load-and-save
            // in EvaluateLoadOrCreateStatus succeeded. On failure the controls are disabled again,
            // even if a file was open before.
            if ((mainController.LicenseFile != null && loadLicenseFileStatus == StatusFileOperationEnum.FileSuccessfullyLoaded) || loadLicenseFileStatus == StatusFileOperationEnum.FileSaved)
            {
                // Enable necessary GUI elements
                ActivateFormControlls();
                devicesTabUserControl.Initialize();
                licenseFileTabUserControl.Initialize();
                return true;
            }
            else
            {
                Log.Error("Could not open license file.");
                DeactivateFormControlls();
                return false;
            }
        }

        /// <summary>
        /// Button event to start license file creation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateLicensefileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateProcess();
        }

        /// <summary>
        /// Button event to start license file creation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateProcess();
        }

        /// <summary>
        /// Controls if create should automated or not. Defines if a dialog should popup or not
        /// </summary>
        private bool CreateProcess(bool isAutomatedProcess = false)
        {
            string selectedFile = null;
            bool isSelectionReady = false;
            Cursor.Current = Cursors.WaitCursor;
            // The condition reduces to advanced or not automated, so a dialog is shown except for
            // the automated simple-mode start. That start uses the relative name license.belf and
            // returns false, since no selection was confirmed; CreateProcess(string) connects on
            // its own in simple mode.
            if(mainModel.IsInAdvancedMode || (!isAutomatedProcess && !mainModel.IsInAdvancedMode))
            {
                using (SaveFileDialog saveFile = new SaveFileDialog())
                {
                    saveFile.InitialDirectory = Directory.GetCurrentDirectory();
                    saveFile.FileName = MainModel.FileName;
                    saveFile.Filter = mainModel.FileFilter;
                    saveFile.RestoreDirectory = true;
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        selectedFile = saveFile.FileName;
                        isSelectionReady = true;
                    }
                }
            }
            else
            {
                selectedFile = MainModel.FileName;
            }
            // A cancelled dialog passes null and ends up as FileNotCreated.
            CreateProcess(selectedFile);
            Cursor.Current = Cursors.Default;
            return isSelectionReady;
        }

        /// <summary>
        /// Starts the process for creating a new license file
        /// </summary>
        private void CreateProcess(string fileName)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (fileName != null)
            {
                // A file that could not be created is neither remembered nor connected with.
                if (CreateZipFile(fileName))
                {
                    UpdateLicenseFileTab();
                    this.Text = Application.ProductName + " - " + GetLicensefileName(fileName);
                    licenseFileTabUserControl.InsertPath(fileName);
                    advSetModel.LastUsedFilepath = fileName;
                    mainController.SaveAdvSettings(advSetModel);

                    if (!mainModel.IsInAdvancedMode)
                    {
                        ConnectionProcess();
                    }
                }
            }
            else
            {
                EvaluateLoadOrCreateStatus(StatusFileOperationEnum.FileNotCreated);
                this.Text = Application.ProductName;
                licenseFileTabUserControl.InsertPath("");
            }
            Cursor.Current = Cursors.Default;

            if (mainModel.IsInAdvancedMode)
            {
                SelectFileTab();
            }
            else
            {
                SelectDeviceTab();
            }
        }

        /// <summary>
        /// Creates a new license file and imports its files to the application
        /// </summary>
        /// <param name="filePath"></param>
        private bool CreateZipFile(string filePath)
        {
            Log.Information("Creating new license file");
            StatusFileOperationEnum createLicenseFileStatus = mainController.CreateZip(filePath);
            // Show connect Status on Statusstrip
            createLicenseFileStatus = EvaluateLoadOrCreateStatus(createLicenseFileStatus);
            // Same rule as LoadZipFile, with FileCreated in place of FileSuccessfullyLoaded.
            if ((mainController.LicenseFile != null && createLicenseFileStatus == StatusFileOperationEnum.FileCreated) || createLicenseFileStatus == StatusFileOperationEnum.FileSaved)
            {
                // Enable necessary GUI elements
                ActivateFormControlls();
                devicesTabUserControl.Initialize();
                licenseFileTabUserControl.Initialize();
                return true;
            }
            else
            {
                DeactivateFormControlls();
                return false;
            }
        }

        /// <summary>
        /// Initializes the License File Tab
        /// </summary>
        private void UpdateLicenseFileTab()
        {
            licenseFileTabUserControl.InsertFileData();
            licenseFileTabUserControl.UpdateListViewItems();
        }

        /// <summary>
        /// Initializes the Device Tab
        /// </summary>
        private void UpdateDeviceTab()
        {
            devicesTabUserControl.FillList();
            devicesTabUserControl.UpdateDeviceData();
            devicesTabUserControl.ClearErrorProvider();
        }

        /// <summary>
        /// Extracts license file name from absolut path
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private string GetLicensefileName(string Path)
        {
            // Takes the last path segment ending in .belf, case-sensitively. Example:
            // dir\sub\a.belf gives a.belf, while a path ending in .BELF or another extension gives
            // an empty string, leaving the title as product name plus " - ".
            Regex fileNamePattern = new Regex(@"[^\\/]+\.belf\Z");
            return fileNamePattern.Match(Path).Value;
        }

        /// <summary>
        /// Shows info window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (InfoDialog infoDialog = new InfoDialog())
            {
                infoDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Called when the connection was abruptly terminated
        /// </summary>
        private void ConnectionLostEventHandler()
        {
            // The event may be raised off the UI thread. Invoke re-enters this method on the UI
            // thread and blocks the caller until it is done.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ConnectionLostEventHandler()));
                return;
            }

            devicesTabUserControl.DisconectRoutine();
            setUINoConnection();
            SetStatusstripText("Connection lost!", Color.Red);
        }

        /// <summary>
        /// Selectes the device tab in GUI 
        /// </summary>
        private void SelectDeviceTab()
        {
            // Selecting the tab that is already selected raises no SelectedIndexChanged, so
            // SetSize is also called directly.
            tabControlMain.SelectTab(tabPageDevices);
            
            SetSize();
        }

        /// <summary>
        ///  Selectes the licesen file tab in GUI 
        /// </summary>
        private void SelectFileTab()
        {
            tabControlMain.SelectTab(tabPageLicensFile);
            
            SetSize();
        }

        /// <summary>
        /// Shows license window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyrightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Copyright copyright = new Copyright())
            {
                copyright.ShowDialog();
            };
        }

        /// <summary>
        /// Calls an method to start a process in easy mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The tab controls get the model and controller before StartEasyMode, whose open,
            // create and connect flow calls Initialize, FillList and InsertFileData on them. The
            // checkbox is synced afterwards from the loaded mode.
            devicesTabUserControl.TransferMainModelAndMainController(mainModel, mainController);
            licenseFileTabUserControl.TransferMainModelAndMainController(mainModel, mainController);
            StartEasyMode();
            advancedModeToolStripMenuItem.Checked = mainModel.IsInAdvancedMode;
        }

        /// <summary>
        /// Sets model and controll components to advanced or simple mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void advancedModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick is set, so Checked already holds the new state when Click fires.
            mainModel.IsInAdvancedMode = advancedModeToolStripMenuItem.Checked;
            Log.Debug(LogHelper.GetApplicationModeString(mainModel.IsInAdvancedMode));
            mainController.SaveAdvSettings(advSetModel);
            devicesTabUserControl.HideButtons();
            HideTab();
        }


        /// <summary>
        /// Hiding elements of user interface depending on advanced mode
        /// </summary>
        private void HideTab()
        {
            // Pages are removed from the control and re-added from originalTabPages. Simple mode
            // shows only the device tab. Advanced mode shows all pages in their original order, on
            // the file tab unless connected.
            // Mono's TabPages enumerator walks the live list, so the pages are removed from a copy.
            // Mono also repaints the control inside TabPages.Add and Remove and on the resizes that
            // SelectedIndexChanged brings, while it may hold no page or its selection may still
            // point past the pages left; so it stays hidden until the pages are swapped.
            tabControlMain.Visible = false;
            if (!mainModel.IsInAdvancedMode)
            {
                foreach (TabPage page in tabControlMain.TabPages.Cast<TabPage>().ToList())
                {
                    tabControlMain.TabPages.Remove(page);
                }
                tabControlMain.TabPages.Add(originalTabPages.Find(originalTab => originalTab == tabPageDevices));
                SelectDeviceTab();
            }
            else
            {
                foreach (TabPage page in tabControlMain.TabPages.Cast<TabPage>().ToList())
                {
                    tabControlMain.TabPages.Remove(page);
                }
                foreach (TabPage page in originalTabPages)
                {
                    tabControlMain.TabPages.Add(page);
                }
                if (!mainModel.IsConnected)
                {
                    SelectFileTab();
                    
                }
                else
                {
                    SelectDeviceTab();  
                }
            }
            tabControlMain.Visible = true;
        }

        /// <summary>
        /// Changes the cursor into "wait" icon
        /// </summary>
        public void ChangeToWaitCursor()
        {
            // UseWaitCursor applies to every open form; the log grid is switched by its own call.
            Application.UseWaitCursor = true;
            gridLog1.ChangeToWaitCursor();
        }

        /// <summary>
        /// Changes the cursor into default icon
        /// </summary>
        public void ChangeToDefaultCursor()
        {
            Application.UseWaitCursor = false;
            gridLog1.ChangeToDefaultCursor();
        }

        /// <summary>
        /// Button event for opening the directory with bulk license manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openLicenfileDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenDirProcess();
        }

        /// <summary>
        /// Button event for opening the directory with bulk license manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenDirProcess();
        }

        /// <summary>
        /// Opens the directory in the explorer
        /// </summary>
        private void OpenDirProcess()
        {
            mainController.OpenExplorer();
        }

        /// <summary>
        /// Button event for opening the help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShellHelper.Open hands the document path to the application registered for its
            // type. A missing help file is only logged and the user sees nothing.
            string pdfPath = Path.Combine(mainModel.DocumentationPath, mainModel.HelpFileName);
            if (File.Exists(pdfPath))
            {
                ShellHelper.Open(pdfPath);
            }
            else
            {
                Log.Warning("Help file missing.");
            }
        }

        /// <summary>
        /// Button event for requesting support
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string mailTo = new eMailController().GetMailTo(new string[] { mainModel.SupportMailAddress }, null, null, "Support Request", "");
            ShellHelper.Open(mailTo);
        }

        /// <summary>
        /// Button event for sending a license request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestLicensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string mailTo = new eMailController().GetMailTo(new string[] { mainModel.LicenseMailAddress }, null, null, "License Request",
                "Please find attached the license file: " + advSetModel.LastUsedFilepath);
            ShellHelper.Open(mailTo);
        }
        
        /// <summary>
        /// Initializes the ConnectionSetting window
        /// </summary>
        /// <returns></returns>
        private ConnectionSettingsWinforms.ConnectionSettingsWinforms checkConnSettings()
        {
            // The settings folder is created first so the settings window has a directory for its
            // file. This runs in the constructor, so connSettings is set before any connect can
            // start.
            if (!Directory.Exists(mainModel.SettingsPath))
            {
                Directory.CreateDirectory(mainModel.SettingsPath);
            }

            return new ConnectionSettingsWinforms.ConnectionSettingsWinforms(Path.Combine(mainModel.SettingsPath, mainModel.ConnectionSettingsFileName));
        }
    }
}
