/*
 * The dialog is opened on a shared settings instance and edits only CanTimeout: Load copies it
 * into the spin box, and FormClosing copies the box back only when DialogResult is OK, so Cancel,
 * Escape or the close box leave the settings as they were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionSettingsWinforms.View
{
    /// <summary>
    /// Edits the settings the main window does not show. OK writes them into the settings
    /// instance; the file is written when the main window is closed with OK.
    /// </summary>
    public class AdvancedConnectionSettingsForm : Form
    {
        private XmlSerializableSettings settings;
        private Label label1;
        private NumericUpDown nudCanTimeout;
        private Button btnOk;
        private Button btnCancel;
        private IContainer components = null;

        public AdvancedConnectionSettingsForm(XmlSerializableSettings settings)
        {
            InitializeComponent();
            this.settings = settings;

            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void AdvancedConnectionSettings_Load(object sender, EventArgs e)
        {
            // The saved value must lie between the box's default Minimum of 0 and int.MaxValue, or
            // setting Value throws.
            nudCanTimeout.Value = settings.CanTimeout;
        }

        private void AdvancedConnectionSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Maximum is int.MaxValue, so the cast from decimal cannot go out of range.
                settings.CanTimeout = (int)nudCanTimeout.Value;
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
            this.nudCanTimeout = new NumericUpDown();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudCanTimeout)).BeginInit();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(97, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CAN Timeout (ms):";

            this.nudCanTimeout.Location = new Point(124, 13);
            this.nudCanTimeout.Maximum = int.MaxValue;
            this.nudCanTimeout.Name = "nudCanTimeout";
            this.nudCanTimeout.Size = new Size(100, 20);
            this.nudCanTimeout.TabIndex = 1;

            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(68, 48);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(149, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(236, 83);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudCanTimeout);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedConnectionSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Advanced Connection Settings";
            this.FormClosing += new FormClosingEventHandler(this.AdvancedConnectionSettings_FormClosing);
            this.Load += new EventHandler(this.AdvancedConnectionSettings_Load);
            ((ISupportInitialize)(this.nudCanTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
