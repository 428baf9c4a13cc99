using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Tells about a new version of zzEPG found by ProgramUpdateChecker, with its change log. The
    /// checker waits while the window is visible.
    /// </summary>
    public class updateForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel newVersionLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox changelogTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton downloadButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton laterButton;
        private string newVersion = "";

        public updateForm()
        {
            InitializeComponent();
        }

        public string updateNewVersion
        {
            get { return newVersion; }
            set
            {
                newVersion = value;
                newVersionLabel.Values.Text = "Megjelent a zzEPG új verziója: " + value + Environment.NewLine + "A te verziód: " + Application.ProductVersion;
            }
        }

        public string updateChangelog
        {
            get { return changelogTextBox.Text; }
            set { changelogTextBox.Text = value; }
        }

        private void downloadButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://epg-updates.example" });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            Close();
        }

        private void laterButton_Click(object sender, EventArgs e)
        {
            Close();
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
            this.newVersionLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.changelogTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.downloadButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.laterButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // newVersionLabel
            // 
            this.newVersionLabel.AutoSize = false;
            this.newVersionLabel.Location = new System.Drawing.Point(8, 8);
            this.newVersionLabel.Name = "newVersionLabel";
            this.newVersionLabel.Size = new System.Drawing.Size(384, 36);
            this.newVersionLabel.TabIndex = 0;
            this.newVersionLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_light_bulb;
            this.newVersionLabel.Values.Text = "Megjelent a zzEPG új verziója.";
            // 
            // changelogTextBox
            // 
            this.changelogTextBox.Location = new System.Drawing.Point(12, 50);
            this.changelogTextBox.Multiline = true;
            this.changelogTextBox.Name = "changelogTextBox";
            this.changelogTextBox.ReadOnly = true;
            this.changelogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.changelogTextBox.Size = new System.Drawing.Size(376, 150);
            this.changelogTextBox.TabIndex = 1;
            this.changelogTextBox.TabStop = false;
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(138, 210);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(122, 25);
            this.downloadButton.TabIndex = 2;
            this.downloadButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_globe_green;
            this.downloadButton.Values.Text = "Letöltés";
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // laterButton
            // 
            this.laterButton.Location = new System.Drawing.Point(266, 210);
            this.laterButton.Name = "laterButton";
            this.laterButton.Size = new System.Drawing.Size(122, 25);
            this.laterButton.TabIndex = 3;
            this.laterButton.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.laterButton.Values.Text = "Később";
            this.laterButton.Click += new System.EventHandler(this.laterButton_Click);
            // 
            // updateForm
            // 
            this.AcceptButton = this.downloadButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.laterButton;
            this.ClientSize = new System.Drawing.Size(400, 246);
            this.Controls.Add(this.newVersionLabel);
            this.Controls.Add(this.changelogTextBox);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.laterButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "updateForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Új zzEPG verzió";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
