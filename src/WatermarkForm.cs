/*
 * Shows a small always-on-top overlay that counts down to the next few upcoming favourite
 * programmes and cycles through them. A BackgroundWorker reads the programme guide file on a pool
 * thread and returns up to favoritesToFind rows that still lie in the future and have a positive
 * rating after filtering. The completion handler stores those rows in nextFavoritesArray and puts
 * the first row in favoriteCountDownTimer.Tag, which every display method reads. favoriteTicker
 * advances whichFavoriteVisible, and AnimateToNewFavorite, followed by AnimateBorder, runs on a
 * pool thread and sends each UI change back through Invoke. The Animating flag keeps the ticker
 * from starting a new swap while one is still running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace WindowsApplication1 {
    public partial class WatermarkForm : Form {
        /// <summary>
        /// Polled by updateChecker_Tick: when true, the form resets its cycling state, clears the
        /// flag and looks up the favourites again.
        /// </summary>
        internal static bool notify_filtersChanged = false;
        /// <summary>
        /// Cap on how many favourites the worker collects; it stops reading the guide as soon as
        /// the list reaches this count.
        /// </summary>
        internal static int favoritesToFind = 3;
        /// <summary>
        /// Seconds each favourite stays shown once the first quick pass through the list has
        /// wrapped around.
        /// </summary>
        internal static int customTickerChangeDelay = 60;
        internal static bool onlyUniqueFavs = false;
        /// <summary>
        /// When true, AnimateToNewFavorite swaps text and resizes instead of fading, even in the
        /// slow cycle.
        /// </summary>
        internal static bool noFading = false;
        /// <summary>
        /// Detached rows from the last successful lookup, indexed by whichFavoriteVisible; null
        /// until the first lookup returns at least one row.
        /// </summary>
        DataRow[] nextFavoritesArray;
        /// <summary>
        /// Saved placement; only its Top, Left, Right and horizontal centre are used by
        /// MoveWatermarkToPosition.
        /// </summary>
        Rectangle WatermarkChoosedPlace;

        public WatermarkForm() {
            InitializeComponent();

            // Missing keys fall back to defaults. With those defaults the left edge is 0 and the
            // right edge is the working area's right edge, so the centre test in
            // MoveWatermarkToPosition puts the form against the right edge. int.Parse throws if a
            // stored value is not a number.
            int PositionL = int.Parse(Program.profile.GetValue("WatermarkPanel", "PositionL", "0")),
                PositionT = int.Parse(Program.profile.GetValue("WatermarkPanel", "PositionT", Screen.GetWorkingArea(this).Top.ToString())),
                PositionR = int.Parse(Program.profile.GetValue("WatermarkPanel", "PositionR", Screen.GetWorkingArea(this).Right.ToString())),
                PositionB = int.Parse(Program.profile.GetValue("WatermarkPanel", "PositionB", "0"));

            WatermarkChoosedPlace = Rectangle.FromLTRB(PositionL, PositionT, PositionR, PositionB);
            MoveWatermarkToPosition();

            // The Designer gives the form a BackColor equal to its TransparencyKey, so a
            // transparent group background leaves only the labels and border visible.
            infoTimeBack.StateCommon.Back.Color1 = Color.Transparent;
            infoTimeBack.StateCommon.Back.Color2 = Color.Transparent;
            infoTimeBack.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;

            // The first lookup starts here; the constructor returns before the worker finishes.
            getNextFavoriteProgram();
            Config.AddJob("WatermarkPanel", "visibleAtStartUp", true.ToString(), true);
        }

        /// <summary>
        /// Stopping updateChecker and favoriteCountDownTimer matters: both can call back into this
        /// method, and RunWorkerAsync throws InvalidOperationException if the worker is still busy.
        /// The completion handler restarts updateChecker, and it restarts the countdown only when
        /// it finds favourites.
        /// </summary>
        void getNextFavoriteProgram() {
            updateChecker.Stop();
            favoriteCountDownTimer.Stop();
            nextFavoriteName.Text = "Kedvenc műsor keresése...";
            nextFavoriteTime.Text = "";
            nextFavoriteChannel.Text = "";

            zzEPGMainForm.threadBusy_getNextFavoriteForWatermark = true;
            getNextFavorite.RunWorkerAsync();

            // Sizes the form to the widest label plus a 15-pixel margin, here measured against the
            // placeholder text, then re-anchors it so a right-anchored form keeps its right edge.
            if (!this.IsDisposed) this.Width = Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15;
            MoveWatermarkToPosition();
        }

        protected override CreateParams CreateParams {
            get {
                CreateParams createParams = base.CreateParams;
                // Adds the Win32 extended styles WS_EX_TOPMOST, WS_EX_TRANSPARENT, WS_EX_LAYERED
                // and WS_EX_NOACTIVATE, so the overlay stays on top and passes mouse clicks
                // through. Showing it does not take focus from other windows.
                createParams.ExStyle |= 0x08 | 0x20 | 0x80000 | 0x8000000;
                return createParams;
            }
        }

        /// <summary>
        /// Runs every 500 ms. While the current row's start time is still ahead, it refreshes the
        /// countdown and re-anchors the form. Once that time has passed, it starts a new lookup,
        /// which also stops this timer until favourites are found again.
        /// </summary>
        private void favoriteCountDownTimer_Tick(object sender, EventArgs e) {
            if (favoriteCountDownTimer.Tag != null && ((DataRow)favoriteCountDownTimer.Tag)["startTime"] != DBNull.Value && !this.IsDisposed) {
                if ((DateTime)((DataRow)favoriteCountDownTimer.Tag)["startTime"] > DateTime.Now) {
                    UpdateFavoriteDisplay();
                    if (!zzEPGMainForm.WatermarkWindowInMovingMode) {
                        MoveWatermarkToPosition();
                    }
                }
                else {
                    getNextFavoriteProgram();
                }
            }

            // While the cursor is over the overlay, and not while it is being moved, the window is
            // hidden so it does not cover what lies beneath; it reappears on the first tick after
            // the cursor leaves.
            if (!zzEPGMainForm.WatermarkWindowInMovingMode && this.Bounds.Contains(Cursor.Position)) {
                try {
                    if (!this.IsDisposed && this.Visible) Win32.ShowWindow(this.Handle, Win32.WindowShowStyle.Hide);
                } catch (Exception) { }
                return;
            }

            try {
                // ShowNormalNoActivate brings the window back without focusing it. Opacity is
                // restored to 0.65 only when no animation is running, so a fade in progress is not
                // cut short.
                if (!this.IsDisposed && !this.Visible) Win32.ShowWindow(this.Handle, Win32.WindowShowStyle.ShowNormalNoActivate);
                if (!Animating) {
                    if (this.Opacity != .65f) {
                        this.Opacity = .65f;
                    }
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Reads the row in favoriteCountDownTimer.Tag and fills the three labels; callers must
        /// ensure Tag holds a row with a non-null startTime.
        /// </summary>
        void UpdateFavoriteDisplay() {
            nextFavoriteName.Text = (string)((DataRow)favoriteCountDownTimer.Tag)["name"];

            // Larger units are shown only when they or a larger unit are nonzero. For 1 day, 2 h,
            // 5 min, 7 s the text is "1 nap 2:05:07"; for 3 min 4 s it is "03:04"; for 7 s it is
            // just "07". Hours are not zero-padded.
            TimeSpan nextTime = (DateTime)((DataRow)favoriteCountDownTimer.Tag)["startTime"] - DateTime.Now;
            string countDown = "";
            if (nextTime.Days > 0) {
                countDown += nextTime.Days.ToString() + " nap ";
            }
            if (nextTime.Days > 0 || nextTime.Hours > 0) {
                countDown += nextTime.Hours.ToString() + ":";
            }
            if (nextTime.Days > 0 || nextTime.Hours > 0 || nextTime.Minutes > 0) {
                countDown += nextTime.Minutes.ToString("00") + ":";
            }
            countDown += nextTime.Seconds.ToString("00");
            nextFavoriteTime.Text = countDown;

            if (((DataRow)favoriteCountDownTimer.Tag)["channel"] != DBNull.Value) {
                string channelNumber = "";
                // DataView.Find matches against the view's sort key and returns -1 when nothing
                // matches; the number suffix is then left off, and channel "X" with number "5"
                // shows as "X [5]".
                int index = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView.Find(((DataRow)favoriteCountDownTimer.Tag)["channel"]);
                if (index != -1 && zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[index]["number"] != DBNull.Value) {
                    channelNumber = " [" + (string)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[index]["number"] + "]";
                }
                nextFavoriteChannel.Text = (string)((DataRow)favoriteCountDownTimer.Tag)["channel"] + channelNumber;
            }
            else {
                nextFavoriteChannel.Text = "<nincs adat>";
            }
        }
        /// <summary>
        /// Keeps Top from the saved place. A form whose saved centre lies left of half the working
        /// area's width is pinned by its left edge; otherwise its right edge is kept, so width
        /// changes grow leftward. For example, with a 1920-wide area and the saved place
        /// 1700..1920, the centre is 1810, so Left = 1920 - Width.
        /// </summary>
        void MoveWatermarkToPosition() {
            if (this.IsDisposed) return;
            this.Top = WatermarkChoosedPlace.Top;
            if ((WatermarkChoosedPlace.Left + WatermarkChoosedPlace.Width / 2) < Screen.GetWorkingArea(this).Width / 2) {
                this.Left = WatermarkChoosedPlace.Left;
            }
            else {
                this.Left = WatermarkChoosedPlace.Right - this.Width;
            }
        }
        /// <summary>
        /// Runs on a pool thread. It reads the guide sequentially through a DES-decrypting stream
        /// instead of loading it whole, so it can stop early once enough favourites are found.
        /// </summary>
        void getNextFavorite_DoWork(object sender, DoWorkEventArgs e) {
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();
            Filters.ReloadMainFilterList();
            List<string> namesAdded = new List<string>();
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            cryptic.Key = Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
            cryptic.IV = Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));
            cryptic.Padding = PaddingMode.None;
            FileStream readFile = new FileStream(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml", FileMode.Open, FileAccess.Read);
            CryptoStream CryptIn = new CryptoStream(readFile, cryptic.CreateDecryptor(), CryptoStreamMode.Read);
            XmlTextReader reader = new XmlTextReader(CryptIn);
            reader.XmlResolver = null;
            // Field values carry from element to element; a record is built only when its
            // idForTHLink element is read, so that element must follow the record's other fields.
            DateTime startTime = DateTime.MaxValue;

            string name = "";
            string info = "";
            short length = -1;
            string channel = "";
            DateTime endTime = DateTime.MinValue;
            byte rating = 0;
            string iconPath = "";
            int ID = -1;
            string detailedInfo = "";
            string idForTHLink = "";

            DataRow newProgram = null;
            List<DataRow> nextFavorites = new List<DataRow>();

            try {
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        switch (reader.Name) {
                            case "startTime":
                                startTime = reader.ReadElementContentAsDateTime();
                                break;

                            case "name":
                                name = reader.ReadString();
                                break;

                            case "info":
                                info = reader.ReadString();
                                break;

                            case "length":
                                length = (short)reader.ReadElementContentAsInt();
                                break;

                            case "channel":
                                channel = reader.ReadString();
                                break;

                            case "endTime":
                                endTime = reader.ReadElementContentAsDateTime();
                                break;

                            case "rating":
                                rating = (byte)reader.ReadElementContentAsDecimal();
                                break;

                            case "iconPath":
                                iconPath = reader.ReadString();
                                break;

                            case "ID":
                                ID = reader.ReadElementContentAsInt();
                                break;

                            case "detailedInfo":
                                detailedInfo = reader.ReadString();
                                break;

                            case "idForTHLink":
                                idForTHLink = reader.ReadString();
                                // Past programmes are skipped before filtering. A new detached row
                                // is filled by column position for the first nine fields, so the
                                // order of Tables[0]'s columns must match these assignments.
                                if (startTime > DateTime.Now) {
                                    newProgram = zzEPGMainForm.EPGDataSetCONN.Tables[0].NewRow();
                                    newProgram[0] = startTime;
                                    newProgram[1] = name;
                                    newProgram[2] = info;
                                    newProgram[3] = length;
                                    newProgram[4] = channel;
                                    newProgram[5] = endTime;
                                    newProgram[6] = rating;
                                    newProgram[7] = iconPath;
                                    newProgram[8] = ID;
                                    newProgram["detailedInfo"] = detailedInfo;
                                    newProgram["idForTHLink"] = idForTHLink;

                                    // Filters may change the row through the ref parameter; a
                                    // positive rating after filtering is what marks it as a
                                    // favourite.
                                    Filters.ApplyAllFiltersOnProgram(ref newProgram);

                                    if (newProgram["rating"] != DBNull.Value && (byte)newProgram["rating"] > 0) {
                                        // With onlyUniqueFavs, the first (earliest in file order)
                                        // occurrence of each name is kept and later repeats are
                                        // dropped.
                                        if (onlyUniqueFavs && !namesAdded.Contains((string)newProgram["name"])) {
                                            nextFavorites.Add(newProgram);
                                            namesAdded.Add((string)newProgram["name"]);
                                        }
                                        else if (!onlyUniqueFavs) {
                                            nextFavorites.Add(newProgram);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    // The early exit is checked after every node, so the reader never collects
                    // more than favoritesToFind rows.
                    if (nextFavorites.Count == favoritesToFind) break;
                }
            }
            catch (XmlException) { }
            finally {
                reader.Close();
                CryptIn.Close();
                readFile.Close();
            }

            // A null Result tells the completion handler that no favourite was found.
            if (nextFavorites.Count > 0) {
                e.Result = nextFavorites.ToArray();
            }
            else {
                e.Result = null;
            }

            namesAdded.Clear(); nextFavorites.Clear();
            CryptIn.Dispose();
            readFile.Dispose();
            watch.Stop();
        }
        /// <summary>
        /// Runs on the UI thread, because the worker was started there, so the labels and timers
        /// can be touched directly.
        /// </summary>
        void getNextFavorite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // A worker that failed (no data file, say) has no Result to read: no favourite is shown.
            if (e.Error == null && e.Result != null) {
                nextFavoritesArray = (DataRow[])e.Result;
                DataRow newProgram = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
                newProgram.ItemArray = nextFavoritesArray[0].ItemArray;
                // The first favourite is shown at once. Setting tickerNextChange one second ahead
                // makes favoriteTicker begin advancing through the rest about a second later.
                favoriteCountDownTimer.Tag = nextFavoritesArray[0];
                tickerNextChange = DateTime.Now.AddSeconds(1);
                favoriteCountDownTimer.Start();

                if (!this.IsDisposed) {
                    // The delegate's BeginInvoke runs AnimateToNewFavorite on a pool thread;
                    // AnimateBorder is its completion callback, so the border sweep always follows
                    // the content change.
                    MethodInvoker task = new MethodInvoker(AnimateToNewFavorite);
                    AsyncCallback callback = new AsyncCallback(AnimateBorder);
                    task.BeginInvoke(callback, null);
                }
            }
            else {
                favoriteCountDownTimer.Tag = null;
                nextFavoriteName.Text = "Nincs kedvenc műsor.";
                nextFavoriteTime.Text = "";
                nextFavoriteChannel.Text = "";
            }
            // Restarted on both branches, so filter-change notices are picked up even after a
            // lookup that found nothing.
            updateChecker.Start();

            // Cleared only after the results are applied, so any code watching this flag sees the
            // lookup as finished once the display is already updated.
            zzEPGMainForm.threadBusy_getNextFavoriteForWatermark = false;
        }
        /// <summary>
        /// Checks a static flag, so a filter change elsewhere takes effect on the next tick. Before
        /// the new lookup, it restores the fast first-pass values: index 0, 3 ms animation steps
        /// and a 1-second ticker delay.
        /// </summary>
        private void updateChecker_Tick(object sender, EventArgs e) {
            if (notify_filtersChanged) {
                whichFavoriteVisible = 0;
                AnimationDelay = 3;
                tickerChangeDelay = 1;
                notify_filtersChanged = false;
                getNextFavoriteProgram();
            }
        }
        /// <summary>
        /// Stops both timers so their handlers cannot start a lookup or touch the labels while the
        /// form is being torn down.
        /// </summary>
        private void WatermarkForm_FormClosing(object sender, FormClosingEventArgs e) {
            updateChecker.Enabled = false;
            favoriteCountDownTimer.Enabled = false;
            favoriteCountDownTimer.Stop();
        }

        /// <summary>
        /// Runs at the Timer's default 100 ms interval. In moving mode it centres the form on the
        /// cursor and activates it, so it can receive the Escape key that WatermarkForm_KeyDown
        /// handles.
        /// </summary>
        private void WatermarkMover_Tick(object sender, EventArgs e) {
            if (zzEPGMainForm.WatermarkWindowInMovingMode) {
                this.Location = new Point(Cursor.Position.X - this.Width / 2, Cursor.Position.Y - this.Height / 2);
                this.Activate();
            }
        }
        private void WatermarkForm_KeyDown(object sender, KeyEventArgs e) {
            if (zzEPGMainForm.WatermarkWindowInMovingMode && e.KeyCode == Keys.Escape) {
                // Escape commits the current bounds as the new place and saves the four edges
                // under the same keys the constructor reads.
                WatermarkChoosedPlace = this.Bounds;
                zzEPGMainForm.WatermarkWindowInMovingMode = false;
                Config.AddJob("WatermarkPanel", "PositionL", WatermarkChoosedPlace.X.ToString(), true);
                Config.AddJob("WatermarkPanel", "PositionT", WatermarkChoosedPlace.Y.ToString(), true);
                Config.AddJob("WatermarkPanel", "PositionR", WatermarkChoosedPlace.Right.ToString(), true);
                Config.AddJob("WatermarkPanel", "PositionB", WatermarkChoosedPlace.Bottom.ToString(), true);
            }
        }

        /// <summary>
        /// Runs every second. After the last favourite it wraps to index 0 and switches to the slow
        /// cycle: 30 ms animation steps and customTickerChangeDelay seconds per favourite. For
        /// example, with three favourites, indices 0, 1 and 2 appear about a second apart, and then
        /// each is shown for 60 s with fading.
        /// </summary>
        private void favoriteTicker_Tick(object sender, EventArgs e) {
            if (nextFavoritesArray != null && DateTime.Now > tickerNextChange && !Animating) {
                whichFavoriteVisible++;
                if (whichFavoriteVisible > nextFavoritesArray.Length - 1) { whichFavoriteVisible = 0; AnimationDelay = 30; tickerChangeDelay = customTickerChangeDelay; }

                tickerNextChange = DateTime.Now.AddSeconds(tickerChangeDelay);

                if (!this.IsDisposed) {
                    MethodInvoker task = new MethodInvoker(AnimateToNewFavorite);
                    AsyncCallback callback = new AsyncCallback(AnimateBorder);
                    task.BeginInvoke(callback, null);
                }
            }
        }
        /// <summary>
        /// Runs on a pool thread, and every visible change goes through Invoke. In the quick pass
        /// (tickerChangeDelay 1) or with noFading, it swaps the text and then resizes one pixel per
        /// step. Otherwise it fades out, swaps the text and width, and fades back in.
        /// </summary>
        void AnimateToNewFavorite() {
            if (this.IsDisposed) return;
            Animating = true;
            int targetWidth = Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15;
            if (tickerChangeDelay == 1 || noFading) {
                try {
                    favoriteCountDownTimer.Tag = nextFavoritesArray[whichFavoriteVisible];
                    if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(UpdateFavoriteDisplay));
                }
                catch (Exception) {
                }
                if (this.Width < targetWidth) {
                    for (; this.Width < targetWidth; Thread.Sleep(AnimationDelay)) {
                        // If the preferred width changes mid-resize, because newer text arrived,
                        // the loop stops. The check after both loops then calls this method again,
                        // aiming at the new width.
                        if (Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15 != targetWidth) break;
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(ExpandForm));
                            else break;
                        }
                        catch (Exception) { }
                    }
                }
                else if (this.Width > targetWidth) {
                    for (; this.Width > targetWidth; Thread.Sleep(AnimationDelay)) {
                        if (Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15 != targetWidth) break;
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(ShrinkForm));
                            else break;
                        }
                        catch (Exception) { }
                    }
                }
                if (Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15 != targetWidth) AnimateToNewFavorite();
            }
            else {
                // At most 70 steps of 0.01: going from 0.65 down to 0.05 takes 60 of them, about
                // 1.8 s at the slow 30 ms delay, and OpacityMin then corrects any float drift.
                if (this.Opacity > .05f) {
                    for (int i = 0; i < 70; i++) {
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(OpacityReduce));
                            else break;
                        }
                        catch (Exception) { }
                        if (Opacity <= .05f) break;
                        Thread.Sleep(AnimationDelay);
                    }
                    if (this.Opacity > .05f) {
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(OpacityMin));
                        }
                        catch (Exception) { }
                    }
                }

                try {
                    // While the form is nearly invisible, the text and width change in a single
                    // step, so no resizing is seen.
                    favoriteCountDownTimer.Tag = nextFavoritesArray[whichFavoriteVisible];
                    if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(UpdateFavoriteDisplay));
                    if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(SetNewWidth));
                }
                catch (Exception) {
                }
                // Mirrors the fade-out: up to 70 steps of 0.01, back to 0.65, with OpacityMax to
                // correct any float drift.
                if (this.Opacity < .65f) {
                    for (int i = 0; i < 70; i++) {
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(OpacityGrow));
                            else break;
                        }
                        catch (Exception) { }
                        if (Opacity >= .65f) break;
                        Thread.Sleep(AnimationDelay);
                    }
                    if (this.Opacity < .65f) {
                        try {
                            if (!this.IsDisposed && !zzEPGMainForm.WatermarkWindowInMovingMode) this.Invoke(new noParamDlgt(OpacityMax));
                        }
                        catch (Exception) { }
                    }
                }
            }
            // Lets favoriteTicker start the next swap; AnimateBorder sets the flag again as soon
            // as it begins.
            Animating = false;
        }
        /// <summary>
        /// Shrinks by one pixel and re-anchors, so a right-anchored form keeps its right edge while
        /// narrowing.
        /// </summary>
        void ShrinkForm() {
            if (this.IsDisposed) return;
            this.Width = this.Width - 1;
            MoveWatermarkToPosition();
        }
        /// <summary>
        /// Widens by one pixel and re-anchors, so a right-anchored form grows leftward.
        /// </summary>
        void ExpandForm() {
            if (this.IsDisposed) return;
            this.Width = this.Width + 1;
            MoveWatermarkToPosition();
        }
        /// <summary>
        /// Jumps straight to the width the labels need (widest preferred width plus 15), used
        /// during the fade when the resize is hidden.
        /// </summary>
        void SetNewWidth() {
            if (this.IsDisposed) return;
            this.Width = Math.Max(Math.Max(nextFavoriteChannel.PreferredSize.Width, nextFavoriteName.PreferredSize.Width), nextFavoriteTime.PreferredSize.Width) + 15;
            MoveWatermarkToPosition();
        }
        /// <summary>
        /// One fade step of 0.01; AnimateToNewFavorite calls it repeatedly through Invoke.
        /// </summary>
        void OpacityReduce() {
            if (this.IsDisposed) return;
            this.Opacity -= .01f;
        }
        void OpacityGrow() {
            if (this.IsDisposed) return;
            this.Opacity += .01f;
        }
        /// <summary>
        /// Sets the fade-out floor of 0.05 directly, so the loop's float steps never leave it
        /// slightly above.
        /// </summary>
        void OpacityMin() {
            if (this.IsDisposed) return;
            this.Opacity = .05f;
        }
        /// <summary>
        /// Sets the resting opacity of 0.65 directly, the same value the countdown timer restores.
        /// </summary>
        void OpacityMax() {
            if (this.IsDisposed) return;
            this.Opacity = .65f;
        }
        /// <summary>
        /// Sweeps a two-colour gradient one degree every 5 ms, from 90 to 450 degrees, which is one
        /// full turn of 360 steps taking about 1.8 s plus the Invoke overhead.
        /// </summary>
        void AnimateBorder(IAsyncResult ar) {
            if (this.IsDisposed) return;
            Animating = true;
            // A pool thread runs this callback: the palette is changed on the window's thread.
            try {
                this.Invoke((MethodInvoker)delegate {
                    infoTimeBack.StateCommon.Back.Color1 = Color.Transparent;
                    infoTimeBack.StateCommon.Back.Color2 = Color.Orange;
                    infoTimeBack.StateCommon.Back.ColorAngle = 90;
                    infoTimeBack.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear40;
                });
                while (infoTimeBack.StateCommon.Back.ColorAngle < 450) {
                    this.Invoke((MethodInvoker)delegate { infoTimeBack.StateCommon.Back.ColorAngle += 1; });
                    Thread.Sleep(5);
                }
                this.Invoke((MethodInvoker)delegate {
                    // After the sweep, the slow cycle leaves the background transparent again,
                    // while the quick first pass leaves a solid orange fill.
                    if (tickerChangeDelay != 1) {
                        infoTimeBack.StateCommon.Back.Color1 = Color.Transparent;
                        infoTimeBack.StateCommon.Back.Color2 = Color.Transparent;
                        infoTimeBack.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
                    }
                    else {
                        infoTimeBack.StateCommon.Back.Color1 = Color.Orange;
                        infoTimeBack.StateCommon.Back.Color2 = Color.Transparent;
                        infoTimeBack.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
                    }
                });
            }
            catch (Exception) { }
            Animating = false;
        }
    }
}
