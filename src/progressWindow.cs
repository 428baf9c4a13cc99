using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// A small window that tells what a long job is doing; the caller shows it, sets the message
    /// and refreshes it between the steps.
    /// </summary>
    public class progressWindow : Form
    {
        private Label messageLabel;

        public progressWindow()
        {
            InitializeComponent();
        }

        public void SetMessage(string message)
        {
            messageLabel.Text = message;
        }

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Kérlek várj...";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressWindow
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "progressWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zzEPG";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
