/*
 * Shows a borderless pop-up next to the mouse pointer with details of one program row. It shows
 * the start day and time of day, a countdown or time left, the title, a description, the channel
 * with its number, a category icon and an optional picture. A caller assigns shownProgram, and a
 * 20 ms timer calls BuildInfoContents. That method copies and filters the row and rebuilds the
 * labels only when both the row reference and its start-time/channel key change. It then sizes the
 * panel to the measured text and moves the window beside the cursor on every tick. Two links and
 * an icon open a web search for the title kept in label1.Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace WindowsApplication1
{
	/// <summary>
	/// Summary description for detailedInfo.
	/// </summary>
	public class detailedInfo : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// When true, each BuildInfoContents call moves the window to the current mouse position.
		/// Clear it to leave the window where it is.
		/// </summary>
		public bool moveToCursor = true;
		public bool showDefaultStyleIcons = false;

		/// <summary>
		/// Assigned from outside. BuildInfoContents swaps it for a filtered copy, so after a tick
		/// it no longer refers to the caller's row.
		/// </summary>
		public System.Data.DataRow shownProgram;

        private System.Windows.Forms.Timer moveToCursorTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel infoChannelLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoDetailsGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoChannelBack;
        private System.Windows.Forms.PictureBox pictureBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoTimeBack;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel infoTimeLabel;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoPictureHolder;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel googleSearch;
        private System.Windows.Forms.LinkLabel porthuSearch;

        /// <summary>
        /// The components container owns moveToCursorTimer, so disposing it here also stops the
        /// timer ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(detailedInfo));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.moveToCursorTimer = new System.Windows.Forms.Timer(this.components);
            this.infoChannelLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.infoDetailsGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.infoTimeBack = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.infoTimeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.infoPictureHolder = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.infoChannelBack = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.googleSearch = new System.Windows.Forms.LinkLabel();
            this.porthuSearch = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.infoDetailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoDetailsGroup.Panel)).BeginInit();
            this.infoDetailsGroup.Panel.SuspendLayout();
            this.infoDetailsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack.Panel)).BeginInit();
            this.infoTimeBack.Panel.SuspendLayout();
            this.infoTimeBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureHolder.Panel)).BeginInit();
            this.infoPictureHolder.Panel.SuspendLayout();
            this.infoPictureHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoChannelBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoChannelBack.Panel)).BeginInit();
            this.infoChannelBack.Panel.SuspendLayout();
            this.infoChannelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(63)), ((System.Byte)(70)));
            this.label2.Location = new System.Drawing.Point(3, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 12);
            this.label2.TabIndex = 74;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 15);
            this.label1.TabIndex = 73;
            // 
            // moveToCursorTimer
            // 
            this.moveToCursorTimer.Enabled = true;
            this.moveToCursorTimer.Interval = 20;
            this.moveToCursorTimer.Tick += new System.EventHandler(this.moveToCursorTimer_Tick);
            // 
            // infoChannelLabel
            // 
            this.infoChannelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoChannelLabel.AutoSize = false;
            this.infoChannelLabel.Location = new System.Drawing.Point(3, 0);
            this.infoChannelLabel.Name = "infoChannelLabel";
            this.infoChannelLabel.Size = new System.Drawing.Size(146, 14);
            this.infoChannelLabel.StateCommon.ShortText.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(28));
            this.infoChannelLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.infoChannelLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.infoChannelLabel.TabIndex = 75;
            this.infoChannelLabel.Values.ExtraText = "";
            this.infoChannelLabel.Values.Image = null;
            this.infoChannelLabel.Values.Text = "";
            // 
            // infoDetailsGroup
            // 
            this.infoDetailsGroup.Location = new System.Drawing.Point(0, 0);
            this.infoDetailsGroup.Name = "infoDetailsGroup";
            // 
            // infoDetailsGroup.Panel
            // 
            this.infoDetailsGroup.Panel.Size = new System.Drawing.Size(182, 196);
            this.infoDetailsGroup.Panel.Controls.Add(this.pictureBox2);
            this.infoDetailsGroup.Panel.Controls.Add(this.infoTimeBack);
            this.infoDetailsGroup.Panel.Controls.Add(this.infoPictureHolder);
            this.infoDetailsGroup.Panel.Controls.Add(this.infoChannelBack);
            this.infoDetailsGroup.Panel.Controls.Add(this.label2);
            this.infoDetailsGroup.Panel.Controls.Add(this.label1);
            this.infoDetailsGroup.Size = new System.Drawing.Size(186, 200);
            this.infoDetailsGroup.StateCommon.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(16));
            this.infoDetailsGroup.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.infoDetailsGroup.StateCommon.Border.Width = 2;
            this.infoDetailsGroup.TabIndex = 76;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(7, 179);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 77;
            this.pictureBox2.TabStop = false;
            // 
            // infoTimeBack
            // 
            this.infoTimeBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoTimeBack.Location = new System.Drawing.Point(-2, -2);
            this.infoTimeBack.Name = "infoTimeBack";
            // 
            // infoTimeBack.Panel
            // 
            this.infoTimeBack.Panel.Controls.Add(this.pictureBox1);
            this.infoTimeBack.Panel.Controls.Add(this.infoTimeLabel);
            this.infoTimeBack.Size = new System.Drawing.Size(181, 23);
            this.infoTimeBack.StateCommon.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.infoTimeBack.StateCommon.Border.Color1 = System.Drawing.Color.Orange;
            this.infoTimeBack.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.infoTimeBack.StateCommon.Border.Rounding = 5;
            this.infoTimeBack.TabIndex = 76;
            // 
            // infoTimeLabel
            // 
            this.infoTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoTimeLabel.AutoSize = false;
            this.infoTimeLabel.Location = new System.Drawing.Point(5, 6);
            this.infoTimeLabel.Name = "infoTimeLabel";
            this.infoTimeLabel.Size = new System.Drawing.Size(170, 14);
            this.infoTimeLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.Gold;
            this.infoTimeLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.infoTimeLabel.TabIndex = 75;
            this.infoTimeLabel.Values.ExtraText = "";
            this.infoTimeLabel.Values.Image = null;
            this.infoTimeLabel.Values.Text = "";
            // 
            // infoPictureHolder
            // 
            this.infoPictureHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoPictureHolder.Location = new System.Drawing.Point(7, 63);
            this.infoPictureHolder.Name = "infoPictureHolder";
            // 
            // infoPictureHolder.Panel
            // 
            this.infoPictureHolder.Panel.Controls.Add(this.infoPictureBox);
            this.infoPictureHolder.Size = new System.Drawing.Size(176, 110);
            this.infoPictureHolder.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.infoPictureHolder.StateCommon.Border.Color1 = System.Drawing.Color.WhiteSmoke;
            this.infoPictureHolder.StateCommon.Border.Color2 = System.Drawing.Color.WhiteSmoke;
            this.infoPictureHolder.StateCommon.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(19));
            this.infoPictureHolder.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.infoPictureHolder.StateCommon.Border.Rounding = 5;
            this.infoPictureHolder.StateCommon.Border.Width = 1;
            this.infoPictureHolder.TabIndex = 76;
            // 
            // infoPictureBox
            // 
            this.infoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.infoPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("infoPictureBox.InitialImage")));
            this.infoPictureBox.Location = new System.Drawing.Point(3, 3);
            this.infoPictureBox.Name = "infoPictureBox";
            this.infoPictureBox.Size = new System.Drawing.Size(166, 98);
            this.infoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoPictureBox.TabIndex = 78;
            this.infoPictureBox.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::WindowsApplication1.Properties.Resources.Google;
            this.pictureBox1.Location = new System.Drawing.Point(159, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 79;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // googleSearch
            // 
            this.googleSearch.AutoSize = true;
            this.googleSearch.BackColor = System.Drawing.Color.Transparent;
            this.googleSearch.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.googleSearch.Location = new System.Drawing.Point(3, 4);
            this.googleSearch.Name = "googleSearch";
            this.googleSearch.Size = new System.Drawing.Size(36, 11);
            this.googleSearch.TabIndex = 76;
            this.googleSearch.Text = "Google";
            this.googleSearch.Click += new System.EventHandler(this.googleSearch_Click);
            // 
            // porthuSearch
            // 
            this.porthuSearch.AutoSize = true;
            this.porthuSearch.BackColor = System.Drawing.Color.Transparent;
            this.porthuSearch.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.porthuSearch.Location = new System.Drawing.Point(42, 4);
            this.porthuSearch.Name = "porthuSearch";
            this.porthuSearch.Size = new System.Drawing.Size(38, 11);
            this.porthuSearch.TabIndex = 77;
            this.porthuSearch.Text = "port.hu";
            this.porthuSearch.Click += new System.EventHandler(this.porthuSearch_Click);
            // 
            // infoChannelBack
            // 
            this.infoChannelBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoChannelBack.Location = new System.Drawing.Point(26, 177);
            this.infoChannelBack.Name = "infoChannelBack";
            // 
            // infoChannelBack.Panel
            // 
            this.infoChannelBack.Panel.Size = new System.Drawing.Size(156, 21);
            this.infoChannelBack.Panel.Controls.Add(this.googleSearch);
            this.infoChannelBack.Panel.Controls.Add(this.porthuSearch);
            this.infoChannelBack.Panel.Controls.Add(this.infoChannelLabel);
            this.infoChannelBack.Size = new System.Drawing.Size(157, 22);
            this.infoChannelBack.StateCommon.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.infoChannelBack.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.infoChannelBack.StateCommon.Border.Rounding = 5;
            this.infoChannelBack.TabIndex = 76;
            // 
            // detailedInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(186, 200);
            this.Controls.Add(this.infoDetailsGroup);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "detailedInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Info";
            ((System.ComponentModel.ISupportInitialize)(this.infoDetailsGroup.Panel)).EndInit();
            this.infoDetailsGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoDetailsGroup)).EndInit();
            this.infoDetailsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack.Panel)).EndInit();
            this.infoTimeBack.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack)).EndInit();
            this.infoTimeBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureHolder.Panel)).EndInit();
            this.infoPictureHolder.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureHolder)).EndInit();
            this.infoPictureHolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoChannelBack.Panel)).EndInit();
            this.infoChannelBack.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoChannelBack)).EndInit();
            this.infoChannelBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int WS_EX_TOOLWINDOW = 128;
        private const int WS_EX_TOPMOST = 8;
        /// <summary>
        /// Adjusts the native window styles before the handle is created. These styles keep the
        /// pop-up from taking focus, keep it out of the taskbar and keep it above other windows.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                OperatingSystem os = Environment.OSVersion;
                // The extra styles are added only on NT-family systems with a major version of 5
                // or higher. Other systems get the base styles unchanged.
                if (os.Version.Major >= 5 && os.Platform == PlatformID.Win32NT)
                    cp.ExStyle = cp.ExStyle | WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST;
                // A zero parent makes the pop-up a top-level window that no other window owns.
                cp.Parent = IntPtr.Zero;
                return cp;
            }
        }

		/// <summary>
		/// Theme colours are applied after InitializeComponent, because the designer code sets its
		/// own colours and would otherwise overwrite them. The panel's second back colour uses
		/// theme colour 2 at alpha 200.
		/// </summary>
		public detailedInfo()
		{
			InitializeComponent();
			infoChannelLabel.StateCommon.ShortText.Color1 = Program.themeColor2;
            infoTimeBack.StateCommon.Back.Color1 = Program.themeColor1;
            infoDetailsGroup.StateCommon.Back.Color2 =Color.FromArgb(200,Program.themeColor2);
		}

		/// <summary>
		/// Opens a web search for the program title that BuildInfoContents stored in label1.Tag. If
		/// starting the browser fails, the exception message is shown instead of being thrown.
		/// </summary>
		private void googleSearch_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://www.google.co.hu/search?hl=hu&q=" + label1.Tag });
			}
			catch (System.Exception pEx)
			{
                MessageBox.Show(pEx.Message);
			}
		}

		/// <summary>
		/// Opens a film-listing search for the title in label1.Tag, handling failures the same way
		/// as googleSearch_Click.
		/// </summary>
		private void porthuSearch_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://www.port.hu/pls/ci/cinema.film_list?i_film_title=" + label1.Tag });
			}
			catch (System.Exception pEx)
			{
				MessageBox.Show(pEx.Message);
			}
		}

		/// <summary>
		/// Each tick rebuilds the pop-up if needed and always repositions and re-shows it.
		/// </summary>
		private void moveToCursorTimer_Tick(object sender, System.EventArgs e)
		{
            BuildInfoContents();
        }

        /// <summary>
        /// Fills the pop-up from shownProgram and sizes it, then places it near the cursor and
        /// shows it without activating it. The heavy rebuild runs once per new row, and a second
        /// key check skips rows with the same start time and channel as the one already shown.
        /// </summary>
        public void BuildInfoContents()
        {
            string iconFilename = "";

            // Runs only when a different row is assigned and it isn't deleted. The row is first
            // copied into a fresh row of table 0 so the filters below change the copy, not the
            // caller's row; Tag holds the copy, so the next tick compares the reference and skips
            // rebuilding until shownProgram is replaced.
            if (shownProgram != null && (DataRow)this.Tag != shownProgram && shownProgram.RowState != DataRowState.Deleted)
            {
                // NewRow gives a detached row with table 0's schema, so the copy can be changed
                // without touching any table.
                DataRow rowCopy = zzEPGMainForm.EPGDataSetCONN.Tables[0].NewRow();
                rowCopy.ItemArray = shownProgram.ItemArray;
                shownProgram = rowCopy;

                this.Tag = shownProgram;
                Filters.ApplyAllFiltersOnProgram(ref shownProgram);
                // The key is startTime.ToString() + "|" + channel. A copy of the same broadcast
                // gets a new reference but the same key, so nothing is rebuilt. A row whose name
                // is DBNull is also skipped once any key has been stored.
                if (this.infoDetailsGroup.Tag == null || ((((string)this.infoDetailsGroup.Tag) != ((DateTime)shownProgram["startTime"]).ToString() + "|" + (string)shownProgram["channel"]) && shownProgram["name"] != DBNull.Value))
                {
                    // This branch covers programs that have not started yet, and programs with a
                    // known length (not -1) whose end is before refreshTime. Anything else counts
                    // as running now and falls to the time-left branch.
                    if ((DateTime)shownProgram["startTime"] > zzEPGMainForm.refreshTime  || 
                        ((short)shownProgram["length"] != -1 && ((DateTime)shownProgram["endTime"]) < zzEPGMainForm.refreshTime))
                    {
                        // The day word compares calendar dates with refreshTime's date: the same
                        // day, the next day, or two days on with the weekday name. Any other date
                        // is shown as an abbreviated month and day plus the weekday.
                        if (((DateTime)shownProgram["startTime"]).Date == zzEPGMainForm.refreshTime.Date)
                        {
                            this.infoTimeLabel.Text = "Ma";
                        }
                        else if (((DateTime)shownProgram["startTime"]).Date == zzEPGMainForm.refreshTime.Date.AddDays(1))
                        {
                            this.infoTimeLabel.Text = "Holnap";
                        }
                        else if (((DateTime)shownProgram["startTime"]).Date == zzEPGMainForm.refreshTime.Date.AddDays(2))
                        {
                            this.infoTimeLabel.Text = "Holnapután (" + ((DateTime)shownProgram["startTime"]).ToString("dddd") + ")";
                        }
                        else
                        {
                            this.infoTimeLabel.Text = ((DateTime)shownProgram["startTime"]).ToString("MMM dd.") + " (" + ((DateTime)shownProgram["startTime"]).ToString("dddd") + ")";
                        }

                        // Each later test overwrites the earlier one, so the last threshold the
                        // start time reaches wins. For example, 15:30 passes 14:00 but not 16:00
                        // and ends with the 14–16 word. Times from 00:00 to 04:00 keep the first
                        // word.
                        string napszak = "";
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(0, 0, 0))
                        {
                            napszak = "éjjel";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(4, 0, 0)) // 4-6
                        {
                            napszak = "hajnalban";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(6, 0, 0)) // 6-10
                        {
                            napszak = "reggel";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(10, 0, 0)) // 10-12
                        {
                            napszak = "délelőtt";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(12, 0, 0)) // 12-14
                        {
                            napszak = "délben";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(14, 0, 0)) // 14-16
                        {
                            napszak = "koradélután";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(16, 0, 0)) // 16-17
                        {
                            napszak = "délután";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(17, 0, 0)) // 17-18
                        {
                            napszak = "késődélután";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(18, 0, 0)) // 18-22
                        {
                            napszak = "este";
                        }
                        if (((DateTime)shownProgram["startTime"]).TimeOfDay >= new TimeSpan(22, 0, 0))
                        {
                            napszak = "éjszaka";
                        }
                        this.infoTimeLabel.Text += " " + napszak;
                        TimeSpan diffTs = ((DateTime)shownProgram["startTime"]).Subtract(zzEPGMainForm.refreshTime);
                        // A countdown is added only for starts between 0 and 3 hours away, rounded
                        // to the nearest unit. For 95 minutes, (int)(1.58+0.5)=2 hours. For 40.2
                        // minutes, (int)(40.7)=40 minutes.
                        if (diffTs.TotalHours < 3 && diffTs.TotalHours > 0)
                        {
                            if (diffTs.TotalMinutes > 60)
                            {
                                this.infoTimeLabel.Text += " (" + ((int)(diffTs.TotalHours + 0.5)).ToString() + " órán belül)";
                            }
                            else
                            {
                                this.infoTimeLabel.Text += " (" + ((int)(diffTs.TotalMinutes + 0.5)).ToString() + " percen belül)";
                            }
                        }
                    }
                    else
                    {
                        if ((short)shownProgram["length"] != -1)
                        {
                            // Time left is length minus whole elapsed minutes, with elapsed
                            // truncated. Example: length 150, started 20.7 minutes ago, gives
                            // 150-20=130, which becomes 2 hours and 10 minutes. Zero or negative
                            // gives the about-to-end text.
                            TimeSpan diffTs = zzEPGMainForm.refreshTime.Subtract((DateTime)shownProgram["startTime"]);
                            int Minutes = ((short)shownProgram["length"] - (int)diffTs.TotalMinutes);

                            if (Minutes < 1)
                            {
                                this.infoTimeLabel.Text = "Mindjárt vége";
                            }
                            else
                            {
                                string sMessage = "Még ";
                                int Ora = Minutes / 60;
                                if (Ora > 0)
                                {
                                    sMessage += Ora.ToString() + " óráig és ";
                                }
                                sMessage += (Minutes - Ora * 60).ToString() + " percig";
                                this.infoTimeLabel.Text = sMessage;
                            }
                        }
                        else
                        {
                            this.infoTimeLabel.Text = "Nincs adat.";
                        }
                    }

                    // Stores the rebuild key checked above. infoTimeLabel.Tag gets the same
                    // string.
                    this.infoDetailsGroup.Tag = ((DateTime)shownProgram["startTime"]).ToString() + "|" + (string)shownProgram["channel"];
                    this.infoTimeLabel.Tag = ((DateTime)shownProgram["startTime"]).ToString() + "|" + (string)shownProgram["channel"];

                    this.label1.Text = "[" + ((DateTime)shownProgram["startTime"]).ToShortTimeString() + "] " + (string)shownProgram["name"];
                    string text = this.label1.Text;
                    Font font = this.label1.Font;
                    // Measuring with the label's width and a 5000 px height limit wraps the text
                    // and returns its full height. The label is then resized so a long title grows
                    // downward instead of being cut off.
                    SizeF maxSize = new SizeF(this.label1.Width, 5000);
                    Graphics g = Graphics.FromHwnd(this.label1.Handle);
                    SizeF layoutSize = g.MeasureString(text, font, maxSize);
                    g.Dispose();

                    this.label1.Height = (int)layoutSize.Height;
                    // The bare title, without the time prefix, is what the search handlers send.
                    this.label1.Tag = (string)shownProgram["name"];

                    // The description starts 1 px below the title's new bottom, so it follows
                    // however tall the title became.
                    this.label2.Top = this.label1.Bottom + 1;

                    // The detailed text is used only for programs starting within three calendar
                    // days of DateTime.Now (not refreshTime). When present, info is put in front
                    // of it with a separator. Length is appended in minutes.
                    if (shownProgram["detailedInfo"] != DBNull.Value && (string)shownProgram["detailedInfo"] != "" && System.DateTime.Now.AddDays(3).Date >= ((DateTime)shownProgram["startTime"]).Date)
                    {
                        if (shownProgram["info"] != DBNull.Value && (string)shownProgram["info"] != "")
                        {
                            this.label2.Text = ((string)shownProgram["info"]).Trim() + " | " + ((string)shownProgram["detailedInfo"]).Trim() + " (" + ((short)shownProgram["length"]).ToString() + "')";
                        }
                        else
                        {
                            this.label2.Text = ((string)shownProgram["detailedInfo"]).Trim() + " (" + ((short)shownProgram["length"]).ToString() + "')";
                        }
                    }
                    else if (shownProgram["info"] != DBNull.Value)
                    {
                        this.label2.Text = ((string)shownProgram["info"]).Trim() + " (" + ((short)shownProgram["length"]).ToString() + "')";
                    }
                    else
                    {
                        this.label2.Text = "";
                    }

                    string channelNumber = "";
                    // DataView.Find looks up the channel name by the view's sort key and returns
                    // -1 when no row matches. In that case, or when the number is DBNull, no
                    // number is shown.
                    int channelDRIndex = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView.Find((string)shownProgram["channel"]);
                    if (channelDRIndex != -1 && zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[channelDRIndex]["number"] != DBNull.Value)
                    {
                        channelNumber = " [" + (string)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[channelDRIndex]["number"] + "]";
                    }
                    this.infoChannelLabel.Text = (string)shownProgram["channel"] + channelNumber;

                    text = this.label2.Text;
                    font = this.label2.Font;
                    maxSize = new SizeF(this.label2.Width, 5000);
                    g = Graphics.FromHwnd(this.label2.Handle);
                    layoutSize = g.MeasureString(text, font, maxSize);
                    g.Dispose();

                    this.label2.Height = (int)layoutSize.Height;

                    // The panel height is the description bottom plus 6 px, the channel label
                    // height and 8 px more. A picture adds the holder's 110 px plus 4 px.
                    this.infoDetailsGroup.Height = this.label2.Bottom + 6 + this.infoChannelLabel.Height + 8;

                    iconFilename = Utils.GetIconPath(ref shownProgram);
                    this.pictureBox2.Image = zzEPGMainForm.imageListMusorTipusShared.Images[iconFilename];
                    Color clrGroup;
                    // Rated programs get a 150-alpha orange. Otherwise the tint is the average
                    // colour of the category icon chosen by GetIconPath.
                    if (shownProgram["rating"] != DBNull.Value && (byte)shownProgram["rating"] > 0)
                    {
                        clrGroup = Color.FromArgb(150, Color.Orange);
                    }
                    else
                    {
                        clrGroup = Utils.GetAverageColor(zzEPGMainForm.imageListMusorTipusShared.Images[iconFilename]);
                    }

                    // The picture is looked up by the title, made legal as a file name, as a .jpg
                    // in ProgramPictures under the program directory. If no file exists, the
                    // holder is hidden and the tint is lighter (alpha 50 instead of 100).
                    string filename = zzEPGMainForm.zzEPGdirectory + "\\ProgramPictures\\" + Utils.MakeLegalName((string)shownProgram["name"]) + ".jpg";
                    if (File.Exists(filename))
                    {
                        this.infoPictureHolder.Visible = true;
                        this.infoDetailsGroup.Height += this.infoPictureHolder.Height + 4;
                        this.infoPictureHolder.StateCommon.Border.Color2 = clrGroup;
                        // LoadAsync returns at once. The designer's InitialImage shows until the
                        // file finishes loading.
                        this.infoPictureBox.LoadAsync(filename);
                        this.infoDetailsGroup.StateCommon.Back.Color2 = Color.FromArgb(100, clrGroup);
                    }
                    else
                    {
                        this.infoDetailsGroup.StateCommon.Back.Color2 = Color.FromArgb(50, clrGroup);
                        this.infoPictureHolder.Visible = false;
                    }

                    this.infoDetailsGroup.Refresh();


                    // The window height follows the panel, and the cursor-placement code below
                    // uses this new height.
                    this.Height = this.infoDetailsGroup.Height;
                }
            }
            else if (shownProgram == null)
            {
                // With no row assigned, this reset runs on every tick, leaving a placeholder text
                // and a neutral background.
                this.infoTimeLabel.Text = "Nincs adat.";
                this.label1.Text = "";
                this.label2.Text = "";
                this.infoChannelLabel.Text = "";
                this.pictureBox2.Image = null;
                this.infoDetailsGroup.StateCommon.Back.Color2 = Color.WhiteSmoke;
                this.infoDetailsGroup.Refresh();
            }

            if (moveToCursor)
            {
                // The window sits 12 px right of and below the pointer. On the right edge it is
                // shifted left by the overflow. For example, pointer X 1800 and width 186 give
                // left 1812, and with a working-area right of 1920 it is moved back 78 px to 1734.
                int newLeft = MousePosition.X + 12;
                if (newLeft + this.Width > Screen.GetWorkingArea(this).Right)
                {
                    newLeft -= (newLeft + this.Width) - Screen.GetWorkingArea(this).Right;
                }
                this.Left = newLeft;
                int newTop = MousePosition.Y + 12;
                if (newTop + this.Height > Screen.GetWorkingArea(this).Bottom)
                {
                    // At the bottom edge the window flips above the pointer: its own height plus
                    // both 12 px offsets are subtracted.
                    newTop = newTop - this.Height - 12 - 12;
                }
                this.Top = newTop;
            }
            // The window is shown on every call without activation, so it stays visible while
            // focus remains in the main window.
            Win32.ShowWindow(this.Handle, Win32.WindowShowStyle.ShowNormalNoActivate);
        }

        /// <summary>
        /// The icon does the same as googleSearch_Click.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://www.google.co.hu/search?hl=hu&q=" + label1.Tag });
            }
            catch (System.Exception pEx)
            {
                MessageBox.Show(pEx.Message);
            }
        }
	}
}
