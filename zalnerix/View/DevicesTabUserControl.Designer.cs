namespace zalnerix.View
{
    partial class DevicesTabUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelGrouping = new System.Windows.Forms.Panel();
            this.panelDeviceDetails = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRequestKey = new System.Windows.Forms.Button();
            this.btnApplyKey = new System.Windows.Forms.Button();
            this.btnRevokeKey = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.groupBoxDeviceDetails = new System.Windows.Forms.GroupBox();
            this.groupBoxID = new System.Windows.Forms.GroupBox();
            this.labelDataVendorID = new System.Windows.Forms.Label();
            this.labelDataDeviceType = new System.Windows.Forms.Label();
            this.labelDataProductCode = new System.Windows.Forms.Label();
            this.labelDataRevisionNumber = new System.Windows.Forms.Label();
            this.labelDataSerialNumber = new System.Windows.Forms.Label();
            this.labelDataGUID = new System.Windows.Forms.Label();
            this.labelVendorID = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.labelProductCode = new System.Windows.Forms.Label();
            this.labelRevisionNumber = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelGUID = new System.Windows.Forms.Label();
            this.groupBoxLicenseDetails = new System.Windows.Forms.GroupBox();
            this.labelDataLicenseFeatures = new System.Windows.Forms.Label();
            this.labelDataLicenseExpiryDate = new System.Windows.Forms.Label();
            this.labelLicenseFeatures = new System.Windows.Forms.Label();
            this.labelLicenseExpiryDate = new System.Windows.Forms.Label();
            this.panelLicenceDetails = new System.Windows.Forms.Panel();
            this.groupBoxLicense = new System.Windows.Forms.GroupBox();
            this.lableDataHardwareLicFeatuers = new System.Windows.Forms.Label();
            this.lableHardwareLicFeatures = new System.Windows.Forms.Label();
            this.labelDataLicenseManagerStatus = new System.Windows.Forms.Label();
            this.labelDataHardwareLicense = new System.Windows.Forms.Label();
            this.labelHardwareLicense = new System.Windows.Forms.Label();
            this.labelLicenseManagerStatus = new System.Windows.Forms.Label();
            this.panelList = new System.Windows.Forms.Panel();
            this.listBoxDeviceList = new System.Windows.Forms.ListBox();
            this.errorProviderDevicesTab = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelMain.SuspendLayout();
            this.panelGrouping.SuspendLayout();
            this.panelDeviceDetails.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBoxDeviceDetails.SuspendLayout();
            this.groupBoxID.SuspendLayout();
            this.groupBoxLicenseDetails.SuspendLayout();
            this.panelLicenceDetails.SuspendLayout();
            this.groupBoxLicense.SuspendLayout();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDevicesTab)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelGrouping);
            this.panelMain.Controls.Add(this.panelList);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(870, 440);
            this.panelMain.TabIndex = 0;
            // 
            // panelGrouping
            // 
            this.panelGrouping.Controls.Add(this.panelDeviceDetails);
            this.panelGrouping.Controls.Add(this.panelLicenceDetails);
            this.panelGrouping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrouping.Location = new System.Drawing.Point(211, 0);
            this.panelGrouping.Name = "panelGrouping";
            this.panelGrouping.Size = new System.Drawing.Size(659, 440);
            this.panelGrouping.TabIndex = 0;
            // 
            // panelDeviceDetails
            // 
            this.panelDeviceDetails.Controls.Add(this.flowLayoutPanel1);
            this.panelDeviceDetails.Controls.Add(this.groupBoxDeviceDetails);
            this.panelDeviceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDeviceDetails.Location = new System.Drawing.Point(0, 119);
            this.panelDeviceDetails.Name = "panelDeviceDetails";
            this.panelDeviceDetails.Size = new System.Drawing.Size(659, 321);
            this.panelDeviceDetails.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnRequestKey);
            this.flowLayoutPanel1.Controls.Add(this.btnApplyKey);
            this.flowLayoutPanel1.Controls.Add(this.btnRevokeKey);
            this.flowLayoutPanel1.Controls.Add(this.btnIgnore);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 221);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(659, 100);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // btnRequestKey
            // 
            this.btnRequestKey.Enabled = false;
            this.btnRequestKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRequestKey.Image = global::zalnerix.Properties.Resources.Request_32x32;
            this.btnRequestKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRequestKey.Location = new System.Drawing.Point(3, 3);
            this.btnRequestKey.Name = "btnRequestKey";
            this.btnRequestKey.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnRequestKey.Size = new System.Drawing.Size(120, 85);
            this.btnRequestKey.TabIndex = 4;
            this.btnRequestKey.Text = "Request";
            this.btnRequestKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRequestKey.UseVisualStyleBackColor = true;
            this.btnRequestKey.Click += new System.EventHandler(this.BtnRequestKey_Click);
            // 
            // btnApplyKey
            // 
            this.btnApplyKey.Enabled = false;
            this.btnApplyKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyKey.Image = global::zalnerix.Properties.Resources.Apply_32x32;
            this.btnApplyKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApplyKey.Location = new System.Drawing.Point(129, 3);
            this.btnApplyKey.Name = "btnApplyKey";
            this.btnApplyKey.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnApplyKey.Size = new System.Drawing.Size(120, 85);
            this.btnApplyKey.TabIndex = 5;
            this.btnApplyKey.Text = "Apply";
            this.btnApplyKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnApplyKey.UseVisualStyleBackColor = true;
            this.btnApplyKey.Click += new System.EventHandler(this.BtnApplyKey_Click);
            // 
            // btnRevokeKey
            // 
            this.btnRevokeKey.Enabled = false;
            this.btnRevokeKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevokeKey.Image = global::zalnerix.Properties.Resources.Revoke_32x32;
            this.btnRevokeKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevokeKey.Location = new System.Drawing.Point(255, 3);
            this.btnRevokeKey.Name = "btnRevokeKey";
            this.btnRevokeKey.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnRevokeKey.Size = new System.Drawing.Size(120, 85);
            this.btnRevokeKey.TabIndex = 6;
            this.btnRevokeKey.Text = "Revoke";
            this.btnRevokeKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRevokeKey.UseVisualStyleBackColor = true;
            this.btnRevokeKey.Click += new System.EventHandler(this.BtnRevokeKey_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Enabled = false;
            this.btnIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnore.Image = global::zalnerix.Properties.Resources.Ignore_32x32;
            this.btnIgnore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIgnore.Location = new System.Drawing.Point(381, 3);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnIgnore.Size = new System.Drawing.Size(120, 85);
            this.btnIgnore.TabIndex = 7;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.BtnIgnore_Click);
            // 
            // groupBoxDeviceDetails
            // 
            this.groupBoxDeviceDetails.Controls.Add(this.groupBoxID);
            this.groupBoxDeviceDetails.Controls.Add(this.groupBoxLicenseDetails);
            this.groupBoxDeviceDetails.Location = new System.Drawing.Point(6, 6);
            this.groupBoxDeviceDetails.Name = "groupBoxDeviceDetails";
            this.groupBoxDeviceDetails.Size = new System.Drawing.Size(498, 122);
            this.groupBoxDeviceDetails.TabIndex = 12;
            this.groupBoxDeviceDetails.TabStop = false;
            this.groupBoxDeviceDetails.Text = "Details";
            // 
            // groupBoxID
            // 
            this.groupBoxID.Controls.Add(this.labelDataVendorID);
            this.groupBoxID.Controls.Add(this.labelDataDeviceType);
            this.groupBoxID.Controls.Add(this.labelDataProductCode);
            this.groupBoxID.Controls.Add(this.labelDataRevisionNumber);
            this.groupBoxID.Controls.Add(this.labelDataSerialNumber);
            this.groupBoxID.Controls.Add(this.labelDataGUID);
            this.groupBoxID.Controls.Add(this.labelVendorID);
            this.groupBoxID.Controls.Add(this.labelDeviceType);
            this.groupBoxID.Controls.Add(this.labelProductCode);
            this.groupBoxID.Controls.Add(this.labelRevisionNumber);
            this.groupBoxID.Controls.Add(this.labelSerialNumber);
            this.groupBoxID.Controls.Add(this.labelGUID);
            this.groupBoxID.Location = new System.Drawing.Point(6, 19);
            this.groupBoxID.Name = "groupBoxID";
            this.groupBoxID.Size = new System.Drawing.Size(240, 97);
            this.groupBoxID.TabIndex = 10;
            this.groupBoxID.TabStop = false;
            this.groupBoxID.Text = "Device Identification";
            // 
            // labelDataVendorID
            // 
            this.labelDataVendorID.AutoSize = true;
            this.labelDataVendorID.Location = new System.Drawing.Point(134, 16);
            this.labelDataVendorID.Name = "labelDataVendorID";
            this.labelDataVendorID.Size = new System.Drawing.Size(0, 13);
            this.labelDataVendorID.TabIndex = 6;
            // 
            // labelDataDeviceType
            // 
            this.labelDataDeviceType.AutoSize = true;
            this.labelDataDeviceType.Location = new System.Drawing.Point(134, 29);
            this.labelDataDeviceType.Name = "labelDataDeviceType";
            this.labelDataDeviceType.Size = new System.Drawing.Size(0, 13);
            this.labelDataDeviceType.TabIndex = 7;
            // 
            // labelDataProductCode
            // 
            this.labelDataProductCode.AutoSize = true;
            this.labelDataProductCode.Location = new System.Drawing.Point(134, 42);
            this.labelDataProductCode.Name = "labelDataProductCode";
            this.labelDataProductCode.Size = new System.Drawing.Size(0, 13);
            this.labelDataProductCode.TabIndex = 8;
            // 
            // labelDataRevisionNumber
            // 
            this.labelDataRevisionNumber.AutoSize = true;
            this.labelDataRevisionNumber.Location = new System.Drawing.Point(134, 55);
            this.labelDataRevisionNumber.Name = "labelDataRevisionNumber";
            this.labelDataRevisionNumber.Size = new System.Drawing.Size(0, 13);
            this.labelDataRevisionNumber.TabIndex = 9;
            // 
            // labelDataSerialNumber
            // 
            this.labelDataSerialNumber.AutoSize = true;
            this.labelDataSerialNumber.Location = new System.Drawing.Point(134, 68);
            this.labelDataSerialNumber.Name = "labelDataSerialNumber";
            this.labelDataSerialNumber.Size = new System.Drawing.Size(0, 13);
            this.labelDataSerialNumber.TabIndex = 10;
            // 
            // labelDataGUID
            // 
            this.labelDataGUID.AutoSize = true;
            this.labelDataGUID.Location = new System.Drawing.Point(134, 81);
            this.labelDataGUID.Name = "labelDataGUID";
            this.labelDataGUID.Size = new System.Drawing.Size(0, 13);
            this.labelDataGUID.TabIndex = 11;
            // 
            // labelVendorID
            // 
            this.labelVendorID.AutoSize = true;
            this.labelVendorID.Location = new System.Drawing.Point(6, 16);
            this.labelVendorID.Name = "labelVendorID";
            this.labelVendorID.Size = new System.Drawing.Size(55, 13);
            this.labelVendorID.TabIndex = 0;
            this.labelVendorID.Text = "Vendor ID";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Location = new System.Drawing.Point(6, 29);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(68, 13);
            this.labelDeviceType.TabIndex = 1;
            this.labelDeviceType.Text = "Device Type";
            // 
            // labelProductCode
            // 
            this.labelProductCode.AutoSize = true;
            this.labelProductCode.Location = new System.Drawing.Point(6, 42);
            this.labelProductCode.Name = "labelProductCode";
            this.labelProductCode.Size = new System.Drawing.Size(72, 13);
            this.labelProductCode.TabIndex = 2;
            this.labelProductCode.Text = "Product Code";
            // 
            // labelRevisionNumber
            // 
            this.labelRevisionNumber.AutoSize = true;
            this.labelRevisionNumber.Location = new System.Drawing.Point(6, 55);
            this.labelRevisionNumber.Name = "labelRevisionNumber";
            this.labelRevisionNumber.Size = new System.Drawing.Size(88, 13);
            this.labelRevisionNumber.TabIndex = 3;
            this.labelRevisionNumber.Text = "Revision Number";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 68);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(73, 13);
            this.labelSerialNumber.TabIndex = 4;
            this.labelSerialNumber.Text = "Serial Number";
            // 
            // labelGUID
            // 
            this.labelGUID.AutoSize = true;
            this.labelGUID.Location = new System.Drawing.Point(6, 81);
            this.labelGUID.Name = "labelGUID";
            this.labelGUID.Size = new System.Drawing.Size(34, 13);
            this.labelGUID.TabIndex = 5;
            this.labelGUID.Text = "GUID";
            // 
            // groupBoxLicenseDetails
            // 
            this.groupBoxLicenseDetails.Controls.Add(this.labelDataLicenseFeatures);
            this.groupBoxLicenseDetails.Controls.Add(this.labelDataLicenseExpiryDate);
            this.groupBoxLicenseDetails.Controls.Add(this.labelLicenseFeatures);
            this.groupBoxLicenseDetails.Controls.Add(this.labelLicenseExpiryDate);
            this.groupBoxLicenseDetails.Location = new System.Drawing.Point(252, 19);
            this.groupBoxLicenseDetails.Name = "groupBoxLicenseDetails";
            this.groupBoxLicenseDetails.Size = new System.Drawing.Size(240, 97);
            this.groupBoxLicenseDetails.TabIndex = 11;
            this.groupBoxLicenseDetails.TabStop = false;
            this.groupBoxLicenseDetails.Text = "License Details";
            // 
            // labelDataLicenseFeatures
            // 
            this.labelDataLicenseFeatures.AutoSize = true;
            this.labelDataLicenseFeatures.Location = new System.Drawing.Point(134, 16);
            this.labelDataLicenseFeatures.Name = "labelDataLicenseFeatures";
            this.labelDataLicenseFeatures.Size = new System.Drawing.Size(0, 13);
            this.labelDataLicenseFeatures.TabIndex = 10;
            // 
            // labelDataLicenseExpiryDate
            // 
            this.labelDataLicenseExpiryDate.AutoSize = true;
            this.labelDataLicenseExpiryDate.Location = new System.Drawing.Point(134, 29);
            this.labelDataLicenseExpiryDate.Name = "labelDataLicenseExpiryDate";
            this.labelDataLicenseExpiryDate.Size = new System.Drawing.Size(0, 13);
            this.labelDataLicenseExpiryDate.TabIndex = 11;
            // 
            // labelLicenseFeatures
            // 
            this.labelLicenseFeatures.AutoSize = true;
            this.labelLicenseFeatures.Location = new System.Drawing.Point(6, 16);
            this.labelLicenseFeatures.Name = "labelLicenseFeatures";
            this.labelLicenseFeatures.Size = new System.Drawing.Size(107, 13);
            this.labelLicenseFeatures.TabIndex = 7;
            this.labelLicenseFeatures.Text = "File License Features";
            // 
            // labelLicenseExpiryDate
            // 
            this.labelLicenseExpiryDate.AutoSize = true;
            this.labelLicenseExpiryDate.Location = new System.Drawing.Point(6, 29);
            this.labelLicenseExpiryDate.Name = "labelLicenseExpiryDate";
            this.labelLicenseExpiryDate.Size = new System.Drawing.Size(101, 13);
            this.labelLicenseExpiryDate.TabIndex = 8;
            this.labelLicenseExpiryDate.Text = "License Expiry Date";
            // 
            // panelLicenceDetails
            // 
            this.panelLicenceDetails.Controls.Add(this.groupBoxLicense);
            this.panelLicenceDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLicenceDetails.Location = new System.Drawing.Point(0, 0);
            this.panelLicenceDetails.Name = "panelLicenceDetails";
            this.panelLicenceDetails.Size = new System.Drawing.Size(659, 119);
            this.panelLicenceDetails.TabIndex = 3;
            // 
            // groupBoxLicense
            // 
            this.groupBoxLicense.Controls.Add(this.lableDataHardwareLicFeatuers);
            this.groupBoxLicense.Controls.Add(this.lableHardwareLicFeatures);
            this.groupBoxLicense.Controls.Add(this.labelDataLicenseManagerStatus);
            this.groupBoxLicense.Controls.Add(this.labelDataHardwareLicense);
            this.groupBoxLicense.Controls.Add(this.labelHardwareLicense);
            this.groupBoxLicense.Controls.Add(this.labelLicenseManagerStatus);
            this.groupBoxLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLicense.Location = new System.Drawing.Point(6, 3);
            this.groupBoxLicense.Name = "groupBoxLicense";
            this.groupBoxLicense.Size = new System.Drawing.Size(498, 113);
            this.groupBoxLicense.TabIndex = 0;
            this.groupBoxLicense.TabStop = false;
            this.groupBoxLicense.Text = "License";
            // 
            // lableDataHardwareLicFeatuers
            // 
            this.lableDataHardwareLicFeatuers.AutoSize = true;
            this.lableDataHardwareLicFeatuers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableDataHardwareLicFeatuers.Location = new System.Drawing.Point(239, 51);
            this.lableDataHardwareLicFeatuers.Name = "lableDataHardwareLicFeatuers";
            this.lableDataHardwareLicFeatuers.Size = new System.Drawing.Size(0, 20);
            this.lableDataHardwareLicFeatuers.TabIndex = 14;
            // 
            // lableHardwareLicFeatures
            // 
            this.lableHardwareLicFeatures.AutoSize = true;
            this.lableHardwareLicFeatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableHardwareLicFeatures.Location = new System.Drawing.Point(7, 51);
            this.lableHardwareLicFeatures.Name = "lableHardwareLicFeatures";
            this.lableHardwareLicFeatures.Size = new System.Drawing.Size(217, 20);
            this.lableHardwareLicFeatures.TabIndex = 13;
            this.lableHardwareLicFeatures.Text = "Hardware License Features";
            // 
            // labelDataLicenseManagerStatus
            // 
            this.labelDataLicenseManagerStatus.AutoSize = true;
            this.labelDataLicenseManagerStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataLicenseManagerStatus.Location = new System.Drawing.Point(239, 71);
            this.labelDataLicenseManagerStatus.Name = "labelDataLicenseManagerStatus";
            this.labelDataLicenseManagerStatus.Size = new System.Drawing.Size(0, 20);
            this.labelDataLicenseManagerStatus.TabIndex = 12;
            // 
            // labelDataHardwareLicense
            // 
            this.labelDataHardwareLicense.AutoSize = true;
            this.labelDataHardwareLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataHardwareLicense.Location = new System.Drawing.Point(238, 26);
            this.labelDataHardwareLicense.Name = "labelDataHardwareLicense";
            this.labelDataHardwareLicense.Size = new System.Drawing.Size(0, 25);
            this.labelDataHardwareLicense.TabIndex = 1;
            // 
            // labelHardwareLicense
            // 
            this.labelHardwareLicense.AutoSize = true;
            this.labelHardwareLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHardwareLicense.Location = new System.Drawing.Point(6, 26);
            this.labelHardwareLicense.Name = "labelHardwareLicense";
            this.labelHardwareLicense.Size = new System.Drawing.Size(226, 25);
            this.labelHardwareLicense.TabIndex = 0;
            this.labelHardwareLicense.Text = "Device hardware-license";
            // 
            // labelLicenseManagerStatus
            // 
            this.labelLicenseManagerStatus.AutoSize = true;
            this.labelLicenseManagerStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseManagerStatus.Location = new System.Drawing.Point(7, 71);
            this.labelLicenseManagerStatus.Name = "labelLicenseManagerStatus";
            this.labelLicenseManagerStatus.Size = new System.Drawing.Size(191, 20);
            this.labelLicenseManagerStatus.TabIndex = 9;
            this.labelLicenseManagerStatus.Text = "License Manager Status";
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.listBoxDeviceList);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelList.Location = new System.Drawing.Point(0, 0);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(211, 440);
            this.panelList.TabIndex = 2;
            // 
            // listBoxDeviceList
            // 
            this.listBoxDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDeviceList.FormattingEnabled = true;
            this.listBoxDeviceList.IntegralHeight = false;
            this.listBoxDeviceList.Location = new System.Drawing.Point(3, 14);
            this.listBoxDeviceList.Name = "listBoxDeviceList";
            this.listBoxDeviceList.Size = new System.Drawing.Size(202, 413);
            this.listBoxDeviceList.TabIndex = 1;
            this.listBoxDeviceList.SelectedIndexChanged += new System.EventHandler(this.ListBoxDeviceList_SelectedIndexChanged);
            // 
            // errorProviderDevicesTab
            // 
            this.errorProviderDevicesTab.ContainerControl = this;
            // 
            // DevicesTabUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "DevicesTabUserControl";
            this.Size = new System.Drawing.Size(870, 440);
            this.panelMain.ResumeLayout(false);
            this.panelGrouping.ResumeLayout(false);
            this.panelDeviceDetails.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBoxDeviceDetails.ResumeLayout(false);
            this.groupBoxID.ResumeLayout(false);
            this.groupBoxID.PerformLayout();
            this.groupBoxLicenseDetails.ResumeLayout(false);
            this.groupBoxLicenseDetails.PerformLayout();
            this.panelLicenceDetails.ResumeLayout(false);
            this.groupBoxLicense.ResumeLayout(false);
            this.groupBoxLicense.PerformLayout();
            this.panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDevicesTab)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ListBox listBoxDeviceList;
        private System.Windows.Forms.Panel panelGrouping;
        private System.Windows.Forms.Panel panelDeviceDetails;
        private System.Windows.Forms.Label labelVendorID;
        private System.Windows.Forms.GroupBox groupBoxID;
        private System.Windows.Forms.Label labelLicenseManagerStatus;
        private System.Windows.Forms.Label labelLicenseExpiryDate;
        private System.Windows.Forms.Label labelLicenseFeatures;
        private System.Windows.Forms.Label labelGUID;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelRevisionNumber;
        private System.Windows.Forms.Label labelProductCode;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.GroupBox groupBoxLicenseDetails;
        private System.Windows.Forms.Label labelDataLicenseFeatures;
        private System.Windows.Forms.Label labelDataLicenseExpiryDate;
        private System.Windows.Forms.Label labelDataLicenseManagerStatus;
        private System.Windows.Forms.Label labelDataVendorID;
        private System.Windows.Forms.Label labelDataDeviceType;
        private System.Windows.Forms.Label labelDataProductCode;
        private System.Windows.Forms.Label labelDataRevisionNumber;
        private System.Windows.Forms.Label labelDataSerialNumber;
        private System.Windows.Forms.Label labelDataGUID;
        private System.Windows.Forms.ErrorProvider errorProviderDevicesTab;
        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.Panel panelLicenceDetails;
        private System.Windows.Forms.GroupBox groupBoxDeviceDetails;
        private System.Windows.Forms.GroupBox groupBoxLicense;
        private System.Windows.Forms.Label labelDataHardwareLicense;
        private System.Windows.Forms.Label labelHardwareLicense;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnIgnore;
        private System.Windows.Forms.Button btnRevokeKey;
        private System.Windows.Forms.Button btnApplyKey;
        private System.Windows.Forms.Button btnRequestKey;
        private System.Windows.Forms.Label lableDataHardwareLicFeatuers;
        private System.Windows.Forms.Label lableHardwareLicFeatures;
    }
}
