/*
 * Drives the application's windows through the shared menus that placeHolder builds, then reads
 * the resulting form state through TestHome's reflection helpers (Field, Call, Text). Between
 * steps, TestHome.Pump gives the message loop time to run. Most tests open a main form on a fresh
 * home from TestHome.Fresh and close it in a finally block. The listing-based tests point
 * TestHome.Listings at the site and run downloadAndUpdateTVPrograms before looking at any view.
 * The filter tests read the rating that Filters.ApplyAllFiltersOnProgram writes into a programme
 * row that was built but never added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The shared menus (placeHolder), the views they open, the filters window, the reminder notifier, the wizard.
    public class WindowsTests
    {
        /// <summary>
        /// Searches only one level deep, inside KryptonContextMenuItems groups, and takes the first
        /// item whose text matches exactly. First throws when nothing matches, so a renamed menu
        /// entry fails the test here rather than at an assertion.
        /// </summary>
        static KryptonContextMenuItem Item(KryptonContextMenu menu, string text)
        {
            return menu.Items.OfType<KryptonContextMenuItems>().SelectMany(i => i.Items.OfType<KryptonContextMenuItem>()).First(i => i.Text == text);
        }

        /// <summary>
        /// NewRow gives the programs table's columns, but the row is never added to the table. It
        /// starts five minutes from now on M1 and runs 30 minutes, with length stored as a short.
        /// The reminder test's "5 perc" header relies on that five-minute start.
        /// </summary>
        static DataRow Programme(string name, string info)
        {
            DataRow r = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
            DateTime start = DateTime.Now.AddMinutes(5);
            r["name"] = name; r["info"] = info; r["channel"] = "M1";
            r["startTime"] = start; r["endTime"] = start.AddMinutes(30); r["length"] = (short)30;
            return r;
        }

        /// <summary>
        /// ApplyAllFiltersOnProgram takes the row by ref, so a local copy of the parameter is
        /// passed. The tests expect DBNull here when no filter matches the row.
        /// </summary>
        static object Rating(DataRow r)
        {
            Filters.ApplyAllFiltersOnProgram(ref r);
            return r["rating"];
        }

        /// <summary>
        /// Looks up the form's Button field by name, and PerformClick raises its Click handler as a
        /// user click would.
        /// </summary>
        static void Click(object form, string button) { ((Button)TestHome.Field(form, button)).PerformClick(); }

        /// <summary>
        /// The listing source is set before the form opens, and the form is pumped after the
        /// download so the programme tables are filled before any view reads them.
        /// </summary>
        static zzEPGMainForm WithListings()
        {
            TestHome.Listings(TestHome.Site() + "/listings");
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            TestHome.Call(f, "downloadAndUpdateTVPrograms");
            TestHome.Pump(1000);
            return f;
        }

        // A view opened from the main menu, as Application_Idle opens it.
        static T Open<T>(string item) where T : Form
        {
            // Single fails when no instance or more than one instance of T is open, so a view left
            // open by an earlier step would show up here.
            Item(placeHolder.GetMainMenu(), item).PerformClick();
            TestHome.Pump(300);
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// Each row's name is cast straight to string, so a DBNull name would throw rather than
        /// print.
        /// </summary>
        static string Names(IEnumerable<DataRow> rows) { return string.Join(", ", rows.Select(r => (string)r["name"])); }

        [Fact]
        public void CurrentProgrammesWindowShowsEachChannelsProgrammeAndARowClickShowsTheChannel()
        {
            zzEPGMainForm f = WithListings();
            try
            {
                // The expected list holds each channel's "műsor 2" programme, in channel order
                // Duna, M1, M2.
                currentTVForm w = Open<currentTVForm>("Műsorfigyelő");
                Assert.Equal("Duna műsor 2, M1 műsor 2, M2 műsor 2", Names((List<DataRow>)TestHome.Field(w, "programRows")));
                // Before any click, the main form shows the first listed channel.
                Assert.Equal("Duna", TestHome.Text(f, "infoChannelLabel"));
                // Calling the handler directly with y = 25 picks the second row, M1, without
                // needing the window on screen.
                TestHome.Call(w, "listPanel_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 50, 25, 0)); // the second row
                TestHome.Pump(300);
                Assert.Equal("M1", TestHome.Text(f, "infoChannelLabel"));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void ProgrammeLineShowsTheNextHoursOfTheMusoroloGroupsChannels()
        {
            zzEPGMainForm f = WithListings();
            try
            {
                // Deleting M2 from the Műsoroló group in Tables[4] before the view opens leaves
                // only the Duna and M1 lines, each holding its next two programmes.
                zzEPGMainForm.EPGDataSetCONN.Tables[4].Select("groupName = 'Műsoroló' AND channelName = 'M2'")[0].Delete();
                programLine w = Open<programLine>("Műsoroló");
                Assert.Equal(new[] { "Duna műsor 2, Duna műsor 3", "M1 műsor 2, M1 műsor 3" }, ((List<List<DataRow>>)TestHome.Field(w, "channelPrograms")).Select(Names));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void OnlinePlayerPlaysTheChosenTVThenRadioStation()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                onlinePlayer p = Open<onlinePlayer>("Online tévé és rádió");
                ListBox tv = (ListBox)TestHome.Field(p, "tvList"), radio = (ListBox)TestHome.Field(p, "radioList");
                object player = TestHome.Field(p, "mediaPlayer");
                // Index 1 of the TV list is the Duna stream, as the URL asserted below shows.
                tv.SelectedIndex = 1;
                TestHome.Call(p, "tvList_DoubleClick", tv, EventArgs.Empty);
                Assert.Equal("http://stream.example/tv/duna Lejátszás", TestHome.Field(player, "url") + " " + TestHome.Field(player, "state"));
                radio.SelectedIndex = 0;
                TestHome.Call(p, "radioList_DoubleClick", radio, EventArgs.Empty);
                Assert.Equal("http://stream.example/radio/kossuth Lejátszás", TestHome.Field(player, "url") + " " + TestHome.Field(player, "state"));
                // Starting a radio station clears the TV selection to -1, so only one list has a
                // selection at a time.
                Assert.Equal(-1, tv.SelectedIndex);
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void WizardsMegsemLeavesItForTheNextStartAndKeszLoadsTheListings()
        {
            TestHome.Listings(TestHome.Site() + "/listings");
            string home = TestHome.Fresh();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            // Cancelling on the first start, closing, and reopening the same home checks that the
            // wizard comes back.
            Click(Application.OpenForms.OfType<Wizard>().Single(), "cancelButton");
            TestHome.Close(f);
            // Dialogs left over from the first run are dismissed before the second form opens.
            TestHome.DismissDialogs();
            f = TestHome.OpenMainForm(home);
            try
            {
                Wizard w = Application.OpenForms.OfType<Wizard>().Single();
                ((CheckBox)TestHome.Field(w, "downloadCheckBox")).Checked = true;
                // Three presses of nextButton step through to the end of the wizard. With
                // downloadCheckBox set, this starts the listing download.
                for (int i = 0; i < 3; i++) Click(w, "nextButton");
                TestHome.Pump(1000);
                Assert.Equal("Duna műsor 2", Names(Programs.GetCurrentQuery("channel = 'Duna'")));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void MainMenuItemOpensTheQuickStartAndClosingLetsItOpenAgain()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                // Running twice checks that closing resets quickStartWindowExists, so the menu
                // item can open a new quick start.
                for (int i = 0; i < 2; i++)
                {
                    Item(placeHolder.GetMainMenu(), "Gyorsindító").PerformClick();
                    TestHome.Pump(300);
                    Assert.True(zzEPGMainForm.quickStartWindowExists);
                    homepage q = Application.OpenForms.OfType<homepage>().Single();
                    Click(q, "closeButton");
                    TestHome.Pump(100);
                    Assert.False(zzEPGMainForm.quickStartWindowExists);
                    Assert.Empty(Application.OpenForms.OfType<homepage>());
                }
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void FilterMadeInTheFiltersWindowRatesTheProgramme()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                Item(placeHolder.GetMainMenu(), "Kedvencek szűrői...").PerformClick();
                TestHome.Pump(300);
                // The menu click stores the window in the static filtersWindow field instead of
                // only listing it among the open forms.
                Form2 w = zzEPGMainForm.filtersWindow;
                Assert.True(zzEPGMainForm.filtersWindowExists);
                Click(w, "newFilterButton");
                ((TextBox)TestHome.Field(w, "nameTextBox")).Text = "Esti hírek";
                // The values dialog (FilterEditItems) is answered as a user would: type, add, OK.
                Timer answer = new Timer { Interval = 200 };
                // The timer is started before editValuesButton is clicked. If the values dialog is
                // modal, PerformClick does not return until the dialog closes, so the answer has
                // to come from the timer. It stops before filling the dialog, so it answers only
                // once.
                answer.Tick += delegate
                {
                    FilterEditItems d = Application.OpenForms.OfType<FilterEditItems>().FirstOrDefault();
                    if (d == null) return;
                    answer.Stop();
                    ((TextBox)TestHome.Field(d, "ruleItemTextBox")).Text = "M2 műsor";
                    Click(d, "addRuleItem");
                    Click(d, "editItemsOK");
                };
                answer.Start();
                Click(w, "editValuesButton");
                ((ComboBox)TestHome.Field(w, "ratingCombo")).SelectedIndex = 5; // 4 ★★★★
                // Saving closes the window and clears filtersWindowExists.
                Click(w, "saveButton");
                TestHome.Pump(200);
                Assert.False(zzEPGMainForm.filtersWindowExists);

                // The value "M2 műsor" is expected to match the programme "M2 műsor 3" and give it
                // 4, while Duna's programme gets no rating.
                Assert.Equal((byte)4, Rating(Programme("M2 műsor 3", "(hír)")));
                Assert.Equal(DBNull.Value, Rating(Programme("Duna műsor 3", "(hír)")));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void ReminderOfTheMainFormIsShownByTheNotifier()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                DataRow r = Programme("Híradó", "(hír)");
                // The rating is set by hand because Programme leaves it empty.
                r["rating"] = (byte)3;
                zzEPGMainForm.notifiersToShow.Add(r);
                // Calling the away-checker tick directly empties notifiersToShow into myNotif,
                // without waiting for the timer.
                TestHome.Call(f, "userAwayChecker_Tick", f, EventArgs.Empty);
                TestHome.Pump(300);
                Assert.Empty(zzEPGMainForm.notifiersToShow);
                Assert.True(f.myNotif.Visible);
                Assert.Equal("Híradó", TestHome.Text(f.myNotif, "nameLabel"));
                // Only the start of the channel text is fixed, because the rest depends on the
                // current time.
                Assert.StartsWith("M1 [1], ", TestHome.Text(f.myNotif, "channelLabel"));
                Assert.Equal("5 perc múlva kezdődik:", TestHome.Text(f.myNotif, "headerLabel"));
            }
            finally { f.myNotif.Hide(); TestHome.Close(f); }
        }

        [Fact]
        public void ChannelGroupMenuSwitchesTheMainWindowsGroup()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                TestHome.Call(f, "setChannelTo", "Duna");
                // MouseDown on the group dropdown is raised before the item is looked up, because
                // the menu is read from GetChannelGroupMenu only after that.
                TestHome.Call(f, "channelGroupDropDown_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Item(placeHolder.GetChannelGroupMenu(), "Kedvencek").PerformClick();
                TestHome.Pump(300);
                KryptonContextMenu chooser = (KryptonContextMenu)TestHome.Field(f, "channelChooser");
                // Only M1, RTL Klub and TV2 belong to Kedvencek. Duna is absent, which is why the
                // shown channel changes below.
                Assert.Equal(new[] { "M1", "RTL Klub", "TV2" }, chooser.Items.OfType<KryptonContextMenuItems>().Single().Items.OfType<KryptonContextMenuItem>().Select(i => i.Text));
                // The channel shown, not in the group, gives way to the group's first.
                Assert.Equal("M1", TestHome.Text(f, "infoChannelLabel"));
                Assert.True(Item(placeHolder.GetChannelGroupMenu(), "Kedvencek").Checked);
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void NotFavouriteRemovesTheOwnRuleAndOverridesAnotherFilter()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                // The default "Filmek" filter rates films 3.
                placeHolder.programMenuSenderProgram.ItemArray = Programme("Mozi", "(film) Vígjáték").ItemArray;
                // With no change made yet, the default Filmek filter gives this film a rating of
                // 3.
                Assert.Equal((byte)3, Rating(Programme("Mozi", "(film) Vígjáték")));
                // programMenuSenderProgram is filled before the menu is fetched, so the menu acts
                // on the Mozi row.
                KryptonContextMenu menu = placeHolder.GetProgramMenu();
                Item(menu, "★★★★★ (felvétel is)").PerformClick();
                Assert.Equal((byte)5, Rating(Programme("Mozi", "(film) Vígjáték")));
                // Nem kedvenc overrides the film filter's 3 with an explicit 0 instead of dropping
                // back to it.
                Item(menu, "Nem kedvenc").PerformClick();
                Assert.Equal((byte)0, Rating(Programme("Mozi", "(film) Vígjáték")));
                // Exactly one programFilters row keeps the Mozi name rule after both menu choices,
                // and its Effect now holds the zero rating.
                Assert.Equal(new[] { "0¬#¬" }, zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"].Select("Rule = 'name·is·Mozi'").Select(r => (string)r["Effect"]));
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void RecommendWindowOpensFromTheMainMenuAndClosesWithTheProgramRunning()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            try
            {
                Item(placeHolder.GetMainMenu(), "Ajánld másoknak a zzEPG-t!").PerformClick();
                TestHome.Pump(500);
                recommend w = Application.OpenForms.OfType<recommend>().Single();
                Assert.True(zzEPGMainForm.recommenderWindowExists);
                // Closing the recommend window must clear recommenderWindowExists while the main
                // form stays visible.
                w.Close();
                TestHome.Pump(200);
                Assert.False(zzEPGMainForm.recommenderWindowExists);
                Assert.True(f.Visible);
            }
            finally { TestHome.Close(f); }
        }
    }
}
