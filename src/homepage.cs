using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// Gyorsindító (quick start): the views of zzEPG and the first things to do, one button each.
    /// The buttons raise the request flags of the main window, as the main menu does.
    /// </summary>
    public class homepage : KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private KryptonLabel welcomeLabel;
        private KryptonButton mainWindowButton;
        private KryptonButton currentProgramsButton;
        private KryptonButton tvGuideButton;
        private KryptonButton programLineButton;
        private KryptonButton watermarkButton;
        private KryptonButton onlinePlayerButton;
        private KryptonButton updateButton;
        private KryptonButton filtersButton;
        private KryptonButton optionsButton;
        private KryptonBorderEdge kryptonBorderEdge1;
        private CheckBox showAtStartupCheckBox;
        private KryptonButton closeButton;

        public homepage()
        {
            InitializeComponent();
            if (Program.useCFStyle) this.AllowFormChrome = true;
            // Stored text other than True or False (in any case) makes bool.Parse throw. The
            // handler is already attached, so a stored True fires CheckedChanged here and writes
            // the same value back.
            showAtStartupCheckBox.Checked = bool.Parse(Program.profile.GetValue("quickStartWindow", "visibleAtStartUp", "True"));
        }

        private void mainWindowButton_Click(object sender, EventArgs e)
        {
            zzEPGMainForm.requestMainWindowToRestoreFromTray = true;
        }

        private void currentProgramsButton_Click(object sender, EventArgs e)
        {
            // A toggle request closes the window when it is open, so it is raised only when the
            // window does not exist. The same holds for the other Exists checks below.
            if (!zzEPGMainForm.currentProgramsWindowExists) zzEPGMainForm.requestToggleCurrentProgramsWindow = true;
        }

        private void tvGuideButton_Click(object sender, EventArgs e)
        {
            if (!zzEPGMainForm.EPGWindowExists) zzEPGMainForm.requestToggleEPGWindow = true;
        }

        private void programLineButton_Click(object sender, EventArgs e)
        {
            if (!zzEPGMainForm.ProgramLineWindowExists) zzEPGMainForm.requestToogleProgramLineWindow = true;
        }

        private void watermarkButton_Click(object sender, EventArgs e)
        {
            if (!zzEPGMainForm.WatermarkWindowExists) zzEPGMainForm.requestToggleWatermarkWindow = true;
        }

        private void onlinePlayerButton_Click(object sender, EventArgs e)
        {
            zzEPGMainForm.requestOpenOnlinePlayerWindow = true;
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            zzEPGMainForm.requestToDownloadAndUpdateXML = true;
        }

        private void filtersButton_Click(object sender, EventArgs e)
        {
            zzEPGMainForm.requestOpenFiltersWindow = true;
        }

        private void optionsButton_Click(object sender, EventArgs e)
        {
            if (!zzEPGMainForm.optionsWindowExists) zzEPGMainForm.requestToggleOptionsWindow = true;
        }

        private void showAtStartupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // bool.ToString gives True or False, the form the constructor parses.
            Config.AddJob("quickStartWindow", "visibleAtStartUp", showAtStartupCheckBox.Checked.ToString(), true);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void homepage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, including Escape through CancelButton, so the flag is
            // cleared however the window goes.
            zzEPGMainForm.quickStartWindowExists = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the button to Controls itself, so callers must not add it again. Buttons are 34
        /// high and 38 apart (50, 88, ... 240); the gap of 46 to 286 sets the last three apart.
        /// </summary>
        private KryptonButton ViewButton(string name, string text, System.Drawing.Image image, int top, EventHandler click)
        {
            KryptonButton button = new KryptonButton();
            button.Location = new System.Drawing.Point(12, top);
            button.Name = name;
            button.Size = new System.Drawing.Size(376, 34);
            button.Values.Image = image;
            button.Values.Text = text;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.welcomeLabel = new KryptonLabel();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.showAtStartupCheckBox = new CheckBox();
            this.closeButton = new KryptonButton();
            this.SuspendLayout();
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.AutoSize = false;
            this.welcomeLabel.Location = new System.Drawing.Point(8, 8);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(384, 36);
            this.welcomeLabel.TabIndex = 0;
            this.welcomeLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_light_bulb;
            this.welcomeLabel.Values.Text = "Üdvözöl a zzEPG! Válaszd ki, melyik nézetet szeretnéd használni.\r\nA Főmenüt a tálcán lévő ikonra jobb gombbal kattintva éred el.";
            this.Controls.Add(this.welcomeLabel);
            // 
            // view buttons
            // 
            this.mainWindowButton = ViewButton("mainWindowButton", "Csatornafigyelő - a nézett csatorna műsora, a tévéprogramhoz kapcsolva", global::WindowsApplication1.Properties.Resources.f_television_small, 50, this.mainWindowButton_Click);
            this.currentProgramsButton = ViewButton("currentProgramsButton", "Műsorfigyelő - mi megy most a csatornákon", global::WindowsApplication1.Properties.Resources.f_television_group_small, 88, this.currentProgramsButton_Click);
            this.tvGuideButton = ViewButton("tvGuideButton", "Műsorújság - a teljes heti tévéműsor", global::WindowsApplication1.Properties.Resources.newspaper, 126, this.tvGuideButton_Click);
            this.programLineButton = ViewButton("programLineButton", "Műsoroló - a következő órák műsorai egymás mellett", global::WindowsApplication1.Properties.Resources.f_application_sidebar_list, 164, this.programLineButton_Click);
            this.watermarkButton = ViewButton("watermarkButton", "Kedvencek vízjele - a következő kedvenc műsorod a képernyő sarkában", global::WindowsApplication1.Properties.Resources.f_star_small, 202, this.watermarkButton_Click);
            this.onlinePlayerButton = ViewButton("onlinePlayerButton", "Online tévé és rádió", global::WindowsApplication1.Properties.Resources.f_globe_green, 240, this.onlinePlayerButton_Click);
            this.updateButton = ViewButton("updateButton", "Tévéműsorok frissítése az Internetről", global::WindowsApplication1.Properties.Resources.f_arrow_circle_double, 286, this.updateButton_Click);
            this.filtersButton = ViewButton("filtersButton", "Kedvencek szűrői - mely műsorokra figyelmeztessen a zzEPG", global::WindowsApplication1.Properties.Resources.f_property_blue, 324, this.filtersButton_Click);
            this.optionsButton = ViewButton("optionsButton", "Beállítások - csatornák, tévéprogram, emlékeztetők", global::WindowsApplication1.Properties.Resources.f_wrench_screwdriver, 362, this.optionsButton_Click);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(12, 404);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(376, 1);
            this.kryptonBorderEdge1.TabIndex = 10;
            this.Controls.Add(this.kryptonBorderEdge1);
            // 
            // showAtStartupCheckBox
            // 
            this.showAtStartupCheckBox.AutoSize = true;
            this.showAtStartupCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.showAtStartupCheckBox.Location = new System.Drawing.Point(12, 416);
            this.showAtStartupCheckBox.Name = "showAtStartupCheckBox";
            this.showAtStartupCheckBox.TabIndex = 11;
            this.showAtStartupCheckBox.Text = "Mutasd indításkor";
            this.showAtStartupCheckBox.CheckedChanged += new System.EventHandler(this.showAtStartupCheckBox_CheckedChanged);
            this.Controls.Add(this.showAtStartupCheckBox);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(266, 412);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(122, 25);
            this.closeButton.TabIndex = 12;
            this.closeButton.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.closeButton.Values.Text = "Bezárás";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.Controls.Add(this.closeButton);
            // 
            // homepage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(400, 448);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "homepage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zzEPG Gyorsindító";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.homepage_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
