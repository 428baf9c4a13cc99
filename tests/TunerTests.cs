/*
 * Tests the link between the main window and a TV viewer window, whose class, caption and bounds
 * come from ZZEPG_TV_WINDOW, and the program filters. HomeWithViewer writes a profile that names a
 * new viewer, and each tuner test opens the main window over it and sets static request flags,
 * which the form only acts on while messages are pumped. Keys sent to the viewer are read from
 * standard error through TestHome.StandardError. The filter tests load a bare dataset from the
 * schema, add filter rows and apply them to rows built by Programme.
 */
using System;
using System.Data;
using System.IO;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The TV viewer driven through myTuner (the user32 stand-in's viewer window is named by
    // ZZEPG_TV_WINDOW) and the program filters.
    public class TunerTests
    {
        // A home whose chosen viewer has its own window class (a viewer closed once stays closed
        // for the stand-in), at 10,10-330,250 on the screen.
        static string HomeWithViewer(string recordShortcut)
        {
            string home = TestHome.Fresh();
            // A new class name per call, because a viewer closed in one test stays closed for
            // later ones.
            string viewer = "Viewer" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The value is class|caption|left,top,right,bottom.
            Environment.SetEnvironmentVariable("ZZEPG_TV_WINDOW", viewer + "|TV|10,10,330,250");
            string zz = home + "/Data/zzepg.xml";
            // The default profile is written over any earlier one, so the settings below start
            // from a known base.
            File.WriteAllText(zz, WindowsApplication1.Properties.Resources.zzepg + Environment.NewLine);
            AMS.Profile.Xml p = new AMS.Profile.Xml(zz);
            // Both channel change and docking are set to find the same window.
            foreach (string use in new[] { "channel change", "docking" })
            {
                p.SetValue("Tévéprogram", "TV program window class name (for " + use + ")", viewer);
                p.SetValue("Tévéprogram", "TV program window caption name (for " + use + ")", "TV");
            }
            // The record shortcut uses SendKeys notation: "^r" is Ctrl+R; the empty string is used
            // where no shortcut should be readable.
            p.SetValue("Tévéprogram", "Shortcut for recording", recordShortcut);
            // Keeps the quick start window from opening at start.
            p.SetValue("quickStartWindow", "visibleAtStartUp", "False");
            return home;
        }

        static string RecordButtonText(zzEPGMainForm f) { return TestHome.Text(f, "recordDropDown"); }

        [Fact]
        public void LinkDocksUnderTheViewerAndTheMenuRecordsOnIt()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithViewer("^r"));
            try
            {
                // The flag is only read during pumping, hence the Pump that follows.
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(500);
                Assert.True(zzEPGMainForm.myTuner.linkedToTVProgram);
                // Docked under the viewer: left 10, top 250 (its bottom edge), width 330 − 10 =
                // 320.
                Assert.Equal(10, f.Left);
                Assert.Equal(250, f.Top);
                Assert.Equal(320, f.Width);
                // The bar holds the whole info group, progress bar included, at every link.
                System.Windows.Forms.Control bar = (System.Windows.Forms.Control)TestHome.Field(f, "currentProgramProgressbar");
                // The progress bar's bottom stays inside its parent's client area.
                Assert.InRange(bar.Bottom, 0, bar.Parent.ClientSize.Height);
                int height = f.Height;
                // Unlinking and linking again must leave the height unchanged, so a repeated link
                // does not grow the window.
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(500);
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(500);
                Assert.Equal(height, f.Height);

                // The record menu item starts recording, and the button then reads "REC".
                TestHome.Call(f, "mostToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(zzEPGMainForm.myTuner.recActive);
                Assert.Equal("REC", RecordButtonText(f));

                TestHome.Call(f, "megállításMostToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.False(zzEPGMainForm.myTuner.recActive);
                Assert.Equal("Felvétel", RecordButtonText(f));
                // Stopping the recording leaves the viewer running.
                Assert.True(zzEPGMainForm.myTuner.CheckTVProgramRunning());
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void ChoosingANumberedChannelSendsItsNumberToTheLinkedViewer()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithViewer("^r"));
            try
            {
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(300);
                string sent = TestHome.StandardError(delegate
                {
                    // The channel change is taken up on the next pump; for Duna the captured
                    // output shows the key "3", 0x33 in ASCII, pressed.
                    zzEPGMainForm.currentProgramRequestedChannelToChange = "Duna";
                    TestHome.Pump(300);
                });
                Assert.Contains("3 (0x33) down", sent);
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void ViewerClosingDuringARecordingEndsTheRecordingAndTheLink()
        {
            // "{F9}" is the F9 key in SendKeys notation.
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithViewer("{F9}"));
            try
            {
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(300);
                TestHome.Call(f, "mostToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(zzEPGMainForm.myTuner.recActive);

                // Clearing the variable makes the viewer window disappear; within the next pump
                // the program ends both the recording and the link.
                Environment.SetEnvironmentVariable("ZZEPG_TV_WINDOW", null);
                TestHome.Pump(300);
                Assert.False(zzEPGMainForm.myTuner.recActive);
                Assert.False(zzEPGMainForm.myTuner.linkedToTVProgram);
                Assert.Equal("Felvétel", RecordButtonText(f));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void AFiveMinuteRecordingThatEndsShutsTheComputerDownAndTheProgramRuns()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithViewer("^r"));
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(300);
                zzEPGMainForm.AfterRecordingBehavior = (int)Form2.eRecordingBehaviors.Állítsdleagépet;
                // Windows' shutdown command is the stand-in start.sh puts on PATH.
                Environment.SetEnvironmentVariable("PATH", TestHome.StubsDir + "/shutdown:" + path);
                TestHome.Call(f, "percigToolStripMenuItem_Click", null, EventArgs.Empty);
                // Called with true, as when the timed five minutes end.
                TestHome.Call(f, "stopRecording", true); // the five minutes are over
                System.Windows.Forms.Timer after = (System.Windows.Forms.Timer)TestHome.Field(f, "AfterRecordingBehaviorTimer");
                Assert.True(after.Enabled);
                // 20000 ms is a 20 s wait before the behaviour runs.
                Assert.Equal(20000, after.Interval);
                string run = TestHome.StandardError(delegate
                {
                    TestHome.Call(f, "AfterRecordingBehaviorTimer_Tick", null, EventArgs.Empty);
                    // The second gives the started command time to write its output.
                    System.Threading.Thread.Sleep(1000);
                });
                // The arguments follow the Windows shutdown command: -s shuts down, -t 20 waits 20
                // s, -c adds a comment.
                Assert.Contains("Shutdown stand-in: -s -t 20 -c", run);
                Assert.False(after.Enabled);
            }
            finally
            {
                // The behaviour is static, so it is reset along with PATH.
                zzEPGMainForm.AfterRecordingBehavior = 0;
                Environment.SetEnvironmentVariable("PATH", path);
                TestHome.Close(f);
            }
        }

        [Fact]
        public void AFiveStarProgrammeAboutToStartIsRecordedAlsoOnAChannelWithAQuoteInItsName()
        {
            string site = TestHome.Site();
            TestHome.Listings(site + "/listings");
            string channels = site + "/listings/tvradiochannels_1.xml", guide = site + "/listings/tvradioguide_1.xml";
            // Renaming Duna puts an apostrophe in a channel name; the programme titles still read
            // "Duna műsor 3".
            File.WriteAllText(channels, File.ReadAllText(channels).Replace("<name>Duna</name>", "<name>Kids' TV</name>"));
            // its next programme starts in two minutes
            File.WriteAllText(guide, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(guide), "(Duna műsor 3</title>.*?<starttime>)([^<]+)",
                m => m.Groups[1].Value + System.Xml.XmlConvert.ToString(DateTime.Now.AddMinutes(2), "yyyy-MM-ddTHH:mm:ss")));
            string home = HomeWithViewer("^r");
            // The stop shortcut is written before the main window opens, so the profile it loads
            // already holds it.
            new AMS.Profile.Xml(home + "/Data/zzepg.xml").SetValue("Tévéprogram", "Shortcut for stop recording", "^s");
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            try
            {
                // Downloads the listings edited above from the local site.
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                zzEPGMainForm.requestToggleLinkToTVProgram = true;
                TestHome.Pump(300);
                // The filter gives rating 5 to the programme starting soon.
                zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"].Rows.Add("Felvesz", "name·contains·Duna műsor 3", "5¬#¬");
                // Reading the current and next favourites starts the recording of a five-star
                // programme about to begin.
                TestHome.Call(f, "LoadCurrentNextFavFromFile");
                Assert.True(zzEPGMainForm.myTuner.recActive);
                Assert.Equal("REC", RecordButtonText(f));
            }
            finally
            {
                // Stops the recording even when an assertion fails, before the window closes.
                TestHome.Call(f, "stopRecording", false);
                TestHome.Close(f);
            }
        }

        [Fact]
        public void AShortcutThatCannotBeReadStartsNoRecording()
        {
            // The profile's record shortcut is empty, so the first start fails.
            Program.profile = new AMS.Profile.Xml(HomeWithViewer("") + "/Data/zzepg.xml");
            TVProgram tuner = new TVProgram();
            Assert.False(tuner.startRecording());
            // "{F5" has no closing brace and cannot be read as a key.
            tuner.ShortcutForRecording = "{F5";
            Assert.False(tuner.startRecording());
            Assert.False(tuner.recActive);
        }

        /// <summary>
        /// Fills every column the filters read, with rating 0 as the baseline each test checks
        /// against.
        /// </summary>
        static DataRow Programme(int id, string name, string info)
        {
            DataRow r = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
            r["ID"] = id; r["name"] = name; r["info"] = info; r["detailedInfo"] = ""; r["channel"] = "M1";
            r["rating"] = 0; r["iconPath"] = ""; r["length"] = 60; r["startTime"] = DateTime.Now.AddDays(-1);
            return r;
        }

        [Fact]
        public void LaterMatchingFilterWinsBadRuleMatchesNothingAndEditsApply()
        {
            // A dataset built only from the schema holds no filters but the ones added here.
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(TestHome.ProgramDir + "/Data/EPGDataSet.xsd");
            zzEPGMainForm.EPGDataSetCONN = ds;
            DataTable pf = ds.Tables["programFilters"];
            // A condition is field·operator·value; an effect is rating¬icon¬.
            pf.Rows.Add("Film", "info·contains·film", "3¬.\\StyleIcons\\film.png¬");
            // "¸" separates alternative values, so this matches a name of Krimi or Tetthely.
            pf.Rows.Add("Krimi", "name·is·Krimi¸Tetthely", "4¬#¬");
            // "sok" is not a number, so this rule matches no programme.
            pf.Rows.Add("Rossz", "length·<·sok", "5¬#¬");

            DataRow krimi = Programme(1, "Tetthely", "(film) krimi");
            Filters.ApplyAllFiltersOnProgram(ref krimi);
            // Film (3) and Krimi (4) both match; the later row sets 4.
            Assert.Equal((byte)4, krimi["rating"]);
            // Krimi's "#" leaves the icon set by Film.
            Assert.Equal(".\\StyleIcons\\film.png", krimi["iconPath"]);

            DataRow other = Programme(2, "Híradó", "hírek");
            Filters.ApplyAllFiltersOnProgram(ref other);
            // No filter matches, and the length rule leaves length 60 unmatched, so the rating
            // stays 0.
            Assert.Equal((byte)0, other["rating"]);

            // An edited effect applies on the next run: the same programme now gets 1.
            pf.Rows[1]["Effect"] = "1¬#¬";
            DataRow again = Programme(1, "Tetthely", "(film) krimi");
            Filters.ApplyAllFiltersOnProgram(ref again);
            Assert.Equal((byte)1, again["rating"]);
        }

        [Fact]
        public void AnUneditedLastConditionIsLeftOutOfTheFilter()
        {
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(TestHome.ProgramDir + "/Data/EPGDataSet.xsd");
            zzEPGMainForm.EPGDataSetCONN = ds;
            // Conditions are separated by "¬"; the second still holds the placeholder text and is
            // ignored, so only the first decides and the rating becomes 3.
            ds.Tables["programFilters"].Rows.Add("Híradó", "name·contains·Híradó¬name·contains·<Kattints ide a szerkesztéshez>", "3¬#¬");
            DataRow r = Programme(3, "Híradó", "hírek");
            Filters.ApplyAllFiltersOnProgram(ref r);
            Assert.Equal((byte)3, r["rating"]);
        }
    }
}
