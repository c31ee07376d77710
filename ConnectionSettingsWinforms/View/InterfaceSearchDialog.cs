/*
 * A modal dialog that searches for Ethernet gateways when it loads and on each Search click, lists
 * them, and preselects the one whose Address equals the saved TCP address, else the first. OK,
 * Enter or a double-click on a selected item close it with OK, and FormClosing then copies the
 * chosen gateway's Address into SelectedIpAdress; the settings are only read.
 */
using VelmetoElektronik.Communication;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionSettingsWinforms.View
{
    /// <summary>
    /// Lists the Ethernet CAN gateways the search finds. After OK, SelectedIpAdress holds the
    /// address of the chosen one.
    /// </summary>
    public class InterfaceSearchDialog : Form
    {
        private XmlSerializableSettings settings;
        private Label label1;
        private ListBox lstbxGateways;
        private Button btnSearch;
        private Button btnOk;
        private Button btnCancel;
        private IContainer components = null;

        public InterfaceSearchDialog(XmlSerializableSettings settings)
        {
            InitializeComponent();
            this.settings = settings;

            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string SelectedIpAdress { get; private set; }

        private void InterfaceSearchDialog_Load(object sender, EventArgs e)
        {
            searchGateways();
        }

        private void searchGateways()
        {
            lstbxGateways.Items.Clear();
            EthernetGateway[] gateways = EthernetGateway.Search();
            // The gateway objects themselves are the items, so SelectedItem can be cast back to
            // EthernetGateway when the dialog closes.
            lstbxGateways.Items.AddRange(gateways);

            // The gateway at the saved address is preferred, otherwise the first one found.
            for (int i = 0; i < gateways.Length; i++)
            {
                if (gateways[i].Address == settings.TcpSettings.IPAddress)
                {
                    lstbxGateways.SelectedIndex = i;
                    break;
                }
            }

            // Items.Clear left SelectedIndex at -1, so it is still -1 here only when no address
            // matched; with an empty result nothing gets selected.
            if (lstbxGateways.SelectedIndex == -1 && lstbxGateways.Items.Count > 0)
            {
                lstbxGateways.SelectedIndex = 0;
            }

            // Set only after a search; an empty result disables OK, and with it Enter, so
            // FormClosing never casts a missing item.
            btnOk.Enabled = lstbxGateways.SelectedIndex != -1;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            searchGateways();
        }

        private void lstbxGateways_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty space with nothing selected is ignored; setting DialogResult
            // closes the modal form.
            if (lstbxGateways.SelectedIndex != -1)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InterfaceSearchDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                SelectedIpAdress = ((EthernetGateway)lstbxGateways.SelectedItem).Address;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lstbxGateways = new ListBox();
            this.btnSearch = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CAN Gateways:";

            this.lstbxGateways.FormattingEnabled = true;
            this.lstbxGateways.Location = new Point(12, 28);
            this.lstbxGateways.Name = "lstbxGateways";
            this.lstbxGateways.Size = new Size(300, 134);
            this.lstbxGateways.TabIndex = 1;
            this.lstbxGateways.DoubleClick += new EventHandler(this.lstbxGateways_DoubleClick);

            this.btnSearch.Location = new Point(12, 172);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(156, 172);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 207);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstbxGateways);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterfaceSearchDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Interface Search";
            this.FormClosing += new FormClosingEventHandler(this.InterfaceSearchDialog_FormClosing);
            this.Load += new EventHandler(this.InterfaceSearchDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
