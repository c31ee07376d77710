using zalnerix.Control;
using zalnerix.Model;
using zalnerix.Model.CustomEvents;
using zalnerix.Model.Enum;
using Serilog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zalnerix.View
{
    public partial class DevicesTabUserControl : UserControl
    {
        // Remember whether the user opted out of the confirmation dialogs
        private bool _requestBugMeNot;
        private bool _revokeBugMeNot;
        private bool _ignoreBugMeNot;

        private MainController _controller;
        private MainModel _mainModel;

        /// <summary>
        /// Dictionary to get an Device object by its network id arithmetically faster.
        /// </summary>
        private Dictionary<int?, Device> _deviceByNodeID;

        // lives with the interfaces initialize method
        private List<Button> userActions;

        // Subscribed only while a key is applied
        private EventHandler<ApplicationErrorEventArgs> errorOccurredOnApplyKey;

        public DevicesTabUserControl()
        {
            InitializeComponent();

            _deviceByNodeID = new Dictionary<int?, Device>();

            userActions = new List<Button>();

            // Kept in a field so that Apply subscribes and unsubscribes one and the same delegate
            // instance.
            errorOccurredOnApplyKey = new EventHandler<ApplicationErrorEventArgs>(ErrorOnApplyKey);
        }

        #region PublicInterface

        /// <summary>
        /// Simulates the constructor in order to initialize the class.
        /// </summary>
        public void Initialize()
        {
            // Add buttons to list which should be switched off or on depending of the mode state.
            userActions.Add(btnRequestKey);
            // Call this once before the first update. Until then userActions is empty, so
            // LockButtons and HideButtons leave the designer defaults unchanged (all disabled, all
            // visible).
            userActions.Add(btnApplyKey);
            userActions.Add(btnRevokeKey);
            userActions.Add(btnIgnore);
        }

        /// <summary>
        /// Transfers all data the the tab, which needed to display all information.
        /// </summary>
        /// <param name="mainModel">Datacontainer of all runtime variables.</param>
        /// <param name="controller">Object which holds all functionalities of the litle masterbrane.</param>
        public void TransferMainModelAndMainController(MainModel mainModel, MainController controller)
        {
            // This must run before FillList and before any selection change. FillList uses
            // _controller, and UpdateDeviceData calls HideButtons, which reads _mainModel.
            _mainModel = mainModel;
            _controller = controller;
        }

        /// <summary>
        /// Updates the device information about the selected device in the list.
        /// </summary>
        public void UpdateDeviceData()
        {
            // Check for null pointer exceptions
            if (listBoxDeviceList.SelectedItem != null)
            {
                // Puts all needed strings into the labels, the "0x" + ..ToString("X8") is used to insert 0x000000000 infront of hexadecimal inegers.

                labelDataVendorID.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).VendorId.ToString("X8");
                // X8 pads to eight hex digits. For example, 0x1A is shown as 0x0000001A.
                labelDataDeviceType.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).DeviceType.ToString("X8");
                labelDataProductCode.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).ProductCode.ToString("X8");
                labelDataRevisionNumber.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).RevisionNumber.ToString("X8");
                // The serial number is the only identification value shown in decimal.
                labelDataSerialNumber.Text = ((Device)listBoxDeviceList.SelectedItem).SerialNumber.ToString();
                labelDataGUID.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).Guid.ToString("X8");
                labelDataLicenseFeatures.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).LicenseFeatures.ToString("X8");

                // converts the time in a user friendly dateformat
                labelDataLicenseExpiryDate.Text = GetLicenseExpiryDateString(((Device)listBoxDeviceList.SelectedItem).LicensensExpiryDate);

                // Gets the status as string
                labelDataLicenseManagerStatus.Text = EnumHelper.GetDescription(((Device)listBoxDeviceList.SelectedItem).LicenseStatus);

                // Converts the hardware license status to a string and assigns it (color green == licensed, red == unlicensed)
                GetHardwareLicense(((Device)listBoxDeviceList.SelectedItem).HardwareLicenseFeatures);

                // This shows the raw value whose top two bits decided the text above.
                lableDataHardwareLicFeatuers.Text = "0x" + ((Device)listBoxDeviceList.SelectedItem).HardwareLicenseFeatures.ToString("X8");
            }
            // Clears all the labels if the list is empty (resets the labels in particular)
            else
            {
                labelDataVendorID.Text = "";
                labelDataDeviceType.Text = "";
                labelDataProductCode.Text = "";
                labelDataRevisionNumber.Text = "";
                labelDataSerialNumber.Text = "";
                labelDataGUID.Text = "";
                labelDataLicenseFeatures.Text = "";
                labelDataLicenseExpiryDate.Text = "";
                labelDataLicenseManagerStatus.Text = "";
                // Only the text is cleared, and the colour stays until the next device is shown.
                labelDataHardwareLicense.Text = "";
                lableDataHardwareLicFeatuers.Text = "";
            }

            // Locks the buttons in case the selected device is in the wrong state for the action.
            LockButtons();
            // Enabled and Visible are set independently, so hidden buttons still carry the enabled
            // state for their device.
            HideButtons();
        }

        /// <summary>
        /// Clears the list and fills it with the new data in the master list.
        /// </summary>
        public void FillList()
        {
            // Clear list first
            listBoxDeviceList.Items.Clear();

            // Clear the dictionary for fresh data
            _deviceByNodeID.Clear();

            // GetAllDevices
            foreach(var dv in _controller.ScannedDevices)
            {
                // The list item is added before the dictionary entry. A null or repeated NodeId
                // makes the dictionary Add throw after the device already appears in the list, so
                // NodeIds must be unique and non-null.
                listBoxDeviceList.Items.Add(dv);

                // Adds devices to a dictonary to enable arithmetically fast search.
                _deviceByNodeID.Add(dv.NodeId, dv);
            }

            // If the master list contains at least one entry, select the first one
            if (_controller.ScannedDevices.Count != 0)
            {
                // This raises SelectedIndexChanged, so the labels refresh through that handler as
                // well. With no scanned devices nothing gets selected, and the button states are
                // left as they were.
                listBoxDeviceList.SelectedIndex = 0;
                LockButtons();
                HideButtons();
            }
            
        }

        /// <summary>
        /// Will be called when the application is switched offline.
        /// </summary>
        public void DisconectRoutine()
        {
            // The list is emptied first so that UpdateDeviceData finds no selection and blanks the
            // labels. _deviceByNodeID keeps its entries until the next FillList.
            listBoxDeviceList.Items.Clear();

            // Clears the information labels.
            UpdateDeviceData();

            // Clears all error messages out of the error providers.
            ClearErrorProvider();
        }

        /// <summary>
        /// Clears the error provider data in the designated errorProviderDevicesTab.
        /// </summary>
        public void ClearErrorProvider()
        {
            errorProviderDevicesTab.Clear();
        }

        // This routine turns all majors elements in the panelDeviceDetails off, while the state of the necessary buttons will
        // be set by the LockButtons method
        public void HideButtons()
        {
            // Outside advanced mode all four actions are hidden, whatever their enabled state.
            if (!_mainModel.IsInAdvancedMode)
            {
                foreach (Button actionButton in userActions)
                {
                    actionButton.Visible = false;
                }
            }
            else
            {
                foreach (Button actionButton in userActions)
                {
                    actionButton.Visible = true;
                }
            }
        }

        #endregion

        #region Event Handler

        private void ListBoxDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDeviceData();

            // Fires everytime the information of what should be shown changes, to delete old error messages.
            ClearErrorProvider();

            LockButtons();
            HideButtons();
        }

        private void BtnRequestKey_Click(object sender, EventArgs e)
        {
            ClearErrorProvider();

            // Check if list is empty or nothing in the list is selected
            if (listBoxDeviceList.Items.Count == 0 || listBoxDeviceList.SelectedItem == null)
                return;

            // Gets the selected device.
            Device selectedDevice = (Device)listBoxDeviceList.SelectedItem;

            // A device without a node id stops the action with an exception before any dialog or
            // controller call.
            if (selectedDevice.NodeId == null) 
            {
                var devEx = new Exception("Error: This device has no node id");
                Log.Debug(devEx.Message + "\n" + devEx.StackTrace);
                throw devEx;
            }

            // Notice the user that he is about to return the key, give him the chance to opt out
            if (selectedDevice.LicenseStatus == LicenseManagerStatus.KeyAvailable || selectedDevice.LicenseStatus == LicenseManagerStatus.KeyApplied)
            {
                // When user has not checked the bug me not case, show dialog
                if (!_requestBugMeNot)
                {
                    // The confirmation is only asked for KeyAvailable and KeyApplied. The opt-out
                    // is stored only after a Yes, so answering No keeps the dialog coming back.
                    // Once set, it lasts as long as this control does.
                    using DialogForm dialogForm = new DialogForm("Confirm Request", "Are you sure you want to request a new and remove the actual key from this device?");

                    var result = dialogForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        Request(selectedDevice);

                        // Sets the state of the bug me only once to his new status
                        _requestBugMeNot = dialogForm.BugMeNot;
                    }
                }
                // Skips the dialog the user lastly unchecked
                else
                {
                    Request(selectedDevice);
                }
            }
            else if (selectedDevice.LicenseStatus == LicenseManagerStatus.NoKey)
            {
                // NoKey is requested without a dialog. KeyRequested does nothing here.
                Request(selectedDevice);
            }
        }

        private void Request(Device selectedDevice)
        {
            _controller.RequestKey(selectedDevice);

            UpdateDeviceData();
        }

        private void BtnApplyKey_Click(object sender, EventArgs e)
        {
            ClearErrorProvider();

            // Check if list is empty or nothing in the list is selected
            if (listBoxDeviceList.Items.Count == 0 || listBoxDeviceList.SelectedItem == null)
                return;

            // Gets the selected device.
            Device selectedDevice = (Device)listBoxDeviceList.SelectedItem;

            if (selectedDevice.NodeId == null)
            {
                var devEx = new Exception("Error: This device has no node id");
                Log.Debug(devEx.Message + "\n" + devEx.StackTrace);
                throw devEx;
            }

            // Applies the key if one is available or already applied
            if (selectedDevice.LicenseStatus == LicenseManagerStatus.KeyAvailable || selectedDevice.LicenseStatus == LicenseManagerStatus.KeyApplied)
            {
                Apply(selectedDevice);
            }
        }

        private void Apply(Device selectedDevice)
        {
            // Gets called if there is an error in applying the key.
            _controller.ErrorOccurred += errorOccurredOnApplyKey;
            // The handler is attached only for this call, so only errors the controller raises
            // while ApplyKey runs are shown against the Apply button.
            _controller.ApplyKey(selectedDevice, false);
            // Reset so it won't fire more often
            _controller.ErrorOccurred -= errorOccurredOnApplyKey;

            // Refreshes the labels and buttons from the same selected Device object, so state the
            // controller changed on it becomes visible.
            UpdateDeviceData();
        }

        // Displays an apply error
        private void ErrorOnApplyKey(object sender, ApplicationErrorEventArgs args)
        {
            // The message is attached to the Apply button, and it stays there until the next
            // ClearErrorProvider.
            errorProviderDevicesTab.SetError(btnApplyKey, args.ErrorMsg);
        }

        private void BtnRevokeKey_Click(object sender, EventArgs e)
        {
            ClearErrorProvider();

            // Check if list is empty or nothing in the list is selected
            if (listBoxDeviceList.Items.Count == 0 || listBoxDeviceList.SelectedItem == null)
                return;

            // Gets the selected device.
            Device selectedDevice = (Device)listBoxDeviceList.SelectedItem;

            if (selectedDevice.NodeId == null)
            {
                var devEx = new Exception("Error: This device has no node id");
                Log.Debug(devEx.Message + "\n" + devEx.StackTrace);
                throw devEx;
            }

            // Notice the user that he is about to return the key, give him the chance to opt out
            if (selectedDevice.LicenseStatus == LicenseManagerStatus.KeyAvailable || selectedDevice.LicenseStatus == LicenseManagerStatus.KeyApplied)
            {
                // When user has not checked the bug me not case, show dialog
                if (!_revokeBugMeNot)
                {
                    // Same opt-out rule as Request. The flag is separate, so each action asks on
                    // its own.
                    using DialogForm dialogForm = new DialogForm("Confirm Revoke", "Are you sure you want to revoke the key of this device?");

                    var result = dialogForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        Revoke(selectedDevice);

                        // Sets the state of the bug me only once to his new status
                        _revokeBugMeNot = dialogForm.BugMeNot;
                    }
                }
                // Skips the dialog the user lastly unchecked
                else
                {
                    Revoke(selectedDevice);
                }
            }
            else if (selectedDevice.LicenseStatus == LicenseManagerStatus.KeyRequested)
            {
                // KeyRequested is revoked without a dialog. NoKey does nothing here.
                Revoke(selectedDevice);
            }
        }

        private void Revoke(Device selectedDevice)
        {
            _controller.RevokeKey(selectedDevice);

            UpdateDeviceData();

        }

        private void BtnIgnore_Click(object sender, EventArgs e)
        {
            ClearErrorProvider();

            // Check if list is empty or nothing in the list is selected
            if (listBoxDeviceList.Items.Count == 0 || listBoxDeviceList.SelectedItem == null)
                return;

            // Gets the selected device.
            Device selectedDevice = (Device)listBoxDeviceList.SelectedItem;

            if (selectedDevice.NodeId == null)
            {
                var devEx = new Exception("Error: This device has no node id");
                Log.Debug(devEx.Message + "\n" + devEx.StackTrace);
                throw devEx;
            }

            // Notice the user that he is about to return the key, give him the chance to opt out
            if (selectedDevice.LicenseStatus == LicenseManagerStatus.KeyAvailable || selectedDevice.LicenseStatus == LicenseManagerStatus.KeyApplied)
            {
                // When user has not checked the bug me not case, show dialog
                if (!_ignoreBugMeNot)
                {
                    // Same opt-out rule as Request, with its own flag.
                    using DialogForm dialogForm = new DialogForm("Confirm Ignore", "Are you sure you want to ignore the device and remove the key from this device?");

                    var result = dialogForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        Ignore(selectedDevice);

                        // Sets the state of the bug me only once to his new status
                        _ignoreBugMeNot = dialogForm.BugMeNot;
                    }
                }
                // Skips the dialog the user lastly unchecked
                else
                {
                    Ignore(selectedDevice);
                }
            }
            else if (selectedDevice.LicenseStatus == LicenseManagerStatus.NoKey || selectedDevice.LicenseStatus == LicenseManagerStatus.KeyRequested)
            {
                // NoKey and KeyRequested are ignored without a dialog.
                Ignore(selectedDevice);
            }
        }

        private void Ignore(Device selectedDevice)
        {
            _controller.IgnoreDevice(selectedDevice);
            // Rebuilds the list and dictionary from ScannedDevices and selects the first entry, so
            // after Ignore the selection moves to index 0, or to nothing if the list is empty.
            FillList();
            UpdateDeviceData();
        }

        #endregion

        #region Others

        // Locks all "useractions" buttons depending on the selected devices license state.
        private void LockButtons()
        {
            // Locks all buttons.
            foreach (var button in userActions)
            {
                button.Enabled = false;
            }

            // Select note the actual selected index to unselect clear the referer in the selected item getter.
            listBoxDeviceList.SelectedIndex = listBoxDeviceList.SelectedIndex;

            // Every button was disabled just above, so with no selection or a status without a
            // case all four stay disabled. The lookup below needs the selected device's NodeId to
            // be in _deviceByNodeID, which only FillList fills.
            int? nodeID = 0;

            // Get the networkId of the selected item.
            Device dev = (Device)listBoxDeviceList.SelectedItem;

            // Prevent a null pointer exception if the item getter is empty.
            if (dev != null)
            {
                // Get the networkID.
                nodeID = dev.NodeId;

                // Switch the buttons depending on the state of the device.
                switch (_deviceByNodeID[nodeID].LicenseStatus)
                {
                    // Unlocks those buttons which are necessary for the NoKey state.
                    case LicenseManagerStatus.NoKey:
                        {
                            // Nessesary buttons of this state.
                            btnRequestKey.Enabled = true;
                            btnIgnore.Enabled = true;

                            break;
                        }
                    // Unlocks those buttons which are necessary for the KeyAvailable state.
                    case LicenseManagerStatus.KeyAvailable:
                        {
                            // Nessesary buttons of this state.
                            btnRequestKey.Enabled = true;
                            btnApplyKey.Enabled = true;
                            btnRevokeKey.Enabled = true;
                            btnIgnore.Enabled = true;

                            break;
                        }
                    // Unlocks those buttons which are necessary for the KeyReqested state.
                    case LicenseManagerStatus.KeyRequested:
                        {
                            // Nessesary buttons of this state.
                            btnRevokeKey.Enabled = true;
                            btnIgnore.Enabled = true;

                            break;
                        }
                    // Unlocks those buttons which are necessary for the KeyApplied state.
                    case LicenseManagerStatus.KeyApplied:
                        {
                            // Nessesary buttons of this state.
                            btnRequestKey.Enabled = true;
                            btnApplyKey.Enabled = true;
                            btnRevokeKey.Enabled = true;
                            btnIgnore.Enabled = true;

                            break;
                        }
                }
            }
        }

        // Get license expiry date into a readable format
        private string GetLicenseExpiryDateString(UInt16 licExpiryDate)
        {
            // Special case: "license never expires".
            if (licExpiryDate == 0 || licExpiryDate == 0xFFFF)
            {
                // Both 0 and 0xFFFF show as "n/a", so neither value is ever decoded as a date.
                return "n/a";
            }

            // Mask out 6 bits year (starting at year 2000) after a right shift of 9.
            int year = (licExpiryDate >> 9) & 0x3F;

            // Mask out 9 bits (0-511) days since start of the year.
            int day = (licExpiryDate & 0x01FF);

            // Create a new DateTime object and use the AddDays method to add the correct amount of days.
            DateTime dateTime = new DateTime(year + 2000, Convert.ToInt32(1), Convert.ToInt32(1));

            // Add days to DateTime object.
            dateTime = dateTime.AddDays(day - Convert.ToInt32(1));

            // Worked example: a stored value of 0x3020 gives year (0x3020 >> 9) & 0x3F = 24 and
            // day 0x3020 & 0x1FF = 32. That is 2000-01-01 moved to 2024 and then 31 days on, shown
            // as 01-02-2024. Day 1 is the first of January, and the six year bits cover 2000 to
            // 2063.
            return dateTime.ToString("dd-MM-yyyy");
        }

        private void GetHardwareLicense(UInt32 licFeatures)
        {
            // Only the top two bits count, and they must be exactly 01. For example, 0x40000001 is
            // licensed, while 0xC0000000 and 0x80000000 are not.
            if ((licFeatures & 0xC0000000) == 0x40000000)
            {
                // The colour is set here together with the text, so the Green or Red stays on the
                // label until the next call.
                labelDataHardwareLicense.Text = "Is licensed";
                labelDataHardwareLicense.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                labelDataHardwareLicense.Text = "Is not licensed";
                labelDataHardwareLicense.ForeColor = System.Drawing.Color.Red;
            }
        }

        #endregion
    }
}
