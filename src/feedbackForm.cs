using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Asks whether the report of an unexpected error may be sent. Utils.logException shows it
    /// with ShowDialog and sends the report on OK; the user's own words go along in
    /// Utils.feedbackExtraMessage.
    /// </summary>
    public class feedbackForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel titleLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox errorMessageTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel extraLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox extraMessageTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton sendButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;

        public feedbackForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The error shown to the user; it is the one the report sends.
        /// </summary>
        public string errorMessage
        {
            get { return errorMessageTextBox.Text; }
            // The box is read-only, so the user cannot change the error that is sent.
            set { errorMessageTextBox.Text = value; }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, and this handler runs before ShowDialog returns, so
            // the caller finds the message in place when it sends. It is trimmed, so blank input
            // gives an empty string. Cancel does not touch the field.
            Utils.feedbackExtraMessage = extraMessageTextBox.Text.Trim();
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
            this.titleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.errorMessageTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.extraLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.extraMessageTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.sendButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = false;
            this.titleLabel.Location = new System.Drawing.Point(8, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(384, 36);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_exclamation_diamond_frame;
            this.titleLabel.Values.Text = "Váratlan hiba történt. Ha elküldöd a hibajelentést, azzal\r\nsegítesz a fejlesztőnek kijavítani a hibát.";
            // 
            // errorMessageTextBox
            // 
            this.errorMessageTextBox.Location = new System.Drawing.Point(12, 50);
            this.errorMessageTextBox.Multiline = true;
            this.errorMessageTextBox.Name = "errorMessageTextBox";
            this.errorMessageTextBox.ReadOnly = true;
            this.errorMessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.errorMessageTextBox.Size = new System.Drawing.Size(376, 60);
            this.errorMessageTextBox.TabIndex = 1;
            this.errorMessageTextBox.TabStop = false;
            // 
            // extraLabel
            // 
            this.extraLabel.AutoSize = false;
            this.extraLabel.Location = new System.Drawing.Point(8, 116);
            this.extraLabel.Name = "extraLabel";
            this.extraLabel.Size = new System.Drawing.Size(384, 20);
            this.extraLabel.TabIndex = 2;
            this.extraLabel.Values.Text = "Mit csináltál, amikor a hiba történt? (nem kötelező)";
            // 
            // extraMessageTextBox
            // 
            this.extraMessageTextBox.Location = new System.Drawing.Point(12, 138);
            this.extraMessageTextBox.Multiline = true;
            this.extraMessageTextBox.Name = "extraMessageTextBox";
            this.extraMessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.extraMessageTextBox.Size = new System.Drawing.Size(376, 60);
            this.extraMessageTextBox.TabIndex = 3;
            // 
            // sendButton
            // 
            this.sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sendButton.Location = new System.Drawing.Point(138, 208);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(122, 25);
            this.sendButton.TabIndex = 4;
            this.sendButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_tick_circle_frame;
            this.sendButton.Values.Text = "Küldés";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(266, 208);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(122, 25);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.cancelButton.Values.Text = "Mégsem";
            // 
            // feedbackForm
            // 
            this.AcceptButton = this.sendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 244);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.errorMessageTextBox);
            this.Controls.Add(this.extraLabel);
            this.Controls.Add(this.extraMessageTextBox);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "feedbackForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hibajelentés";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
