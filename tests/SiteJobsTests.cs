/*
 * Tests the jobs that reach the web site: the update check, the bug report sent after an
 * unexpected error, and the sync of a recommended programme. The site is a local server from
 * TestHome.Site(), reached through http_proxy, and each test reads or writes files in its data
 * folder. Answer runs a job while a timer plays the user who answers the windows it opens, and
 * returns what those windows showed. Each test gives the program a fresh home through
 * zzEPGMainForm.zzEPGdirectory or OpenMainForm, and restores any static settings it changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The jobs that talk to the web site, against the site stand-in of TestHome.Site().
    public class SiteJobsTests
    {
        // Runs the job while a user answers its windows: the update window is left for later,
        // the bug report is sent with a note, a message box is read and closed.
        static List<string> Answer(Action job)
        {
            // Collects what each answered window showed, in the order answered, because the tests
            // check both the count and the order.
            List<string> seen = new List<string>();
            // A Windows Forms timer ticks on the UI thread while messages are pumped, so it can
            // reach windows even while the job waits inside a modal dialog's own loop.
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer();
            user.Interval = 200;
            user.Tick += delegate
            {
                // Iterates over a copy because clicking or closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (open is updateForm && open.Visible)
                    {
                        // Records the version and the changelog joined by "|", the shape the
                        // update test expects.
                        seen.Add(((updateForm)open).updateNewVersion + "|" + ((updateForm)open).updateChangelog);
                        ((Button)TestHome.Field(open, "laterButton")).PerformClick();
                    }
                    else if (open is feedbackForm && open.Visible)
                    {
                        // The error text is recorded before sending, so it comes before the
                        // confirmation that follows.
                        seen.Add(((feedbackForm)open).errorMessage);
                        ((Control)TestHome.Field(open, "extraMessageTextBox")).Text = "Épp nézelődtem";
                        ((Button)TestHome.Field(open, "sendButton")).PerformClick();
                    }
                    else if (open.Modal)
                    {
                        // Every other modal form is read as a message box, so it must have a
                        // msgbox_text field, or Field throws.
                        seen.Add((string)TestHome.Field(open, "msgbox_text"));
                        open.Close();
                    }
                }
            };
            // The job runs on this thread and then 300 ms more are pumped for windows that open
            // late; the timer is stopped and disposed in the finally so it answers nothing in
            // later tests.
            user.Start();
            try { job(); TestHome.Pump(300); }
            finally { user.Stop(); user.Dispose(); }
            return seen;
        }

        [Fact]
        public void UpdateCheckShowsANewerVersionWithItsLogAndTellsOfNoneOnlyWhenAsked()
        {
            // Site() comes first so that http_proxy points at the local server before the job
            // makes any request.
            string site = TestHome.Site();
            string home = TestHome.Fresh();
            zzEPGMainForm.zzEPGdirectory = home;
            // The version comes from the program's assembly, so the test follows whatever version
            // the build carries.
            Version v = typeof(ProgramUpdateChecker).Assembly.GetName().Version;
            try
            {
                string newer = v.Major + "." + v.Minor + "." + (v.Build + 1) + ".0";
                // The first line holds the version and the rest the changelog; the expected text
                // shows the lines joined by Environment.NewLine, with the trailing newline
                // dropped.
                File.WriteAllText(site + "/version.txt", newer + "\nÚj: ajánlások\nJavítva: hibajelentés\n");
                Assert.Equal(new[] { newer + "|Új: ajánlások" + Environment.NewLine + "Javítva: hibajelentés" },
                    Answer(new ProgramUpdateChecker().DoUpdateCheck));

                // The same version: nothing opens, and the message comes only when asked for.
                File.WriteAllText(site + "/version.txt", v + "\nRégi\n");
                // With the same version no window opens and no message box comes.
                Assert.Empty(Answer(new ProgramUpdateChecker().DoUpdateCheck));
                // Only with showNoNewVersionWindow set does the same check answer with a single
                // message box.
                Assert.Equal(new[] { "A legfrissebb verziót használod." },
                    Answer(new ProgramUpdateChecker { showNoNewVersionWindow = true }.DoUpdateCheck));
                // A successful check is not made again in the same week.
                Assert.Equal(DateTime.Now.Year + "-" + Utils.WeekNumber(DateTime.Now).ToString("00"),
                    new AMS.Profile.Xml(home + "\\Data\\zzepg.xml").GetValue("main", "lastSuccessfullUpdateChecksWeek2", ""));
            }
            finally { File.Delete(site + "/version.txt"); }
        }

        [Fact]
        public void AnUnexpectedErrorIsLoggedAndTheSentReportIsKeptByTheSite()
        {
            string site = TestHome.Site();
            string home = TestHome.Fresh();
            zzEPGMainForm.zzEPGdirectory = home;
            // The Guid makes the text unique, so this run's report can be told apart from earlier
            // runs' reports in the shared bugs folder.
            string msg = "Próbahiba " + Guid.NewGuid().ToString("N");
            Exception ex;
            // Thrown and caught so the exception carries a stack trace like a real one.
            try { throw new InvalidOperationException(msg); } catch (Exception e) { ex = e; }

            // A UI-thread error reaches Program's Application.ThreadException handler.
            List<string> seen = Answer(() => TestHome.Call(typeof(Program), "Application_ThreadException", null, new ThreadExceptionEventArgs(ex)));

            Assert.Contains(msg, File.ReadAllText(home + "/Data/errorlog.txt"));
            // Exactly two windows: the report form, then the message box confirming that the
            // report was sent.
            Assert.Equal(2, seen.Count);
            Assert.EndsWith("] " + msg, seen[0]);
            Assert.Equal("A hibajelentés sikeresen el lett küldve a fejlesztőnek!", seen[1]);
            // Single requires exactly one stored report containing this message.
            string report = Directory.GetFiles(site + "/bugs").Select(File.ReadAllText).Single(r => r.Contains(msg));
            Assert.Contains("ERROR: " + msg, report);
            // The note typed in Answer reaches the report after "--- ".
            Assert.Contains("--- Épp nézelődtem", report);
        }

        [Fact]
        public void ARecommendedProgrammeIsSentMarkedAndComesBackAsARecommendation()
        {
            string site = TestHome.Site();
            string home = TestHome.Fresh();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            try
            {
                // syncFavorites and userNickName are static, so the finally resets them for other
                // tests.
                zzEPGMainForm.syncFavorites = true;
                zzEPGMainForm.userNickName = "Nézőke";
                // Seconds are dropped and two hours added: at 14:37:52 the start is 16:37:00.
                DateTime now = DateTime.Now, start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddHours(2);
                // A random id of one million or more keeps this row apart from rows other runs
                // left on the shared site.
                int id = new Random().Next(1000000, int.MaxValue);
                string name = "Ajánlott műsor " + id;
                DataRow p = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
                p["ID"] = id; p["name"] = name; p["channel"] = "Duna"; p["startTime"] = start; p["idForTHLink"] = "th" + id;
                // The handler acts on programMenuSenderProgram, so the row is set before the click
                // is called.
                placeHolder.programMenuSenderProgram = p;
                TestHome.Call(typeof(placeHolder), "programRecommend_Click", null, EventArgs.Empty);

                // The syncer's timer (every 10 s) sends it and marks it sent.
                DataTable promoted = zzEPGMainForm.EPGDataSetCONN.Tables["promotedProgs"];
                string sent = home + "/LocalCache/promotedProgs.xml";
                // Polls for up to 100 × 200 ms = 20 s, enough for at least one 10 s timer pass,
                // until the sent file names the id.
                for (int i = 0; i < 100 && !(File.Exists(sent) && File.ReadAllText(sent).Contains(">" + id + "<")); i++) TestHome.Pump(200);
                Assert.True(promoted.Rows.Contains(id));
                Assert.Contains(">" + id + "<", File.ReadAllText(sent));
                // Once sent, nothing is left waiting to be synced.
                Assert.Empty(Filters.toSyncItems);

                // It comes back among the others' favourites.
                recommendItem got = null;
                // Fetches up to 30 times, pumping 300 ms after each, until the programme comes
                // back among recommendItems.
                for (int i = 0; i < 30 && got == null; i++)
                {
                    TestHome.Call(f, "recommendsFetch", (object)null);
                    TestHome.Pump(300);
                    got = zzEPGMainForm.recommendItems.ToArray().FirstOrDefault(r => r.musor == name);
                }
                Assert.NotNull(got);
                // The returned item carries the nickname, the channel, 5 in pont and the start
                // time as DateTime.ToString gives it.
                Assert.Equal("Nézőke|Duna|5|" + start, got.nev + "|" + got.csatorna + "|" + got.pont + "|" + got.kezdes);
            }
            finally { zzEPGMainForm.syncFavorites = false; zzEPGMainForm.userNickName = ""; TestHome.Close(f); }
        }
    }
}
