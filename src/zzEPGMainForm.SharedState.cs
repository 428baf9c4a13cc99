/*
 * Holds process-wide state for the main form: flags, counters, timestamps, user strings, shared
 * image data and lists, plus four delegate types. Every field is static, so all code in the
 * assembly that can reach internal members reads and writes one shared copy, however many form
 * instances exist. Nothing here is computed, and each value comes only from the initializers
 * shown. Each bool starts false except useHotkeys and showNotifiersForRunningPrograms, which start
 * true.
 */
using AxWMPLib;
using ComponentFactory.Krypton.Toolkit;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using WindowsApplication1.Properties;

namespace WindowsApplication1
{
    public partial class zzEPGMainForm : KryptonForm
    {
        /// <summary>
        /// A one-element separator array in the form string.Split takes, so text is cut at each '|'
        /// character; splitting "a|b" with it gives "a" and "b".
        /// </summary>
        internal static char[] sep = new char[] { '|' };
        /// <summary>
        /// Starts at -1 rather than 0, so the initial state can be told apart from a stored value
        /// of zero.
        /// </summary>
        internal static int FilterIDForDetails = -1;
        internal static bool zzEPGTopMost = false;
        internal static bool filterWindowJustClosed = false;
        internal static bool filtersChanged = false;
        internal static bool automaticProgramUpdateCheck = false;
        internal static bool dialogsShouldBeAlwaysOnTop = false;
        internal static string currentProgramRequestedChannel = "";
        internal static string currentProgramRequestedChannelToChange = "";
        internal static bool tvGuideWindowNeedRefresh = false;
        internal static bool tvGuideWindowNeedRebuild = false;
        /// <summary>
        /// A double counter that starts at 0.0; its type allows fractional values, though only the
        /// starting value is set here.
        /// </summary>
        internal static double succesfullProgramUpdatesCount = 0.0;
        internal static int AfterRecordingBehavior = 0;
        internal static bool AfterRecordingTimerIntervalUsed = false;
        /// <summary>
        /// DateTime.Now is evaluated once, when the static initializers run, and not each time the
        /// field is read. Both timestamps therefore hold the moment of type initialization until
        /// code assigns them.
        /// </summary>
        internal static DateTime AfterRecordingTime1 = DateTime.Now;
        internal static DateTime AfterRecordingTime2 = DateTime.Now;
        internal static bool detailedInfoExists = false;
        internal static bool detailedInfoExistsOnCurrentForm = false;
        internal static bool detailedInfoExistsOnEPGForm = false;
        internal static bool currentProgramsWindowExists = false;
        internal static bool EPGWindowExists = false;
        internal static bool optionsWindowExists = false;
        internal static bool filtersWindowExists = false;
        internal static bool recommenderWindowExists = false;
        internal static bool onlinePlayerExists = false;
        internal static bool quickStartWindowExists = false;
        /// <summary>
        /// One ImageList instance is created during type initialization and shared by reference, so
        /// images added through any reader are seen by all.
        /// </summary>
        internal static ImageList imageListMusorTipusShared = new ImageList();
        /// <summary>
        /// Starts empty and maps string keys to Color values; since it is a plain Dictionary,
        /// reading a key that was never added throws rather than returning a default.
        /// </summary>
        internal static Dictionary<string, Color> imageListMusorTipusAverages = new Dictionary<string, Color>();
        internal static bool notifierShowBefore5min = false;
        internal static bool notifierShowBefore15min = false;
        internal static bool notifierShowBefore30min = false;
        internal static bool notifierShowBefore1hour = false;
        internal static bool notifierShowBefore3hour = false;
        internal static bool notifierShowBefore6hour = false;
        internal static bool notifierShowBefore1day = false;
        internal static bool notifierShowBefore2day = false;
        internal static bool notifierShowBefore3day = false;
        /// <summary>
        /// Unlike the other int settings except recommendThreshold, this one starts at 1 rather
        /// than 0.
        /// </summary>
        internal static int notifierBehaviorWhenFullScreenAppExists = 1;
        internal static bool notifierUseSound = false;
        internal static bool currentTVWindowNeedsRebuilding = false;
        internal static bool currentTVWindowNeedsRebuildingChannelsChanged = false;
        internal static bool changeToSchedulerPage = false;
        internal static bool numberedChannelsChanged = false;
        internal static bool changeToChannelSettingsPage = false;
        internal static bool changeToTunerSettingsPage = false;
        internal static bool changeToGeneralSettingsPage = false;
        internal static bool requestMainWindowToRestoreFromTray = false;
        internal static bool requestToggleEPGWindow = false;
        internal static bool requestToggleOptionsWindow = false;
        internal static bool requestToggleCurrentProgramsWindow = false;
        internal static bool requestToggleLinkToTVProgram = false;
        internal static bool requestToggleUberAllesMode = false;
        internal static bool requestOpenFiltersWindow = false;
        internal static bool requestToPauseUAMODE = false;
        internal static bool requestToResumeUAMode = false;
        internal static bool requestToQuit = false;
        internal static bool requestToLoadXML = false;
        internal static bool requestToDownloadAndUpdateXML = false;
        internal static bool requestToggleWatermarkWindow = false;
        internal static bool requestToCheckForProgramUpdates = false;
        internal static bool requestToogleProgramLineWindow = false;
        internal static bool requestOpenRecommenderWindow = false;
        internal static bool requestOpenOnlinePlayerWindow = false;
        internal static bool requestToggleQuickStartWindow = false;
        internal static bool requestRegisterKeys = false;
        internal static bool requestUnregisterKeys = false;
        internal static bool requestBalloonIfNoWindowVisible = false;
        internal static bool useHotkeys = true;
        internal static bool syncFavorites = false;
        internal static bool showNotifiersForRunningPrograms = true;
        /// <summary>
        /// Starts at 1, so a comparison against it has a nonzero baseline before any other value is
        /// assigned.
        /// </summary>
        internal static int recommendThreshold = 1;
        internal static zzEPGviews trayIconDoubleClick = zzEPGviews.vCsatornafigyelo;
        /// <summary>
        /// A single shared, initially empty list of DataRow references. Adding to it changes what
        /// every reader sees, and assigning a new list replaces it for all of them.
        /// </summary>
        internal static List<DataRow> notifiersToShow = new List<DataRow>();
        internal static bool mainFormVisible = false;
        internal static string userNickName = "";
        internal static string userHash = "";
        internal static bool mainMenuVisible = false;
        internal static bool userIsAway = false;
        /// <summary>
        /// Starts at 8, but it is a plain static field and not a const, so code can change it at
        /// runtime.
        /// </summary>
        internal static int c_minutesToLeaveBeforeAfterRecording = 8;
        internal static bool popupMenuIsVisible = false;
        internal static bool WatermarkWindowExists = false;
        internal static bool ProgramLineWindowExists = false;
        internal static bool threadBusy_loadCurrentNextFavFromFile = false;
        internal static bool threadBusy_getNextFavoriteForWatermark = false;
        internal static bool benchmarkMode = false;
        internal static bool WatermarkWindowInMovingMode = false;
        /// <summary>
        /// Like notifiersToShow, one list instance is shared through the static field, and it
        /// starts with no items.
        /// </summary>
        internal static List<recommendItem> recommendItems = new List<recommendItem>();
        internal static string requestedChannelGroup = "";
        internal static string regCode = "";
        internal static bool wizardVisible = false;
        /// <summary>
        /// The delegate types are nested in this class, so code outside it names them through the
        /// class, as zzEPGMainForm.noParamDlgt.
        /// </summary>
        internal delegate void noParamDlgt();
        /// <summary>
        /// Matches methods that take a single target channel string and return nothing.
        /// </summary>
        internal delegate void setChannelToDlgt(string targetChannel);
        internal delegate void showNofifierDlgt(DataRow programToNotify);
        /// <summary>
        /// Matches methods that take one bool and return nothing; the parameter name marks whether
        /// a stop is to be sent on as well.
        /// </summary>
        internal delegate void stopRecordingDlgt(bool sendStopToTheTVProgram);
    }
}
