/*
 * Tests the options window by opening it the way the main form's idle pass does. Start gives each
 * test a fresh home and main form, kept in the f and home fields. OpenOptions sets the static
 * requestToggleOptionsWindow flag and runs the idle handler, so that the window appears in the
 * form's aboutBox field. C reads a private member and casts it, and Page switches the tab control
 * to a named page. The tests change controls, press the window's buttons, run the idle pass again
 * to write the queued settings, and then check zzepg.xml, the shared dataset, Program.profile or
 * the scheduled task files.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The options window (aboutForm), opened as the main menu's "Beállítások..." item does it.
    public class OptionsTests
    {
        zzEPGMainForm f;
        string home;

        aboutForm Start()
        {
            home = TestHome.Fresh();
            f = TestHome.OpenMainForm(home);
            return OpenOptions(f);
        }

        static aboutForm OpenOptions(zzEPGMainForm f)
        {
            // The static flag is only a request; the idle pass that follows acts on it.
            zzEPGMainForm.requestToggleOptionsWindow = true;
            Idle(f);
            return (aboutForm)TestHome.Field(f, "aboutBox");
        }

        // the main form's idle pass: opens requested windows and writes the queued settings
        static void Idle(zzEPGMainForm f)
        {
            // Runs sixty calls of Application_Idle and then a 200 ms pump. The count is fixed, not
            // a wait for some condition.
            for (int i = 0; i < 60; i++) TestHome.Call(f, "Application_Idle", f, EventArgs.Empty);
            TestHome.Pump(200);
        }

        /// <summary>
        /// A member of another type makes the cast throw, so the test fails at the lookup.
        /// </summary>
        static T C<T>(object o, string name) { return (T)TestHome.Field(o, name); }

        static void Page(aboutForm o, string page)
        {
            // The page is chosen through its tab control, followed by a short pump.
            C<TabControl>(o, "tabControl1").SelectedTab = C<TabPage>(o, page);
            TestHome.Pump(100);
        }

        [Fact]
        public void OkSavesSettingsAndTheNextStartShowsThem()
        {
            aboutForm o = Start();
            // As the asserts show, checkBox3 is saved as notifierShowBefore30min and
            // numericUpDown1 as minutesToLeaveBeforeAfterRecording.
            C<CheckBox>(o, "checkBox3").Checked = true;
            C<NumericUpDown>(o, "numericUpDown1").Value = 12;
            C<ComboBox>(o, "comboBox2").SelectedIndex = 2;
            // the channel grid refilled by its fill button, with all its ticks, is saved
            TestHome.Call(o, "button11_Click", null, EventArgs.Empty);
            TestHome.Call(o, "dataGridView1_CellEndEdit", null, null);
            C<Button>(o, "okForSettings").PerformClick();
            // The idle pass writes the queued settings, after which zzepg.xml holds them.
            Idle(f);
            string zz = File.ReadAllText(home + "/Data/zzepg.xml");
            Assert.Contains("\"notifierShowBefore30min\">True<", zz);
            Assert.Contains("\"minutesToLeaveBeforeAfterRecording\">12<", zz);

            // a new start begins from the defaults and reads the file
            TestHome.Close(f);
            // The static settings are set to other values before the new start, so the checks
            // below cannot pass on values left over from the first form.
            zzEPGMainForm.notifierShowBefore30min = false;
            zzEPGMainForm.c_minutesToLeaveBeforeAfterRecording = 8;
            zzEPGMainForm.trayIconDoubleClick = zzEPGviews.vCsatornafigyelo;
            f = TestHome.OpenMainForm(home);
            o = OpenOptions(f);
            Assert.True(C<CheckBox>(o, "checkBox3").Checked);
            Assert.Equal(12m, C<NumericUpDown>(o, "numericUpDown1").Value);
            Assert.Equal(2, C<ComboBox>(o, "comboBox2").SelectedIndex);
            TestHome.Close(f);
        }

        [Fact]
        public void CancelKeepsTheOldValues()
        {
            aboutForm o = Start();
            bool before = zzEPGMainForm.notifierShowBefore6hour;
            // The box is set to the opposite of the current static value, so any change that got
            // through would show.
            C<CheckBox>(o, "checkBox6").Checked = !before;
            C<Button>(o, "cancelForSettings").PerformClick();
            Idle(f);
            // Cancel disposes the window, leaves the static value as it was, and writes no entry
            // for it to zzepg.xml.
            Assert.True(o.IsDisposed);
            Assert.Equal(before, zzEPGMainForm.notifierShowBefore6hour);
            Assert.DoesNotContain("notifierShowBefore6hour", File.ReadAllText(home + "/Data/zzepg.xml"));
            TestHome.Close(f);
        }

        [Fact]
        public void NewChannelGroupIsFilledReorderedSavedAndReloaded()
        {
            aboutForm o = Start();
            Page(o, "tabPage5");
            C<ListBox>(o, "channelGroupsList").SelectedIndex = -1; // no group chosen: nothing to add the numbered channels to
            TestHome.Call(o, "moveWhichHasNumber_Click", null, EventArgs.Empty);
            // newGroupEdit_Enter runs before the name is typed, as when the box gets focus.
            TestHome.Call(o, "newGroupEdit_Enter", null, EventArgs.Empty);
            C<TextBox>(o, "newGroupEdit").Text = "Teszt";
            TestHome.Call(o, "newGroup_Click", null, EventArgs.Empty);
            ListBox channels = C<ListBox>(o, "channelsList");
            string first = channels.Items[0].ToString(), second = channels.Items[1].ToString();
            // Index 0 is picked twice. The group ends with both first and second, which shows that
            // the first add takes first out of channelsList, so the second add takes second.
            for (int i = 0; i < 2; i++)
            {
                channels.SelectedIndex = 0;
                C<Button>(o, "addChannelToGroup").PerformClick();
            }
            ListBox group = C<ListBox>(o, "channelGroupResultList");
            // Moving the second row up puts second on top.
            group.SelectedIndex = 1;
            C<Button>(o, "moveUpInGroup").PerformClick();
            Assert.Equal(second, group.Items[0].ToString());
            // the top channel dropped below the last row goes last; a drop of another channel's text (a click after a drag) touches nothing
            System.Drawing.Point below = group.PointToScreen(new System.Drawing.Point(5, group.ClientSize.Height - 2));
            object shown = null;
            foreach (string dropped in new[] { second, second })
            {
                shown = group.Items[0];
                // draggedIndex is set to 0 by reflection before each drop. The first drop carries
                // second, the top row, which goes last. The second drop carries second while first
                // is on top, so nothing moves and the same item object stays at index 0.
                typeof(aboutForm).GetField("draggedIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, 0);
                TestHome.Call(o, "channelGroupResultList_DragDrop", group, new DragEventArgs(new DataObject(DataFormats.Text, dropped), 0, below.X, below.Y, DragDropEffects.All, DragDropEffects.Move));
            }
            Assert.Same(shown, group.Items[0]);
            Assert.Equal(new[] { first, second }, new[] { group.Items[0].ToString(), group.Items[1].ToString() });
            Assert.Equal(2, group.Items.Count);
            C<Button>(o, "okForSettings").PerformClick();
            TestHome.Pump(500);
            // The dataset's table at index 4 holds the group rows. Sorted by orderNumber, they
            // must keep the list's order, first before second.
            DataRow[] rows = zzEPGMainForm.EPGDataSetCONN.Tables[4].Select("groupName = 'Teszt'", "orderNumber asc");
            Assert.Equal(2, rows.Length);
            Assert.Equal(first, rows[0]["channelName"]);
            Assert.Equal(second, rows[1]["channelName"]);
            TestHome.Close(f);
        }

        [Fact]
        public void NewTVViewerIsSavedAndListedAtOnce()
        {
            aboutForm o = Start();
            Page(o, "tabPage1");
            // As the asserts show, button3 starts a new viewer, textBox2 and textBox3 take its
            // name and program path, and button6 saves it.
            C<Button>(o, "button3").PerformClick();
            C<TextBox>(o, "textBox2").Text = "Néző 2";
            C<TextBox>(o, "textBox3").Text = "/opt/nezo2";
            C<Button>(o, "button6").PerformClick();

            Assert.Equal("Néző 2", C<ComboBox>(o, "comboBox1").Text);
            Assert.Equal("/opt/nezo2", C<TextBox>(o, "textBox3").Text);
            // The viewer is in the profile even before OK: its name is added to the
            // semicolon-separated allSupported list, and its path goes in a section named after
            // it.
            Assert.Contains("Néző 2", Program.profile.GetValue("TVProgram", "allSupported", "").Split(';'));
            Assert.Equal("/opt/nezo2", Program.profile.GetValue("Néző 2", "Path to program", ""));
            C<Button>(o, "okForSettings").PerformClick();
            // OK makes the new viewer the tuner's program.
            Assert.Equal("Néző 2", zzEPGMainForm.myTuner.tvProgramName);
            TestHome.Close(f);
        }

        [Fact]
        public void WindowFinderFillsTheViewersCaptionAndClass()
        {
            // The variable gives the viewer window as class, caption and a third part, separated
            // by pipes. It is cleared in the finally because environment variables are
            // process-wide.
            Environment.SetEnvironmentVariable("ZZEPG_TV_WINDOW", "ViewerClass|Néző ablak|0,0,10000,10000");
            try
            {
                aboutForm o = Start();
                Page(o, "tabPage1");
                TestHome.Call(o, "showAdvancedOptions_LinkClicked", null, EventArgs.Empty);
                C<Button>(o, "finderRemoteStart").PerformClick();
                // 400 ms are pumped between the start and stop buttons. Stopping fills textBox8
                // with the caption and textBox9 with the class.
                TestHome.Pump(400);
                C<Button>(o, "finderRemoteSTOP").PerformClick();
                Assert.Equal("Néző ablak", C<TextBox>(o, "textBox8").Text);
                Assert.Equal("ViewerClass", C<TextBox>(o, "textBox9").Text);
                TestHome.Close(f);
            }
            finally { Environment.SetEnvironmentVariable("ZZEPG_TV_WINDOW", null); }
        }

        [Fact]
        public void FiveStarProgrammesOnNumberedChannelsBecomeScheduledRecordings()
        {
            // The test gets its own tasks folder under the temp path, named with a new GUID, so
            // task files from other runs cannot show up.
            Environment.SetEnvironmentVariable("ZZEPG_TASKS_DIR", Path.Combine(Path.GetTempPath(), "zzepg-tasks-" + Guid.NewGuid().ToString("N")));
            string guide = TestHome.Site() + "/listings/tvradioguide_1.xml";
            TestHome.Listings(TestHome.Site() + "/listings");
            File.WriteAllText(guide, TestHome.StartLater(File.ReadAllText(guide), "műsor 3"));
            home = TestHome.Fresh();
            f = TestHome.OpenMainForm(home);
            TestHome.Call(f, "downloadAndUpdateTVPrograms");
            TestHome.Pump(1000);
            // The rule gives every title containing "műsor 3" the effect "5¬#¬", which leads with
            // 5 as the legacy rating 3 led "3¬#¬".
            zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"].Rows.Add("Felvesz", "name·contains·műsor 3", "5¬#¬");
            // Counts which of the three test channels have a number; one recording is expected for
            // each of them, and each recording is for a "műsor 3" programme.
            int numbered = zzEPGMainForm.EPGDataSetCONN.Tables[2].Select("number is not null AND (name = 'M1' OR name = 'M2' OR name = 'Duna')").Length;
            aboutForm o = OpenOptions(f);
            Page(o, "tabPage4");
            C<TextBox>(o, "textBox13").Text = "jelszó";
            // After the password goes in textBox13, button8 fills listView1 with the recordings;
            // button10 later empties it.
            C<Button>(o, "button8").PerformClick();

            ListView list = C<ListView>(o, "listView1");
            // This check keeps the test from passing on two empty counts.
            Assert.True(numbered > 0);
            Assert.Equal(numbered, list.Items.Count);
            foreach (ListViewItem item in list.Items) Assert.Contains("műsor 3", item.Text);
            C<Button>(o, "button10").PerformClick();
            Assert.Empty(list.Items);
            TestHome.Close(f);
        }

        [Fact]
        public void DeleteRemovesTheSelectedScheduledRecordingOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zzepg-tasks-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ZZEPG_TASKS_DIR", dir);
            TaskScheduler.ScheduledTasks tasks = new TaskScheduler.ScheduledTasks();
            // Three tasks, numbered 0 to 2 in their names, are saved into the folder before the
            // window opens, so its list shows them.
            for (int i = 0; i < 3; i++) tasks.CreateTask("zzEPG Ütemezett Felvétel " + i).Save();
            aboutForm o = Start();
            Page(o, "tabPage4");
            ListView list = C<ListView>(o, "listView1");
            Button delete = C<Button>(o, "button9");
            list.Focus();
            // The list is focused before its middle item is selected. That item's Tag holds the
            // task's file name without .job.
            list.Items[1].Selected = true;
            delete.Focus(); // clicking the button moves the focus inside the page
            TestHome.Pump(100);
            string gone = (string)list.Items[1].Tag;
            delete.PerformClick();
            // Only the selected task's file is deleted: two of the three files remain, and the
            // .job file named by the Tag no longer exists.
            Assert.Equal(2, Directory.GetFiles(dir).Length);
            Assert.False(File.Exists(dir + "/" + gone + ".job"));
            TestHome.Close(f);
        }
    }
}
