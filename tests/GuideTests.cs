/*
 * Exercises the TV guide window, the detailed info pop-up, the watermark window and the shared
 * favourites by driving the main form through TestHome's helpers and its private members. Open
 * serves listings from the local site, lets a test rewrite the guide feed before a fresh home is
 * opened, and runs the download. ToggleGuide then opens or closes the guide the way the main form
 * does and returns the static myEPGWindow. Shown reads a channel column's titles from the DataRow
 * each button carries in its Tag. Because myEPGWindow is static, each guide test's finally closes
 * a still-open guide before closing the form, and settings the code queues are written by stepping
 * Config's queue until it is empty before Program.profile is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The TV guide, the detailed info pop-up, the watermark, others' favourites.
    public class GuideTests
    {
        /// <summary>
        /// The feed callback receives the guide file's text, and its result replaces that file. It
        /// has to run after Listings has written the files and before the download reads them,
        /// which is why the fresh home and the form come only afterwards.
        /// </summary>
        static zzEPGMainForm Open(out string home, Func<string, string> feed = null)
        {
            string site = TestHome.Site();
            TestHome.Listings(site + "/listings");
            if (feed != null) File.WriteAllText(site + "/listings/tvradioguide_1.xml", feed(File.ReadAllText(site + "/listings/tvradioguide_1.xml")));
            home = TestHome.Fresh();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            TestHome.DismissDialogs();
            TestHome.Call(f, "downloadAndUpdateTVPrograms");
            TestHome.Pump(300);
            return f;
        }

        // As Application_Idle does for the main menu's "Műsorújság" item.
        static tvGuide ToggleGuide(zzEPGMainForm f)
        {
            // Called once, this opens the guide and returns the static myEPGWindow; called again,
            // it closes the guide, after which myEPGWindow is null, as the first test asserts. The
            // 1500 ms pump runs before the static field is read.
            TestHome.Call(f, "ToggleEPGWindow");
            TestHome.Pump(1500);
            return zzEPGMainForm.myEPGWindow;
        }

        /// <summary>
        /// A column's Tag starts with its channel name and a pipe, so "M1" never matches a column
        /// of a channel such as "M12". First throws when the channel has no visible column, so a
        /// missing column fails the test. Titles come back in the column's control order.
        /// </summary>
        static List<string> Shown(tvGuide g, string channel)
        {
            FlowLayoutPanel column = ((List<FlowLayoutPanel>)TestHome.Field(g, "visibleProgsContainers")).First(c => ((string)c.Tag).StartsWith(channel + "|"));
            return column.Controls.Cast<Control>().Select(b => (string)((DataRow)b.Tag)["name"]).ToList();
        }

        [Fact]
        public void GuideShowsTheDayJumpsToATimeAndClosingKeepsItClosed()
        {
            string home;
            // Duna: ten-minute programmes from 17:00 to midnight, more than its column shows.
            string duna = "";
            // The loop stops when adding ten minutes to 23:50 rolls the hour over to 0, so it
            // yields 42 events from 17:00 to 23:50, the last one ending at midnight.
            for (DateTime t = DateTime.Now.Date.AddHours(17); t.Hour >= 17; t = t.AddMinutes(10))
                duna += "<event><channelid>c2</channelid><filmid>0</filmid><title>Duna " + t.ToString("HH:mm") + "</title><genre>hír</genre><info>-</info><starttime>"
                    + t.ToString("yyyy-MM-ddTHH:mm:ss") + "</starttime><endtime>" + t.AddMinutes(10).ToString("yyyy-MM-ddTHH:mm:ss") + "</endtime></event>";
            // The lazy .*? makes each match end at the first </event>, so each c2 event is removed
            // on its own while the other events stay. The Duna events go in just before the
            // closing tag.
            zzEPGMainForm f = Open(out home, s => System.Text.RegularExpressions.Regex.Replace(s, "<event><channelid>c2<.*?</event>", "").Replace("</EPGDataSet>", duna + "</EPGDataSet>"));
            try
            {
                // A channel whose name holds an apostrophe is in the guide's group too.
                DataRow apostrophe = zzEPGMainForm.EPGDataSetCONN.Tables["channels"].NewRow();
                apostrophe["name"] = "RTL d'Or"; apostrophe["useInThisSession"] = true;
                zzEPGMainForm.EPGDataSetCONN.Tables["channels"].Rows.Add(apostrophe);
                // The group row holds the guide's group name, the channel and 99. In a DataTable
                // filter an apostrophe ends a quoted string, so the assert below checks that the
                // guide still finds this channel.
                zzEPGMainForm.EPGDataSetCONN.Tables["channelGroups"].Rows.Add("Műsorújság", "RTL d'Or", 99);
                tvGuide g = ToggleGuide(f);
                Assert.Contains("RTL d'Or", ((DataRow[])TestHome.Field(g, "channelsAvailableForTVGuide")).Select(r => (string)r["name"]));
                List<string> m1 = Shown(g, "M1");
                // Only the column's last two titles are compared, so the assert says nothing about
                // how many earlier M1 programmes are shown.
                Assert.Equal(new[] { "M1 műsor 2", "M1 műsor 3" }, m1.Skip(m1.Count - 2));
                // A title wraps a character a line where not one fits the width.
                System.Threading.Tasks.Task<System.Collections.ArrayList> wrap = System.Threading.Tasks.Task.Run(() =>
                {
                    // The 1×1 bitmap only supplies a Graphics for measuring. The rectangle is 2
                    // pixels wide, so each of the six letters of "Híradó" has to come out on a
                    // line of its own.
                    using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1)))
                        return Utils.wordWrap("Híradó", new System.Drawing.Font("Tahoma", 7.5f), gr, new System.Drawing.Rectangle(0, 0, 2, 0));
                });
                // The wrap runs on a pool thread with five seconds to finish, so a wrap that never
                // ends fails this assert instead of hanging the test run.
                Assert.True(wrap.Wait(5000));
                Assert.Equal(new[] { "H", "í", "r", "a", "d", "ó" }, wrap.Result.Cast<string>());

                // The sender chooses the time. The asserts that follow show that
                // kryptonContextMenuItem13 stands for 18:00 today, and that the label shows it in
                // HH:mm form.
                TestHome.Call(g, "timeChooserItem_Click", TestHome.Field(g, "kryptonContextMenuItem13"), EventArgs.Empty);
                Assert.Equal(DateTime.Now.Date.AddHours(18), TestHome.Field(g, "dateTimeToScrollTo"));
                Assert.Equal("18:00", TestHome.Text(g, "scrollToTimeLabel"));
                // The 18:00 programme stands whole at the top of its column, the others one under the other.
                FlowLayoutPanel column = ((List<FlowLayoutPanel>)TestHome.Field(g, "visibleProgsContainers")).First(c => ((string)c.Tag).StartsWith("Duna|"));
                // PerformLayout makes the flow panel place its buttons now, so the Top and Bottom
                // values read below are final. The 0 to 3 range allows a small margin above the
                // 18:00 button.
                column.PerformLayout();
                Control[] buttons = column.Controls.Cast<Control>().ToArray();
                Control at18 = buttons.First(b => (string)((DataRow)b.Tag)["name"] == "Duna 18:00");
                Assert.InRange(at18.Top, 0, 3);
                // Each button must start at or below the previous button's bottom; the assert
                // message names the button that overlaps.
                for (int i = 1; i < buttons.Length; i++) Assert.True(buttons[i].Top >= buttons[i - 1].Bottom, (string)((DataRow)buttons[i].Tag)["name"]);

                // The second toggle closes the guide. Draining the queue writes the closed state
                // to the profile, where visibleAtStartUp must read "False".
                ToggleGuide(f);
                Assert.Null(zzEPGMainForm.myEPGWindow);
                while (!Config.QueueIsEmpty()) Config.StepQueue();
                Assert.Equal("False", Program.profile.GetValue("tvGuidePanel", "visibleAtStartUp", ""));
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void SearchKeepsTheMatchingChannelsOnlyUntilItEnds()
        {
            string home;
            zzEPGMainForm f = Open(out home);
            try
            {
                tvGuide g = ToggleGuide(f);
                // The search text differs from the title in case, including the accented Ű, so the
                // match ignores case. Only the M2 column is left, and the date chooser stays
                // disabled while the search lasts.
                TestHome.Call(g, "StartSearch", "m2 MŰSOR 3");
                Assert.Equal(new[] { "M2 műsor 3" }, Shown(g, "M2"));
                Assert.Single((List<FlowLayoutPanel>)TestHome.Field(g, "visibleProgsContainers"));
                Assert.False(((Control)TestHome.Field(g, "TVGDateChooser")).Enabled);

                // Ending the search brings back the other channels' columns and enables the date
                // chooser again.
                TestHome.Call(g, "endSearchBtn_Click", null, EventArgs.Empty);
                Assert.Contains("Duna műsor 3", Shown(g, "Duna"));
                Assert.True(((Control)TestHome.Field(g, "TVGDateChooser")).Enabled);
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void OthersFavouritesOfTheDayAreCountedOnTheirProgrammeAndListedInTheNews()
        {
            string home;
            zzEPGMainForm f = Open(out home);
            // The start is the current hour on the hour: 14:37, for example, gives 14:00. The news
            // assert below formats this same value.
            DateTime start = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
            foreach (string nick in new[] { "guideA", "guideB" })
            {
                // Each nick posts one favourite: the title "Duna műsor 2", 4 points, the channel
                // Duna, and the start in yyyy. MM. dd. HH:mm:ss form. The post goes through the
                // proxy named by the http_proxy variable.
                using (WebClient wc = new WebClient { Proxy = new WebProxy(Environment.GetEnvironmentVariable("http_proxy")) })
                    wc.UploadValues("http://epgservice.example/zzepg/kedvencek.php", new System.Collections.Specialized.NameValueCollection {
                        { "nev", nick }, { "musor", "Duna műsor 2" }, { "pont", "4" }, { "csatorna", "Duna" }, { "kezdes", start.ToString("yyyy. MM. dd. HH:mm:ss") } });
            }
            try
            {
                // Clone copies only the schema, so favs starts empty and holds only what fillTable
                // puts in for the given day.
                DataTable favs = zzEPGMainForm.EPGDataSetCONN.Tables["recommendedProgs"].Clone();
                othersFavs.fillTable(ref favs, DateTime.Now);
                // Matched to its programme by channel and start.
                DataRow[] mine = favs.Select("who IN ('guideA', 'guideB')");
                Assert.Equal(2, mine.Length);
                // Both rows carry the same non-null id, which shows that each favourite was
                // matched to the one programme.
                Assert.Equal(mine[0]["id"], mine[1]["id"]);
                Assert.NotEqual(DBNull.Value, mine[0]["id"]);
                // Exactly one cache file may exist for today, with the date in yyMMdd form inside
                // its name.
                Assert.Single(Directory.GetFiles(home + "/LocalCache", "othersFavProgs_R[" + DateTime.Now.ToString("yyMMdd") + "]*.xml"));
                // Tomorrow's, while the site cannot be reached: none, not today's again.
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // A proxy on port 9 of the local host cannot answer, so the fetch for tomorrow
                // fails. DefaultWebProxy is process-wide, which is why the finally restores it for
                // later requests.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
                try { othersFavs.fillTable(ref favs, DateTime.Now.AddDays(1)); }
                finally { WebRequest.DefaultWebProxy = proxy; }
                // Today's cached rows must not be reused for tomorrow when the fetch fails.
                Assert.Empty(favs.Select("who IN ('guideA', 'guideB')"));

                // The open guide's news list them once the next fetch of recommendations has kept them.
                tvGuide g = ToggleGuide(f);
                TestHome.Call(f, "recommendsFetch", (object)null);
                string news = "";
                // Polls at most 40 times at 200 ms, about 8 seconds, until guideB's line shows.
                // Each round joins the texts of the news box's controls.
                for (int i = 0; i < 40 && !news.Contains("guideB"); i++)
                {
                    TestHome.Pump(200);
                    news = string.Join("\n", ((Control)TestHome.Field(g, "newsBox")).Controls.Cast<Control>().Select(c => c.Text));
                }
                // A news line gives the start as ddd. HH:mm, then the channel, title, points and
                // nick. guideB's line is checked without its time prefix.
                Assert.Contains(start.ToString("ddd. HH:mm") + " Duna: Duna műsor 2 (4 pont, guideA)", news);
                Assert.Contains("Duna: Duna műsor 2 (4 pont, guideB)", news);
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void DetailedInfoTellsTheRemainingTimeAndLoadsThePicture()
        {
            TestHome.Site(); // first: Mono keeps the proxy of the first request
            string home;
            zzEPGMainForm f = TestHome.OpenMainForm(home = TestHome.Fresh());
            try
            {
                DataRow r = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
                // The programme starts 10 minutes before refreshTime and lasts 90 minutes, so 80
                // minutes remain, shown as 1 hour and 20 minutes.
                DateTime start = zzEPGMainForm.refreshTime.AddMinutes(-10);
                r["startTime"] = start; r["endTime"] = start.AddMinutes(90); r["length"] = (short)90;
                r["name"] = "Napló"; r["info"] = "(hír)"; r["channel"] = "M1"; r["ID"] = 77;
                // Replace gives the slash form of the path that the file is saved under. The
                // assert compares ImageLocation with the backslash form built here.
                string picture = home + "\\ProgramPictures\\" + Utils.MakeLegalName("Napló") + ".jpg";
                using (var b = new System.Drawing.Bitmap(8, 8)) b.Save(picture.Replace('\\', '/'), System.Drawing.Imaging.ImageFormat.Jpeg);

                // The row is handed over before BuildInfoContents fills the labels and the picture
                // box from it.
                detailedInfo d = new detailedInfo();
                d.shownProgram = r;
                d.BuildInfoContents();
                Assert.Equal("Még 1 óráig és 20 percig", TestHome.Text(d, "infoTimeLabel"));
                Assert.Equal("[" + start.ToShortTimeString() + "] Napló", TestHome.Text(d, "label1"));
                Assert.Equal(picture, ((PictureBox)TestHome.Field(d, "infoPictureBox")).ImageLocation);
                d.Dispose();
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void GuideWithoutListingsShowsEmptyColumns()
        {
            TestHome.Site();
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            // No download has run, so the M1 column must exist but hold no buttons; Shown would
            // throw if the column were missing.
            try { Assert.Empty(Shown(ToggleGuide(f), "M1")); }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void WatermarkCountsDownToTheNextFavourite()
        {
            string home;
            // Changing the genre of "M2 műsor 3" from hír to film makes it the favourite that the
            // watermark counts down to.
            zzEPGMainForm f = Open(out home, feed => feed.Replace("M2 műsor 3</title><genre>hír", "M2 műsor 3</title><genre>film"));
            try
            {
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(3000);
                object layer = TestHome.Field(f, "watermarkWindow");
                Assert.Equal("M2 műsor 3", TestHome.Text(layer, "nextFavoriteName"));
                Assert.StartsWith("M2", TestHome.Text(layer, "nextFavoriteChannel"));
                // Accepts 45, 03:45 or 1:03:45: seconds only, minutes and seconds, or hours as
                // well.
                Assert.Matches(@"^((\d+:)?\d\d:)?\d\d$", TestHome.Text(layer, "nextFavoriteTime")); // seconds alone in its last minute
                // Moved by the main menu's item, placed by Esc: the place is kept for the next start.
                zzEPGMainForm.WatermarkWindowInMovingMode = true;
                // Esc is sent while WatermarkWindowInMovingMode is set. The queue is then drained
                // so that the saved right edge can be read from the profile.
                TestHome.Call(layer, "WatermarkForm_KeyDown", layer, new KeyEventArgs(Keys.Escape));
                while (!Config.QueueIsEmpty()) Config.StepQueue();
                Assert.Equal(((Form)layer).Right.ToString(), Program.profile.GetValue("WatermarkPanel", "PositionR", ""));
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(300);
                // Without a listings file there is no favourite to show, and the search is over.
                File.Delete(home + "/Data/EPG.xml");
                // With EPG.xml gone, reopening the watermark must end its favourite search with
                // the no-favourite text and clear threadBusy_getNextFavoriteForWatermark.
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(1000);
                Assert.Equal("Nincs kedvenc műsor.", TestHome.Text(TestHome.Field(f, "watermarkWindow"), "nextFavoriteName"));
                Assert.False(zzEPGMainForm.threadBusy_getNextFavoriteForWatermark);
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(300);
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void UsersIconFilesShowOnFilteredProgrammesAndChannels()
        {
            string home;
            zzEPGMainForm f = Open(out home);
            // The check compares only the centre pixel with red, the colour that fills the 8×8
            // icons written below.
            Func<System.Drawing.Image, bool> red = i => ((System.Drawing.Bitmap)i).GetPixel(i.Width / 2, i.Height / 2).ToArgb() == System.Drawing.Color.Red.ToArgb();
            try
            {
                foreach (string icon in new[] { "/StyleIcons/sajat.png", "/ChannelIcons/M1.png" })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(home + icon));
                    using (var b = new System.Drawing.Bitmap(8, 8)) { System.Drawing.Graphics.FromImage(b).Clear(System.Drawing.Color.Red); b.Save(home + icon); }
                }
                // as the filter editor stores a chosen icon
                zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"].Rows.Add("Ikon", "name·contains·műsor", "#¬.\\StyleIcons\\sajat.png¬");
                TestHome.Call(f, "applyFilterToChannels"); // the main window's channel menu, with the icons
                // The filter added above gives every title containing "műsor" the icon
                // StyleIcons\sajat.png, with the path relative to the home.
                tvGuide g = ToggleGuide(f);
                // a programme the default film filter leaves unstarred (its stars would show instead)
                DataRow row = ((List<FlowLayoutPanel>)TestHome.Field(g, "visibleProgsContainers"))[0].Controls.Cast<Control>().Select(c => (DataRow)c.Tag).First(r => r["rating"].ToString() == "0");
                // GetIconPath returns the key of the row's image in the shared image list, so a
                // red centre shows that the filter's icon was loaded from the user's file.
                Assert.True(red(zzEPGMainForm.imageListMusorTipusShared.Images[Utils.GetIconPath(ref row)]));
                // A starred programme's star image is put in the shared list once, however often it is asked for.
                DataRow starred = row.Table.NewRow();
                starred["rating"] = (byte)3;
                // The first call may add the star image. The count is taken after it, and the
                // second call must return the home's favstar3.png path without adding another
                // image.
                Utils.GetIconPath(ref starred);
                int images = zzEPGMainForm.imageListMusorTipusShared.Images.Count;
                Assert.Equal(home + "\\StyleIcons\\favstar3.png", Utils.GetIconPath(ref starred));
                Assert.Equal(images, zzEPGMainForm.imageListMusorTipusShared.Images.Count);
                // The header button's name is the channel, a pipe and TVG_ChHeader, and it is
                // searched for among all nested controls.
                Assert.True(red(((ComponentFactory.Krypton.Toolkit.KryptonButton)g.Controls.Find("M1|TVG_ChHeader", true)[0]).Values.Image));
                ((Control)TestHome.Field(f, "infoChannelLabel")).Text = "M1";
                // Setting the label's text to M1 is enough for the channel button to show M1's
                // icon file.
                Assert.True(red(((ComponentFactory.Krypton.Toolkit.KryptonDropButton)TestHome.Field(f, "channelButton")).Values.Image));
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void MoreAndFewerChannelsAddAndRemoveOneColumn()
        {
            zzEPGMainForm f = Open(out _);
            try
            {
                tvGuide g = ToggleGuide(f);
                // Removing takes one column off and each add puts one back, so from n columns the
                // expected counts run n−1, n, n+1. The expected value is computed before the field
                // is read.
                int n = (int)TestHome.Field(g, "numberOfChannelsFitInView");
                foreach (string button in new[] { "removeChannelBtn", "addChannelBtn", "addChannelBtn" })
                {
                    ((Button)TestHome.Field(g, button)).PerformClick();
                    TestHome.Pump(500);
                    Assert.Equal(button == "addChannelBtn" ? ++n : --n, (int)TestHome.Field(g, "numberOfChannelsFitInView"));
                }
                // Counted again after a widening that left the count one column short: all that fit.
                typeof(tvGuide).GetField("numberOfChannelsFitInView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(g, n - 1);
                // The count is set one short by reflection, as a widening could leave it, and
                // RecalculateChannelsFitInViewIfNeeded must bring it back to the full n.
                TestHome.Call(g, "RecalculateChannelsFitInViewIfNeeded");
                Assert.Equal(n, (int)TestHome.Field(g, "numberOfChannelsFitInView"));
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void HoveredProgrammeShowsTheChannelStripAtThePopupsBottom()
        {
            zzEPGMainForm f = Open(out _);
            try
            {
                tvGuide g = ToggleGuide(f);
                // This is the first button of the first column; the label asserted below shows
                // that the column is Duna.
                Control duna = ((List<FlowLayoutPanel>)TestHome.Field(g, "visibleProgsContainers"))[0].Controls[0];
                TestHome.Call(g, "TVGnew_program_MouseEnter", duna, EventArgs.Empty);
                TestHome.Pump(300);
                Assert.Equal("Duna [3]", TestHome.Text(zzEPGMainForm.detailedInfoForm, "infoChannelLabel"));
                foreach (string name in new[] { "infoChannelBack", "infoChannelLabel" })
                {
                    Control c = (Control)TestHome.Field(zzEPGMainForm.detailedInfoForm, name);
                    Assert.InRange(c.Bottom - c.Parent.Height, -8, 8); // at the bottom (the strip's frame overlaps the popup's border)
                }
                TestHome.Call(g, "TVGnew_program_MouseLeave", duna, EventArgs.Empty);
            }
            finally { if (zzEPGMainForm.myEPGWindow != null) ToggleGuide(f); TestHome.Close(f); }
        }

        [Fact]
        public void WatermarkWidensToALongProgrammeName()
        {
            string name = "M2 műsor 3 különkiadás a hét eseményeiről";
            // The long title replaces "M2 műsor 3", its genre becomes film, and StartLater is
            // given the same title.
            zzEPGMainForm f = Open(out _, feed => TestHome.StartLater(feed.Replace("M2 műsor 3</title><genre>hír", name + "</title><genre>film"), name));
            try
            {
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(3000);
                ComponentFactory.Krypton.Toolkit.KryptonLabel label = (ComponentFactory.Krypton.Toolkit.KryptonLabel)TestHome.Field(TestHome.Field(f, "watermarkWindow"), "nextFavoriteName");
                Assert.Equal(name, label.Text);
                // The label must be at least as wide as its text measured in its own font. It must
                // also be no wider than the room from its panel's left edge to the width of the
                // window, which is its panel's parent.
                Assert.InRange(label.Width, TextRenderer.MeasureText(name, label.StateCommon.ShortText.Font).Width, label.Parent.Parent.Width - label.Parent.Left); // inside the window
                TestHome.Call(f, "ToggleWatermarkWindow");
                TestHome.Pump(300);
            }
            finally { TestHome.Close(f); }
        }
    }
}
