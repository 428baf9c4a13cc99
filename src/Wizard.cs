/*
 * Runs a three-step wizard whose pages are panels stacked in one place, only the current one
 * visible. ShowPage is the one place that changes the page, and it updates the header, the step
 * counter and both buttons to match. On the last page the forward button stores that the wizard is
 * done and, instead of calling the main form, sets its static request flags for it to act on.
 * Mégsem closes without storing anything, and every way of closing clears the main form's
 * wizardVisible flag.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// The first-run wizard (shown at start while main/showWizard is True, instead of the quick
    /// start window and the old-listings question). Its pages: welcome, the listings download,
    /// the TV program settings. Kész raises the chosen requests, opens the quick start window and
    /// stores that the wizard is done.
    /// </summary>
    public class Wizard : KryptonForm
    {
        /// <summary>
        /// Index into pages, from 0 to pages.Length - 1.
        /// </summary>
        private int page = 0;
        private Panel[] pages;

        private System.ComponentModel.IContainer components = null;
        private KryptonHeader wizardHeader;
        private Panel welcomePage;
        private KryptonLabel welcomeLabel;
        private Panel listingsPage;
        private KryptonLabel listingsLabel;
        private CheckBox downloadCheckBox;
        private Panel tvProgramPage;
        private KryptonLabel tvProgramLabel;
        private CheckBox optionsCheckBox;
        private KryptonBorderEdge kryptonBorderEdge1;
        private KryptonButton backButton;
        private KryptonButton nextButton;
        private KryptonButton cancelButton;

        public Wizard()
        {
            InitializeComponent();
            if (Program.useCFStyle) this.AllowFormChrome = true;
            // Built after InitializeComponent, since the panels are null before it; this order
            // must match the titles in ShowPage.
            pages = new Panel[] { welcomePage, listingsPage, tvProgramPage };
            ShowPage(0);
        }

        private void ShowPage(int newPage)
        {
            page = newPage;
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].Visible = i == page;
            }
            // One title per page in the same order as pages; adding a page without a title here
            // would index past the array.
            string[] titles = { "Üdvözöl a zzEPG!", "Tévéműsorok letöltése", "Tévéprogram" };
            wizardHeader.Values.Heading = titles[page];
            // For example, page 1 gives "2. lépés / 3".
            wizardHeader.Values.Description = (page + 1).ToString() + ". lépés / " + pages.Length.ToString();
            backButton.Enabled = page > 0;
            // AcceptButton is nextButton, so Enter steps forward and on the last page finishes.
            nextButton.Values.Text = page == pages.Length - 1 ? "Kész" : "Tovább";
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (page > 0) ShowPage(page - 1);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (page < pages.Length - 1)
            {
                ShowPage(page + 1);
                return;
            }

            // The done flag is stored before the requests are raised, so it is kept whichever
            // requests are chosen.
            Config.AddJob("main", "showWizard", "False", true);
            if (downloadCheckBox.Checked) zzEPGMainForm.requestToDownloadAndUpdateXML = true;
            // Opening options is a toggle request, so it is raised only when the options window is
            // not already open; otherwise it would close it. The quick start request below follows
            // the same rule.
            if (optionsCheckBox.Checked && !zzEPGMainForm.optionsWindowExists) zzEPGMainForm.requestToggleOptionsWindow = true;
            if (!zzEPGMainForm.quickStartWindowExists) zzEPGMainForm.requestToggleQuickStartWindow = true;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Wizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs for Kész, Mégsem, Escape and the title bar close alike.
            zzEPGMainForm.wizardVisible = false;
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
            this.wizardHeader = new KryptonHeader();
            this.welcomePage = new Panel();
            this.welcomeLabel = new KryptonLabel();
            this.listingsPage = new Panel();
            this.listingsLabel = new KryptonLabel();
            this.downloadCheckBox = new CheckBox();
            this.tvProgramPage = new Panel();
            this.tvProgramLabel = new KryptonLabel();
            this.optionsCheckBox = new CheckBox();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.backButton = new KryptonButton();
            this.nextButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.welcomePage.SuspendLayout();
            this.listingsPage.SuspendLayout();
            this.tvProgramPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardHeader
            // 
            this.wizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardHeader.Location = new System.Drawing.Point(0, 0);
            this.wizardHeader.Name = "wizardHeader";
            this.wizardHeader.Size = new System.Drawing.Size(420, 36);
            this.wizardHeader.TabIndex = 0;
            this.wizardHeader.Values.Image = global::WindowsApplication1.Properties.Resources.wand_arrow;
            // 
            // welcomePage
            // 
            this.welcomePage.Controls.Add(this.welcomeLabel);
            this.welcomePage.Location = new System.Drawing.Point(0, 40);
            this.welcomePage.Name = "welcomePage";
            this.welcomePage.Size = new System.Drawing.Size(420, 150);
            this.welcomePage.TabIndex = 1;
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.AutoSize = false;
            this.welcomeLabel.Location = new System.Drawing.Point(12, 8);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(396, 130);
            this.welcomeLabel.TabIndex = 0;
            this.welcomeLabel.Values.Text = "Ez a varázsló segít az első lépésekben.\r\n\r\nA zzEPG mutatja, mi megy most és később a tévében, figyelmeztet\r\na kedvenc műsoraid kezdete előtt, és ha szeretnéd, a tévéprogramodat\r\nis vezérli: csatornát vált és felvesz.\r\n\r\nKattints a Tovább gombra!";
            // 
            // listingsPage
            // 
            this.listingsPage.Controls.Add(this.listingsLabel);
            this.listingsPage.Controls.Add(this.downloadCheckBox);
            this.listingsPage.Location = new System.Drawing.Point(0, 40);
            this.listingsPage.Name = "listingsPage";
            this.listingsPage.Size = new System.Drawing.Size(420, 150);
            this.listingsPage.TabIndex = 2;
            // 
            // listingsLabel
            // 
            this.listingsLabel.AutoSize = false;
            this.listingsLabel.Location = new System.Drawing.Point(12, 8);
            this.listingsLabel.Name = "listingsLabel";
            this.listingsLabel.Size = new System.Drawing.Size(396, 80);
            this.listingsLabel.TabIndex = 0;
            this.listingsLabel.Values.Text = "A zzEPG a tévéműsorokat az Internetről tölti le, egyszerre több napra.\r\nKésőbb a Főmenüben a \"Tévéműsorok frissítése\" paranccsal\r\ntöltheted le újra a friss műsorokat.";
            // 
            // downloadCheckBox
            // 
            this.downloadCheckBox.AutoSize = true;
            this.downloadCheckBox.Checked = true;
            this.downloadCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.downloadCheckBox.Location = new System.Drawing.Point(16, 96);
            this.downloadCheckBox.Name = "downloadCheckBox";
            this.downloadCheckBox.TabIndex = 1;
            this.downloadCheckBox.Text = "Töltsd le most a friss tévéműsorokat";
            // 
            // tvProgramPage
            // 
            this.tvProgramPage.Controls.Add(this.tvProgramLabel);
            this.tvProgramPage.Controls.Add(this.optionsCheckBox);
            this.tvProgramPage.Location = new System.Drawing.Point(0, 40);
            this.tvProgramPage.Name = "tvProgramPage";
            this.tvProgramPage.Size = new System.Drawing.Size(420, 150);
            this.tvProgramPage.TabIndex = 3;
            // 
            // tvProgramLabel
            // 
            this.tvProgramLabel.AutoSize = false;
            this.tvProgramLabel.Location = new System.Drawing.Point(12, 8);
            this.tvProgramLabel.Name = "tvProgramLabel";
            this.tvProgramLabel.Size = new System.Drawing.Size(396, 80);
            this.tvProgramLabel.TabIndex = 0;
            this.tvProgramLabel.Values.Text = "Ha tévékártyád van, a zzEPG a tévéprogramoddal csatornát tud váltani\r\nés fel tudja venni a kedvenc műsoraidat. Ehhez a Beállításokban\r\nválaszd ki a tévéprogramodat, és add meg a csatornák számát.";
            // 
            // optionsCheckBox
            // 
            this.optionsCheckBox.AutoSize = true;
            this.optionsCheckBox.Location = new System.Drawing.Point(16, 96);
            this.optionsCheckBox.Name = "optionsCheckBox";
            this.optionsCheckBox.TabIndex = 1;
            this.optionsCheckBox.Text = "Nyisd meg a Beállításokat";
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(12, 196);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(396, 1);
            this.kryptonBorderEdge1.TabIndex = 4;
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(30, 206);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(122, 25);
            this.backButton.TabIndex = 5;
            this.backButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_arrow_180;
            this.backButton.Values.Text = "Vissza";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(158, 206);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(122, 25);
            this.nextButton.TabIndex = 6;
            this.nextButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_tick_circle_frame;
            this.nextButton.Values.Text = "Tovább";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(286, 206);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(122, 25);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.cancelButton.Values.Text = "Mégsem";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // Wizard
            // 
            this.AcceptButton = this.nextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(420, 242);
            this.Controls.Add(this.wizardHeader);
            this.Controls.Add(this.welcomePage);
            this.Controls.Add(this.listingsPage);
            this.Controls.Add(this.tvProgramPage);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizard";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zzEPG varázsló";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Wizard_FormClosed);
            this.welcomePage.ResumeLayout(false);
            this.listingsPage.ResumeLayout(false);
            this.listingsPage.PerformLayout();
            this.tvProgramPage.ResumeLayout(false);
            this.tvProgramPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
