/*
 * Runs the main window of a TV listings program and the shared DataSet behind it. The constructor
 * reads the schema and restores options, listing range and window placement from profile files. It
 * also takes the first command-line argument and starts two thread-pool timers. ZZEPGStartUp (mode
 * 0) loads the saved tables from the Data and LocalCache folders, builds default channel groups
 * and program filter rules when those tables are empty, then reopens the windows left open at exit
 * and runs the update, listing-age and wizard checks. QueryChannel serves both timer and direct
 * calls: it warns once as the listings run out, then loads from file, starts ProgramsLoader, or
 * only refreshes the current program info. RevertToTheLastUpdatedDatabase puts EPG.old back as
 * EPG.xml and restarts the executable.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Resources;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using AMS.Profile;

using AxWMPLib;
using WMPLib;

using System.Diagnostics.CodeAnalysis;
using Ionic.Zip;

#endregion

namespace WindowsApplication1
{
    public partial class zzEPGMainForm : KryptonForm
    {
        #region Fields

        /// <summary>
        /// Base folder of every path in this class: Data holds the schema, EPG.xml, EPGUpdate.xml
        /// and the saved tables, and LocalCache holds the cached lists. The constructor reads from
        /// it at once, so it has to be set before the first zzEPGMainForm is created.
        /// </summary>
        internal static string zzEPGdirectory;
        /// <summary>
        /// Static alias of the instance field EPGdataSet, assigned in the constructor and again in
        /// ZZEPGStartUp, so other classes reach the same tables without holding a reference to the
        /// form.
        /// </summary>
        internal static DataSet EPGDataSetCONN;
        /// <summary>
        /// Moment of the last refresh, cut to the whole minute at startup; QueryChannel measures
        /// from it how many days of listings are left.
        /// </summary>
        internal static DateTime refreshTime;
        internal static TVProgram myTuner;
        internal static updateForm updateWindow;
        internal static detailedInfo detailedInfoForm;
        internal static Form2 filtersWindow;
        internal static tvGuide myEPGWindow;
        internal static bool currentTVWindowShowIcons = true;
        internal static int channelGroupChooserSource = 0;

        internal DataSet EPGdataSet;
        /// <summary>
        /// The first argument of a later start (or of this start), served in Application_Idle.
        /// </summary>
        public string requestFromCommandline = "";
        internal notifierForm myNotif = new notifierForm();

        private aboutForm aboutBox;
        private onlinePlayer onlinePlayerWindow;
        private recommend recommendWindow;
        private homepage quickStartWindow;
        private currentTVForm currentProgramsForm;
        private WatermarkForm watermarkWindow;
        private programLine programLineWindow;
        private progressWindow myProgressWindow;

        /// <summary>
        /// Start times of the earliest and latest program in the listings, read from EPGUpdate.xml.
        /// If a value is missing or can't be parsed, TryParse leaves DateTime.MinValue, which
        /// ZZEPGStartUp then reads as listings that are already out of date.
        /// </summary>
        private DateTime FirstProgramInDB;
        private DateTime LastProgramInDB;
        /// <summary>
        /// Stays true until the first timer-triggered QueryChannel, which loads from file instead
        /// of starting ProgramsLoader and then sets it to false.
        /// </summary>
        private bool firstTimeQuery = true;
        /// <summary>
        /// One-shot request: the next QueryChannel resets it and runs that call down the
        /// timer-triggered path, whatever its own argument says.
        /// </summary>
        private bool forceCurrentAndNextRefresh = false;
        /// <summary>
        /// Set to true by RevertToTheLastUpdatedDatabase just before it calls Close.
        /// </summary>
        private bool allowQuiting = false;
        /// <summary>
        /// Read from the profile with "True" as default, so a profile without the key leads to the
        /// wizard. While it is true, ZZEPGStartUp skips the quick start window, the listing-age
        /// prompts and the no-window balloon request.
        /// </summary>
        private bool showWizard = true;
        private bool closingAndSavingOptions = false;
        private bool loadXMLFromLocalCache = false;
        /// <summary>
        /// Each flag lets its QueryChannel balloon show only once, since nothing shown here sets it
        /// back to false.
        /// </summary>
        private bool twoDayOnlyInDBNotifyWasShown = false;
        private bool oneDayOnlyInDBNotifyWasShown = false;
        /// <summary>
        /// Empty table with the columns of the programs table, made with Clone in ZZEPGStartUp.
        /// </summary>
        private DataTable reminderWantedItems;
        private Stopwatch sw_load = new Stopwatch();
        private MemoryStream update_tvfilmsFile;
        private MemoryStream update_tvradiochannelsFile;
        private MemoryStream update_tvradioguideFile;

        private string currentChannelGroup = "";
        private List<DataRow> channelsToUseInCurrent = new List<DataRow>();
        private const int c_channelMenuSplitterPosition = 20;
        private bool Tweening_channelButton = false;
        private bool currentProgramAvailable = false;
        private int currentProgramRemainingMinutes = 0;
        private bool channelGroupChooserMenuVisible = false;
        private string infoPictureBoxContentPath = null;
        private string infoNotWrapped = "";
        private System.Collections.ArrayList infoWrapped = new System.Collections.ArrayList();
        private int infoWrappedVisibleLine = 0;

        private Point beforeLinkPosition;
        private int beforeLinkWidth;
        private Point beforeMinimizePosition;
        private int beforeMinimizeWidth;
        private bool TVProgramAlwaysOnTop = false;
        private bool TVProgramAlwaysOnTopCheckedAfterLink = false;
        private Int32 hwndForegroundWindowBefore = 0;
        private bool shouldQuitTVProgramAfterRecording = false;
        private DateTime AfterRecordingTimerStartedAt;

        /// <summary>
        /// System.Threading timers call back on thread-pool threads, not on the UI thread. Keeping
        /// them in fields holds a reference to them for as long as the form lives.
        /// </summary>
        private System.Threading.Timer syncer;
        private System.Threading.Timer recordingTimer;
        private System.Threading.Timer recommendsTimer;

        #endregion

        /// <summary>
        /// The DataSet and its schema are built before InitializeComponent, and the profile values
        /// are read after it, because some of those values go straight into designer controls such
        /// as toggleAlwaysOnTop.
        /// </summary>
        public zzEPGMainForm()
        {
            // The tables of the whole program share this one DataSet; its schema comes from the
            // Data folder before any control or window can reach it.
            EPGdataSet = new DataSet();
            EPGdataSet.ReadXmlSchema(zzEPGdirectory + "\\Data\\EPGDataSet.xsd");
            EPGDataSetCONN = EPGdataSet;

            InitializeComponent();
            myTuner = new TVProgram();

            // Settings written by the options window (and the wizard) come back here.
            AMS.Profile.Xml p = Program.profile;
            // Every key is read with the field's current value, as text, as its default, so a
            // missing key keeps the value the field already had. bool.Parse and int.Parse throw on
            // text that is not a valid bool or integer, for example a hand-edited "yes".
            notifierShowBefore5min = bool.Parse(p.GetValue("main", "notifierShowBefore5min", notifierShowBefore5min.ToString()));
            notifierShowBefore15min = bool.Parse(p.GetValue("main", "notifierShowBefore15min", notifierShowBefore15min.ToString()));
            notifierShowBefore30min = bool.Parse(p.GetValue("main", "notifierShowBefore30min", notifierShowBefore30min.ToString()));
            notifierShowBefore1hour = bool.Parse(p.GetValue("main", "notifierShowBefore1hour", notifierShowBefore1hour.ToString()));
            notifierShowBefore3hour = bool.Parse(p.GetValue("main", "notifierShowBefore3hour", notifierShowBefore3hour.ToString()));
            notifierShowBefore6hour = bool.Parse(p.GetValue("main", "notifierShowBefore6hour", notifierShowBefore6hour.ToString()));
            notifierShowBefore1day = bool.Parse(p.GetValue("main", "notifierShowBefore1day", notifierShowBefore1day.ToString()));
            notifierShowBefore2day = bool.Parse(p.GetValue("main", "notifierShowBefore2day", notifierShowBefore2day.ToString()));
            notifierShowBefore3day = bool.Parse(p.GetValue("main", "notifierShowBefore3day", notifierShowBefore3day.ToString()));
            notifierUseSound = bool.Parse(p.GetValue("main", "notifierUseSound", notifierUseSound.ToString()));
            syncFavorites = bool.Parse(p.GetValue("main", "syncFavorites", syncFavorites.ToString()));
            showNotifiersForRunningPrograms = bool.Parse(p.GetValue("main", "showNotifiersForRunningPrograms", showNotifiersForRunningPrograms.ToString()));
            useHotkeys = bool.Parse(p.GetValue("main", "useHotkeys", useHotkeys.ToString()));
            currentTVWindowShowIcons = bool.Parse(p.GetValue("main", "CurrentTVWindowShowIcons", currentTVWindowShowIcons.ToString()));
            automaticProgramUpdateCheck = bool.Parse(p.GetValue("main", "automaticProgramUpdateCheck", automaticProgramUpdateCheck.ToString()));
            AfterRecordingTimerIntervalUsed = bool.Parse(p.GetValue("main", "AfterRecordingTimerIntervalUsed", AfterRecordingTimerIntervalUsed.ToString()));
            // Integer settings follow the same rule: the field's current value is the default, and
            // text that isn't a whole number makes int.Parse throw.
            recommendThreshold = int.Parse(p.GetValue("main", "recommendThreshold", recommendThreshold.ToString()));
            c_minutesToLeaveBeforeAfterRecording = int.Parse(p.GetValue("main", "minutesToLeaveBeforeAfterRecording", c_minutesToLeaveBeforeAfterRecording.ToString()));
            notifierBehaviorWhenFullScreenAppExists = int.Parse(p.GetValue("main", "notifierBehaviorWhenFullScreenAppExists", notifierBehaviorWhenFullScreenAppExists.ToString()));
            AfterRecordingBehavior = int.Parse(p.GetValue("main", "AfterRecordingBehavior", AfterRecordingBehavior.ToString()));
            // The enum is stored as its number: the default is the current value cast to int, and
            // the parsed number is cast back. A number with no matching member still yields an
            // enum value, just one without a name.
            trayIconDoubleClick = (zzEPGviews)int.Parse(p.GetValue("main", "trayIconDoubleClick", ((int)trayIconDoubleClick).ToString()));
            // Both times are written and read with Program.myCI, so the text round-trips. When
            // TryParse fails it still overwrites the field, with DateTime.MinValue, instead of
            // keeping the previous value.
            DateTime.TryParse(p.GetValue("main", "AfterRecordingTime1", AfterRecordingTime1.ToString(Program.myCI)), Program.myCI, System.Globalization.DateTimeStyles.None, out AfterRecordingTime1);
            DateTime.TryParse(p.GetValue("main", "AfterRecordingTime2", AfterRecordingTime2.ToString(Program.myCI)), Program.myCI, System.Globalization.DateTimeStyles.None, out AfterRecordingTime2);
            userNickName = p.GetValue("main", "userNickName", userNickName);
            userHash = p.GetValue("main", "userHash", userHash);
            // Kept as a double; a missing key parses "0".
            succesfullProgramUpdatesCount = double.Parse(p.GetValue("main", "SuccessfullProgramUpdatesCount", "0"));
            showWizard = bool.Parse(p.GetValue("main", "showWizard", "True"));
            // These settings sit in the WatermarkPanel section and go into static fields of
            // WatermarkForm, so they are set before any watermark window is created.
            WatermarkForm.favoritesToFind = int.Parse(p.GetValue("WatermarkPanel", "favoritesToFind", WatermarkForm.favoritesToFind.ToString()));
            WatermarkForm.customTickerChangeDelay = int.Parse(p.GetValue("WatermarkPanel", "customTickerChangeDelay", WatermarkForm.customTickerChangeDelay.ToString()));
            WatermarkForm.onlyUniqueFavs = bool.Parse(p.GetValue("WatermarkPanel", "onlyUniqueFavs", WatermarkForm.onlyUniqueFavs.ToString()));
            WatermarkForm.noFading = bool.Parse(p.GetValue("WatermarkPanel", "noFading", WatermarkForm.noFading.ToString()));
            // Only the checkbox is restored here, with "False" as default; saveAlwaysOnTopState
            // writes this.TopMost under the same key.
            toggleAlwaysOnTop.Checked = bool.Parse(p.GetValue("main", "alwaysOnTop", "False"));

            // The listings' first and last start times are kept beside EPG.xml by UpdatePrograms.
            AMS.Profile.Xml epgUpdateProfile = new AMS.Profile.Xml(zzEPGdirectory + "\\Data\\EPGUpdate.xml");
            // An empty default can't be parsed, so a missing key leaves DateTime.MinValue in the
            // field.
            DateTime.TryParse(epgUpdateProfile.GetValue("main", "FirstProgramInDB", ""), Program.myCI, System.Globalization.DateTimeStyles.None, out FirstProgramInDB);
            DateTime.TryParse(epgUpdateProfile.GetValue("main", "LastProgramInDB", ""), Program.myCI, System.Globalization.DateTimeStyles.None, out LastProgramInDB);

            // The window comes back where Form1_FormClosing left it.
            string lastLeft = p.GetValue("main", "LastPositionLeft", "");
            string lastTop = p.GetValue("main", "LastPositionTop", "");
            // Both coordinates must be present. Otherwise the window goes to the bottom-right
            // corner of the primary screen's working area: a working area ending at x 1920, y 1040
            // and a 300 by 200 window give the location (1620, 840).
            if (lastLeft != "" && lastTop != "")
            {
                this.Location = new Point(int.Parse(lastLeft), int.Parse(lastTop));
            }
            else
            {
                this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - this.Width, Screen.PrimaryScreen.WorkingArea.Bottom - this.Height);
            }
            // Width is restored after Location, so the corner placement above uses the designer
            // width; height is not stored.
            this.Width = int.Parse(p.GetValue("main", "LastWidth", this.Width.ToString()));
            // The "before" snapshots start from the restored place and width, so they already hold
            // a real position before the window is first minimized or linked.
            beforeMinimizePosition = beforeLinkPosition = this.Location;
            beforeMinimizeWidth = beforeLinkWidth = this.Width;

            // The drop-down's menu comes from placeHolder; its Opened and Closed events are routed
            // to this form's channelGroupChooser handlers.
            channelGroupDropDown.KryptonContextMenu = placeHolder.GetChannelGroupMenu();
            channelGroupDropDown.KryptonContextMenu.Opened += new EventHandler(channelGroupChooser_Opened);
            channelGroupDropDown.KryptonContextMenu.Closed += new ToolStripDropDownClosedEventHandler(channelGroupChooser_Closed);

            // The first argument of this start is served like one passed on by a later start.
            string[] args = Environment.GetCommandLineArgs();
            // Index 0 of GetCommandLineArgs is the program path, so args[1] is the first real
            // argument; any further arguments are ignored.
            if (args.Length > 1) requestFromCommandline = args[1];

            Application.Idle += new EventHandler(Application_Idle);
            // Application.Idle is static: a disposed window must not be served any more.
            this.Disposed += delegate { Application.Idle -= new EventHandler(Application_Idle); };
            // recordingTimer_Checker first runs 10 seconds after construction and then every
            // second. recommendsFetch first runs after 3,600,000 ms, one hour, and hourly after
            // that.
            recordingTimer = new System.Threading.Timer(new System.Threading.TimerCallback(recordingTimer_Checker), null, 10000, 1000);
            recommendsTimer = new System.Threading.Timer(new System.Threading.TimerCallback(recommendsFetch), null, 3600000, 3600000);
        }

        /// <summary>
        /// A scheduled recording start ("schedulerStartUp", the argument of aboutForm's tasks)
        /// reloads the listings, so the favourite due soon is recorded; any other argument brings
        /// the main window forward.
        /// </summary>
        private void HandleArgument(string argument)
        {
            // The forced refresh makes QueryChannel take its timer-triggered path, which means a
            // ProgramsLoader run (or the first file load) rather than UpdateCurrentProgramInfo
            // alone. The channel passed is the one shown in infoChannelLabel.
            if (argument == "schedulerStartUp")
            {
                forceCurrentAndNextRefresh = true;
                QueryChannel(this, infoChannelLabel.Text, false);
            }
            else
            {
                // Every argument other than the scheduler's, including any text at all, only
                // brings the main window back.
                restoreFromTray();
            }
        }

        private void saveAlwaysOnTopState()
        {
            // TopMost is written as "True" or "False", the text bool.Parse accepts when the
            // constructor reads alwaysOnTop back into the checkbox.
            Config.AddJob("main", "alwaysOnTop", this.TopMost.ToString(), true);
        }

        #region Methods

        /// <summary>
        /// Main Windows Form loading.
        /// </summary>
        /// <param name="startupMode">zzEPG indítási mód: Windows Indításkor, vagy kézi elindításkor.</param>
        private void ZZEPGStartUp(byte startupMode)
        {
            // Points the static alias at this instance's DataSet again, so every table loaded
            // below is the one other classes see.
            EPGDataSetCONN = EPGdataSet;

            // Only mode 0 does work; mode 1 and any other value return without loading anything.
            if (startupMode == 1)
            {
            }
            else if (startupMode == 0)
            {
                // Each saved table is optional: if its file is missing, the table keeps what it
                // holds, which on the first start is nothing. ReadXml adds rows to those already
                // in the table, so Clear comes first. BeginLoadData and EndLoadData suspend
                // notifications and index upkeep during the read.
                if (File.Exists(zzEPGdirectory + @"\Data\channels.xml"))
                {
                    EPGdataSet.Tables["channels"].BeginLoadData();
                    EPGdataSet.Tables["channels"].Clear();
                    EPGdataSet.Tables["channels"].ReadXml(zzEPGdirectory + @"\Data\channels.xml");
                    EPGdataSet.Tables["channels"].EndLoadData();
                }
                // The channel group seeding below walks this sorted view, so channels enter each
                // default group in alphabetical order.
                EPGdataSet.Tables["channels"].DefaultView.Sort = "[name] asc";

                if (File.Exists(zzEPGdirectory + @"\Data\filters.xml"))
                {
                    // Constraints are off while one table is read, so its rows aren't checked
                    // against the other tables halfway through a load. Setting EnforceConstraints
                    // back to true re-checks the whole DataSet and throws ConstraintException if
                    // any row breaks a rule. AcceptChanges then marks the loaded rows Unchanged,
                    // so only later edits are tracked.
                    EPGDataSetCONN.EnforceConstraints = false;
                    EPGDataSetCONN.Tables["filters"].BeginLoadData();
                    EPGDataSetCONN.Tables["filters"].Clear();
                    EPGDataSetCONN.Tables["filters"].ReadXml(zzEPGdirectory + @"\Data\filters.xml");
                    EPGDataSetCONN.Tables["filters"].AcceptChanges();
                    EPGDataSetCONN.Tables["filters"].EndLoadData();
                    EPGDataSetCONN.EnforceConstraints = true;
                }

                // Same load pattern as filters: constraints off, clear, read, accept, constraints
                // back on.
                if (File.Exists(zzEPGdirectory + @"\Data\channelGroups.xml"))
                {
                    EPGDataSetCONN.EnforceConstraints = false;
                    EPGDataSetCONN.Tables["channelGroups"].BeginLoadData();
                    EPGDataSetCONN.Tables["channelGroups"].Clear();
                    EPGDataSetCONN.Tables["channelGroups"].ReadXml(zzEPGdirectory + @"\Data\channelGroups.xml");
                    EPGDataSetCONN.Tables["channelGroups"].AcceptChanges();
                    EPGDataSetCONN.Tables["channelGroups"].EndLoadData();
                    EPGDataSetCONN.EnforceConstraints = true;
                }

                if (File.Exists(zzEPGdirectory + @"\Data\programFilters.xml"))
                {
                    EPGDataSetCONN.EnforceConstraints = false;
                    EPGDataSetCONN.Tables["programFilters"].BeginLoadData();
                    EPGDataSetCONN.Tables["programFilters"].Clear();
                    EPGDataSetCONN.Tables["programFilters"].ReadXml(zzEPGdirectory + @"\Data\programFilters.xml");
                    EPGDataSetCONN.Tables["programFilters"].AcceptChanges();
                    EPGDataSetCONN.Tables["programFilters"].EndLoadData();
                    EPGDataSetCONN.EnforceConstraints = true;
                }
                
                // promotedProgs comes from LocalCache rather than Data but is loaded the same way.
                if (File.Exists(zzEPGdirectory + @"\LocalCache\promotedProgs.xml"))
                {
                    EPGDataSetCONN.EnforceConstraints = false;
                    EPGDataSetCONN.Tables["promotedProgs"].BeginLoadData();
                    EPGDataSetCONN.Tables["promotedProgs"].Clear();
                    EPGDataSetCONN.Tables["promotedProgs"].ReadXml(zzEPGdirectory + @"\LocalCache\promotedProgs.xml");
                    EPGDataSetCONN.Tables["promotedProgs"].AcceptChanges();
                    EPGDataSetCONN.Tables["promotedProgs"].EndLoadData();
                    EPGDataSetCONN.EnforceConstraints = true;
                }

                

                // The cache file name holds today's date (yyMMdd) and EPG.xml's last write time to
                // the second (yyMMddHHmmss). A new day or a rewritten EPG.xml therefore gives a
                // different name, and the older cache file is no longer found.
                DateTime epgXMLmodified = File.GetLastWriteTime(zzEPGdirectory + @"\Data\EPG.xml");
                string othersFavProgsPath = zzEPGdirectory + @"\LocalCache\othersFavProgs_R[" + DateTime.Now.ToString("yyMMdd") +
                                            @"]E[" + epgXMLmodified.ToString("yyMMddHHmmss") + @"].xml";
                // With no cache file for today and this EPG.xml, recommendedProgs keeps whatever
                // rows it already holds.
                if (File.Exists(othersFavProgsPath))
                {
                    // Existing rows are cleared before the read so the cached list replaces them
                    // instead of being added to them.
                    EPGDataSetCONN.Tables["recommendedProgs"].Rows.Clear();
                    EPGDataSetCONN.Tables["recommendedProgs"].BeginLoadData();
                    EPGDataSetCONN.Tables["recommendedProgs"].ReadXml(othersFavProgsPath);
                    EPGDataSetCONN.Tables["recommendedProgs"].EndLoadData();
                }




                // Default groups are built only when no group rows were loaded. A user who empties
                // every group therefore gets the defaults again at the next start.
                if (EPGDataSetCONN.Tables["channelGroups"].Rows.Count == 0)
                {                
                    //eltároljuk az alap csatornacsoportokat
                    this.EPGdataSet.Tables["channels"].DefaultView.Sort = "[name] asc";

                    // Each channel is tested on its own flags; DBNull counts as false in every
                    // test, so a channel with no flag values joins no group.
                    for (int i = 0; i < EPGDataSetCONN.Tables["channels"].DefaultView.Count; i++)
                    {
                        if (EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"] != System.DBNull.Value && (bool) EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"])
                        {
                            // Select counts the rows already in the group, and that count becomes
                            // the new row's orderNumber. For channels A, B and C, all visible in
                            // the TV guide, the group gets A at 0, B at 1 and C at 2.
                            DataRow[] rowsToReorder =
                                EPGDataSetCONN.Tables["channelGroups"].Select("[groupName] = 'Műsorújság'", "[orderNumber] asc");

                            DataRow NewChannelGroupRow = EPGDataSetCONN.Tables["channelGroups"].NewRow();
                            NewChannelGroupRow["channelName"] = EPGDataSetCONN.Tables["channels"].DefaultView[i]["name"];
                            NewChannelGroupRow["groupName"] = "Műsorújság";
                            NewChannelGroupRow["orderNumber"] = rowsToReorder.Length;
                            EPGDataSetCONN.Tables["channelGroups"].Rows.Add(NewChannelGroupRow);
                        }

                        // The same visibleInTVGuide test repeats for a second and a third group,
                        // so such a channel joins three groups. "favorite" and
                        // "visibleInProgramWatcher" each add the channel to one group.
                        if (EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"] != System.DBNull.Value && (bool)EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"])
                        {
                            DataRow[] rowsToReorder =
                                EPGDataSetCONN.Tables["channelGroups"].Select("[groupName] = 'Csatornafigyelő'", "[orderNumber] asc");

                            DataRow NewChannelGroupRow = EPGDataSetCONN.Tables["channelGroups"].NewRow();
                            NewChannelGroupRow["channelName"] = EPGDataSetCONN.Tables["channels"].DefaultView[i]["name"];
                            NewChannelGroupRow["groupName"] = "Csatornafigyelő";
                            NewChannelGroupRow["orderNumber"] = rowsToReorder.Length;
                            EPGDataSetCONN.Tables["channelGroups"].Rows.Add(NewChannelGroupRow);
                        }

                        if (EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"] != System.DBNull.Value && (bool)EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInTVGuide"])
                        {
                            DataRow[] rowsToReorder =
                                EPGDataSetCONN.Tables["channelGroups"].Select("[groupName] = 'Műsoroló'", "[orderNumber] asc");

                            DataRow NewChannelGroupRow = EPGDataSetCONN.Tables["channelGroups"].NewRow();
                            NewChannelGroupRow["channelName"] = EPGDataSetCONN.Tables["channels"].DefaultView[i]["name"];
                            NewChannelGroupRow["groupName"] = "Műsoroló";
                            NewChannelGroupRow["orderNumber"] = rowsToReorder.Length;
                            EPGDataSetCONN.Tables["channelGroups"].Rows.Add(NewChannelGroupRow);
                        }

                        if (EPGDataSetCONN.Tables["channels"].DefaultView[i]["favorite"] != System.DBNull.Value && (bool)EPGDataSetCONN.Tables["channels"].DefaultView[i]["favorite"])
                        {
                            DataRow[] rowsToReorder =
                                EPGDataSetCONN.Tables["channelGroups"].Select("[groupName] = 'Kedvencek'", "[orderNumber] asc");

                            DataRow NewChannelGroupRow = EPGDataSetCONN.Tables["channelGroups"].NewRow();
                            NewChannelGroupRow["channelName"] = EPGDataSetCONN.Tables["channels"].DefaultView[i]["name"];
                            NewChannelGroupRow["groupName"] = "Kedvencek";
                            NewChannelGroupRow["orderNumber"] = rowsToReorder.Length;
                            EPGDataSetCONN.Tables["channelGroups"].Rows.Add(NewChannelGroupRow);
                        }

                        if (EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInProgramWatcher"] != System.DBNull.Value && (bool)EPGDataSetCONN.Tables["channels"].DefaultView[i]["visibleInProgramWatcher"])
                        {
                            DataRow[] rowsToReorder =
                                EPGDataSetCONN.Tables["channelGroups"].Select("[groupName] = 'Műsorfigyelő'", "[orderNumber] asc");

                            DataRow NewChannelGroupRow = EPGDataSetCONN.Tables["channelGroups"].NewRow();
                            NewChannelGroupRow["channelName"] = EPGDataSetCONN.Tables["channels"].DefaultView[i]["name"];
                            NewChannelGroupRow["groupName"] = "Műsorfigyelő";
                            NewChannelGroupRow["orderNumber"] = rowsToReorder.Length;
                            EPGDataSetCONN.Tables["channelGroups"].Rows.Add(NewChannelGroupRow);
                        }
                    }
                    // Writing the file means the next start reads the groups from it and skips
                    // this seeding.
                    EPGDataSetCONN.Tables["channelGroups"].WriteXml(zzEPGdirectory + @"\Data\channelGroups.xml");
                }

                // When programFilters is empty, each row of the filters table is turned into one
                // rule string. Each of seven columns (title1, title2, info1, info2, info3,
                // channel1, channel2) that holds text becomes an item "field·operator·values", and
                // the items are joined with "¬".
                if (EPGDataSetCONN.Tables["programFilters"].Rows.Count == 0)
                {
                    for (int i = 0; i < EPGDataSetCONN.Tables["filters"].Rows.Count; i++)
                    {
                        List<string> filterItems = new List<string>();
                        string filterItem = "";
                        // Title columns get the field "name". The operator is "contains" when the
                        // text has a "*" anywhere and "is" otherwise. With the matching inverse
                        // column set, these become "notcontains" and "isnot".
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["title1"] != System.DBNull.Value && (string) EPGDataSetCONN.Tables["filters"].Rows[i]["title1"] != "")
                        {
                            filterItem += "name·";
                            // The inverse column is cast to bool without a DBNull check, so it
                            // must hold a value whenever its text column is filled.
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseTitle1"])
                            {
                                if (((string) EPGDataSetCONN.Tables["filters"].Rows[i]["title1"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["title1"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }

                            // Values are separated by ";" in the old column and by "¸" in the
                            // rule. Outer "¸" are trimmed and every "*" is dropped: "*news*;sport"
                            // becomes "news¸sport", giving "name·contains·news¸sport".
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["title1"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        // An empty column yields no item, so no empty entry is joined into the
                        // rule.
                        if(filterItem != "") filterItems.Add(filterItem);

                        // title2 goes through the same steps with its own inverse column.
                        filterItem = "";
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["title2"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["title2"] != "")
                        {
                            filterItem += "name·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseTitle2"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["title2"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["title2"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["title2"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        // Info columns give items with the field "info"; the operator and value
                        // steps match those of the titles.
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["info1"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["info1"] != "")
                        {
                            filterItem += "info·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseInfo1"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info1"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info1"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info1"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["info2"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["info2"] != "")
                        {
                            filterItem += "info·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseInfo2"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info2"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info2"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info2"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["info3"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["info3"] != "")
                        {
                            filterItem += "info·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseInfo3"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info3"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info3"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["info3"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        // Channel columns give items with the field "channel". For example, "X"
                        // with inverseChannel1 set becomes "channel·isnot·X".
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["channel1"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel1"] != "")
                        {
                            filterItem += "channel·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseChannel1"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel1"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel1"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel1"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["channel2"] != System.DBNull.Value && (string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel2"] != "")
                        {
                            filterItem += "channel·";
                            if (!(bool)EPGDataSetCONN.Tables["filters"].Rows[i]["inverseChannel2"])
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel2"]).Contains("*"))
                                {
                                    filterItem += "contains·";
                                }
                                else
                                {
                                    filterItem += "is·";
                                }
                            }
                            else
                            {
                                if (((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel2"]).Contains("*"))
                                {
                                    filterItem += "notcontains·";
                                }
                                else
                                {
                                    filterItem += "isnot·";
                                }
                            }
                            string notSemiColonedValues = ((string)EPGDataSetCONN.Tables["filters"].Rows[i]["channel2"]).Replace(";", "¸");
                            notSemiColonedValues = notSemiColonedValues.Trim('¸');
                            notSemiColonedValues = notSemiColonedValues.Replace("*", "");
                            filterItem += notSemiColonedValues;
                        }
                        if (filterItem != "") filterItems.Add(filterItem);

                        filterItem = "";
                        // Items are joined with "¬" and no trailing separator: the two examples
                        // above give "name·contains·news¸sport¬channel·isnot·X".
                        string resultFilter = "";
                        for (int i1 = 0; i1 < filterItems.Count; i1++)
                        {
                            resultFilter += filterItems[i1];
                            if (i1 < filterItems.Count - 1) resultFilter += "¬";
                        }

                        string resultFilterEffect = "";
                        // The effect string holds two "¬"-terminated parts: the rating, or "#" if
                        // it is DBNull, then the icon path, or "#" if it is empty. A rating of 3
                        // with no icon gives "3¬#¬".
                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["rating"] == System.DBNull.Value ||
                            (byte) EPGDataSetCONN.Tables["filters"].Rows[i]["rating"] < 0)
                        {
                            resultFilterEffect += "#¬";
                        }
                        else
                        {
                            resultFilterEffect += ((byte) EPGDataSetCONN.Tables["filters"].Rows[i]["rating"]).ToString() + "¬";
                        }

                        if (EPGDataSetCONN.Tables["filters"].Rows[i]["iconPath"] == System.DBNull.Value ||
                            (string)EPGDataSetCONN.Tables["filters"].Rows[i]["iconPath"] == string.Empty)
                        {
                            resultFilterEffect += "#¬";
                        }
                        else
                        {
                            resultFilterEffect += (string)EPGDataSetCONN.Tables["filters"].Rows[i]["iconPath"] + "¬";
                        }

                        // Rows with none of the seven columns filled give an empty rule and add
                        // nothing. The old name is copied into Name as it stands.
                        if (resultFilter != "")
                        {
                            DataRow NewprogramFilterRow = EPGDataSetCONN.Tables["programFilters"].NewRow();
                            NewprogramFilterRow["Name"] = EPGDataSetCONN.Tables["filters"].Rows[i]["name"];
                            NewprogramFilterRow["Rule"] = resultFilter;
                            NewprogramFilterRow["Effect"] = resultFilterEffect;
                            EPGDataSetCONN.Tables["programFilters"].Rows.Add(NewprogramFilterRow);
                        }
                    }
                    // Saved so later starts load the converted rules and skip this conversion.
                    EPGDataSetCONN.Tables["programFilters"].WriteXml(zzEPGdirectory + @"\Data\programFilters.xml");
                }

                // Filters.LoadFilterCache runs only after programFilters has been loaded or built
                // above.
                Filters.LoadFilterCache();

                this.reminderWantedItems = EPGDataSetCONN.Tables["programs"].Clone();

                // The query timer starts before the first query. refreshTime then drops the
                // seconds, so 14:37:52 becomes 14:37:00.
                this.mainQueryTimer.Enabled = true;

                // set startup refreshTime value to minute
                refreshTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute,0);

                changeChannelPrev();
                // Because firstTimeQuery is still true and the call is timer-triggered, this first
                // query loads through LoadCurrentNextFavFromFile; the empty channel name is passed
                // as the selection.
                QueryChannel(this, "", true);
                // Hotkeys are registered only when the option is on.
                if (useHotkeys) RegisterKeys();

                // The Graphics object is needed only to read the horizontal DPI and is disposed at
                // once; 96 is the Windows default, and any other value leads to the prompt.
                Graphics formGraphics = this.CreateGraphics();
                float dpiX = formGraphics.DpiX;
                formGraphics.Dispose();
                if (dpiX != 96f)
                {
                    DialogResult res =
                        MessageBox.Show(
                            "A zzEPG Normál (96) DPI felbontáshoz lett optimalizálva. A(z) " + dpiX.ToString() +
                            " DPI jelenleg nem támogatott. Ezt a beállítást a Képernyő beállításainál tudod megváltoztatni." +
                            Environment.NewLine + Environment.NewLine +
                            "Megpróbálod így is elindítani a programot?",
                            "Nem támogatott DPI",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk);
                    // Application.Exit only posts the close request, so the rest of this method
                    // is left here.
                    if (res == DialogResult.No)
                    {
                        //close this instance of zzEPG
                        Application.Exit();
                        return;
                    }
                }
                

                // Tracks whether any window will be visible after startup. The main window counts
                // unless it was minimized at last exit, and the watermark window never counts.
                bool atLeastOneWindowShown = false;
                if (bool.Parse(Program.profile.GetValue("main", "LastStateMinimized", "False")))
                {
                    // Starting minimized hides the window as well as minimizing it, so it shows no
                    // form on screen.
                    this.Visible = false;
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    atLeastOneWindowShown = true;   
                }

                // Opacity takes values from 0 to 1, so 100 leaves the window fully opaque.
                this.Opacity = 100;
                this.Show();

                //set opened windows
                if (bool.Parse(Program.profile.GetValue("WatermarkPanel", "visibleAtStartUp", "False"))) ToggleWatermarkWindow();
                if (bool.Parse(Program.profile.GetValue("currentProgramsPanel", "visibleAtStartUp", "False")))
                {
                    ToggleCurrentProgramsWindow();
                    atLeastOneWindowShown = true;
                }
                if (bool.Parse(Program.profile.GetValue("tvGuidePanel", "visibleAtStartUp", "False")))
                {
                    ToggleEPGWindow();
                    atLeastOneWindowShown = true;
                }
                if (bool.Parse(Program.profile.GetValue("programLinePanel", "visibleAtStartUp", "False")))
                {
                    ToggleProgramLineWindow();
                    atLeastOneWindowShown = true;
                }
                // The quick start window opens only when the wizard isn't pending; its profile
                // default is "True".
                if (!showWizard && bool.Parse(Program.profile.GetValue("quickStartWindow", "visibleAtStartUp", "True")))
                {
                    ToggleQuickStartWindow();
                    atLeastOneWindowShown = true;
                }
                // Set only when no window became visible and no wizard will open.
                if (!atLeastOneWindowShown && !showWizard)
                {
                    requestBalloonIfNoWindowVisible = true;
                }

                // NewRow gives a detached row with the programs columns, so the menu has a program
                // row to read before any program is picked.
                placeHolder.programMenuSenderProgram = EPGDataSetCONN.Tables["programs"].NewRow();

                //update check
                if (automaticProgramUpdateCheck)
                {
                    // A check runs whenever the stored text differs from the current year, "-" and
                    // the two-digit week from Utils.WeekNumber (week 5 gives "-05"). If that key
                    // is kept up to date, this means at most one automatic check per week.
                    string lastUpdateCheck =
                        Program.profile.GetValue("main", "lastSuccessfullUpdateChecksWeek2", "1979-06");
                    if (lastUpdateCheck !=
                        DateTime.Now.Year.ToString() + "-" + Utils.WeekNumber(DateTime.Now).ToString("00"))
                    {
                        ProgramUpdateChecker updateChecker = new ProgramUpdateChecker();
                        updateChecker.showNoNewVersionWindow = false;
                        updateChecker.handleExceptions = false;
                        // BeginInvoke runs DoUpdateCheck on a thread-pool thread, so startup
                        // continues without waiting for the check.
                        MethodInvoker delegateInstance = updateChecker.DoUpdateCheck;
                        delegateInstance.BeginInvoke(null, null);
                    }
                }
                if (!showWizard)
                {
                    // Listings whose first day is after today, or whose last day is before today,
                    // lead to a prompt; answering Yes calls downloadAndUpdateTVPrograms. A
                    // LastProgramInDB left at DateTime.MinValue always takes the second branch.
                    if (DateTime.Now.Date < FirstProgramInDB.Date)
                    {
                        DialogResult res =
                            MessageBox.Show(
                                "A programban található tévéműsorok túl újnak tűnnek. (A műsorok dátuma: " +
                                FirstProgramInDB.Date.ToShortDateString() + " - " + LastProgramInDB.Date.ToShortDateString() + ")" +
                                Environment.NewLine +
                                Environment.NewLine +
                                "Ezt okozhatja pontatlan rendszeróra vagy sérült adatbázis is. Megpróbálod frissíteni a műsoradatbázist az Internetről?",
                                "Túl új műsoradatbázis",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Asterisk);
                        if (res == DialogResult.Yes)
                        {
                            downloadAndUpdateTVPrograms();
                        }
                    }
                    else if (LastProgramInDB.Date < DateTime.Now.Date)
                    {
                        // Same prompt as above, this time for listings that have already ended
                        // before today.
                        DialogResult res =
                            MessageBox.Show(
                                "A programban található tévéműsorok már régiek. (Az utolsó műsor dátuma: " +
                                LastProgramInDB.Date.ToShortDateString() + ")" +
                                Environment.NewLine +
                                Environment.NewLine +
                                "Szeretnéd most frissíteni a tévéműsorokat? (Ha Igen-t nyomsz, akkor a program letölti az Internetről a friss műsorokat.)",
                                "A műsoradatbázis régi",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Asterisk);
                        if (res == DialogResult.Yes)
                        {
                            downloadAndUpdateTVPrograms();
                        }
                    }
                }
                else if (!wizardVisible)
                {
                    // The wizard opens only if wizardVisible isn't already set, so a second
                    // startup pass doesn't open a second one.
                    Wizard wiz = new Wizard();
                    wiz.Show();
                    wizardVisible = true;
                }

                // Favourite syncing with an empty userHash shows a notice, then opens aboutForm on
                // the general settings page, or brings an existing one forward.
                if (syncFavorites && userHash == "")
                {
                    MessageBox.Show("Kérlek állítsd be a becenevedet és a jelszavadat a következő ablak tetején, hogy senki ne ajánlhasson a nevedben műsort, de mindenki tudja, hogy tőled kapta a jó néznivaló tippjét!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (!optionsWindowExists)
                    {
                        // The page flags are set before aboutForm is created, so the new window
                        // sees them.
                        changeToSchedulerPage = false;
                        changeToChannelSettingsPage = false;
                        changeToGeneralSettingsPage = true;

                        aboutBox = new aboutForm();
                        aboutBox.Show();
                        optionsWindowExists = true;
                    }
                    else
                    {
                        aboutBox.BringToFront();
                    }
                }

                // The IsBusy check keeps a second fetch from being started while one is still
                // running.
                if (!recommendsFetcher.IsBusy)
                {
                    recommendsFetcher.RunWorkerAsync();
                }

                
            }
        }

        /// <summary>
        /// Puts the backup listings back and restarts the program. The restart has no arguments, so
        /// it starts like a manual launch.
        /// </summary>
        private void RevertToTheLastUpdatedDatabase()
        {
            if (File.Exists(zzEPGdirectory + "\\Data\\EPG.old"))
            {
                // File.Move throws IOException if EPG.xml still exists, so the current file must
                // be gone before this runs. Without EPG.old, the program restarts with whatever
                // listings are there.
                File.Move(zzEPGdirectory + "\\Data\\EPG.old", zzEPGdirectory + "\\Data\\EPG.xml");
            }

            // allowQuiting is set before Close, so the closing code sees it; the new process
            // starts only after Close returns.
            allowQuiting = true;
            this.Close();
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo
                                    {
                                        FileName = Application.ExecutablePath,
                                        WorkingDirectory =
                                            Application.StartupPath,
                                        Arguments = ""
                                    };

            process.Start();
        }

        /// <summary>
        /// Main Windows program table query.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="channelSelection">Channel name that needs to be queried. If it is empty, the every channel has to be queried</param>
        /// <param name="timerTriggered">If the query was called because of the main timer</param>
        private void QueryChannel(object sender, string channelSelection,bool timerTriggered)
        {
            // Each notice shows once per run and only when the days left fall strictly between the
            // bounds. With 36 hours of listings left (1.5 days) the first balloon shows; exactly
            // 2.0 or 1.0 days matches neither branch. If less than a day is left at the first
            // call, only the second notice can appear.
            if (!twoDayOnlyInDBNotifyWasShown &&
                LastProgramInDB.Subtract(refreshTime).TotalDays < 2 &&
                LastProgramInDB.Subtract(refreshTime).TotalDays > 1)
            {
                twoDayOnlyInDBNotifyWasShown = true;
                zzEPGnotifyIcon.ShowBalloonTip(4000, "Ajánlott a tv műsorok frissítése", "A zzEPG-ből már csak kb. 2 nap tv műsora érhető el.", ToolTipIcon.Info);
            }
            else if (!oneDayOnlyInDBNotifyWasShown &&
               LastProgramInDB.Subtract(refreshTime).TotalDays < 1 &&
               LastProgramInDB.Subtract(refreshTime).TotalDays > 0)
            {
                // This branch is an else-if, so in one call at most one of the two notices is
                // shown.
                oneDayOnlyInDBNotifyWasShown = true;
                zzEPGnotifyIcon.ShowBalloonTip(5000, "Ajánlott a tv műsorok frissítése", "A zzEPG-ből már csak kb. 1 nap tv műsora érhető el.", ToolTipIcon.Info);
            }

            Stopwatch interwallTimer = new Stopwatch();
            interwallTimer.Start();

            TimeSpan waitUntilSelectTimeSpan = TimeSpan.Zero;
            TimeSpan waitUntilDrawTimeSpan = TimeSpan.Zero;

            // A pending forced refresh turns even a direct call into a timer-triggered one and is
            // used up here.
            if (forceCurrentAndNextRefresh)
            {
                forceCurrentAndNextRefresh = false;
                timerTriggered = true;
            }

            if (timerTriggered)
            {
                // The first timer-triggered call loads from file; later ones start ProgramsLoader,
                // unless it is still busy, in which case that tick does nothing.
                if (firstTimeQuery)
                {
                    LoadCurrentNextFavFromFile();
                    firstTimeQuery = false;

                } else
                {
                    if (!ProgramsLoader.IsBusy)
                    {
                        ProgramsLoader.RunWorkerAsync();
                    }
                }
            }
            else
            {
                // Direct calls only refresh the current program info, and skip even that while
                // ProgramsLoader is running.
                if (!ProgramsLoader.IsBusy)
                {
                    UpdateCurrentProgramInfo();
                }
            }

            if (timerTriggered)
            {
                // A full collection is forced only on timer-triggered calls, after a load has been
                // done or started.
                GC.Collect();
            }
        }

        #endregion
    }
}
