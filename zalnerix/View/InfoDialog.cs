/*
 * Builds a fixed modal dialog listing the application's product name and version, closed by OK or
 * Enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace zalnerix.View
{
    /// <summary>
    /// Shows the product name and version
    /// </summary>
    public class InfoDialog : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Button btnOk;

        public InfoDialog()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName;
            // Adds a word in front, so a ProductVersion of "1.0" shows as "Version 1.0".
            labelVersion.Text = "Version " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(197, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // InfoDialog
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(284, 105);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
