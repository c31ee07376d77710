/*
 * Builds a modal yes/no confirmation: the caller gets Yes or No from ShowDialog, with Enter
 * meaning Yes and Escape meaning No, and may then read BugMeNot.
 */
using System.Drawing;
using System.Windows.Forms;

namespace zalnerix.View
{
    /// <summary>
    /// Asks the user to confirm an action. ShowDialog answers Yes or No; BugMeNot tells whether
    /// the user asked not to be asked again.
    /// </summary>
    public class DialogForm : Form
    {
        private Label labelMessage;
        private CheckBox checkBoxBugMeNot;
        private Button btnYes;
        private Button btnNo;

        public DialogForm(string title, string message)
        {
            // The labels exist only after InitializeComponent, so the title and message are set
            // afterwards.
            InitializeComponent();
            this.Text = title;
            labelMessage.Text = message;
        }

        /// <summary>
        /// True when "Don't ask again" is checked
        /// </summary>
        public bool BugMeNot
        {
            // Reads the checkbox directly, so the value does not depend on which button closed the
            // dialog.
            get => checkBoxBugMeNot.Checked;
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.checkBoxBugMeNot = new CheckBox();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 50);
            // 
            // checkBoxBugMeNot
            // 
            this.checkBoxBugMeNot.AutoSize = true;
            this.checkBoxBugMeNot.Location = new Point(12, 70);
            this.checkBoxBugMeNot.Name = "checkBoxBugMeNot";
            this.checkBoxBugMeNot.Text = "Don't ask again";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(216, 100);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(75, 23);
            this.btnYes.Text = "Yes";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(297, 100);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(75, 23);
            this.btnNo.Text = "No";
            // 
            // DialogForm
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(384, 135);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkBoxBugMeNot);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
