using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace zalnerix.View
{
    /// <summary>
    /// Shows the copyright notice
    /// </summary>
    public class Copyright : Form
    {
        private Label labelCopyright;
        private Button btnOk;

        public Copyright()
        {
            InitializeComponent();
            labelCopyright.Text = Application.ProductName + "\n"
                + ((AssemblyCopyrightAttribute)typeof(Copyright).Assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute))).Copyright;
        }

        private void InitializeComponent()
        {
            this.labelCopyright = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new Point(12, 12);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(260, 50);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(197, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // Copyright
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(284, 105);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Copyright";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copyright";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
