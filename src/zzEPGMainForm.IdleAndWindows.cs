/*
 * Drives the tray and menu commands for the main form, docks the form onto an external TV program
 * window, and handles global hotkeys and the power actions run after a recording. Most requests
 * are not acted on where they arise. WndProc, the tray double-click and other windows set request
 * flags or request strings, and Application_Idle consumes each one the next time the message queue
 * empties. Recording length is kept in myTuner.recEndsAt, with DateTime.MinValue meaning no end is
 * set; the menu handlers either start a recording with a fixed end or push that end later. Window
 * positions are tracked in beforeMinimizePosition and beforeLinkPosition so the closing handler
 * can store a usable position whatever the window state. Queued Config jobs are stepped one per
 * idle pass and drained in full at close.
 */
namespace WindowsApplication1
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using AxWMPLib;
    using Ionic.Zip;
    using Ionic.Zlib;
    using System.IO.IsolatedStorage;
    using System.Security.Policy;
    using System.Drawing.Imaging;

    public partial class zzEPGMainForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Recording from Tray
        /// <summary>
        /// Starts a recording with a 15-minute end. The end is set after startRecording, so it
        /// counts from when recording begins. shouldQuitTVProgramAfterRecording is cleared so the
        /// TV program keeps running when the recording ends.
        /// </summary>
        private void percigToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startRecording();
            myTuner.recEndsAt = System.DateTime.Now.AddMinutes(15);
            shouldQuitTVProgramAfterRecording = false;
        }

        /// <summary>
        /// Same pattern as the 15-minute handler, with a 30-minute end.
        /// </summary>
        private void óráigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startRecording();
            myTuner.recEndsAt = System.DateTime.Now.AddMinutes(30);
            shouldQuitTVProgramAfterRecording = false;
        }

        /// <summary>
        /// Same pattern, with a one-hour end.
        /// </summary>
        private void óráigToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startRecording();
            myTuner.recEndsAt = System.DateTime.Now.AddHours(1);
            shouldQuitTVProgramAfterRecording = false;
        }

        /// <summary>
        /// Records until the selected program ends, plus a margin. The channel is switched first so
        /// the recording does not start on the old channel.
        /// </summary>
        private void azAktuálisMűsorVégéigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //First change Channel and THEN start recording
            changeChannelToSelected();

            // Spins on the UI thread for about four seconds before recording starts, and no
            // messages are processed meanwhile. The loop reads the Seconds component, which equals
            // the elapsed whole seconds while under a minute, as it is here.
            System.DateTime now = System.DateTime.Now;
            while ((System.DateTime.Now - now).Seconds < 4)
            {
            }

            startRecording();
            // remainingTimeCounter.Tag must hold a DateTime, or the cast throws. The two Now
            // readings cancel, so the end is that time plus c_minutesToLeaveBeforeAfterRecording
            // minutes. For example, a Tag of 21:00 with a 5-minute margin gives recEndsAt of
            // 21:05.
            myTuner.recEndsAt = System.DateTime.Now.AddSeconds((((System.DateTime)remainingTimeCounter.Tag).Subtract(System.DateTime.Now)).TotalSeconds + (c_minutesToLeaveBeforeAfterRecording * 60));
            shouldQuitTVProgramAfterRecording = false;

        }
        #endregion

        /// <summary>
        /// Refreshes the channel list and the current program view after the options or filters
        /// window has closed. Application_Idle calls it when filterWindowJustClosed is set.
        /// </summary>
        private void HandleOptionsOrFiltersWindowClosed()
        {
            applyFilterToChannels();
            //numbered channels is filter-related
            if (numberedChannelsChanged)
            {
                // A change in channel numbering is folded into filtersChanged. filtersChanged is
                // then cleared, so both flags end up false after this method.
                numberedChannelsChanged = false;
                filtersChanged = true;
            }
            if (filtersChanged)
            {
                filtersChanged = false;
            }
            //If the picture showing-related setting was changed, we cannot reuse the same image
            infoPictureBoxContentPath = null;
            // Clearing infoPictureBoxContentPath first makes the following QueryChannel treat the
            // picture as new rather than reuse the stored one. QueryChannel is called here with
            // true, while the label's text-change handler passes false.
            QueryChannel(this, infoChannelLabel.Text, true);
            System.GC.Collect();
        }

        /// <summary>
        /// Extends the recording by 15 minutes. DateTime.MinValue marks that no end is set, and
        /// then the end counts from now. An end of 21:00 becomes 21:15, while no end gives now plus
        /// 15 minutes.
        /// </summary>
        private void felvételMég15PercigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myTuner.recEndsAt != System.DateTime.MinValue)
            {
                myTuner.recEndsAt = myTuner.recEndsAt.AddMinutes(15);
            }
            else
            {
                myTuner.recEndsAt = System.DateTime.Now.AddMinutes(15);
            }
        }

        /// <summary>
        /// Same rule, with 30 minutes.
        /// </summary>
        private void felvételMég30PercigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myTuner.recEndsAt != System.DateTime.MinValue)
            {
                myTuner.recEndsAt = myTuner.recEndsAt.AddMinutes(30);
            }
            else
            {
                myTuner.recEndsAt = System.DateTime.Now.AddMinutes(30);
            }
        }

        /// <summary>
        /// Same rule, with one hour.
        /// </summary>
        private void felvételMég1ÓráigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myTuner.recEndsAt != System.DateTime.MinValue)
            {
                myTuner.recEndsAt = myTuner.recEndsAt.AddHours(1);
            }
            else
            {
                myTuner.recEndsAt = System.DateTime.Now.AddHours(1);
            }
        }

        /// <summary>
        /// Same rule, with 90 minutes.
        /// </summary>
        private void felvételMég15ÓráigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myTuner.recEndsAt != System.DateTime.MinValue)
            {
                myTuner.recEndsAt = myTuner.recEndsAt.AddMinutes(90);
            }
            else
            {
                myTuner.recEndsAt = System.DateTime.Now.AddMinutes(90);
            }
        }

        /// <summary>
        /// Same rule, with two hours.
        /// </summary>
        private void felvételMég2ÓráigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myTuner.recEndsAt != System.DateTime.MinValue)
            {
                myTuner.recEndsAt = myTuner.recEndsAt.AddHours(2);
            }
            else
            {
                myTuner.recEndsAt = System.DateTime.Now.AddHours(2);
            }
        }

        /// <summary>
        /// A user close without allowQuiting only minimizes the form. Any other close runs the
        /// save-and-shutdown path, including the this.Close() from Application_Idle once
        /// allowQuiting is set.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Click on X button or Alt+F4 pressed
            if (!allowQuiting && e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form alive. Application_Idle serves the balloon request
                // only if no other zzEPG window is visible.
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                requestBalloonIfNoWindowVisible = true;
            }
            else
            {
                // Stopping mainQueryTimer keeps timed queries from running during shutdown. It
                // also stops Application_Idle from handling a pending command-line request.
                mainQueryTimer.Enabled = false;
                //Save formlocation
                if (myTuner.linkedToTVProgram)
                {
                    // While docked, the form's live position follows the TV program, so the
                    // position saved is the one from before linking. When minimized, the live Left
                    // and Top are not usable, so the pre-minimize values are saved instead.
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        Config.AddJob("main", "LastPositionLeft", beforeLinkPosition.X.ToString(), true);
                        Config.AddJob("main", "LastPositionTop", beforeLinkPosition.Y.ToString(), true);
                        Config.AddJob("main", "LastWidth", beforeLinkWidth.ToString(), true);
                    }
                    else
                    {
                        Config.AddJob("main", "LastPositionLeft", beforeMinimizePosition.X.ToString(), true);
                        Config.AddJob("main", "LastPositionTop", beforeMinimizePosition.Y.ToString(), true);
                        Config.AddJob("main", "LastWidth", beforeMinimizeWidth.ToString(), true);
                    }
                }
                else
                {
                    // When not docked and on screen, the live bounds are stored directly.
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        Config.AddJob("main", "LastPositionLeft", this.Left.ToString(), true);
                        Config.AddJob("main", "LastPositionTop", this.Top.ToString(), true);
                        Config.AddJob("main", "LastWidth", this.Width.ToString(), true);
                    }
                    else
                    {
                        Config.AddJob("main", "LastPositionLeft", beforeMinimizePosition.X.ToString(), true);
                        Config.AddJob("main", "LastPositionTop", beforeMinimizePosition.Y.ToString(), true);
                        Config.AddJob("main", "LastWidth", beforeMinimizeWidth.ToString(), true);
                    }
                }
                // The filter cache is saved only when the filters file exists.
                if (File.Exists(zzEPGdirectory + "\\Data\\programFilters.xml"))
                {
                    Filters.SaveFilterCache();
                }
                // Setting closingAndSavingOptions stops Application_Idle from stepping the Config
                // queue. The loop below then drains every pending job synchronously before the
                // form goes away.
                closingAndSavingOptions = true;
                while (!Config.QueueIsEmpty())
                {
                    Config.StepQueue();
                }
                // Hotkeys are unregistered only when they are in use, by the same ids that
                // RegisterKeys uses.
                if (useHotkeys) UnregisterKeys();
                // Disposing the notify icon takes it out of the tray as the form closes.
                zzEPGnotifyIcon.Dispose();
            }
        }

        /// <summary>
        /// Runs each time the message queue empties and acts on the request flags set elsewhere.
        /// Each flag is cleared before its action runs, so a request raised again during that
        /// action is kept for the next pass. Docking runs first, so TopMost is compared after
        /// docking has set it. The quit request is handled last.
        /// </summary>
        private void Application_Idle(object sender, System.EventArgs e)
        {
            TVIconMini1.Enabled = true;

            // While linked, the form is re-docked on every idle pass, so it follows the TV
            // program's window as that window moves or resizes.
            if (myTuner.linkedToTVProgram)
            {
                moveWindowToTVProgram();
            }
            
            // This matches the form's TopMost to the menu toggle whichever way they differ, and
            // saves the state only when a change was made. Docked to a topmost TV program, the
            // form stays on top as docking set it.
            if (this.TopMost && !toggleAlwaysOnTop.Checked && !(myTuner.linkedToTVProgram && TVProgramAlwaysOnTop))
            {
                toggleAlwaysOnTop.Checked = false;
                this.TopMost = toggleAlwaysOnTop.Checked;
                saveAlwaysOnTopState();
            }
            else if (!this.TopMost && toggleAlwaysOnTop.Checked)
            {
                toggleAlwaysOnTop.Checked = true;
                this.TopMost = toggleAlwaysOnTop.Checked;
                saveAlwaysOnTopState();
            }
            
            // The filters window only sets filterWindowJustClosed, and the refresh runs here on
            // the main form's idle pass.
            if (filterWindowJustClosed)
            {
                filterWindowJustClosed = false;
                HandleOptionsOrFiltersWindowClosed();
            }
            
            // The balloon appears only when the form is minimized and none of the listed views,
            // nor the wizard, is open.
            if (requestBalloonIfNoWindowVisible)
            {
                requestBalloonIfNoWindowVisible = false;
                if (this.WindowState == FormWindowState.Minimized && !currentProgramsWindowExists && !EPGWindowExists && !onlinePlayerExists && !ProgramLineWindowExists && !quickStartWindowExists && !wizardVisible)
                {                    
                    zzEPGnotifyIcon.BalloonTipTitle = "s";
                    zzEPGnotifyIcon.ShowBalloonTip(4000, "A zzEPG fut, figyel, és jelez ha kell.", "A Főmenüt, és a nézeteket itt találod.", System.Windows.Forms.ToolTipIcon.Info);
                }
            }
            
            if (requestMainWindowToRestoreFromTray)
            {
                requestMainWindowToRestoreFromTray = false;
                restoreFromTray();
            }
            
            if (requestToggleEPGWindow)
            {
                requestToggleEPGWindow = false;
                ToggleEPGWindow();
            }
            
            if (requestToggleOptionsWindow)
            {
                requestToggleOptionsWindow = false;
                ToggleOptionsWindow();
            }
            
            // After linking, the selected channel is sent to the TV program so the two match.
            // After unlinking, nothing is sent.
            if (requestToggleLinkToTVProgram)
            {
                requestToggleLinkToTVProgram = false;
                ToggleLinkToTVProgram();
                if (myTuner.linkedToTVProgram)
                {
                    changeChannelToSelected();
                }
            }
            
            if (requestOpenFiltersWindow)
            {
                requestOpenFiltersWindow = false;
                OpenFiltersWindow();
            }
            
            if (requestToggleCurrentProgramsWindow)
            {
                requestToggleCurrentProgramsWindow = false;
                ToggleCurrentProgramsWindow();
            }
            
            if (requestToggleWatermarkWindow)
            {
                requestToggleWatermarkWindow = false;
                ToggleWatermarkWindow();
            }
            
            if (requestToogleProgramLineWindow)
            {
                requestToogleProgramLineWindow = false;
                ToggleProgramLineWindow();
            }
            
            // The online player and the recommender are each created once while their exists flag
            // is false. Later requests only bring the open window forward.
            if (requestOpenOnlinePlayerWindow)
            {
                requestOpenOnlinePlayerWindow = false;
                if (!onlinePlayerExists)
                {
                    onlinePlayerWindow = new onlinePlayer();
                    onlinePlayerWindow.Show();
                    onlinePlayerExists = true;
                }
                else
                {
                    onlinePlayerWindow.BringToFront();
                }
            }
            
            if (requestOpenRecommenderWindow)
            {
                requestOpenRecommenderWindow = false;
                if (!recommenderWindowExists)
                {
                    recommendWindow = new recommend();
                    recommendWindow.Show();
                    recommenderWindowExists = true;
                }
                else
                {
                    recommendWindow.BringToFront();
                }
            }
            
            if (requestToggleQuickStartWindow)
            {
                requestToggleQuickStartWindow = false;
                ToggleQuickStartWindow();
            }
            
            // Handled here, registration and unregistration run on the thread that owns the form's
            // handle. If both flags are set in one pass, the keys are registered and then
            // unregistered.
            if (requestRegisterKeys)
            {
                requestRegisterKeys = false;
                RegisterKeys();
            }
            
            if (requestUnregisterKeys)
            {
                requestUnregisterKeys = false;
                UnregisterKeys();
            }
            
            // A program data update is refused while myTuner.recActive is set. The flag is cleared
            // either way, so the user has to ask again after the recording.
            if (requestToDownloadAndUpdateXML)
            {
                if (myTuner.recActive)
                {
                    requestToDownloadAndUpdateXML = false;
                    MessageBox.Show("A tévéműsorokat nem ajánlatos frissíteni felvétel, vagy időzített felvétel közben. Kérlek próbáld meg újra, miután a felvétel véget ért.", "Felvétel közben vagyunk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    requestToDownloadAndUpdateXML = false;
                    downloadAndUpdateTVPrograms();
                }
            }
            
            // An empty string means no request for these three channel fields. A requested group
            // replaces currentChannelGroup, and the channel filter is re-applied to show it.
            if (requestedChannelGroup != "")
            {
                currentChannelGroup = requestedChannelGroup;
                requestedChannelGroup = "";
                applyFilterToChannels();
            }

            // The channel name is passed to setChannelTo. The next request works differently: it
            // writes infoChannelLabel directly and then tunes the TV program to it.
            if (currentProgramRequestedChannel != "")
            {
                setChannelTo(currentProgramRequestedChannel);
                currentProgramRequestedChannel = "";
            }

            if (currentProgramRequestedChannelToChange != "")
            {
                infoChannelLabel.Text = currentProgramRequestedChannelToChange;
                currentProgramRequestedChannelToChange = "";
                changeChannelToSelected();
            }
            
            // Calling the toggle twice closes the open current programs window and opens a fresh
            // one built from the changed channels. If that window is closed, nothing happens.
            if (currentTVWindowNeedsRebuildingChannelsChanged)
            {
                currentTVWindowNeedsRebuildingChannelsChanged = false;
                if (currentProgramsWindowExists)
                {
                    ToggleCurrentProgramsWindow();
                    ToggleCurrentProgramsWindow();
                }
            }
            
            // Outside shutdown, the Config queue advances one job per idle pass, which spreads the
            // saves over time. Form1_FormClosing drains whatever is left.
            if (!closingAndSavingOptions && !Config.QueueIsEmpty())
            {
                Config.StepQueue();
            }
            
            // A command-line request waits until mainQueryTimer is running. Once closing has
            // disabled the timer, the request is no longer handled.
            if (mainQueryTimer.Enabled && requestFromCommandline != "")
            {
                HandleArgument(requestFromCommandline);
                requestFromCommandline = "";
            }
            
            // Quitting always asks first, with a different warning when a recording is active.
            // Only a Yes answer sets allowQuiting, which lets Form1_FormClosing take its save path
            // instead of minimizing.
            if (requestToQuit)
            {
                if (myTuner.recActive)
                {
                    requestToQuit = false;
                    DialogResult answer;
                    answer = MessageBox.Show("A zzEPG éppen egy felvételt irányít a tévéprogramoddal. Ha most kilépsz, akkor a zzEPG nem fogja tudni leállítani a felvételt." + Environment.NewLine + Environment.NewLine + "Biztosan ki akarsz lépni?", "Felvétel közben vagyunk", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (answer == DialogResult.Yes)
                    {
                        allowQuiting = true;
                        this.Close();
                    }
                }
                else
                {
                    requestToQuit = false;
                    DialogResult answer;
                    answer = MessageBox.Show("A zzEPG csak akkor tud figyelmeztetni a kedvenc műsoraid kezdete előtt, ha fut a háttérben. Ha csak az ablakokat akarod elrejteni, azt megteheted a Főmenüben, vagy az egyes ablakok bezárásával." + Environment.NewLine + Environment.NewLine + "Biztosan ki akarsz lépni?", "Valóban szeretnél kilépni?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (answer == DialogResult.Yes)
                    {
                        allowQuiting = true;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Docks the form to the TV program window found by class and window name. A TV window that
        /// exactly covers the primary screen is treated as full screen, and the form is placed over
        /// its lower part. Otherwise the form takes the TV window's width and sits below it, or
        /// above it if below would leave the working area. The method also mirrors the window's
        /// topmost state and foreground changes. If the window is gone, a running recording is
        /// stopped and the link is toggled.
        /// </summary>
        private void moveWindowToTVProgram()
        {
            // Both dock names must be non-empty. With either one empty, the method does nothing.
            if (myTuner.TVProgramWindowClassNameForDock != "" && myTuner.TVProgramWindowNameForDock != "")
            {
                RECT TVProgramRectangle;
                TVProgramRectangle = new RECT();
                Int32 tvProgram = Win32.FindWindow(myTuner.TVProgramWindowClassNameForDock, myTuner.TVProgramWindowNameForDock);
                
                // The foreground window is read before anything here changes it, so it can be
                // compared with the value seen on the previous call.
                Int32 hwndForegroundWindowNow = Win32.GetForegroundWindow();
                if (tvProgram != 0)
                {
                    Win32.GetWindowRect(tvProgram, ref TVProgramRectangle);
                    if (TVProgramRectangle.top == Screen.PrimaryScreen.Bounds.Top && TVProgramRectangle.left == Screen.PrimaryScreen.Bounds.Left && TVProgramRectangle.right == Screen.PrimaryScreen.Bounds.Right && TVProgramRectangle.bottom == Screen.PrimaryScreen.Bounds.Bottom)
                    {
                        {
                            // Full-screen placement in primary screen terms, for example 1920x1080
                            // at the origin: Top = 1080 - 270 + 67 = 877, Left = 1920 - 3*480 =
                            // 480, and Width = 960. The form is therefore centred at half the
                            // screen width, about a fifth up from the bottom.
                            this.Top = Screen.PrimaryScreen.Bounds.Bottom - (Screen.PrimaryScreen.Bounds.Height / 4) + (Screen.PrimaryScreen.Bounds.Height / 16);
                            this.Left = Screen.PrimaryScreen.Bounds.Right - (3 * (Screen.PrimaryScreen.Bounds.Width / 4));
                            this.Width = Screen.PrimaryScreen.Bounds.Width / 2;
                        }
                    }
                    else
                    {
                        // top + (bottom - top) is the TV window's bottom edge. With a bottom of
                        // 1000, a form height of 86 and a working-area bottom of 1040, 1086
                        // exceeds 1040, so the form goes above the window at Top = top - 86.
                        if ((TVProgramRectangle.top + (TVProgramRectangle.bottom - TVProgramRectangle.top)) + this.Height > Screen.PrimaryScreen.WorkingArea.Bottom) //does not fit
                        {
                            this.Left = TVProgramRectangle.left;
                            this.Top = TVProgramRectangle.top - this.Height;
                            this.Width = TVProgramRectangle.right - TVProgramRectangle.left;
                        }
                        else
                        {
                            this.Left = TVProgramRectangle.left;
                            this.Top = TVProgramRectangle.top + (TVProgramRectangle.bottom - TVProgramRectangle.top);
                            this.Width = TVProgramRectangle.right - TVProgramRectangle.left;
                        }
                    }

                    // Index -20 reads the window's extended style.
                    long lngStyle = Win32.GetWindowLong((IntPtr)tvProgram, -20);
                    bool tvProgAlwaysOnTop;
                    //http://msdn.microsoft.com/en-us/library/windows/desktop/ms632599.aspx
                    //WS_EX_TOPMOST (8) is for checking
                    if ((lngStyle & 8) == 8)
                    {
                        tvProgAlwaysOnTop = true;
                    }
                    else
                    {
                        tvProgAlwaysOnTop = false;
                    }

                    // Topmost handling runs when the TV window's topmost state differs from the
                    // last one seen. It also runs while TVProgramAlwaysOnTopCheckedAfterLink is
                    // still false.
                    if (tvProgAlwaysOnTop != TVProgramAlwaysOnTop || !TVProgramAlwaysOnTopCheckedAfterLink)
                    {
                        TVProgramAlwaysOnTopCheckedAfterLink = true;
                        if (tvProgAlwaysOnTop)
                        {
                            //The zzEPG should be always on top, too - to do this, the attribute must be set. It is reset to false, 
                            //because it might be already TopMost if we a changed view from one to the other
                            this.TopMost = false;
                            this.TopMost = true;
                            TVProgramAlwaysOnTop = true;
                            //Move the filters and options windows along - else they will show up in hardly reachable positions
                            dialogsShouldBeAlwaysOnTop = true;
                        }
                        else
                        {
                            this.TopMost = false;
                            TVProgramAlwaysOnTop = false;
                            dialogsShouldBeAlwaysOnTop = false;
                        }
                    }

                    //TVProgram became foreground - set us foreground, too
                    if (hwndForegroundWindowBefore != hwndForegroundWindowNow)
                    {
                        // When the TV window has just become the foreground window, the form is
                        // raised and then the TV window is raised again. Both come forward and the
                        // TV window keeps the focus. Because this runs only on a change, a TV
                        // window that stays in front is not raised again on every idle pass.
                        if (hwndForegroundWindowNow == tvProgram)
                        {
                            Win32.SetForegroundWindow(this.Handle.ToInt32());
                            Win32.SetForegroundWindow(tvProgram);
                        }
                    }
                    // Kept for the next call's comparison.
                    hwndForegroundWindowBefore = hwndForegroundWindowNow;
                }
                else
                {
                    // The TV window can no longer be found. A running recording is stopped, and
                    // ToggleLinkToTVProgram is called from the linked state.
                    if (myTuner.recActive)
                    {
                        stopRecording(true);
                    }
                    ToggleLinkToTVProgram();
                }
            }
        }

        #region Show hide windows

        /// <summary>
        /// Opens the guide window when EPGWindowExists is false, and closes it otherwise. The flag
        /// is cleared even if myEPGWindow is null, so the next call opens a new window.
        /// </summary>
        private void ToggleEPGWindow()
        {
            if (!EPGWindowExists)
            {
                myEPGWindow = new WindowsApplication1.tvGuide();
                myEPGWindow.Show();
                EPGWindowExists = true;
            }
            else
            {
                if (myEPGWindow != null)
                {
                    myEPGWindow.Close();
                }
                EPGWindowExists = false;
            }
        }

        /// <summary>
        /// Same toggle for the quick start window, which is also activated so it takes the focus
        /// when opened.
        /// </summary>
        private void ToggleQuickStartWindow()
        {
            if (!quickStartWindowExists)
            {
                quickStartWindow = new WindowsApplication1.homepage();
                quickStartWindow.Show();
                quickStartWindow.Activate();
                quickStartWindowExists = true;
            }
            else
            {
                if (quickStartWindow != null)
                {
                    quickStartWindow.Close();
                }
                quickStartWindowExists = false;
            }
        }

        /// <summary>
        /// Same toggle for the current programs window, which first waits for the loading thread.
        /// </summary>
        private void ToggleCurrentProgramsWindow()
        {
            if (!currentProgramsWindowExists)
            {
                //Can happen if user tries to open this window right after ad tuner refresh, while update query has not yet finished
                while (threadBusy_loadCurrentNextFavFromFile)
                {
                    // Application.DoEvents keeps messages flowing while waiting for
                    // threadBusy_loadCurrentNextFavFromFile to clear, so other handlers can run
                    // during the wait.
                    Application.DoEvents();
                }
                currentProgramsForm = new WindowsApplication1.currentTVForm();
                currentProgramsForm.Show();
                currentProgramsWindowExists = true;
            }
            else
            {
                if (currentProgramsForm != null)
                {
                    currentProgramsForm.Close();
                }
                currentProgramsWindowExists = false;
            }
        }
        #endregion
        #region After recording actions
        /// <summary>
        /// Runs the power action chosen for after a recording. Stopping the timer first makes each
        /// start fire only once.
        /// </summary>
        private void AfterRecordingBehaviorTimer_Tick(object sender, System.EventArgs e)
        {
            AfterRecordingBehaviorTimer.Stop();
            //first, turn off the TV program and bring the zzEPG to the front
            int hwndTV = Win32.FindWindow(myTuner.TVProgramWindowClassName, myTuner.TVProgramWindowName);
            // The shortcut is sent and the form brought forward only when the TV window exists.
            // That window is found by its non-dock class and window name.
            if (hwndTV != 0)
            {
                myTuner.SendShortCutToTVProgram(hwndTV, "^#");

                Win32.SetForegroundWindow((Int32)this.Handle);
                // Spins on the UI thread for about three seconds before the power action, and the
                // form processes no messages during the wait.
                System.DateTime now = System.DateTime.Now;
                while ((System.DateTime.Now - now).Seconds < 3)
                {
                    //WAIT FOR 3 seconds. There's a good chance the OSD will (like TVProgram) blow away the keyboard commands
                }
            }

            //Then, perform the chosen action
            if (AfterRecordingBehavior == (Int32)Form2.eRecordingBehaviors.Hibernálj)
            {
                // The second argument false to SetSuspendState asks Windows to notify applications
                // rather than force the suspend, and the third leaves wake events enabled. Any
                // AfterRecordingBehavior other than the three tested leaves the machine running.
                Application.SetSuspendState(PowerState.Hibernate, false, false);
            }
            else if (AfterRecordingBehavior == (Int32)Form2.eRecordingBehaviors.Altass)
            {
                Application.SetSuspendState(PowerState.Suspend, false, false);
            }
            else if (AfterRecordingBehavior == (Int32)Form2.eRecordingBehaviors.Állítsdleagépet)
            {
                // Starts shutdown.exe with -s and -t 20, so the machine shuts down after a
                // 20-second delay with the given message shown.
                System.Diagnostics.Process.Start("Shutdown", "-s -t 20 -c \"A zzEPG a beállításoknak megfelelően most leállítja a számítógépet.\"");
            }
        }

        /// <summary>
        /// Stops a pending after-recording action before its timer fires. Once the tick has begun,
        /// this can no longer stop it.
        /// </summary>
        private void cancelAfterRecordingEvent()
        {
            if (AfterRecordingBehaviorTimer.Enabled) AfterRecordingBehaviorTimer.Stop();
        }
        #endregion

        /// <summary>
        /// The method is static, so it works on the static filtersWindow and filtersWindowExists
        /// fields. A second call brings the existing window forward instead of opening another.
        /// </summary>
        private static void OpenFiltersWindow()
        {
            if (!filtersWindowExists)
            {
                filtersWindow = new WindowsApplication1.Form2();
                filtersWindow.Show();
                filtersWindowExists = true;
            }
            else filtersWindow.BringToFront();
        }

        private void nextFavChannelButton_Click(object sender, EventArgs e)
        {
            changeToNextFavChannel();
        }

        /// <summary>
        /// Moves infoChannelLabel to the next favorite channel after the current one, in the view's
        /// order, wrapping to the start. DefaultView.Find searches the view's sort key and returns
        /// -1 when the name is not found, and then the search starts at index 0.
        /// </summary>
        private void changeToNextFavChannel()
        {
            bool foundFavorite = false;
            Int32 index = EPGDataSetCONN.Tables["channels"].DefaultView.Find(infoChannelLabel.Text);
            Int32 fullCycles = 0;
            if (EPGDataSetCONN.Tables["channels"].DefaultView.Count > 0)
            {
                index++;
                // fullCycles bounds the loop: with no favorite, it wraps twice and stops with the
                // label unchanged. Example: 5 rows, current at 3, favorite only at 1. Index 4
                // fails, 5 wraps to 0 (fullCycles 1), 0 fails, and 1 is taken. If the current
                // channel is the only favorite, the search comes back round to it.
                while (!foundFavorite && fullCycles < 2)
                {
                    if (index >= EPGDataSetCONN.Tables["channels"].DefaultView.Count)
                    {
                        index = 0;
                        fullCycles++;
                    }

                    // The favorite column must hold a bool, because a DBNull value would make this
                    // cast throw.
                    if ((bool)EPGDataSetCONN.Tables["channels"].DefaultView[index]["favorite"] == true) foundFavorite = true;
                    else index++;
                }
                if (foundFavorite)
                {
                    infoChannelLabel.Text = (String)EPGDataSetCONN.Tables["channels"].DefaultView[index]["name"];
                }
            }
        }

        /// <summary>
        /// While the mouse is over the program label, creates a detailedInfo form for the DataRow
        /// in the sender's Tag. The form is created only once until MouseLeave disposes it, and
        /// tooltipHider is paused meanwhile.
        /// </summary>
        private void programInfo_MouseEnter(object sender, EventArgs e)
        {
            if (programInfoLabel.Tag != null)
            {
                if (!detailedInfoExists)
                {
                    detailedInfoForm = new detailedInfo();
                    detailedInfoExists = true;
                    detailedInfoForm.shownProgram = (DataRow)((System.Windows.Forms.Label)sender).Tag;
                    tooltipHider.Stop();
                }
            }
        }

        private void programInfo_MouseLeave(object sender, EventArgs e)
        {
            if (detailedInfoExists)
            {
                // The details form stays open while Control alone is held. ModifierKeys must equal
                // Keys.Control exactly, so Control with Shift or Alt still closes it.
                if (Form.ModifierKeys != Keys.Control)
                {
                    detailedInfoForm.Dispose();
                    detailedInfoExists = false;
                    // tooltipHider restarts so the channel details panel can collapse again.
                    tooltipHider.Start();
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            changeChannelNext();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            changeChannelPrev();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            changeToNextFavChannel();
        }

        private void ExtprogressBar1_Resize(object sender, EventArgs e)
        {
            ShowMainProgressBarIfItFits();
        }

        private void ShowMainProgressBarIfItFits()
        {
            // The progress bar is shown only when it is wider than 20 pixels and a current program
            // is available; in all other cases it is hidden.
            if (currentProgramProgressbar.Width > 20 && currentProgramAvailable) currentProgramProgressbar.Show();
            else currentProgramProgressbar.Hide();

        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the channel view is restored here directly. The other views are toggled through
            // request flags on the next idle pass, and any other trayIconDoubleClick value does
            // nothing.
            switch (trayIconDoubleClick)
            {
                case zzEPGviews.vCsatornafigyelo:
                    restoreFromTray();
                    break;
                case zzEPGviews.vMusorfigyelo:
                    requestToggleCurrentProgramsWindow = true;
                    break;
                case zzEPGviews.vMusorujsag:
                    requestToggleEPGWindow = true;
                    break;
                case zzEPGviews.vMusorolo:
                    requestToogleProgramLineWindow = true;
                    break;
            }
        }

        private void restoreFromTray()
        {
            // A form that is minimized while docked is first turned into a borderless strip before
            // docking places it. The strip is fixed at 86 pixels high, at least 150 pixels wide,
            // and has no width limit.
            if (this.WindowState == FormWindowState.Minimized && myTuner.linkedToTVProgram)
            {
                this.MinimumSize = new Size(150, 86);
                this.MaximumSize = new Size(Int32.MaxValue, 86);
                this.Height = 86;
                this.FormBorderStyle = FormBorderStyle.None;
                this.AllowFormChrome = false;
            }
            this.Visible = true;
            Config.AddJob("main", "LastStateMinimized", "False", true);
            // When not docked, the saved pre-minimize position and width are put back. When
            // docked, moveWindowToTVProgram places the form instead.
            if (myTuner == null || (!myTuner.linkedToTVProgram && myTuner != null))
            {
                this.Location = beforeMinimizePosition;
                this.Width = beforeMinimizeWidth;
            }
            else
            {
                moveWindowToTVProgram();
            }
            //this fixes the title bar restore bug under WXP
            this.Invalidate();
            // After the bounds are set, the window is restored and brought to the foreground. The
            // program info widths and the picture size are then recomputed for the new width.
            this.WindowState = FormWindowState.Normal;
            Win32.SetForegroundWindow((Int32)this.Handle);
            UpdateCurrentProgramInfoWidth();
            AdjustInfoSizeForPicture();
        }

        /// <summary>
        /// Tracks the last normal position so it can be saved at close. A minimized form's location
        /// is not where it will reappear, and a docked form's location follows the TV program. So
        /// the position is recorded only when the form is on screen and not docked, and both fields
        /// get the same value.
        /// </summary>
        private void Form1_LocationChanged(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized && !myTuner.linkedToTVProgram)
            {
                beforeMinimizePosition = this.Location;
                beforeLinkPosition = this.Location;
            }
            // Any location change while minimized raises a balloon request, which Application_Idle
            // serves only if no zzEPG window is visible.
            if (this.WindowState == FormWindowState.Minimized)
            {
                requestBalloonIfNoWindowVisible = true;
            }
        }

        /// <summary>
        /// Handles global hotkey messages. For WM_HOTKEY, the high word of LParam holds the virtual
        /// key, so the registered combinations are told apart by key alone. Channel changes run at
        /// once, while window requests become flags for Application_Idle. Every message, hotkey or
        /// not, is then passed to the base WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_HOTKEY = 0x0312;
            switch (m.Msg)
            {
                case WM_HOTKEY:
                    switch ((Keys)(((int)m.LParam >> 16) & 0xFFFF))
                    {
                        // Keys.Prior is PageUp and Keys.Next is PageDown. PageUp calls
                        // changeChannelNext and PageDown calls changeChannelPrev.
                        case Keys.Prior:
                            changeChannelNext();
                            break;
                        case Keys.Next:
                            changeChannelPrev();
                            break;
                        case Keys.D1:
                            requestMainWindowToRestoreFromTray = true;
                            break;
                        case Keys.D2:
                            requestToggleCurrentProgramsWindow = true;
                            break;
                        case Keys.D3:
                            requestToggleEPGWindow = true;
                            break;
                        case Keys.D4:
                            requestToogleProgramLineWindow = true;
                            break;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        private void RegisterKeys()
        {
            // mods of 2 + 1 is Control with Alt for the digit keys. Adding 4 later gives Control,
            // Alt and Shift for PageUp and PageDown. The ids 0x79 to 0x7c, 0x71 and 0x72 must
            // match those in UnregisterKeys.
            byte mods = 0;
            mods += 2;
            mods += 1;
            byte virtualkey = (byte)Keys.D1;
            bool ctrlAlt1Registered = Win32.RegisterHotKey(this.Handle, 0x79, mods, virtualkey);
            virtualkey = (byte)Keys.D2;
            bool ctrlAlt2Registered = Win32.RegisterHotKey(this.Handle, 0x7a, mods, virtualkey);
            virtualkey = (byte)Keys.D3;
            bool ctrlAlt3Registered = Win32.RegisterHotKey(this.Handle, 0x7b, mods, virtualkey);
            virtualkey = (byte)Keys.D4;
            bool ctrlAlt4Registered = Win32.RegisterHotKey(this.Handle, 0x7c, mods, virtualkey);

            mods += 4;
            // GetHashCode on the enum gives its underlying value, here the PageUp virtual key,
            // which fits in a byte.
            virtualkey = (byte)Keys.PageUp.GetHashCode();
            bool pageUpRegistered = Win32.RegisterHotKey(this.Handle, 0x71, mods, virtualkey);
            virtualkey = (byte)Keys.PageDown.GetHashCode();
            bool pageDownRegistered = Win32.RegisterHotKey(this.Handle, 0x72, mods, virtualkey);
            // A combination already held elsewhere fails to register, and all such failures are
            // listed together in one message.
            if (!pageUpRegistered || !pageDownRegistered || !ctrlAlt1Registered || !ctrlAlt3Registered || !ctrlAlt4Registered || !ctrlAlt2Registered)
            {
                String warningText = "A gyorsbillentyű már foglalt: ";
                if (!pageUpRegistered) warningText += "Ctrl-Shift-Alt-PageUp ";
                if (!pageDownRegistered) warningText += "Ctrl-Shift-Alt-PageDown ";
                if (!ctrlAlt1Registered) warningText += "Ctrl-Alt-1 ";
                if (!ctrlAlt2Registered) warningText += "Ctrl-Alt-2 ";
                if (!ctrlAlt3Registered) warningText += "Ctrl-Alt-3 ";
                if (!ctrlAlt4Registered) warningText += "Ctrl-Alt-4 ";
                MessageBox.Show(warningText);
            }
        }

        /// <summary>
        /// Releases, by id, every hotkey that RegisterKeys tries to register. Ids that failed to
        /// register are released too, and the results are ignored.
        /// </summary>
        private void UnregisterKeys()
        {
            Win32.UnregisterHotKey(this.Handle, 0x71);
            Win32.UnregisterHotKey(this.Handle, 0x72);
            Win32.UnregisterHotKey(this.Handle, 0x79);
            Win32.UnregisterHotKey(this.Handle, 0x7a);
            Win32.UnregisterHotKey(this.Handle, 0x7b);
            Win32.UnregisterHotKey(this.Handle, 0x7c);
        }

        /// <summary>
        /// Collapses the channel details panel once the mouse leaves infoChannelBack, but not while
        /// the channel group menu is open.
        /// </summary>
        private void tooltipHider_Tick(object sender, EventArgs e)
        {
            Point MousePos;
            MousePos = new Point();
            MousePos.X = Control.MousePosition.X;
            MousePos.Y = Control.MousePosition.Y;
            Rectangle rect;
            if (!channelGroupChooserMenuVisible && !currentChannelSplit.Panel2Collapsed)
            {
                rect = new Rectangle(infoChannelBack.Location, infoChannelBack.Size);
                // infoChannelBack's bounds are converted to screen coordinates through
                // infoDetailsGroup, which treats them as relative to that group. They are then
                // compared with the screen mouse position.
                rect = infoDetailsGroup.RectangleToScreen(rect);
                if (!rect.Contains(MousePos))
                {
                    this.currentChannelSplit.Panel2Collapsed = true;
                }
            }
        }

        private void BuildNotifier()
        {
        }

        private void channelNameLabel_Click(object sender, EventArgs e)
        {
            // Opens the label's context menu just below the label, at its left edge.
            infoChannelLabel.ContextMenuStrip.Show(infoChannelLabel, 0, infoChannelLabel.Height);
        }

        //Loads the channel icon and highlights the channel in the channel chooser
        private void channelNameLabel_TextChanged(object sender, EventArgs e)
        {
            // Tag gets the channel's number as a string. It gets "" when the name is not in the
            // view or has no number, so the later checks never see null.
            int idx = EPGDataSetCONN.Tables["channels"].DefaultView.Find(infoChannelLabel.Text);
            if (idx != -1 && EPGDataSetCONN.Tables["channels"].DefaultView[idx]["number"] != DBNull.Value)
            {
                infoChannelLabel.Tag = (String)EPGDataSetCONN.Tables["channels"].DefaultView[idx]["number"];
            }
            else
            {
                infoChannelLabel.Tag = "";
            }
            
            //Update the list of programs according to the skin settings
            QueryChannel(this, infoChannelLabel.Text, false);           
            HighlightCurrentChannelInChannelChooser();

            // The TV program is retuned only for a numbered channel while docked and not
            // recording. Browsing channels during a recording therefore leaves the TV program
            // alone.
            if (infoChannelLabel.Tag != DBNull.Value && (String)infoChannelLabel.Tag != "")
            {
                if (myTuner.linkedToTVProgram && !myTuner.recActive)
                {
                    changeChannelToSelected();
                }
            }

            Image logoPicture;
            String picpath;
            // The channel's own icon file is used when present; otherwise the built-in
            // dummy_channel resource is used.
            if (File.Exists(zzEPGdirectory + "\\ChannelIcons\\" + infoChannelLabel.Text + ".png"))
            {
                picpath = zzEPGdirectory + "\\ChannelIcons\\" + infoChannelLabel.Text + ".png";
            }
            else
            {
                picpath = zzEPGdirectory + "\\ChannelIcons\\TV_ures.png";
            }

            if (picpath == zzEPGdirectory + "\\ChannelIcons\\TV_ures.png")
            {
                logoPicture = global::WindowsApplication1.Properties.Resources.dummy_channel;
            }
            else
            {
                // Image.FromFile keeps the file open until the image is disposed. On Windows, the
                // separator replacement leaves the path unchanged.
                logoPicture = Image.FromFile(picpath.Replace('\\', Path.DirectorySeparatorChar));
            }
            // Utils.FixedSize is given the button size less 6 pixels of width and 18 pixels of
            // height.
            channelButton.Values.Image = Utils.FixedSize(logoPicture, channelButton.Width - 6, channelButton.Height - 18);
            // The file's image is released; the placeholder is the resource's own.
            if (picpath != zzEPGdirectory + "\\ChannelIcons\\TV_ures.png") logoPicture.Dispose();
        }
    }
}
