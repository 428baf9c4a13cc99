/*
 * Shows favourite-programme reminders one at a time in a small borderless window at the bottom
 * right of the primary screen, without taking the focus. AddMessage copies each incoming row into
 * a first-in, first-out list, skipping duplicates of the shown or queued programme, and calls
 * ShowNext when nothing is on screen. ShowNext takes the head of the list, fills the labels and
 * starts the half-second hideTimer. The timer's ticks move on to the next reminder once the
 * current one has stood long enough without the mouse over it. The close and switch buttons move
 * on at once, and when the list is empty ShowNext stops the timer and hides the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// The reminder that pops up above the tray before a favourite programme starts
    /// (zzEPGMainForm.myNotif). AddMessage queues a programme row; the reminders are shown one
    /// after the other, each for reminderSeconds, or until closed. It never takes the focus.
    /// </summary>
    public class notifierForm : KryptonForm
    {
        /// <summary>
        /// Seconds a reminder stays after it is shown or after the mouse last left it; hideTimer
        /// checks this every 500 ms, so the real time can be up to half a second longer.
        /// </summary>
        private const int reminderSeconds = 15;
        /// <summary>
        /// Waiting reminders, oldest first; the shown one is taken out of this list and held in
        /// shownProgram.
        /// </summary>
        private List<DataRow> messages = new List<DataRow>();
        /// <summary>
        /// Null exactly when no reminder is on screen; AddMessage uses this to decide whether to
        /// show the new one at once.
        /// </summary>
        private DataRow shownProgram = null;
        /// <summary>
        /// Start of the current showing period; reset for each new reminder and on every tick with
        /// the mouse over the form.
        /// </summary>
        private DateTime shownSince;

        private System.ComponentModel.IContainer components = null;
        private KryptonGroup notifierGroup;
        private PictureBox ratingPicture;
        private KryptonLabel headerLabel;
        private KryptonLabel nameLabel;
        private KryptonLabel channelLabel;
        private KryptonLabel countLabel;
        private KryptonButton switchButton;
        private KryptonButton closeButton;
        private Timer hideTimer;

        public notifierForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates notifierGroup; the background blends
            // from white to a half-transparent orange.
            notifierGroup.StateCommon.Back.Color1 = Color.White;
            notifierGroup.StateCommon.Back.Color2 = Color.FromArgb(150, Color.Orange);
        }

        /// <summary>
        /// Lets Show() display the form without taking the focus from the window the user is
        /// working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int WS_EX_TOOLWINDOW = 128;
        private const int WS_EX_TOPMOST = 8;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // No-activate keeps clicks from activating the form, tool window keeps it off the
                // taskbar and the Alt+Tab list, and topmost keeps it above other windows.
                cp.ExStyle = cp.ExStyle | WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST;
                return cp;
            }
        }

        /// <summary>
        /// Queues the reminder of a programme; the same programme (name, channel, start) is not
        /// queued twice.
        /// </summary>
        public void AddMessage(DataRow program)
        {
            if (program == null) return;
            // A detached copy of the row is queued, so later changes to the source table's row do
            // not alter a waiting reminder.
            DataRow copy = program.Table.NewRow();
            copy.ItemArray = program.ItemArray;
            // Duplicates are checked against the shown reminder and every queued one, by name,
            // channel and start time.
            if (SameProgram(shownProgram, copy)) return;
            for (int i = 0; i < messages.Count; i++)
            {
                if (SameProgram(messages[i], copy)) return;
            }
            messages.Add(copy);
            // With nothing on screen the new reminder is shown at once; otherwise only the "+N"
            // counter changes.
            if (shownProgram == null)
            {
                ShowNext();
            }
            else
            {
                UpdateCount();
            }
        }

        private static bool SameProgram(DataRow a, DataRow b)
        {
            // A null row on either side gives false, so a null shownProgram never matches. Values
            // are compared with Equals, so two DBNull values count as equal.
            return a != null && b != null &&
                   a["name"].Equals(b["name"]) && a["channel"].Equals(b["channel"]) && a["startTime"].Equals(b["startTime"]);
        }

        private void ShowNext()
        {
            // A timer tick or button click after the form is disposed must not touch its controls.
            if (IsDisposed) return;
            if (messages.Count == 0)
            {
                shownProgram = null;
                hideTimer.Stop();
                Hide();
                return;
            }
            shownProgram = messages[0];
            messages.RemoveAt(0);

            DateTime startTime = (DateTime)shownProgram["startTime"];
            TimeSpan untilStart = startTime.Subtract(DateTime.Now);
            // Example: a start 7.6 minutes away gives (int)(7.6 + 0.5) = 8 minutes. A start under
            // a minute away, or already past, gets the first text. Sixty minutes or more shows the
            // clock time if the start is today, otherwise the date formatted with Program.myCI.
            if (untilStart.TotalMinutes < 1)
            {
                headerLabel.Values.Text = "Most kezdődik a kedvenc műsorod:";
            }
            else if (untilStart.TotalMinutes < 60)
            {
                headerLabel.Values.Text = ((int)(untilStart.TotalMinutes + 0.5)).ToString() + " perc múlva kezdődik:";
            }
            else if (startTime.Date == DateTime.Now.Date)
            {
                headerLabel.Values.Text = "Ma " + startTime.ToString("HH:mm") + "-kor kezdődik:";
            }
            else
            {
                headerLabel.Values.Text = startTime.ToString("MMM d. (ddd) HH:mm", Program.myCI) + "-kor kezdődik:";
            }
            nameLabel.Values.Text = (string)shownProgram["name"];

            string channel = (string)shownProgram["channel"];
            // Find looks the channel up by the view's sort key and returns -1 when it is missing;
            // a found channel with a number gets that number appended in brackets.
            int index = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView.Find(channel);
            if (index != -1 && zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[index]["number"] != DBNull.Value)
            {
                channel += " [" + (string)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[index]["number"] + "]";
            }
            // The length column is unboxed as short, so it must be stored as that type.
            channelLabel.Values.Text = channel + ", " + startTime.ToString("HH:mm") + " (" + ((short)shownProgram["length"]).ToString() + "')";

            // GetIconPath takes its row by reference; passing a local keeps the shownProgram field
            // from being replaced.
            DataRow iconRow = shownProgram;
            ratingPicture.Image = zzEPGMainForm.imageListMusorTipusShared.Images[Utils.GetIconPath(ref iconRow)];
            UpdateCount();

            // The reminder goes to the bottom right corner of the working area, above the tray.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width - 8, area.Bottom - this.Height - 8);
            shownSince = DateTime.Now;
            hideTimer.Start();
            // Show is only called when the form is hidden; a visible form just gets new texts and
            // a restarted countdown.
            if (!Visible) Show();
        }

        private void UpdateCount()
        {
            // Example: two waiting reminders give "+2 emlékeztető"; none leaves the label empty.
            countLabel.Values.Text = messages.Count > 0 ? "+" + messages.Count.ToString() + " emlékeztető" : "";
        }

        /// <summary>
        /// A reminder stays while the mouse is over it; otherwise the next one follows after
        /// reminderSeconds.
        /// </summary>
        private void hideTimer_Tick(object sender, EventArgs e)
        {
            // Cursor.Position and Bounds are both in screen coordinates, so they compare without
            // conversion.
            if (this.Bounds.Contains(Cursor.Position))
            {
                shownSince = DateTime.Now;
                return;
            }
            if (DateTime.Now.Subtract(shownSince).TotalSeconds >= reminderSeconds)
            {
                ShowNext();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Shows the next waiting reminder, or hides the form when none is left.
            ShowNext();
        }

        /// <summary>
        /// As the TV guide's channel headers: switch the TV program if it runs, else show the
        /// channel in the main window.
        /// </summary>
        private void switchButton_Click(object sender, EventArgs e)
        {
            if (shownProgram == null) return;
            // The channel request is raised before moving on, because ShowNext replaces
            // shownProgram.
            placeHolder.RequestChannel((string)shownProgram["channel"]);
            ShowNext();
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
        /// Designer layout: a 280x104 form filled by an orange-bordered group. hideTimer is created
        /// inside components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifierGroup = new KryptonGroup();
            this.ratingPicture = new PictureBox();
            this.headerLabel = new KryptonLabel();
            this.nameLabel = new KryptonLabel();
            this.channelLabel = new KryptonLabel();
            this.countLabel = new KryptonLabel();
            this.switchButton = new KryptonButton();
            this.closeButton = new KryptonButton();
            this.hideTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.notifierGroup)).BeginInit();
            this.notifierGroup.Panel.SuspendLayout();
            this.notifierGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratingPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // notifierGroup
            // 
            this.notifierGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notifierGroup.Location = new System.Drawing.Point(0, 0);
            this.notifierGroup.Name = "notifierGroup";
            // 
            // notifierGroup.Panel
            // 
            this.notifierGroup.Panel.Controls.Add(this.ratingPicture);
            this.notifierGroup.Panel.Controls.Add(this.headerLabel);
            this.notifierGroup.Panel.Controls.Add(this.nameLabel);
            this.notifierGroup.Panel.Controls.Add(this.channelLabel);
            this.notifierGroup.Panel.Controls.Add(this.countLabel);
            this.notifierGroup.Panel.Controls.Add(this.switchButton);
            this.notifierGroup.Panel.Controls.Add(this.closeButton);
            this.notifierGroup.Size = new System.Drawing.Size(280, 104);
            this.notifierGroup.StateCommon.Border.Color1 = System.Drawing.Color.Orange;
            this.notifierGroup.StateCommon.Border.Width = 2;
            this.notifierGroup.TabIndex = 0;
            // 
            // ratingPicture
            // 
            this.ratingPicture.BackColor = System.Drawing.Color.Transparent;
            this.ratingPicture.Location = new System.Drawing.Point(8, 8);
            this.ratingPicture.Name = "ratingPicture";
            this.ratingPicture.Size = new System.Drawing.Size(16, 16);
            this.ratingPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ratingPicture.TabStop = false;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = false;
            this.headerLabel.Location = new System.Drawing.Point(28, 6);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(220, 20);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Values.Text = "";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = false;
            this.nameLabel.Location = new System.Drawing.Point(6, 28);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(264, 20);
            this.nameLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Values.Text = "";
            // 
            // channelLabel
            // 
            this.channelLabel.AutoSize = false;
            this.channelLabel.Location = new System.Drawing.Point(6, 48);
            this.channelLabel.Name = "channelLabel";
            this.channelLabel.Size = new System.Drawing.Size(264, 20);
            this.channelLabel.TabIndex = 2;
            this.channelLabel.Values.Text = "";
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = false;
            this.countLabel.Location = new System.Drawing.Point(6, 74);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(110, 20);
            this.countLabel.TabIndex = 3;
            this.countLabel.Values.Text = "";
            // 
            // switchButton
            // 
            this.switchButton.Location = new System.Drawing.Point(120, 72);
            this.switchButton.Name = "switchButton";
            this.switchButton.Size = new System.Drawing.Size(150, 24);
            this.switchButton.TabIndex = 4;
            this.switchButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_television_small;
            this.switchButton.Values.Text = "Átkapcsolás";
            this.switchButton.Click += new System.EventHandler(this.switchButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(250, 4);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(22, 22);
            this.closeButton.TabIndex = 5;
            this.closeButton.Values.Text = "X";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // hideTimer
            // 
            this.hideTimer.Interval = 500;
            this.hideTimer.Tick += new System.EventHandler(this.hideTimer_Tick);
            // 
            // notifierForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 104);
            this.Controls.Add(this.notifierGroup);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "notifierForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "zzEPG emlékeztető";
            this.TopMost = true;
            this.notifierGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.notifierGroup)).EndInit();
            this.notifierGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ratingPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
