namespace RemoteInterface
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.Init = new System.Windows.Forms.Button();
            this.GetErrors = new System.Windows.Forms.Button();
            this.OutputText = new System.Windows.Forms.TextBox();
            this.GetStatus = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.SetForceProfil = new System.Windows.Forms.Button();
            this.outputBox2 = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.axisDropDown = new System.Windows.Forms.ComboBox();
            this.outputBox3 = new System.Windows.Forms.TextBox();
            this.ReadPos = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTrimAxis = new System.Windows.Forms.ComboBox();
            this.trackBarTrim = new System.Windows.Forms.TrackBar();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxAPAxis = new System.Windows.Forms.ComboBox();
            this.trackBarAPPos = new System.Windows.Forms.TrackBar();
            this.numericUpDownAPForce = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxAPActive = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.buttonEnableOverrideAPPos = new System.Windows.Forms.Button();
            this.buttonEnableOverrideAP = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ipAdrBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.aileronView = new RemoteInterface.AxisValueControl();
            this.checkBoxOverrideElevator = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideAileron = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTrim)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAPPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAPForce)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(3, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(612, 308);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.Init);
            this.tabPage1.Controls.Add(this.GetErrors);
            this.tabPage1.Controls.Add(this.OutputText);
            this.tabPage1.Controls.Add(this.GetStatus);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(604, 282);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "State control";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // Init
            // 
            this.Init.Location = new System.Drawing.Point(168, 6);
            this.Init.Name = "Init";
            this.Init.Size = new System.Drawing.Size(75, 23);
            this.Init.TabIndex = 8;
            this.Init.Text = "Init";
            this.Init.UseVisualStyleBackColor = true;
            this.Init.Click += new System.EventHandler(this.Init_Click);
            // 
            // GetErrors
            // 
            this.GetErrors.Location = new System.Drawing.Point(87, 6);
            this.GetErrors.Name = "GetErrors";
            this.GetErrors.Size = new System.Drawing.Size(75, 23);
            this.GetErrors.TabIndex = 7;
            this.GetErrors.Text = "Get Errors";
            this.GetErrors.UseVisualStyleBackColor = true;
            this.GetErrors.Click += new System.EventHandler(this.GetErrors_Click);
            // 
            // OutputText
            // 
            this.OutputText.BackColor = System.Drawing.SystemColors.Window;
            this.OutputText.Location = new System.Drawing.Point(6, 42);
            this.OutputText.Multiline = true;
            this.OutputText.Name = "OutputText";
            this.OutputText.ReadOnly = true;
            this.OutputText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OutputText.Size = new System.Drawing.Size(586, 237);
            this.OutputText.TabIndex = 6;
            // 
            // GetStatus
            // 
            this.GetStatus.Location = new System.Drawing.Point(6, 6);
            this.GetStatus.Name = "GetStatus";
            this.GetStatus.Size = new System.Drawing.Size(75, 23);
            this.GetStatus.TabIndex = 5;
            this.GetStatus.Text = "Get Status";
            this.GetStatus.UseVisualStyleBackColor = true;
            this.GetStatus.Click += new System.EventHandler(this.GetStatus_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.SetForceProfil);
            this.tabPage2.Controls.Add(this.outputBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(604, 282);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Settings control";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // SetForceProfil
            // 
            this.SetForceProfil.Location = new System.Drawing.Point(7, 7);
            this.SetForceProfil.Name = "SetForceProfil";
            this.SetForceProfil.Size = new System.Drawing.Size(98, 23);
            this.SetForceProfil.TabIndex = 8;
            this.SetForceProfil.Text = "Set Force Profile";
            this.SetForceProfil.UseVisualStyleBackColor = true;
            this.SetForceProfil.Click += new System.EventHandler(this.SetForceProfil_Click);
            // 
            // outputBox2
            // 
            this.outputBox2.BackColor = System.Drawing.SystemColors.Window;
            this.outputBox2.Location = new System.Drawing.Point(6, 42);
            this.outputBox2.Multiline = true;
            this.outputBox2.Name = "outputBox2";
            this.outputBox2.ReadOnly = true;
            this.outputBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.outputBox2.Size = new System.Drawing.Size(586, 237);
            this.outputBox2.TabIndex = 7;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.axisDropDown);
            this.tabPage3.Controls.Add(this.outputBox3);
            this.tabPage3.Controls.Add(this.ReadPos);
            this.tabPage3.Controls.Add(this.aileronView);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(604, 282);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Read Position";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // axisDropDown
            // 
            this.axisDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.axisDropDown.FormattingEnabled = true;
            this.axisDropDown.Items.AddRange(new object[] {
            "Elevator",
            "Aileron",
            "Rudder",
            "Collective",
            "Breakes left",
            "Breakes right",
            "TrimElevator",
            "TrimAileron",
            "TrimRudder",
            "Throttle1",
            "Throttle2",
            "Throttle3",
            "Throttle4",
            "SpeedBrake",
            "NoseWheel"});
            this.axisDropDown.Location = new System.Drawing.Point(6, 31);
            this.axisDropDown.Name = "axisDropDown";
            this.axisDropDown.Size = new System.Drawing.Size(121, 21);
            this.axisDropDown.TabIndex = 13;
            this.axisDropDown.SelectedIndexChanged += new System.EventHandler(this.axisDropDown_SelectedIndexChanged);
            // 
            // outputBox3
            // 
            this.outputBox3.BackColor = System.Drawing.SystemColors.Window;
            this.outputBox3.Location = new System.Drawing.Point(6, 58);
            this.outputBox3.Multiline = true;
            this.outputBox3.Name = "outputBox3";
            this.outputBox3.ReadOnly = true;
            this.outputBox3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.outputBox3.Size = new System.Drawing.Size(586, 219);
            this.outputBox3.TabIndex = 12;
            // 
            // ReadPos
            // 
            this.ReadPos.Location = new System.Drawing.Point(67, 3);
            this.ReadPos.Name = "ReadPos";
            this.ReadPos.Size = new System.Drawing.Size(120, 23);
            this.ReadPos.TabIndex = 9;
            this.ReadPos.Text = "Start reading position";
            this.ReadPos.UseVisualStyleBackColor = true;
            this.ReadPos.Click += new System.EventHandler(this.ReadPos_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.comboBoxTrimAxis);
            this.tabPage4.Controls.Add(this.trackBarTrim);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(604, 282);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Trim";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Axis:";
            // 
            // comboBoxTrimAxis
            // 
            this.comboBoxTrimAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrimAxis.FormattingEnabled = true;
            this.comboBoxTrimAxis.Items.AddRange(new object[] {
            "Elevator",
            "Aileron",
            "Rudder",
            "Collective",
            "Breakes left",
            "Breakes right",
            "TrimElevator",
            "TrimAileron",
            "TrimRudder",
            "Throttle1",
            "Throttle2",
            "Throttle3",
            "Throttle4",
            "SpeedBrake",
            "NoseWheel"});
            this.comboBoxTrimAxis.Location = new System.Drawing.Point(41, 12);
            this.comboBoxTrimAxis.Name = "comboBoxTrimAxis";
            this.comboBoxTrimAxis.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTrimAxis.TabIndex = 14;
            // 
            // trackBarTrim
            // 
            this.trackBarTrim.Location = new System.Drawing.Point(6, 39);
            this.trackBarTrim.Minimum = -10;
            this.trackBarTrim.Name = "trackBarTrim";
            this.trackBarTrim.Size = new System.Drawing.Size(267, 45);
            this.trackBarTrim.TabIndex = 0;
            this.trackBarTrim.Scroll += new System.EventHandler(this.trackBarTrim_Scroll);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label4);
            this.tabPage5.Controls.Add(this.comboBoxAPAxis);
            this.tabPage5.Controls.Add(this.trackBarAPPos);
            this.tabPage5.Controls.Add(this.numericUpDownAPForce);
            this.tabPage5.Controls.Add(this.label3);
            this.tabPage5.Controls.Add(this.checkBoxAPActive);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(604, 282);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Autopilot";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Axis:";
            // 
            // comboBoxAPAxis
            // 
            this.comboBoxAPAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAPAxis.FormattingEnabled = true;
            this.comboBoxAPAxis.Items.AddRange(new object[] {
            "Elevator",
            "Aileron",
            "Rudder",
            "Collective",
            "Breakes left",
            "Breakes right",
            "TrimElevator",
            "TrimAileron",
            "TrimRudder",
            "Throttle1",
            "Throttle2",
            "Throttle3",
            "Throttle4",
            "SpeedBrake",
            "NoseWheel"});
            this.comboBoxAPAxis.Location = new System.Drawing.Point(41, 6);
            this.comboBoxAPAxis.Name = "comboBoxAPAxis";
            this.comboBoxAPAxis.Size = new System.Drawing.Size(121, 21);
            this.comboBoxAPAxis.TabIndex = 15;
            // 
            // trackBarAPPos
            // 
            this.trackBarAPPos.Location = new System.Drawing.Point(41, 82);
            this.trackBarAPPos.Minimum = -10;
            this.trackBarAPPos.Name = "trackBarAPPos";
            this.trackBarAPPos.Size = new System.Drawing.Size(267, 45);
            this.trackBarAPPos.TabIndex = 3;
            this.trackBarAPPos.Scroll += new System.EventHandler(this.trackBarAPPos_Scroll);
            // 
            // numericUpDownAPForce
            // 
            this.numericUpDownAPForce.Location = new System.Drawing.Point(124, 56);
            this.numericUpDownAPForce.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownAPForce.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownAPForce.Name = "numericUpDownAPForce";
            this.numericUpDownAPForce.Size = new System.Drawing.Size(51, 20);
            this.numericUpDownAPForce.TabIndex = 2;
            this.numericUpDownAPForce.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownAPForce.ValueChanged += new System.EventHandler(this.numericUpDownAPForce_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Autopilot force:";
            // 
            // checkBoxAPActive
            // 
            this.checkBoxAPActive.AutoSize = true;
            this.checkBoxAPActive.Location = new System.Drawing.Point(41, 33);
            this.checkBoxAPActive.Name = "checkBoxAPActive";
            this.checkBoxAPActive.Size = new System.Drawing.Size(109, 17);
            this.checkBoxAPActive.TabIndex = 0;
            this.checkBoxAPActive.Text = "Activate Autopilot";
            this.checkBoxAPActive.UseVisualStyleBackColor = true;
            this.checkBoxAPActive.CheckedChanged += new System.EventHandler(this.checkBoxAPActive_CheckedChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.checkBoxOverrideAileron);
            this.tabPage6.Controls.Add(this.checkBoxOverrideElevator);
            this.tabPage6.Controls.Add(this.buttonEnableOverrideAPPos);
            this.tabPage6.Controls.Add(this.buttonEnableOverrideAP);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(604, 282);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Override";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // buttonEnableOverrideAPPos
            // 
            this.buttonEnableOverrideAPPos.Location = new System.Drawing.Point(5, 57);
            this.buttonEnableOverrideAPPos.Name = "buttonEnableOverrideAPPos";
            this.buttonEnableOverrideAPPos.Size = new System.Drawing.Size(256, 23);
            this.buttonEnableOverrideAPPos.TabIndex = 0;
            this.buttonEnableOverrideAPPos.Text = "Enable AP Pos Override for selected Axes";
            this.buttonEnableOverrideAPPos.UseVisualStyleBackColor = true;
            this.buttonEnableOverrideAPPos.Click += new System.EventHandler(this.buttonEnableOverrideAPPos_Click);
            // 
            // buttonEnableOverrideAP
            // 
            this.buttonEnableOverrideAP.Location = new System.Drawing.Point(5, 86);
            this.buttonEnableOverrideAP.Name = "buttonEnableOverrideAP";
            this.buttonEnableOverrideAP.Size = new System.Drawing.Size(256, 23);
            this.buttonEnableOverrideAP.TabIndex = 0;
            this.buttonEnableOverrideAP.Text = "Enable AP Active State Override for selected Axes";
            this.buttonEnableOverrideAP.UseVisualStyleBackColor = true;
            this.buttonEnableOverrideAP.Click += new System.EventHandler(this.buttonEnableOverrideAP_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(3, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Connect";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ipAdrBox
            // 
            this.ipAdrBox.Location = new System.Drawing.Point(151, 26);
            this.ipAdrBox.MaxLength = 16;
            this.ipAdrBox.Name = "ipAdrBox";
            this.ipAdrBox.Size = new System.Drawing.Size(92, 20);
            this.ipAdrBox.TabIndex = 2;
            this.ipAdrBox.TextChanged += new System.EventHandler(this.ipAdrBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "IP Address:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RemoteInterface.Properties.Resources.SoltaRiaKlein;
            this.pictureBox1.InitialImage = global::RemoteInterface.Properties.Resources.SoltaRiaKlein;
            this.pictureBox1.Location = new System.Drawing.Point(405, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 60);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // aileronView
            // 
            this.aileronView.IsVertical = false;
            this.aileronView.Location = new System.Drawing.Point(133, 32);
            this.aileronView.Name = "aileronView";
            this.aileronView.PositiveOnly = false;
            this.aileronView.Size = new System.Drawing.Size(120, 20);
            this.aileronView.TabIndex = 10;
            this.aileronView.Tag = "Position";
            // 
            // checkBoxOverrideElevator
            // 
            this.checkBoxOverrideElevator.AutoSize = true;
            this.checkBoxOverrideElevator.Location = new System.Drawing.Point(5, 16);
            this.checkBoxOverrideElevator.Name = "checkBoxOverrideElevator";
            this.checkBoxOverrideElevator.Size = new System.Drawing.Size(65, 17);
            this.checkBoxOverrideElevator.TabIndex = 1;
            this.checkBoxOverrideElevator.Text = "Elevator";
            this.checkBoxOverrideElevator.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverrideAileron
            // 
            this.checkBoxOverrideAileron.AutoSize = true;
            this.checkBoxOverrideAileron.Location = new System.Drawing.Point(89, 16);
            this.checkBoxOverrideAileron.Name = "checkBoxOverrideAileron";
            this.checkBoxOverrideAileron.Size = new System.Drawing.Size(58, 17);
            this.checkBoxOverrideAileron.TabIndex = 1;
            this.checkBoxOverrideAileron.Text = "Aileron";
            this.checkBoxOverrideAileron.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 386);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ipAdrBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Remote Interface Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTrim)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAPPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAPForce)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button GetStatus;
        private System.Windows.Forms.TextBox OutputText;
        private System.Windows.Forms.Button GetErrors;
        private System.Windows.Forms.Button Init;
        private System.Windows.Forms.Button SetForceProfil;
        private System.Windows.Forms.TextBox outputBox2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button ReadPos;
        private AxisValueControl aileronView;
        private System.Windows.Forms.TextBox outputBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox ipAdrBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox axisDropDown;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TrackBar trackBarTrim;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxTrimAxis;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.NumericUpDown numericUpDownAPForce;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxAPActive;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxAPAxis;
        private System.Windows.Forms.TrackBar trackBarAPPos;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button buttonEnableOverrideAP;
        private System.Windows.Forms.Button buttonEnableOverrideAPPos;
        private System.Windows.Forms.CheckBox checkBoxOverrideAileron;
        private System.Windows.Forms.CheckBox checkBoxOverrideElevator;
    }
}
