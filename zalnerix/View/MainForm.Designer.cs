namespace zalnerix.View
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStripClassic = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.createLicensefileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLicensefileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLicenfileDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.connectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestLicensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyrightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageLicensFile = new System.Windows.Forms.TabPage();
            this.tabPageDevices = new System.Windows.Forms.TabPage();
            this.panelMain = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridLog1 = new Serilog.Sinks.WinForms.GridLog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripIcons = new System.Windows.Forms.MenuStrip();
            this.CreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseFileTabUserControl = new zalnerix.View.LicenseFileTabUserControl();
            this.devicesTabUserControl = new zalnerix.View.DevicesTabUserControl();
            this.menuStripClassic.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageLicensFile.SuspendLayout();
            this.tabPageDevices.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.menuStripIcons.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripClassic
            // 
            this.menuStripClassic.BackColor = System.Drawing.SystemColors.Control;
            this.menuStripClassic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.settingsToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStripClassic.Location = new System.Drawing.Point(0, 0);
            this.menuStripClassic.Name = "menuStripClassic";
            this.menuStripClassic.Size = new System.Drawing.Size(1184, 24);
            this.menuStripClassic.TabIndex = 0;
            this.menuStripClassic.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createLicensefileToolStripMenuItem,
            this.openLicensefileToolStripMenuItem,
            this.openLicenfileDirectoryToolStripMenuItem,
            this.toolStripSeparator1,
            this.connectionSettingsToolStripMenuItem,
            this.connectToolStripMenuItem});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // createLicensefileToolStripMenuItem
            // 
            this.createLicensefileToolStripMenuItem.Image = global::zalnerix.Properties.Resources.File32x32;
            this.createLicensefileToolStripMenuItem.Name = "createLicensefileToolStripMenuItem";
            this.createLicensefileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.createLicensefileToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.createLicensefileToolStripMenuItem.Text = "Create License File";
            this.createLicensefileToolStripMenuItem.Click += new System.EventHandler(this.CreateLicensefileToolStripMenuItem_Click);
            // 
            // openLicensefileToolStripMenuItem
            // 
            this.openLicensefileToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Edit_File_32x32;
            this.openLicensefileToolStripMenuItem.Name = "openLicensefileToolStripMenuItem";
            this.openLicensefileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openLicensefileToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.openLicensefileToolStripMenuItem.Text = "Open License File";
            this.openLicensefileToolStripMenuItem.Click += new System.EventHandler(this.OpenLicensefileToolStripMenuItem_Click);
            // 
            // openLicenfileDirectoryToolStripMenuItem
            // 
            this.openLicenfileDirectoryToolStripMenuItem.Image = global::zalnerix.Properties.Resources.OpenedFolder_32x32;
            this.openLicenfileDirectoryToolStripMenuItem.Name = "openLicenfileDirectoryToolStripMenuItem";
            this.openLicenfileDirectoryToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.openLicenfileDirectoryToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.openLicenfileDirectoryToolStripMenuItem.Text = "Open License File Directory";
            this.openLicenfileDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openLicenfileDirectoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // connectionSettingsToolStripMenuItem
            // 
            this.connectionSettingsToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Settings_32x32;
            this.connectionSettingsToolStripMenuItem.Name = "connectionSettingsToolStripMenuItem";
            this.connectionSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.connectionSettingsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.connectionSettingsToolStripMenuItem.Text = "Connection Settings";
            this.connectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.ConnectionSettingsToolStripMenuItem_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Connected_32x32;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.ConnectToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedModeToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // advancedModeToolStripMenuItem
            // 
            this.advancedModeToolStripMenuItem.CheckOnClick = true;
            this.advancedModeToolStripMenuItem.Name = "advancedModeToolStripMenuItem";
            this.advancedModeToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.advancedModeToolStripMenuItem.Text = "Advanced Mode";
            this.advancedModeToolStripMenuItem.Click += new System.EventHandler(this.advancedModeToolStripMenuItem_Click);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestLicensesToolStripMenuItem,
            this.requestSupportToolStripMenuItem});
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.contactToolStripMenuItem.Text = "Contact";
            // 
            // requestSupportToolStripMenuItem
            // 
            this.requestSupportToolStripMenuItem.Name = "requestSupportToolStripMenuItem";
            this.requestSupportToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.requestSupportToolStripMenuItem.Text = "Request Support";
            this.requestSupportToolStripMenuItem.Click += new System.EventHandler(this.requestSupportToolStripMenuItem_Click);
            // 
            // requestLicensesToolStripMenuItem
            // 
            this.requestLicensesToolStripMenuItem.Name = "requestLicensesToolStripMenuItem";
            this.requestLicensesToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.requestLicensesToolStripMenuItem.Text = "Send License Request";
            this.requestLicensesToolStripMenuItem.Click += new System.EventHandler(this.requestLicensesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.CopyrightToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Info_32x32;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItem_Click);
            // 
            // CopyrightToolStripMenuItem
            // 
            this.CopyrightToolStripMenuItem.Image = global::zalnerix.Properties.Resources.About_32x32;
            this.CopyrightToolStripMenuItem.Name = "CopyrightToolStripMenuItem";
            this.CopyrightToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.CopyrightToolStripMenuItem.Text = "Copyright";
            this.CopyrightToolStripMenuItem.Click += new System.EventHandler(this.CopyrightToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabPageLicensFile);
            this.tabControlMain.Controls.Add(this.tabPageDevices);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Drawing.Point(0, 0);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1184, 472);
            this.tabControlMain.TabIndex = 1;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.TabControlMain_SelectedIndexChanged);
            // 
            // tabPageLicensFile
            // 
            this.tabPageLicensFile.Controls.Add(this.licenseFileTabUserControl);
            this.tabPageLicensFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageLicensFile.Name = "tabPageLicensFile";
            this.tabPageLicensFile.Size = new System.Drawing.Size(1176, 446);
            this.tabPageLicensFile.TabIndex = 1;
            this.tabPageLicensFile.Text = "License File";
            this.tabPageLicensFile.UseVisualStyleBackColor = true;
            // 
            // tabPageDevices
            // 
            this.tabPageDevices.Controls.Add(this.devicesTabUserControl);
            this.tabPageDevices.Location = new System.Drawing.Point(4, 22);
            this.tabPageDevices.Name = "tabPageDevices";
            this.tabPageDevices.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDevices.Size = new System.Drawing.Size(1176, 446);
            this.tabPageDevices.TabIndex = 0;
            this.tabPageDevices.Text = "Connected Device(s)";
            this.tabPageDevices.UseVisualStyleBackColor = true;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.groupBox1);
            this.panelMain.Controls.Add(this.statusStrip);
            this.panelMain.Controls.Add(this.tabControlMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 48);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1184, 764);
            this.panelMain.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.gridLog1);
            this.groupBox1.Location = new System.Drawing.Point(3, 478);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1177, 261);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log";
            // 
            // gridLog1
            // 
            this.gridLog1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLog1.Location = new System.Drawing.Point(3, 16);
            this.gridLog1.Name = "gridLog1";
            this.gridLog1.Size = new System.Drawing.Size(1171, 242);
            this.gridLog1.TabIndex = 14;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMsg});
            this.statusStrip.Location = new System.Drawing.Point(0, 742);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(242, 17);
            this.toolStripStatusLabelMsg.Text = "Welcome. Please open or create a license file";
            // 
            // menuStripIcons
            // 
            this.menuStripIcons.BackColor = System.Drawing.SystemColors.Control;
            this.menuStripIcons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CreateToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.openDirectoryToolStripMenuItem,
            this.conToolStripMenuItem});
            this.menuStripIcons.Location = new System.Drawing.Point(0, 24);
            this.menuStripIcons.Name = "menuStripIcons";
            this.menuStripIcons.Size = new System.Drawing.Size(1184, 24);
            this.menuStripIcons.TabIndex = 4;
            this.menuStripIcons.Text = "menuStrip2";
            // 
            // CreateToolStripMenuItem
            // 
            this.CreateToolStripMenuItem.Image = global::zalnerix.Properties.Resources.File32x32;
            this.CreateToolStripMenuItem.Name = "CreateToolStripMenuItem";
            this.CreateToolStripMenuItem.Size = new System.Drawing.Size(28, 20);
            this.CreateToolStripMenuItem.Click += new System.EventHandler(this.CreateToolStripMenuItem_Click);
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Edit_File_32x32;
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(28, 20);
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // openDirectoryToolStripMenuItem
            // 
            this.openDirectoryToolStripMenuItem.Image = global::zalnerix.Properties.Resources.OpenedFolder_32x32;
            this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
            this.openDirectoryToolStripMenuItem.Size = new System.Drawing.Size(28, 20);
            this.openDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openDirectoryToolStripMenuItem_Click);
            // 
            // conToolStripMenuItem
            // 
            this.conToolStripMenuItem.Image = global::zalnerix.Properties.Resources.Connected_32x32;
            this.conToolStripMenuItem.Name = "conToolStripMenuItem";
            this.conToolStripMenuItem.Size = new System.Drawing.Size(28, 20);
            this.conToolStripMenuItem.Click += new System.EventHandler(this.conToolStripMenuItem_Click);
            // 
            // licenseFileTabUserControl
            // 
            this.licenseFileTabUserControl.BackColor = System.Drawing.SystemColors.Control;
            this.licenseFileTabUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licenseFileTabUserControl.Location = new System.Drawing.Point(0, 0);
            this.licenseFileTabUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.licenseFileTabUserControl.Name = "licenseFileTabUserControl";
            this.licenseFileTabUserControl.Size = new System.Drawing.Size(1176, 446);
            this.licenseFileTabUserControl.TabIndex = 0;
            // 
            // devicesTabUserControl
            // 
            this.devicesTabUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicesTabUserControl.Location = new System.Drawing.Point(3, 3);
            this.devicesTabUserControl.Name = "devicesTabUserControl";
            this.devicesTabUserControl.Size = new System.Drawing.Size(1170, 440);
            this.devicesTabUserControl.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 812);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.menuStripIcons);
            this.Controls.Add(this.menuStripClassic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripClassic;
            this.MinimumSize = new System.Drawing.Size(750, 850);
            this.Name = "MainForm";
            this.Text = "TivaC Bulk License Manager";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStripClassic.ResumeLayout(false);
            this.menuStripClassic.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageLicensFile.ResumeLayout(false);
            this.tabPageDevices.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStripIcons.ResumeLayout(false);
            this.menuStripIcons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripClassic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem connectionSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageDevices;
        private System.Windows.Forms.TabPage tabPageLicensFile;
        private DevicesTabUserControl devicesTabUserControl;
        private LicenseFileTabUserControl licenseFileTabUserControl;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.ToolStripMenuItem createLicensefileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openLicensefileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.MenuStrip menuStripIcons;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyrightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CreateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openLicenfileDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedModeToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private Serilog.Sinks.WinForms.GridLog gridLog1;
        private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestLicensesToolStripMenuItem;
    }
}
