/*
 * Lets the user play internet TV and radio stations listed in two resource strings. The
 * constructor fills the two lists through FillStations, keeping each station's address in the
 * item's Tag, and sets the volume bar from the player's current volume. A double-click plays the
 * chosen station through PlayStation and clears the other list's selection. The buttons and the
 * bar drive the player's play, pause, stop and volume. Closing the window stops playback and
 * clears zzEPGMainForm.onlinePlayerExists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxWMPLib;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// Online tévé és rádió: the stations of the onlineTVList and onlineRadioList resources (one
    /// a line, "name|url"), played by the Windows Media Player control.
    /// </summary>
    public class onlinePlayer : KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private KryptonLabel tvLabel;
        private KryptonListBox tvList;
        private KryptonLabel radioLabel;
        private KryptonListBox radioList;
        private AxWindowsMediaPlayer mediaPlayer;
        private KryptonLabel nowPlayingLabel;
        private KryptonButton playButton;
        private KryptonButton pauseButton;
        private KryptonButton stopButton;
        private TrackBar volumeBar;

        public onlinePlayer()
        {
            InitializeComponent();
            // With Program.useCFStyle set, the Krypton palette draws the window frame.
            if (Program.useCFStyle) this.AllowFormChrome = true;
            FillStations(tvList, Properties.Resources.onlineTVList);
            FillStations(radioList, Properties.Resources.onlineRadioList);
            // The bar runs from 0 to 100, the same range as the player's volume setting.
            volumeBar.Value = mediaPlayer.settings.volume;
        }

        /// <summary>
        /// Each line "name|url" becomes an item with the url in its Tag; other lines are skipped.
        /// </summary>
        private static void FillStations(KryptonListBox list, string stations)
        {
            if (stations == null) return;
            // Both Windows and Unix line ends are accepted, and blank lines are dropped.
            string[] lines = stations.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                // Splits into at most two parts at the first separator only, so an address that
                // contains zzEPGMainForm.sep stays whole.
                string[] parts = lines[i].Split(zzEPGMainForm.sep, 2);
                // A line without a separator, or with a blank name or address, is skipped; both
                // parts are trimmed.
                if (parts.Length < 2 || parts[0].Trim() == "" || parts[1].Trim() == "") continue;
                KryptonListItem item = new KryptonListItem(parts[0].Trim());
                item.Tag = parts[1].Trim();
                list.Items.Add(item);
            }
        }

        private void PlayStation(KryptonListBox list)
        {
            KryptonListItem item = list.SelectedItem as KryptonListItem;
            // Nothing happens when the list has no selected item.
            if (item == null) return;
            nowPlayingLabel.Values.Text = "Most szól: " + item.ShortText;
            mediaPlayer.URL = (string)item.Tag;
            mediaPlayer.Ctlcontrols.play();
        }

        private void tvList_DoubleClick(object sender, EventArgs e)
        {
            // Only one list keeps a selection, so playButton's fallback cannot pick a station from
            // the other list.
            radioList.ClearSelected();
            PlayStation(tvList);
        }

        private void radioList_DoubleClick(object sender, EventArgs e)
        {
            tvList.ClearSelected();
            PlayStation(radioList);
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // An empty URL means no station has been loaded yet, so Play starts the selected one,
            // trying the TV list first; otherwise it resumes the current station.
            if (mediaPlayer.URL == "")
            {
                if (tvList.SelectedIndex >= 0) PlayStation(tvList);
                else if (radioList.SelectedIndex >= 0) PlayStation(radioList);
            }
            else
            {
                mediaPlayer.Ctlcontrols.play();
            }
        }

        private void pauseButton_Click(object sender, EventArgs e)
        {
            mediaPlayer.Ctlcontrols.pause();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            mediaPlayer.Ctlcontrols.stop();
        }

        private void volumeBar_Scroll(object sender, EventArgs e)
        {
            mediaPlayer.settings.volume = volumeBar.Value;
        }

        private void onlinePlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            mediaPlayer.Ctlcontrols.stop();
            // Clears the flag so the rest of the program sees that no player window is open.
            zzEPGMainForm.onlinePlayerExists = false;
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
            this.tvLabel = new KryptonLabel();
            this.tvList = new KryptonListBox();
            this.radioLabel = new KryptonLabel();
            this.radioList = new KryptonListBox();
            this.mediaPlayer = new AxWindowsMediaPlayer();
            this.nowPlayingLabel = new KryptonLabel();
            this.playButton = new KryptonButton();
            this.pauseButton = new KryptonButton();
            this.stopButton = new KryptonButton();
            this.volumeBar = new TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tvLabel
            // 
            this.tvLabel.Location = new System.Drawing.Point(8, 8);
            this.tvLabel.Name = "tvLabel";
            this.tvLabel.TabIndex = 0;
            this.tvLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_television_small;
            this.tvLabel.Values.Text = "Online tévék:";
            // 
            // tvList
            // 
            this.tvList.Location = new System.Drawing.Point(12, 30);
            this.tvList.Name = "tvList";
            this.tvList.Size = new System.Drawing.Size(170, 130);
            this.tvList.TabIndex = 1;
            this.tvList.DoubleClick += new System.EventHandler(this.tvList_DoubleClick);
            // 
            // radioLabel
            // 
            this.radioLabel.Location = new System.Drawing.Point(8, 166);
            this.radioLabel.Name = "radioLabel";
            this.radioLabel.TabIndex = 2;
            this.radioLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_music_small;
            this.radioLabel.Values.Text = "Online rádiók:";
            // 
            // radioList
            // 
            this.radioList.Location = new System.Drawing.Point(12, 188);
            this.radioList.Name = "radioList";
            this.radioList.Size = new System.Drawing.Size(170, 130);
            this.radioList.TabIndex = 3;
            this.radioList.DoubleClick += new System.EventHandler(this.radioList_DoubleClick);
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Location = new System.Drawing.Point(192, 30);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.Size = new System.Drawing.Size(320, 240);
            this.mediaPlayer.TabIndex = 4;
            // 
            // nowPlayingLabel
            // 
            this.nowPlayingLabel.AutoSize = false;
            this.nowPlayingLabel.Location = new System.Drawing.Point(188, 8);
            this.nowPlayingLabel.Name = "nowPlayingLabel";
            this.nowPlayingLabel.Size = new System.Drawing.Size(324, 20);
            this.nowPlayingLabel.TabIndex = 5;
            this.nowPlayingLabel.Values.Text = "Kattints duplán egy csatornára vagy rádióra!";
            // 
            // playButton
            // 
            this.playButton.Location = new System.Drawing.Point(192, 278);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(70, 25);
            this.playButton.TabIndex = 6;
            this.playButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_000_small;
            this.playButton.Values.Text = "Lejátszás";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // pauseButton
            // 
            this.pauseButton.Location = new System.Drawing.Point(266, 278);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(70, 25);
            this.pauseButton.TabIndex = 7;
            this.pauseButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_pause_record;
            this.pauseButton.Values.Text = "Szünet";
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(340, 278);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(70, 25);
            this.stopButton.TabIndex = 8;
            this.stopButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_record_small;
            this.stopButton.Values.Text = "Állj";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // volumeBar
            // 
            this.volumeBar.Location = new System.Drawing.Point(416, 278);
            this.volumeBar.Maximum = 100;
            this.volumeBar.Name = "volumeBar";
            this.volumeBar.Size = new System.Drawing.Size(96, 45);
            this.volumeBar.TabIndex = 9;
            this.volumeBar.TickFrequency = 10;
            this.volumeBar.Scroll += new System.EventHandler(this.volumeBar_Scroll);
            // 
            // onlinePlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(524, 328);
            this.Controls.Add(this.tvLabel);
            this.Controls.Add(this.tvList);
            this.Controls.Add(this.radioLabel);
            this.Controls.Add(this.radioList);
            this.Controls.Add(this.mediaPlayer);
            this.Controls.Add(this.nowPlayingLabel);
            this.Controls.Add(this.playButton);
            this.Controls.Add(this.pauseButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.volumeBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "onlinePlayer";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online tévé és rádió";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.onlinePlayer_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
