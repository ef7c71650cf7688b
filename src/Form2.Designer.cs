using System.Windows.Forms;

namespace QW_TCP_App
{
    partial class Form2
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
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new ProgressBar { Location = new System.Drawing.Point(20, 20), Width = 360 };
            this.labStatus = new Label { Text = "准备升级", Location = new System.Drawing.Point(20, 60), AutoSize = true };
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设备升级";
            this.Controls.AddRange(new Control[] { this.progressBar1, this.labStatus });
        }

        private ProgressBar progressBar1;
        private Label labStatus;
    }
}
