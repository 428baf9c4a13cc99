namespace WindowsApplication1
{
    public partial class WatermarkForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        private System.ComponentModel.IContainer components = null;
        private System.DateTime tickerNextChange = System.DateTime.MinValue;
        private int whichFavoriteVisible = 0;
        private bool Animating = false;
        private int AnimationDelay = 3;
        private int tickerChangeDelay = 1;
        #region delegates

        internal delegate void noParamDlgt();

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarkForm));
            this.favoriteCountDownTimer = new System.Windows.Forms.Timer(this.components);
            this.infoTimeBack = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.back = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.nextFavoriteName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nextFavoriteChannel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nextFavoriteTime = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.getNextFavorite = new System.ComponentModel.BackgroundWorker();
            this.updateChecker = new System.Windows.Forms.Timer(this.components);
            this.WatermarkMover = new System.Windows.Forms.Timer(this.components);
            this.favoriteTicker = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack.Panel)).BeginInit();
            this.infoTimeBack.Panel.SuspendLayout();
            this.infoTimeBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.back)).BeginInit();
            this.back.SuspendLayout();
            this.SuspendLayout();
            // 
            // favoriteCountDownTimer
            // 
            this.favoriteCountDownTimer.Interval = 500;
            this.favoriteCountDownTimer.Tick += new System.EventHandler(this.favoriteCountDownTimer_Tick);
            // 
            // infoTimeBack
            // 
            this.infoTimeBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.infoTimeBack.Location = new System.Drawing.Point(1, 1);
            this.infoTimeBack.Name = "infoTimeBack";
            // 
            // infoTimeBack.Panel
            // 
            this.infoTimeBack.Panel.Size = new System.Drawing.Size(219, 52);
            this.infoTimeBack.Panel.Controls.Add(this.back);
            this.infoTimeBack.Size = new System.Drawing.Size(221, 54);
            this.infoTimeBack.StateCommon.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.infoTimeBack.StateCommon.Border.Color1 = System.Drawing.Color.Orange;
            this.infoTimeBack.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right))));
            this.infoTimeBack.StateCommon.Border.Rounding = 4;
            this.infoTimeBack.TabIndex = 77;
            // 
            // back
            // 
            this.back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.back.Controls.Add(this.nextFavoriteName);
            this.back.Controls.Add(this.nextFavoriteChannel);
            this.back.Controls.Add(this.nextFavoriteTime);
            this.back.Location = new System.Drawing.Point(5, 3);
            this.back.Name = "back";
            this.back.Size = new System.Drawing.Size(209, 44);
            this.back.StateCommon.Color1 = System.Drawing.Color.WhiteSmoke;
            this.back.TabIndex = 1;
            // 
            // nextFavoriteName
            // 
            this.nextFavoriteName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nextFavoriteName.AutoSize = false;
            this.nextFavoriteName.Location = new System.Drawing.Point(0, 0);
            this.nextFavoriteName.Name = "nextFavoriteName";
            this.nextFavoriteName.Size = new System.Drawing.Size(209, 18);
            this.nextFavoriteName.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.nextFavoriteName.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nextFavoriteName.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.nextFavoriteName.TabIndex = 0;
            this.nextFavoriteName.Values.ExtraText = "";
            this.nextFavoriteName.Values.Image = null;
            this.nextFavoriteName.Values.Text = "";
            // 
            // nextFavoriteChannel
            // 
            this.nextFavoriteChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nextFavoriteChannel.AutoSize = false;
            this.nextFavoriteChannel.Location = new System.Drawing.Point(0, 17);
            this.nextFavoriteChannel.Name = "nextFavoriteChannel";
            this.nextFavoriteChannel.Size = new System.Drawing.Size(209, 12);
            this.nextFavoriteChannel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.nextFavoriteChannel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nextFavoriteChannel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.nextFavoriteChannel.TabIndex = 0;
            this.nextFavoriteChannel.Values.ExtraText = "";
            this.nextFavoriteChannel.Values.Image = null;
            this.nextFavoriteChannel.Values.Text = "";
            // 
            // nextFavoriteTime
            // 
            this.nextFavoriteTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nextFavoriteTime.AutoSize = false;
            this.nextFavoriteTime.Location = new System.Drawing.Point(0, 30);
            this.nextFavoriteTime.Name = "nextFavoriteTime";
            this.nextFavoriteTime.Size = new System.Drawing.Size(209, 14);
            this.nextFavoriteTime.StateCommon.Padding = new System.Windows.Forms.Padding(-2, -2, -2, -2);
            this.nextFavoriteTime.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nextFavoriteTime.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.nextFavoriteTime.TabIndex = 0;
            this.nextFavoriteTime.Values.ExtraText = "";
            this.nextFavoriteTime.Values.Image = null;
            this.nextFavoriteTime.Values.Text = "";
            // 
            // getNextFavorite
            // 
            this.getNextFavorite.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getNextFavorite_DoWork);
            this.getNextFavorite.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getNextFavorite_RunWorkerCompleted);
            // 
            // updateChecker
            // 
            this.updateChecker.Tick += new System.EventHandler(this.updateChecker_Tick);
            // 
            // WatermarkMover
            // 
            this.WatermarkMover.Enabled = true;
            this.WatermarkMover.Tick += new System.EventHandler(this.WatermarkMover_Tick);
            // 
            // favoriteTicker
            // 
            this.favoriteTicker.Enabled = true;
            this.favoriteTicker.Interval = 1000;
            this.favoriteTicker.Tick += new System.EventHandler(this.favoriteTicker_Tick);
            // 
            // WatermarkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(224, 56);
            this.Controls.Add(this.infoTimeBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WatermarkForm";
            this.Opacity = 0.65;
            this.ShowInTaskbar = false;
            this.Text = "Kedvencek vízjele";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WatermarkForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WatermarkForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack.Panel)).EndInit();
            this.infoTimeBack.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoTimeBack)).EndInit();
            this.infoTimeBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.back)).EndInit();
            this.back.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer favoriteCountDownTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoTimeBack;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel nextFavoriteName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel nextFavoriteTime;
        private System.ComponentModel.BackgroundWorker getNextFavorite;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel nextFavoriteChannel;
        private System.Windows.Forms.Timer updateChecker;
        private System.Windows.Forms.Timer WatermarkMover;
        private System.Windows.Forms.Timer favoriteTicker;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel back;
    }
}
