/*
 * Shows the devices of one license file in a tab control with one tab per license status, and lets
 * the user request, revoke, ignore or unignore keys for the selected devices.
 * TransferMainModelAndMainController must run before Initialize: Initialize fills the model's
 * column list, builds one ListView per tab, and fills each from the controller's license file. Two
 * dictionaries link each ListViewItem to its Device, so a button handler can turn the selected
 * rows into a device list for the controller. After every controller call, UpdateListViewItems
 * rebuilds all rows and tab counts. Confirmation prompts can be silenced per action through the
 * dialog's BugMeNot flag.
 */
using zalnerix.Control;
using zalnerix.Model;
using zalnerix.Model.Enum;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace zalnerix.View
{
    /// <summary>
    /// This Control displays all the Informations of the chosen License File and gives you options to edit the License File.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public class LicenseFileTabUserControl : UserControl
    {
        #region Properties
        // Used for bug me not feature of the dialog asking to remove the KeyData-
        private bool _requestBugMeNot;
        /// <summary>
        /// Set from the revoke dialog's BugMeNot only after the user answers Yes; while true,
        /// BtnRevokeKey_Click revokes without asking.
        /// </summary>
        private bool _revokeBugMeNot;
        /// <summary>
        /// Same rule as the request and revoke flags, but for the ignore confirmation on the key
        /// available and key applied tabs.
        /// </summary>
        private bool _ignoreBugMeNot;
        /// <summary>
        /// Mirrors cbSelectAll; when true, each action first selects every row of the current tab,
        /// so the action covers the whole list.
        /// </summary>
        private bool _selectAll;

        // Dictionaries for easy access
        private Dictionary<LicenseManagerStatus, TabPage> _tabPageByLicenseStatus;
        /// <summary>
        /// Inverse of _tabPageByLicenseStatus, filled in the same loop, so the currently selected
        /// tab can be resolved to its status.
        /// </summary>
        private Dictionary<TabPage, LicenseManagerStatus> _licenseStatusByTabPage;
        /// <summary>
        /// Rebuilt by InsertDeviceData; UpdateListViewItems and the action methods reuse these
        /// ListView instances instead of creating new ones.
        /// </summary>
        private Dictionary<LicenseManagerStatus, ListView> _listViewByLicenseStatus;
        /// <summary>
        /// Filled by CreatListViewItem; the action methods use it to turn selected rows back into
        /// Device objects.
        /// </summary>
        private Dictionary<ListViewItem, Device> _deviceByListViewItem;
        /// <summary>
        /// Reverse of _deviceByListViewItem, cleared and refilled together with it so both always
        /// describe the same set of rows.
        /// </summary>
        private Dictionary<Device, ListViewItem> _listViewItemByDevice;

        // Buttons
        private List<Button> userActions;

        // The Controller/Model Part of this three-layered user control
        private MainController _mainController;
        /// <summary>
        /// Only its Columns list is used here; GenerateColumnInfo writes it and CreateListView
        /// reads it.
        /// </summary>
        private MainModel _mainModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseFileTabUserControl" /> class.
        /// </summary>
        public LicenseFileTabUserControl()
        {
            // Only designer controls exist after this; tabs and list views need the model and
            // controller, so they are built later by Initialize.
            InitializeComponent();

            // The maps start empty; every lookup into them before Initialize and InsertDeviceData
            // have run fails.
            _tabPageByLicenseStatus = new Dictionary<LicenseManagerStatus, TabPage>();
            _licenseStatusByTabPage = new Dictionary<TabPage, LicenseManagerStatus>();
            _listViewByLicenseStatus = new Dictionary<LicenseManagerStatus, ListView>();
            _deviceByListViewItem = new Dictionary<ListViewItem, Device>();
            _listViewItemByDevice = new Dictionary<Device, ListViewItem>();
            userActions = new List<Button>();
        }
        #endregion

        /// <summary>
        /// Selects all items of the ListView.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void ListView_KeyDown_SelectAll(object sender, KeyEventArgs e)
        {
            // Ctrl+A in any of the device lists selects all rows of the currently selected tab.
            if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAll();
            }
        }

        /// <summary>
        /// Selects all items of the ListView.
        /// </summary>
        private void SelectAll()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Goes through the selected tab rather than the sender, so the tab's own ListView is
            // the one whose rows get selected.
            LicenseManagerStatus status = _licenseStatusByTabPage[tabControlKeyStatus.SelectedTab];
            ListView lv = _listViewByLicenseStatus[status];
            // Multi-selection must be on, or each assignment below would replace the previous
            // selection.
            lv.MultiSelect = true;

            foreach (ListViewItem item in lv.Items)
            {
                item.Selected = true;
            }
            Cursor.Current = Cursors.Default;
        }

        #region Functions
        /// <summary>
        /// Initialize the User Control. Should be called after the construction, when every needed information is available.
        /// </summary>
        public void Initialize()
        {
            // Requires _mainModel and _mainController to be set; GenerateColumnInfo and
            // InsertDeviceData read them.
            Cursor.Current = Cursors.WaitCursor;
            // Removes any tab pages that already exist so that the tabs and both tab maps match
            // one to one.
            tabControlKeyStatus.TabPages.Clear();
            _tabPageByLicenseStatus.Clear();
            _licenseStatusByTabPage.Clear();

            // LockButtons disables every button in this list before enabling the ones that fit the
            // current tab.
            userActions.Add(btnRequestKey);
            userActions.Add(btnRevokeKey);
            userActions.Add(btnIgnore);
            userActions.Add(btnUnignore);

            // Columns must exist before InsertDeviceData, because CreateListView builds its
            // headers from _mainModel.Columns.
            GenerateColumnInfo();

            // Tabs are added in the order Enum.GetValues returns, so tab index n is the n-th
            // status; LockButtons relies on this order.
            foreach (LicenseManagerStatus status in (LicenseManagerStatus[])Enum.GetValues(typeof(LicenseManagerStatus)))
            {
                // Caption is the status description without a count; counts are only appended by
                // CountListViewItems during UpdateListViewItems.
                TabPage tabpage = new TabPage(status.GetDescription())
                {
                    Name = "tabPage" + status.ToString()
                };

                tabControlKeyStatus.TabPages.Add(tabpage);
                _tabPageByLicenseStatus.Add(status, tabpage);
                _licenseStatusByTabPage.Add(tabpage, status);
            }

            // Runs after the tab loop because it iterates _tabPageByLicenseStatus to place one
            // ListView on each page.
            InsertDeviceData();
            // Sets the buttons for the initially selected tab, since no tab change has occurred
            // yet to trigger the handler.
            LockButtons();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Transfers MainModel and MainController.
        /// </summary>
        /// <param name="mainModel">The main model.</param>
        /// <param name="mainController">The main controller.</param>
        public void TransferMainModelAndMainController(MainModel mainModel, MainController mainController)
        {
            _mainModel = mainModel;
            _mainController = mainController;
        }

        /// <summary>
        /// Inserts the file information extracted from the License File.
        /// </summary>
        public void InsertFileData()
        {
            // With no license file loaded, all four labels show a placeholder instead of file
            // data.
            if (_mainController.LicenseFile != null)
            {
                labelDataCreator.Text = _mainController.LicenseFile.CreatedBy;
                labelDataCreation.Text = _mainController.LicenseFile.CreatedDate;
                labelDataEditor.Text = _mainController.LicenseFile.ModifiedBy;
                labelDataEdit.Text = _mainController.LicenseFile.ModifiedDate;
            }
            else
            {
                labelDataCreator.Text = "License file = null";
                labelDataCreation.Text = "License file = null";
                labelDataEditor.Text = "License file = null";
                labelDataEdit.Text = "License file = null";
            }
        }
        #region Editing
        /// <summary>
        /// Handles the SelectedIndexChanged event of the TabControlKeyStatus control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TabControlKeyStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Every tab switch recomputes which action buttons are enabled.
            LockButtons();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Locks the Buttons, shows only the buttons the user can press.
        /// </summary>
        private void LockButtons()
        {
            // Starting from all disabled means each case below only has to list the buttons that
            // tab allows.
            foreach (Button button in userActions)
            {
                button.Enabled = false;
            }
            // Index numbers follow the tab order from Initialize; with no tab selected the index
            // is -1 and the default leaves all buttons disabled.
            switch (tabControlKeyStatus.SelectedIndex)
            {
                case 0: //No key / NoKey
                    btnRequestKey.Enabled = true;
                    btnIgnore.Enabled = true;
                    break;
                case 1: //Keys available / KeyAvailable
                    btnRequestKey.Enabled = true;
                    btnRevokeKey.Enabled = true;
                    btnIgnore.Enabled = true;
                    break;
                case 2: //Keys requested / KeyRequested
                    btnRevokeKey.Enabled = true;
                    btnIgnore.Enabled = true;
                    break;
                case 3: //Keys applied / KeyApplied
                    btnRequestKey.Enabled = true;
                    btnRevokeKey.Enabled = true;
                    btnIgnore.Enabled = true;
                    break;
                case 4: //Device Ignored / DeviceIgnored
                    btnUnignore.Enabled = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Generates the TabPages, Columninfo etc... and prepares the ListView windows. Should be only called once.
        /// </summary>
        public void InsertDeviceData()
        {
            // The old list views are discarded along with the tab contents below, so the map is
            // rebuilt from scratch.
            _listViewByLicenseStatus.Clear();
            foreach (KeyValuePair<LicenseManagerStatus, TabPage> entry in _tabPageByLicenseStatus)
            {
                LicenseManagerStatus status = entry.Key;
                TabPage tabPage = entry.Value;

                // Clearing first keeps exactly one ListView per tab page.
                tabPage.Controls.Clear();
                ListView lv = CreateListView();
                tabPage.Controls.Add(lv);

                // Fills the rows for this status; this also adds entries to both device maps,
                // which are not cleared here.
                CreatListViewItem(lv, status);
                _listViewByLicenseStatus.Add(status, lv);
            }
        }

        /// <summary>
        /// Generates the column information necessary to create the ListView.
        /// </summary>
        private void GenerateColumnInfo()
        {
            _mainModel.Columns.Clear();
            _mainModel.Columns.Add(new ColumnInfo("GUID", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Device Type", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Vendor ID", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Product Code", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Revision No", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Serial No", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("UID Data", 140, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Features", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Expiry Date", 100, 0, 0));
            _mainModel.Columns.Add(new ColumnInfo("Key Data", 140, 0, 0));
        }

        /// <summary>
        /// Creates a new ListView and returns the instance.
        /// </summary>
        /// <returns>Newly created ListView instance.</returns>
        private ListView CreateListView()
        {
            // Detail view with full-row select lets a click anywhere in a row select that device.
            ListView lv = new ListView()
            {
                Dock = DockStyle.Fill,
                View = System.Windows.Forms.View.Details,
                FullRowSelect = true
            };

            // Each new list view gets the Ctrl+A handler, since the views are created at runtime
            // and not by the designer.
            lv.KeyDown += new KeyEventHandler(ListView_KeyDown_SelectAll);

            // Only the name and default width of each ColumnInfo are used; the column order here
            // fixes the order of the sub-items in CreatListViewItem.
            foreach (ColumnInfo header in _mainModel.Columns)
            {
                ColumnHeader ch = new ColumnHeader()
                {
                    Text = header.ColumnName,
                    Width = header.DefaultWidth
                };
                lv.Columns.Add(ch);
            }
            // A monospace font keeps the fixed-width hex values aligned from row to row.
            lv.Font = new Font(FontFamily.GenericMonospace, lv.Font.Size);

            return lv;
        }

        /// <summary>
        /// Updates the list view items. Should be called every time device data is dynamically changed. (eg: after key request/revoke)
        /// </summary>
        public void UpdateListViewItems()
        {
            // Old ListViewItems are discarded below, so both maps are emptied to hold only the
            // rows that are about to be created.
            _deviceByListViewItem.Clear();
            _listViewItemByDevice.Clear();
            foreach (KeyValuePair<LicenseManagerStatus, TabPage> entry in _tabPageByLicenseStatus)
            {
                LicenseManagerStatus status = entry.Key;

                // Reuses the list view built by InsertDeviceData, so this method depends on
                // Initialize having run.
                ListView lv = _listViewByLicenseStatus[status];
                lv.Items.Clear();
                CreatListViewItem(lv, status);
                // Relabels every tab, not just this one; the last pass of the loop runs after all
                // lists are rebuilt and leaves final counts, e.g. a description followed by "
                // (3)".
                CountListViewItems();
            }
        }

        /// <summary>
        /// Creats the list view item.
        /// </summary>
        /// <param name="lv">The LV.</param>
        /// <param name="status">The status.</param>
        private void CreatListViewItem(ListView lv, LicenseManagerStatus status)
        {
            // Each device is shown on the tab matching its LicenseStatus, so every device appears
            // in exactly one list.
            foreach (Device device in _mainController.LicenseFile.Devices.Where(d => d.LicenseStatus == status))
            {
                if (device.LicenseStatus == status)
                {
                    // Guid is formatted as eight hex digits, e.g. 255 becomes 0x000000FF; the same
                    // format is used for the other numeric columns except the serial number, which
                    // stays decimal.
                    ListViewItem lvi = new ListViewItem("0x" + device.Guid.ToString("X8"));

                    // Returns null unless the array has exactly 16 bytes, which leaves the cell
                    // empty.
                    string licUidString = ConvertHexDataToString(device.LicenseUidData);

                    string licKeyString = ConvertHexDataToString(device.LicenseKeyData);

                    ListViewItem.ListViewSubItem dt = new ListViewItem.ListViewSubItem(lvi, "0x" + device.DeviceType.ToString("X8"));
                    ListViewItem.ListViewSubItem vi = new ListViewItem.ListViewSubItem(lvi, "0x" + device.VendorId.ToString("X8"));
                    ListViewItem.ListViewSubItem pc = new ListViewItem.ListViewSubItem(lvi, "0x" + device.ProductCode.ToString("X8"));
                    ListViewItem.ListViewSubItem rn = new ListViewItem.ListViewSubItem(lvi, "0x" + device.RevisionNumber.ToString("X8"));
                    ListViewItem.ListViewSubItem sn = new ListViewItem.ListViewSubItem(lvi, device.SerialNumber.ToString());
                    ListViewItem.ListViewSubItem lf = new ListViewItem.ListViewSubItem(lvi, "0x" + device.LicenseFeatures.ToString("X8"));
                    ListViewItem.ListViewSubItem led = new ListViewItem.ListViewSubItem(lvi, GetLicenseExpiryDateString(device.LicensensExpiryDate));
                    ListViewItem.ListViewSubItem lud = new ListViewItem.ListViewSubItem(lvi, licUidString);
                    ListViewItem.ListViewSubItem lkd = new ListViewItem.ListViewSubItem(lvi, licKeyString);

                    // The order of these Add calls, not the order of declaration above, must match
                    // the columns in GenerateColumnInfo: serial, UID data, features, expiry date,
                    // key data.
                    lvi.SubItems.Add(dt);
                    lvi.SubItems.Add(vi);
                    lvi.SubItems.Add(pc);
                    lvi.SubItems.Add(rn);
                    lvi.SubItems.Add(sn);
                    lvi.SubItems.Add(lud);
                    lvi.SubItems.Add(lf);
                    lvi.SubItems.Add(led);
                    lvi.SubItems.Add(lkd);
                    lv.Items.Add(lvi);
                    // Dictionary.Add throws if the same item or device is added twice, so the maps
                    // must be empty for these rows before each rebuild.
                    _deviceByListViewItem.Add(lvi, device);
                    _listViewItemByDevice.Add(device, lvi);
                }
            }
        }

        /// <summary>
        /// Converts the Hexdata.
        /// </summary>
        /// <param name="hexArray">The hex array.</param>
        /// <returns></returns>
        private string ConvertHexDataToString(byte[] hexArray)
        {
            // Only 16-byte arrays are formatted; any other length yields null.
            if (hexArray.Length != 16)
            {
                return null;
            }

            string hexString = null;
            // Walks the array from its last byte to its first, so the text shows the bytes in
            // reverse order; bytes 01, 02 … 10 become "10-0F-0E-…-01", 47 characters long.
            for (int i = 1; i <= hexArray.Length; i++)
            {
                string byteString = hexArray[hexArray.Length - i].ToString("X2");
                if (i == 1)
                {
                    // Appending to a null string in C# gives just the appended text, so the first
                    // byte needs no separator.
                    hexString += byteString;
                }
                else
                {
                    hexString = hexString + "-" + byteString;
                }
            }
            return hexString;
        }

        /// <summary>
        /// Counts the list view items.
        /// </summary>
        private void CountListViewItems()
        {
            foreach (KeyValuePair<LicenseManagerStatus, TabPage> entry in _tabPageByLicenseStatus)
            {
                LicenseManagerStatus status = entry.Key;
                TabPage tabPage = entry.Value;

                // The caption is rebuilt from the description on every call, so counts do not pile
                // up on repeated updates.
                string display = status.GetDescription();
                tabPage.Text = display;

                int countItems = _listViewByLicenseStatus[status].Items.Count;
                string countString = " (" + countItems.ToString() + ")";
                tabPage.Text += countString;
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// Handles the Click event of the BtnRequestKey control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnRequestKey_Click(object sender, System.EventArgs e)
        {
            // Only tabs whose buttons LockButtons enabled are handled; other tabs fall through and
            // nothing is requested.
            Cursor.Current = Cursors.WaitCursor;

            //Should a new and remove the old key?
            if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyAvailable] || tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyApplied])
            {
                // If BugMeNot is checked, he does not ask to remove the key.
                if (_requestBugMeNot == false)
                {
                    using DialogForm dialogForm = new DialogForm("Confirm Request", "Are you sure you want to request a new and remove the actual key from this device?");
                    // Yes requests and stores the dialog's BugMeNot choice; No returns at once;
                    // any other result skips both branches and reaches the cursor reset.
                    DialogResult dr = dialogForm.ShowDialog();
                    if (dr == DialogResult.Yes)
                    {
                        Request();

                        _requestBugMeNot = dialogForm.BugMeNot;
                    }
                    else if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    Request();
                }
            }
            else if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.NoKey])
            {
                // Devices without a key have nothing to remove, so they are requested without
                // confirmation.
                Request();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Tells the _mainController to request the devices if everything is okay.
        /// </summary>
        private void Request()
        {
            // Always works on the list of the tab currently shown, not on the tab the button was
            // enabled for.
            LicenseManagerStatus listStatus = _licenseStatusByTabPage[tabControlKeyStatus.SelectedTab];

            ListView relevantListView = _listViewByLicenseStatus[listStatus];

            List<Device> devicesToRequest = new List<Device>();

            bool isAllInDictionary = true;
            //IF SELECT ALL
            if (_selectAll)
            {
                // With select-all on, every row is selected so that SelectedItems below covers the
                // whole list.
                foreach (ListViewItem item in relevantListView.Items)
                {
                    item.Selected = true;
                }
            }

            // Each selected row is mapped back to its Device; an empty selection produces an empty
            // list for the controller.
            foreach (ListViewItem selectedItem in relevantListView.SelectedItems)
            {
                if (!_deviceByListViewItem.ContainsKey(selectedItem))
                {
                    isAllInDictionary = false;
                    continue;
                }
                Device device = _deviceByListViewItem[selectedItem];
                devicesToRequest.Add(device);
            }
            if (isAllInDictionary)
            {
                // Called only if every selected row was found in the map.
                _mainController.RequestDevices(devicesToRequest, false);
            }
            else
            {
                // Rows are rebuilt before the exception is thrown, so the list matches the model
                // again even though the request did not run.
                UpdateListViewItems();
                Exception ex = new Exception("Error, listviewitem not in dictionary");
                Log.Debug(ex.Message + "\n" + ex.StackTrace);
                throw ex;
            }

            // Device statuses may have changed, so all tabs are rebuilt and recounted after the
            // controller call.
            UpdateListViewItems();
        }

        /// <summary>
        /// Handles the Click event of the BtnRevokeKey control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnRevokeKey_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //Should a revoke?
            if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyAvailable] || tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyApplied])
            {
                // If BugMeNot is checked, he does not ask to remove the key.
                if (_revokeBugMeNot == false)
                {
                    using DialogForm dialogForm = new DialogForm("Confirm Revoke", "Are you sure you want to revoke the key of this device?");
                    // Revoking from key available or key applied asks first unless silenced; Yes
                    // revokes and saves BugMeNot, No returns, and any other result does nothing.
                    DialogResult dr = dialogForm.ShowDialog();
                    if (dr == DialogResult.Yes)
                    {
                        Revoke();

                        _revokeBugMeNot = dialogForm.BugMeNot;
                    }
                    else if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    Revoke();
                }
            }
            else if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyRequested])
            {
                // Requested keys are revoked without confirmation.
                Revoke();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Tells the _mainController to revoke the devices if everything is okay.
        /// </summary>
        private void Revoke()
        {
            // Same lookup and validation as Request, but the device list goes to RevokeDevices.
            LicenseManagerStatus listStatus = _licenseStatusByTabPage[tabControlKeyStatus.SelectedTab];

            ListView relevantListView = _listViewByLicenseStatus[listStatus];

            List<Device> devicesToRevoke = new List<Device>();

            bool isAllInDictionary = true;
            //IF SELECT ALL
            if (_selectAll)
            {
                foreach (ListViewItem item in relevantListView.Items)
                {
                    item.Selected = true;
                }
            }

            foreach (ListViewItem selectedItem in relevantListView.SelectedItems)
            {
                if (!_deviceByListViewItem.ContainsKey(selectedItem))
                {
                    isAllInDictionary = false;
                    continue;
                }
                Device device = _deviceByListViewItem[selectedItem];
                devicesToRevoke.Add(device);
            }
            if (isAllInDictionary)
            {
                _mainController.RevokeDevices(devicesToRevoke);
            }
            else
            {
                // Rows are rebuilt before throwing, matching the behaviour of Request.
                UpdateListViewItems();
                Exception ex = new Exception("Error, listviewitem not in dictionary");
                Log.Debug(ex.Message + "\n" + ex.StackTrace);
                throw ex;
            }

            UpdateListViewItems();
        }

        /// <summary>
        /// Handles the Click event of the BtnIgnore control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnIgnore_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //Should a new and remove the old key?
            if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyAvailable] || tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyApplied])
            {
                // If BugMeNot is checked, he does not ask to remove the key.
                if (_ignoreBugMeNot == false)
                {
                    using DialogForm dialogForm = new DialogForm("Confirm Ignore", "Are you sure you want to ignore the device and remove the key from this device?");
                    // On key available or key applied tabs, ignoring also removes the key, so the
                    // user confirms unless the flag is set; Yes ignores and saves BugMeNot.
                    DialogResult dr = dialogForm.ShowDialog();
                    if (dr == DialogResult.Yes)
                    {
                        Ignore();

                        _ignoreBugMeNot = dialogForm.BugMeNot;
                    }
                    else if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    Ignore();
                }
            }

            //Should a new and ignore?
            else if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.NoKey]
                || tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.KeyRequested])
            {
                // Devices without a key or with a requested key are ignored without a prompt.
                Ignore();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Tells the _mainController to ignore the devices if everything is okay.
        /// </summary>
        private void Ignore()
        {
            // Same selection handling as Request; the device list goes to IgnoreDevices.
            LicenseManagerStatus listStatus = _licenseStatusByTabPage[tabControlKeyStatus.SelectedTab];

            ListView relevantListView = _listViewByLicenseStatus[listStatus];

            List<Device> devicesToIgnore = new List<Device>();

            bool isAllInDictionary = true;

            //IF SELECT ALL
            if (_selectAll)
            {
                foreach (ListViewItem item in relevantListView.Items)
                {
                    item.Selected = true;
                }
            }

            foreach (ListViewItem selectedItem in relevantListView.SelectedItems)
            {
                if (!_deviceByListViewItem.ContainsKey(selectedItem))
                {
                    isAllInDictionary = false;
                    continue;
                }
                Device device = _deviceByListViewItem[selectedItem];
                devicesToIgnore.Add(device);
            }
            if (isAllInDictionary)
            {
                _mainController.IgnoreDevices(devicesToIgnore);
            }
            else
            {
                UpdateListViewItems();
                Exception ex = new Exception("Error, listviewitem not in dictionary");
                Log.Debug(ex.Message + "\n" + ex.StackTrace);
                throw ex;
            }

            UpdateListViewItems();
        }

        /// <summary>
        /// Handles the Click event of the BtnUnignore control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnUnignore_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //Should a unignore?
            if (tabControlKeyStatus.SelectedTab == _tabPageByLicenseStatus[LicenseManagerStatus.DeviceIgnored])
            {
                // Unignore is only acted on from the ignored-devices tab, the only tab LockButtons
                // enables it for.
                Unignore();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Tells the _mainController to unignore the devices if everything is okay.
        /// </summary>
        private void Unignore()
        {
            // Same selection handling as Request; the device list goes to UnignoreDevices.
            LicenseManagerStatus listStatus = _licenseStatusByTabPage[tabControlKeyStatus.SelectedTab];

            ListView relevantListView = _listViewByLicenseStatus[listStatus];

            List<Device> devicesToUnignore = new List<Device>();

            bool isAllInDictionary = true;
            //IF SELECT ALL
            if (_selectAll)
            {
                foreach (ListViewItem item in relevantListView.Items)
                {
                    item.Selected = true;
                }
            }

            foreach (ListViewItem selectedItem in relevantListView.SelectedItems)
            {
                if (!_deviceByListViewItem.ContainsKey(selectedItem))
                {
                    isAllInDictionary = false;
                    continue;
                }
                Device device = _deviceByListViewItem[selectedItem];
                devicesToUnignore.Add(device);
            }
            if (isAllInDictionary)
            {
                _mainController.UnignoreDevices(devicesToUnignore);
            }
            else
            {
                UpdateListViewItems();
                Exception ex = new Exception("Error, listviewitem not in dictionary");
                Log.Debug(ex.Message + "\n" + ex.StackTrace);
                throw ex;
            }

            UpdateListViewItems();
        }
        #endregion

        #region LicenseExpiryDate
        /// <summary>
        /// Gets the license expiry date string. Determines, what should be shown, when the field is not set or invalid.
        /// </summary>
        /// <param name="licExpiryDate">License expiry date in 7.9 Bits.</param>
        /// <returns></returns>
        private string GetLicenseExpiryDateString(ushort licExpiryDate)
        {
            // Both 0 and 0xFFFF mean that no expiry date is set.
            if (licExpiryDate == 0 || licExpiryDate == 0xFFFF)
                return "n/a";
            else
            {
                // Bits 9 to 14 hold the year minus 2000 and bits 0 to 8 hold the day of the year;
                // bit 15 is masked out.
                var year = ((licExpiryDate >> 9) & 0x3F) + 2000;
                var day = ((licExpiryDate >> 0) & 0x1FF);
                // Day 1 is January 1; e.g. 0x2A0A gives year 21 and day 10, shown as 10-01-2021.
                // Day 0 becomes December 31 of the year before, and days past the end of a year
                // roll into the next one.
                var expDate = new DateTime(year, 1, 1).AddDays(day - 1);
                return expDate.ToString("dd-MM-yyyy");
            }
        }
        #endregion

        #region EventHandling

        /// <summary>
        /// Handles the CheckedChanged event of the cbSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CbSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the flag changes here; rows are selected when an action button is pressed, not
            // when the box is ticked.
            _selectAll = cbSelectAll.Checked;
        }


        /// <summary>
        /// Inserts the path.
        /// </summary>
        /// <param name="Path">The path.</param>
        public void InsertPath(string Path)
        {
            // The text is shown as given, with no check or formatting.
            labelDataPath.Text = Path;
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer code here never assigns components, so this branch is skipped; the
            // child controls are disposed by base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.panelDevices = new System.Windows.Forms.Panel();
            this.tabControlKeyStatus = new System.Windows.Forms.TabControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.btnUnignore = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnRevokeKey = new System.Windows.Forms.Button();
            this.btnRequestKey = new System.Windows.Forms.Button();
            this.panelFileInfo = new System.Windows.Forms.Panel();
            this.labelDataPath = new System.Windows.Forms.Label();
            this.labelPath = new System.Windows.Forms.Label();
            this.labelDataEdit = new System.Windows.Forms.Label();
            this.labelDataEditor = new System.Windows.Forms.Label();
            this.labelDataCreation = new System.Windows.Forms.Label();
            this.labelDataCreator = new System.Windows.Forms.Label();
            this.labelEdit = new System.Windows.Forms.Label();
            this.labelEditor = new System.Windows.Forms.Label();
            this.labelCreation = new System.Windows.Forms.Label();
            this.labelCreator = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.panelDevices.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelFileInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.panelDevices);
            this.panel.Controls.Add(this.panelButtons);
            this.panel.Controls.Add(this.panelFileInfo);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1037, 390);
            this.panel.TabIndex = 0;
            // 
            // panelDevices
            // 
            this.panelDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDevices.Controls.Add(this.tabControlKeyStatus);
            this.panelDevices.Location = new System.Drawing.Point(0, 59);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Size = new System.Drawing.Size(997, 237);
            this.panelDevices.TabIndex = 1;
            // 
            // tabControlKeyStatus
            // 
            this.tabControlKeyStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlKeyStatus.Location = new System.Drawing.Point(3, 0);
            this.tabControlKeyStatus.Name = "tabControlKeyStatus";
            this.tabControlKeyStatus.SelectedIndex = 0;
            this.tabControlKeyStatus.Size = new System.Drawing.Size(994, 237);
            this.tabControlKeyStatus.TabIndex = 0;
            this.tabControlKeyStatus.SelectedIndexChanged += new System.EventHandler(this.TabControlKeyStatus_SelectedIndexChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.BackColor = System.Drawing.SystemColors.Control;
            this.panelButtons.Controls.Add(this.cbSelectAll);
            this.panelButtons.Controls.Add(this.btnUnignore);
            this.panelButtons.Controls.Add(this.btnIgnore);
            this.panelButtons.Controls.Add(this.btnRevokeKey);
            this.panelButtons.Controls.Add(this.btnRequestKey);
            this.panelButtons.Location = new System.Drawing.Point(3, 296);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(994, 94);
            this.panelButtons.TabIndex = 0;
            // 
            // cbSelectAll 
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(6, 7);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(150, 17);
            this.cbSelectAll.TabIndex = 2;
            this.cbSelectAll.Text = "Select all devices from tab";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.CbSelectAll_CheckedChanged);
            //
            // btnUnignore
            // 
            this.btnUnignore.Enabled = false;
            this.btnUnignore.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnignore.Image = global::zalnerix.Properties.Resources.Unignore_32x32;
            this.btnUnignore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnignore.Location = new System.Drawing.Point(539, 6);
            this.btnUnignore.Name = "btnUnignore";
            this.btnUnignore.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnUnignore.Size = new System.Drawing.Size(120, 85);
            this.btnUnignore.TabIndex = 1;
            this.btnUnignore.Text = "Unignore";
            this.btnUnignore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUnignore.UseVisualStyleBackColor = true;
            this.btnUnignore.Click += new System.EventHandler(this.BtnUnignore_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Enabled = false;
            this.btnIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnore.Image = global::zalnerix.Properties.Resources.Ignore_32x32;
            this.btnIgnore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIgnore.Location = new System.Drawing.Point(413, 6);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnIgnore.Size = new System.Drawing.Size(120, 85);
            this.btnIgnore.TabIndex = 0;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.BtnIgnore_Click);
            // 
            // btnRevokeKey
            // 
            this.btnRevokeKey.Enabled = false;
            this.btnRevokeKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevokeKey.Image = global::zalnerix.Properties.Resources.Revoke_32x32;
            this.btnRevokeKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevokeKey.Location = new System.Drawing.Point(288, 6);
            this.btnRevokeKey.Name = "btnRevokeKey";
            this.btnRevokeKey.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnRevokeKey.Size = new System.Drawing.Size(120, 85);
            this.btnRevokeKey.TabIndex = 0;
            this.btnRevokeKey.Text = "Revoke";
            this.btnRevokeKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRevokeKey.UseVisualStyleBackColor = true;
            this.btnRevokeKey.Click += new System.EventHandler(this.BtnRevokeKey_Click);
            // 
            // btnRequestKey
            // 
            this.btnRequestKey.Enabled = false;
            this.btnRequestKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRequestKey.Image = global::zalnerix.Properties.Resources.Request_32x32;
            this.btnRequestKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRequestKey.Location = new System.Drawing.Point(162, 6);
            this.btnRequestKey.Name = "btnRequestKey";
            this.btnRequestKey.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnRequestKey.Size = new System.Drawing.Size(120, 85);
            this.btnRequestKey.TabIndex = 0;
            this.btnRequestKey.Text = "Request";
            this.btnRequestKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRequestKey.UseVisualStyleBackColor = true;
            this.btnRequestKey.Click += new System.EventHandler(this.BtnRequestKey_Click);
            // 
            // panelFileInfo
            // 
            this.panelFileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFileInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelFileInfo.Controls.Add(this.labelDataPath);
            this.panelFileInfo.Controls.Add(this.labelPath);
            this.panelFileInfo.Controls.Add(this.labelDataEdit);
            this.panelFileInfo.Controls.Add(this.labelDataEditor);
            this.panelFileInfo.Controls.Add(this.labelDataCreation);
            this.panelFileInfo.Controls.Add(this.labelDataCreator);
            this.panelFileInfo.Controls.Add(this.labelEdit);
            this.panelFileInfo.Controls.Add(this.labelEditor);
            this.panelFileInfo.Controls.Add(this.labelCreation);
            this.panelFileInfo.Controls.Add(this.labelCreator);
            this.panelFileInfo.Location = new System.Drawing.Point(3, 3);
            this.panelFileInfo.Name = "panelFileInfo";
            this.panelFileInfo.Size = new System.Drawing.Size(994, 56);
            this.panelFileInfo.TabIndex = 0;
            // 
            // labelDataPath
            // 
            this.labelDataPath.AutoSize = true;
            this.labelDataPath.Location = new System.Drawing.Point(339, 13);
            this.labelDataPath.Name = "labelDataPath";
            this.labelDataPath.Size = new System.Drawing.Size(0, 13);
            this.labelDataPath.TabIndex = 9;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(300, 13);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(32, 13);
            this.labelPath.TabIndex = 8;
            this.labelPath.Text = "Path:";
            // 
            // labelDataEdit
            // 
            this.labelDataEdit.AutoSize = true;
            this.labelDataEdit.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataEdit.Location = new System.Drawing.Point(76, 39);
            this.labelDataEdit.Name = "labelDataEdit";
            this.labelDataEdit.Size = new System.Drawing.Size(0, 13);
            this.labelDataEdit.TabIndex = 7;
            // 
            // labelDataEditor
            // 
            this.labelDataEditor.AutoSize = true;
            this.labelDataEditor.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataEditor.Location = new System.Drawing.Point(76, 26);
            this.labelDataEditor.Name = "labelDataEditor";
            this.labelDataEditor.Size = new System.Drawing.Size(0, 13);
            this.labelDataEditor.TabIndex = 6;
            // 
            // labelDataCreation
            // 
            this.labelDataCreation.AutoSize = true;
            this.labelDataCreation.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataCreation.Location = new System.Drawing.Point(76, 13);
            this.labelDataCreation.Name = "labelDataCreation";
            this.labelDataCreation.Size = new System.Drawing.Size(0, 13);
            this.labelDataCreation.TabIndex = 5;
            // 
            // labelDataCreator
            // 
            this.labelDataCreator.AutoSize = true;
            this.labelDataCreator.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataCreator.Location = new System.Drawing.Point(76, 0);
            this.labelDataCreator.Name = "labelDataCreator";
            this.labelDataCreator.Size = new System.Drawing.Size(0, 13);
            this.labelDataCreator.TabIndex = 4;
            // 
            // labelEdit
            // 
            this.labelEdit.AutoSize = true;
            this.labelEdit.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEdit.Location = new System.Drawing.Point(3, 39);
            this.labelEdit.Name = "labelEdit";
            this.labelEdit.Size = new System.Drawing.Size(67, 13);
            this.labelEdit.TabIndex = 3;
            this.labelEdit.Text = "Last Edit:";
            // 
            // labelEditor
            // 
            this.labelEditor.AutoSize = true;
            this.labelEditor.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEditor.Location = new System.Drawing.Point(3, 26);
            this.labelEditor.Name = "labelEditor";
            this.labelEditor.Size = new System.Drawing.Size(49, 13);
            this.labelEditor.TabIndex = 2;
            this.labelEditor.Text = "Editor:";
            // 
            // labelCreation
            // 
            this.labelCreation.AutoSize = true;
            this.labelCreation.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreation.Location = new System.Drawing.Point(3, 13);
            this.labelCreation.Name = "labelCreation";
            this.labelCreation.Size = new System.Drawing.Size(61, 13);
            this.labelCreation.TabIndex = 1;
            this.labelCreation.Text = "Creation:";
            // 
            // labelCreator
            // 
            this.labelCreator.AutoSize = true;
            this.labelCreator.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreator.Location = new System.Drawing.Point(3, 0);
            this.labelCreator.Name = "labelCreator";
            this.labelCreator.Size = new System.Drawing.Size(55, 13);
            this.labelCreator.TabIndex = 0;
            this.labelCreator.Text = "Creator:";
            // 
            // LicenseFileTabUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel);
            this.Name = "LicenseFileTabUserControl";
            this.Size = new System.Drawing.Size(1000, 400);
            this.panel.ResumeLayout(false);
            this.panelDevices.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelFileInfo.ResumeLayout(false);
            this.panelFileInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; the four buttons are also referenced in userActions and
        /// LockButtons.
        /// </summary>
        private Panel panel;
        private Panel panelDevices;
        private Panel panelFileInfo;
        private Panel panelButtons;
        private Button btnRevokeKey;
        private Button btnRequestKey;
        private Button btnIgnore;
        private Label labelEdit;
        private Label labelEditor;
        private Label labelCreation;
        private Label labelCreator;
        private Label labelDataEdit;
        private Label labelDataEditor;
        private Label labelDataCreation;
        private Label labelDataCreator;
        private Button btnUnignore;
        /// <summary>
        /// Its SelectedTab and SelectedIndex decide which list and which status every action and
        /// LockButtons work on.
        /// </summary>
        private TabControl tabControlKeyStatus;
        private IContainer components;
        /// <summary>
        /// Its state is copied into _selectAll by CbSelectAll_CheckedChanged.
        /// </summary>
        private CheckBox cbSelectAll;
        private Label labelDataPath;
        private Label labelPath;
        #endregion

    }
}
