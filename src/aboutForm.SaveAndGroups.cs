/*
 * Backs the settings dialog: the channel grid, the channel-group editor, the scheduled-recordings
 * list, several link labels and the OK and Cancel buttons. Group edits change only the in-memory
 * table channelGroupsToEdit, where each group's rows carry an orderNumber kept as 0, 1, 2 and so
 * on. After each group edit RefreshGroupView rebuilds the visible group list from that table. Grid
 * and group edits set channelsModified, which okForSettings_Click reads to decide whether to write
 * the channel table back. OK copies every tab into zzEPGMainForm, queues Config jobs, writes
 * channels.xml and channelGroups.xml, reloads Tables[4] and disposes the form.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using ComponentFactory.Krypton.Toolkit;
using System.Data;
using System.Collections.Generic;
using System.Media;
using System.Timers;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Script.Serialization;
using System.Reflection;
using TaskScheduler;
using System.Web;
using System.Drawing;
using AxWMPLib;
using System.Drawing.Drawing2D;
using Ionic.Zip;

namespace WindowsApplication1
{
    public partial class aboutForm : KryptonForm
    {
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // The item under the mouse cursor is resolved by hit-testing, and its Tag holds the
            // task's file name. That file is opened with the Task Scheduler wrapper and its
            // property sheet is shown. The task is closed and the scheduler disposed afterwards,
            // in that order.
            string filename = (string)(listView1.HitTest(listView1.PointToClient(Control.MousePosition))).Item.Tag;
            ScheduledTasks st = new ScheduledTasks();
            Task t = st.OpenTask(filename);
            t.DisplayPropertySheet();
            t.Close();
            st.Dispose();
        }

        private void textBox13_KeyDown(object sender, KeyEventArgs e)
        {
            // Return acts as a click on button8. Setting Handled stops the key from being
            // processed any further by the text box.
            if (e.KeyCode == Keys.Return)
            {
                button8.PerformClick();
                e.Handled = true;
            }
        }

        // Fill the grid with channels for DB tab
        private void button11_Click(object sender, EventArgs e)
        {
            // Copies each channel's name, number, favorite, watcher and guide flags from Tables[2]
            // into the emptied grid, then sorts by the name column.
            dataGridView1.Rows.Clear();
            // Each row is read by index from Tables[2], and the five values go into grid columns 0
            // to 4 in that order. okForSettings_Click reads the columns back by the same
            // positions, so the two column orders must stay in step.
            for (int i = 0; i < zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows.Count; i++)
            {
                DataRow channelRow = zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[i];
                object[] cells = new object[] { channelRow["name"], channelRow["number"], channelRow["favorite"], channelRow["visibleInProgramWatcher"], channelRow["visibleInTVGuide"] };
                dataGridView1.Rows.Add(cells);
            }
            dataGridView1.Sort(dataGridView1.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any finished cell edit marks the channels as modified, even if the value did not
            // change, so that OK writes the whole grid back.
            channelsModified = true;
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starting a process from an address lets the shell open it in the default browser.
            // Any failure is shown in a message box rather than thrown.
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "http://www.partner-site.example" });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tabPage4_Enter(object sender, EventArgs e)
        {
            // The Enter handler runs only when this tab is the selected one. This avoids querying
            // the Task Scheduler when the tab is not actually shown.
            if (tabControl1.SelectedTab != tabPage4) return;
            try
            {
                RefreshScheduledRecordingsList();
            }
            catch (Exception)
            {
                // Any exception from the refresh is reported with a fixed message box, and the
                // dialog stays usable.
                MessageBox.Show("A Windows Feladatütemezője nem érhető el.");
            }
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The same shell launch and error display as the other link labels.
                Process.Start(new ProcessStartInfo { FileName = "http://www.webdesign-site.example" });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void alternateChannelChange_CheckStateChanged(object sender, EventArgs e)
        {
            // Marking the TV program parameters as modified makes OK call
            // SaveTVProgramParamsChanges. Enabling button6 lets the user act on the change.
            tvProgramParamsModified = true;
            button6.Enabled = true;
        }

        private void showAdvancedOptions_LinkClicked(object sender, EventArgs e)
        {
            // Hiding the covering panel reveals the advanced options underneath it. Nothing here
            // shows the panel again.
            advancedHidingPanel.Hide();
        }

        private void headerLinkLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The same shell launch and error display as the other link labels.
                Process.Start(new ProcessStartInfo { FileName = "http://tvguide-site.example" });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void updateChecker_Click(object sender, EventArgs e)
        {
            ProgramUpdateChecker pc = new ProgramUpdateChecker();
            // Both flags are set before DoUpdateCheck so that this manual check applies them.
            pc.showNoNewVersionWindow = true;
            pc.handleExceptions = true;
            pc.DoUpdateCheck();
        }

        private void RefreshGroupView()
        {
            // With no group selected, the result list is left as it is.
            if (channelGroupsList.SelectedItem != null)
            {
                channelGroupResultList.Items.Clear();
                // A single quote in the group name is doubled to escape it inside the filter
                // literal, so "O'Neil" becomes "O''Neil". Rows come back sorted by orderNumber, so
                // list position i matches the i-th row of a DataView that uses the same filter and
                // sort. The move and remove handlers rely on this.
                DataRow[] dr = channelGroupsToEdit.Select("[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'", "[orderNumber] asc");
                for (int i = 0; i < dr.Length; i++)
                {
                    KryptonListItem kl = new KryptonListItem((string)dr[i]["channelName"]);

                    // ellenőrizzük, hogy van-e csatorna logó az adott csatornához..
                    if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\ChannelIcons\\" + (string)dr[i]["channelName"] + ".png"))
                    {
                        // The icon path is built with backslashes and then converted to the
                        // platform separator. The file image is disposed right after FixedSize,
                        // because Image.FromFile keeps the file open until then.
                        Image icon = Image.FromFile((zzEPGMainForm.zzEPGdirectory + "\\ChannelIcons\\" + (string)dr[i]["channelName"] + ".png").Replace('\\', Path.DirectorySeparatorChar));
                        kl.Image = Utils.FixedSize(icon, 14, 14);
                        icon.Dispose();
                    }
                    channelGroupResultList.Items.Add(kl);
                }
                // After the group list is rebuilt, the channel list is refreshed too.
                RefreshChannelList();
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        private void button13_Click(object sender, EventArgs e)
        {
        }

        private void button14_Click(object sender, EventArgs e)
        {
        }

        private void button15_Click(object sender, EventArgs e)
        {
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking reloads the view of the selected group.
            RefreshGroupView();
        }

        /// <summary>
        /// Writes all tabs back to the main form, the config and the XML files, then disposes the
        /// window. zzEPGMainForm.numberedChannelsChanged is set only when the set of numbered
        /// channels differs.
        /// </summary>
        private void okForSettings_Click(object sender, EventArgs e)
        {
            okToClose = true;
            // Collects whether the current-programs window must be rebuilt. It turns into
            // zzEPGMainForm.currentTVWindowNeedsRebuildingChannelsChanged at the end.
            bool currentTVWindowNeedsRebuild = false;

            // read changes
            if (tvProgramParamsModified) SaveTVProgramParamsChanges();

            if (channelsModified)
            {
                // Each grid row is matched to a Tables[2] row by an exact name comparison with a
                // linear search. A grid row with no matching name leaves n at -1 and is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    int n = -1;
                    for (int j = 0; j < zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows.Count; j++)
                    {
                        if ((string)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[j]["name"] == (string)dataGridView1.Rows[i].Cells[0].Value)
                        {
                            n = j;
                            break;
                        }
                    }
                    if (n > -1)
                    {
                        // An empty number cell is stored as DBNull. Every stored non-null number
                        // adds the channel name to numberedChannelsAfterSave, which is used for
                        // the comparison below.
                        if (dataGridView1.Rows[i].Cells[1].Value != DBNull.Value)
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["number"] = (string)dataGridView1.Rows[i].Cells[1].Value;
                        }
                        else
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["number"] = DBNull.Value;
                        }

                        if (zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["number"] != DBNull.Value)
                            numberedChannelsAfterSave.Add((string)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["name"]);



                        // Empty checkbox cells become false rather than DBNull, so these three
                        // columns always end up holding a bool.
                        if (dataGridView1.Rows[i].Cells[2].Value != DBNull.Value)
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["favorite"] = (bool)dataGridView1.Rows[i].Cells[2].Value;
                        }
                        else
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["favorite"] = false;
                        }

                        if (dataGridView1.Rows[i].Cells[3].Value != DBNull.Value)
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInProgramWatcher"] = (bool)dataGridView1.Rows[i].Cells[3].Value;
                        }
                        else
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInProgramWatcher"] = false;
                        }
                        // Channels visible in the program watcher are collected by name, so the
                        // set can be compared with the set from before.
                        if (zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInProgramWatcher"] != DBNull.Value)
                            if ((bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInProgramWatcher"])
                                visibleInProgramWatcherChannelsAfterSave.Add((string)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["name"]);



                        if (dataGridView1.Rows[i].Cells[4].Value != DBNull.Value)
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInTVGuide"] = (bool)dataGridView1.Rows[i].Cells[4].Value;
                        }
                        else
                        {
                            zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[n]["visibleInTVGuide"] = false;
                        }
                    }
                }
                // The whole channel table is written to disk. The TV guide and the program line
                // are then told to rebuild.
                zzEPGMainForm.EPGDataSetCONN.Tables[2].WriteXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\channels.xml");

                zzEPGMainForm.tvGuideWindowNeedRebuild = true;
                programLine.notify_rebuildWanted = true;
                currentTVWindowNeedsRebuild = true;

                // ellenőrzés, hogy vannak-e változtatások a számozott csatornákban.
                if (numberedChannels.Count != numberedChannelsAfterSave.Count)
                {
                    zzEPGMainForm.numberedChannelsChanged = true;
                }
                else
                {
                    numberedChannels.Sort();
                    numberedChannelsAfterSave.Sort();
                    for (int i = 0; i < numberedChannels.Count; i++)
                    {
                        if (numberedChannels[i] != numberedChannelsAfterSave[i])
                        {
                            zzEPGMainForm.numberedChannelsChanged = true;
                            break;
                        }
                    }
                }

                // ellenőrzés, hogy vannak-e változtatások a visibleInProgramWatcher csatornákban
                if (visibleInProgramWatcherChannels.Count != visibleInProgramWatcherChannelsAfterSave.Count)
                {
                    currentTVWindowNeedsRebuild = true;
                }
                else
                {
                    visibleInProgramWatcherChannels.Sort();
                    visibleInProgramWatcherChannelsAfterSave.Sort();
                    for (int i = 0; i < visibleInProgramWatcherChannels.Count; i++)
                    {
                        if (visibleInProgramWatcherChannels[i] != visibleInProgramWatcherChannelsAfterSave[i])
                        {
                            currentTVWindowNeedsRebuild = true;
                            break;
                        }
                    }
                }
            }

            if (okToClose)
            {
                // The tuner settings are copied straight from the text boxes, with no validation.
                zzEPGMainForm.myTuner.tvProgramName = comboBox1.Text;
                zzEPGMainForm.myTuner.pathToTVProgram = textBox3.Text;
                zzEPGMainForm.myTuner.ShortcutForRecording = textBox4.Text;
                zzEPGMainForm.myTuner.ShortcutForStopRecording = textBox5.Text;
                zzEPGMainForm.myTuner.TVProgramWindowName = textBox8.Text;
                zzEPGMainForm.myTuner.TVProgramWindowClassName = textBox9.Text;
                zzEPGMainForm.myTuner.TVProgramWindowNameForDock = textBox7.Text;
                zzEPGMainForm.myTuner.TVProgramWindowClassNameForDock = textBox6.Text;
                zzEPGMainForm.myTuner.useAlternateChannelChanging = alternateChannelChange.Checked;


                zzEPGMainForm.AfterRecordingBehavior = setAfterRecordCombo.SelectedIndex;
                zzEPGMainForm.AfterRecordingTimerIntervalUsed = setAfterRecordTimeIntervalUsed.Checked;
                zzEPGMainForm.AfterRecordingTime1 = setAfterRecordDateTime1.Value;
                zzEPGMainForm.AfterRecordingTime2 = setAfterRecordDateTime2.Value;


                // The date values are formatted with Program.myCI, so the strings in the config do
                // not depend on the user's culture.
                Config.AddJob("TVProgram", "name", zzEPGMainForm.myTuner.tvProgramName, true);
                Config.AddJob("main", "AfterRecordingBehavior", zzEPGMainForm.AfterRecordingBehavior.ToString(), true);
                Config.AddJob("main", "AfterRecordingTimerIntervalUsed", zzEPGMainForm.AfterRecordingTimerIntervalUsed.ToString(), true);
                Config.AddJob("main", "AfterRecordingTime1", zzEPGMainForm.AfterRecordingTime1.ToString(Program.myCI), true);
                Config.AddJob("main", "AfterRecordingTime2", zzEPGMainForm.AfterRecordingTime2.ToString(Program.myCI), true);

                // The icon setting triggers a rebuild only if it actually changed and the
                // current-programs window exists. The config value is written either way.
                if (zzEPGMainForm.currentTVWindowShowIcons != currentTVWindowShowIconsCheckBox.Checked)
                {
                    zzEPGMainForm.currentTVWindowShowIcons = currentTVWindowShowIconsCheckBox.Checked;
                    if (zzEPGMainForm.currentProgramsWindowExists)
                    {                        
                        currentTVWindowNeedsRebuild = true;
                    }
                }
                Config.AddJob("main", "CurrentTVWindowShowIcons", currentTVWindowShowIconsCheckBox.Checked.ToString(), true);


                zzEPGMainForm.notifierShowBefore5min = checkBox1.Checked;
                zzEPGMainForm.notifierShowBefore15min = checkBox2.Checked;
                zzEPGMainForm.notifierShowBefore30min = checkBox3.Checked;
                zzEPGMainForm.notifierShowBefore1hour = checkBox4.Checked;
                zzEPGMainForm.notifierShowBefore3hour = checkBox5.Checked;
                zzEPGMainForm.notifierShowBefore6hour = checkBox6.Checked;
                zzEPGMainForm.notifierShowBefore1day = checkBox7.Checked;
                zzEPGMainForm.notifierShowBefore2day = checkBox8.Checked;
                zzEPGMainForm.notifierShowBefore3day = checkBox9.Checked;
                zzEPGMainForm.notifierUseSound = checkBox10.Checked;
                zzEPGMainForm.syncFavorites = checkBox11.Checked;
                zzEPGMainForm.showNotifiersForRunningPrograms = checkBox13.Checked;
                WatermarkForm.onlyUniqueFavs = checkBox12.Checked;
                WatermarkForm.noFading = checkBox14.Checked;
                zzEPGMainForm.recommendThreshold = (int)recThreshold.Value;


                // Only a change of state queues a request. Turning hotkeys off asks zzEPGMainForm
                // to unregister them, turning them on asks it to register them, and leaving the
                // setting as it was asks for nothing.
                if (zzEPGMainForm.useHotkeys && !useHotkeysCheckBox.Checked)
                {
                    // unregister them
                    zzEPGMainForm.requestUnregisterKeys = true;
                }                
                else if (!zzEPGMainForm.useHotkeys && useHotkeysCheckBox.Checked)
                {
                    // register them
                    zzEPGMainForm.requestRegisterKeys = true;
                }
                zzEPGMainForm.useHotkeys = useHotkeysCheckBox.Checked;


                zzEPGMainForm.c_minutesToLeaveBeforeAfterRecording = (int)numericUpDown1.Value;



                // Indexes 0 to 3 of comboBox2 map to the four views. Any other index keeps the
                // previous trayIconDoubleClick, and that value is the one saved to the config
                // below as its integer value.
                switch (comboBox2.SelectedIndex)
                {
                    case 0:
                        zzEPGMainForm.trayIconDoubleClick = zzEPGviews.vCsatornafigyelo;
                        break;
                    case 1:
                        zzEPGMainForm.trayIconDoubleClick = zzEPGviews.vMusorfigyelo;
                        break;
                    case 2:
                        zzEPGMainForm.trayIconDoubleClick = zzEPGviews.vMusorujsag;
                        break;
                    case 3:
                        zzEPGMainForm.trayIconDoubleClick = zzEPGviews.vMusorolo;
                        break;
                }



                // Both watermark values are saved and the watermark is told to refresh when either
                // of them changed. For example, changing only the ticker delay still rewrites
                // favoritesToFind.
                if (WatermarkForm.favoritesToFind != (int)watermarkNextFavoriteCount.Value
                    || WatermarkForm.customTickerChangeDelay != (int)watermarkTickerChange.Value)
                {
                    WatermarkForm.favoritesToFind = (int)watermarkNextFavoriteCount.Value;
                    Config.AddJob("WatermarkPanel", "favoritesToFind", ((int)watermarkNextFavoriteCount.Value).ToString(), true);

                    WatermarkForm.customTickerChangeDelay = (int)watermarkTickerChange.Value;
                    Config.AddJob("WatermarkPanel", "customTickerChangeDelay", ((int)watermarkTickerChange.Value).ToString(), true);

                    WatermarkForm.notify_filtersChanged = true;
                }


                Config.AddJob("main", "notifierShowBefore5min", checkBox1.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore15min", checkBox2.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore30min", checkBox3.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore1hour", checkBox4.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore3hour", checkBox5.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore6hour", checkBox6.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore1day", checkBox7.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore2day", checkBox8.Checked.ToString(), true);
                Config.AddJob("main", "notifierShowBefore3day", checkBox9.Checked.ToString(), true);
                Config.AddJob("main", "notifierUseSound", checkBox10.Checked.ToString(), true);
                Config.AddJob("main", "syncFavorites", checkBox11.Checked.ToString(), true);
                Config.AddJob("main", "recommendThreshold", recThreshold.Value.ToString(), true);
                Config.AddJob("main", "trayIconDoubleClick", ((int)zzEPGMainForm.trayIconDoubleClick).ToString(), true);
                Config.AddJob("main", "showNotifiersForRunningPrograms", checkBox13.Checked.ToString(), true);
                Config.AddJob("WatermarkPanel", "onlyUniqueFavs", checkBox12.Checked.ToString(), true);
                Config.AddJob("WatermarkPanel", "noFading", checkBox14.Checked.ToString(), true);
                Config.AddJob("main", "useHotkeys", useHotkeysCheckBox.Checked.ToString(), true);
                Config.AddJob("main", "minutesToLeaveBeforeAfterRecording", zzEPGMainForm.c_minutesToLeaveBeforeAfterRecording.ToString(), true);




                // The three radio buttons map to the values 0, 1 and 2. If none is checked, the
                // previous value stays and no config job is queued.
                if (radioButton1.Checked) 
                {
                    zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists = 0;
                    Config.AddJob("main", "notifierBehaviorWhenFullScreenAppExists", "0", true);
                }
                else if (radioButton2.Checked)
                {
                    zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists = 1;
                    Config.AddJob("main", "notifierBehaviorWhenFullScreenAppExists", "1", true);
                }
                else if (radioButton3.Checked)
                {
                    zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists = 2;
                    Config.AddJob("main", "notifierBehaviorWhenFullScreenAppExists", "2", true);
                }

                // The edited groups are written to disk and then read back into Tables[4]. Its
                // rows are cleared first, so the read replaces them instead of adding to them.
                channelGroupsToEdit.WriteXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml");

                if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml"))
                {
                    zzEPGMainForm.EPGDataSetCONN.Tables[4].Rows.Clear();
                    zzEPGMainForm.EPGDataSetCONN.Tables[4].ReadXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml");
                }

                zzEPGMainForm.automaticProgramUpdateCheck = automaticUpdateCheckBox.Checked;
                Config.AddJob("main", "automaticProgramUpdateCheck", automaticUpdateCheckBox.Checked.ToString(), true);

                // When the box is checked, auto-start is registered again on every OK. When it is
                // unchecked, auto-start is removed only if it is currently enabled for this
                // executable's location.
                if (runAtStartupCheckBox.Checked) 
                {
                    Utils.SetAutoStart("zzEPG", Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    if (Utils.IsAutoStartEnabled("zzEPG", Assembly.GetExecutingAssembly().Location))
                    {
                        Utils.UnSetAutoStart("zzEPG");
                    }
                }
            }

            if (currentTVWindowNeedsRebuild)
            {
                zzEPGMainForm.currentTVWindowNeedsRebuildingChannelsChanged = true;
            }

            

            // These flags are set on every OK, whatever changed. They tell the main form that the
            // options window has closed.
            WatermarkForm.notify_filtersChanged = true;
            zzEPGMainForm.filterWindowJustClosed = true;
            zzEPGMainForm.optionsWindowExists = false;



            this.Dispose();
            return;
        }

        private void cancelForSettings_Click(object sender, EventArgs e)
        {
            // Cancel drops every edit made in the dialog, including the changes to
            // channelGroupsToEdit, because nothing has been written back.
            this.Dispose();
            zzEPGMainForm.optionsWindowExists = false;
            return;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Win32.BeepMe();
        }

        private void channelGroupsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshGroupView();
        }
    
        private void addChannelToGroup_Click(object sender, EventArgs e)
        {
            // A group and a channel must both be selected. The same channel can be added to a
            // group more than once.
            if (channelGroupsList.SelectedItem != null && channelsList.SelectedItem != null)
            {
                DataRow[] dr = channelGroupsToEdit.Select("[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'", "[orderNumber] asc");

                DataRow newrow = channelGroupsToEdit.NewRow();
                newrow["channelName"] = channelsList.SelectedItem.ToString();
                newrow["groupName"] = channelGroupsList.SelectedItem.ToString() ?? "";
                // The new row's orderNumber is the group's current row count, so it lands at the
                // end. A group with rows 0, 1 and 2 gets 3.
                newrow["orderNumber"] = dr.Length; // vigyáznunk kell a ciklussal
                channelGroupsToEdit.Rows.Add(newrow);
                
                RefreshGroupView();
                
                // Selecting the last list item highlights the channel that was just added.
                channelGroupResultList.SelectedIndex = channelGroupResultList.Items.Count - 1;

                channelsModified = true;
            }
        }

        private void removeChannelFromGroup_Click(object sender, EventArgs e)
        {
            // The DataView uses the same filter and sort as RefreshGroupView, so the selected list
            // index points at the same row.
            if (channelGroupResultList.SelectedIndex != -1)
            {
                DataView dw = new DataView(channelGroupsToEdit);
                dw.RowFilter = "[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'";
                dw.Sort = "[orderNumber] asc";
                // Deleting through the view marks the row as deleted. Select skips deleted rows by
                // default, so the renumbering below sees only the remaining ones.
                dw[channelGroupResultList.SelectedIndex].Delete();

                // újraszámozás
                DataRow[] dr = channelGroupsToEdit.Select("[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'", "[orderNumber] asc");
                // The remaining rows are renumbered from 0 so that orderNumber stays contiguous.
                // Rows 0, 1, 2 and 3 with index 1 deleted become 0, 1 and 2.
                for (int i = 0; i < dr.Length; i++)
                {
                    dr[i]["orderNumber"] = i;
                }
                RefreshGroupView();
                channelsModified = true;
            }
        }

        private void moveUpInGroup_Click(object sender, EventArgs e)
        {
            // Index 0 cannot move up, and -1 means nothing is selected.
            if (channelGroupResultList.SelectedIndex > 0)
            {
                DataView dw = new DataView(channelGroupsToEdit);
                dw.RowFilter = "[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'";
                dw.Sort = "[orderNumber] asc";
                
                DataRow dr1 = dw[channelGroupResultList.SelectedIndex - 1].Row;
                DataRow dr2 = dw[channelGroupResultList.SelectedIndex].Row;

                // The two adjacent rows swap their orderNumber values, so the next sorted read
                // shows them in reversed order. For example, 1 and 2 become 2 and 1.
                int tempNum = (int)dr1["orderNumber"];
                dr1["orderNumber"] = dr2["orderNumber"];
                dr2["orderNumber"] = tempNum;

                // The index is saved before RefreshGroupView, because clearing and refilling the
                // list resets the selection. Selection then follows the moved item one place up.
                int selectedIndex = channelGroupResultList.SelectedIndex;

                RefreshGroupView();

                channelGroupResultList.SelectedIndex = selectedIndex - 1;
                channelsModified = true;
            }
        }





        private void moveDownInGroup_Click(object sender, EventArgs e)
        {
            // Requires a selection that is not the last item, so that index + 1 exists in the
            // view.
            if (channelGroupResultList.SelectedIndex > -1
                && channelGroupResultList.SelectedIndex < channelGroupResultList.Items.Count - 1)
            {
                DataView dw = new DataView(channelGroupsToEdit);
                dw.RowFilter = "[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'";
                dw.Sort = "[orderNumber] asc";

                DataRow dr1 = dw[channelGroupResultList.SelectedIndex].Row;
                DataRow dr2 = dw[channelGroupResultList.SelectedIndex + 1].Row;

                int tempNum = (int)dr1["orderNumber"];
                dr1["orderNumber"] = dr2["orderNumber"];
                dr2["orderNumber"] = tempNum;

                // The index is saved before the refresh, and the selection follows the moved item
                // one place down.
                int selectedIndex = channelGroupResultList.SelectedIndex;

                RefreshGroupView();
                
                channelGroupResultList.SelectedIndex = selectedIndex + 1;
                channelsModified = true;
            }
        }
    
        private void newGroup_Click(object sender, EventArgs e)
        {
            bool alreadyExists = false;
            // Duplicate names are found by exact, case-sensitive string comparison with the listed
            // groups.
            for (int i = 0; i < channelGroupsList.Items.Count; i++)
            {
                if ((string)channelGroupsList.Items[i] == this.newGroupEdit.Text)
                {
                    alreadyExists = true;
                    break;
                }
            }

            if (alreadyExists)
            {
                MessageBox.Show("Ilyen nevű csatornacsoport már létezik, kérlek válassz másik nevet.");
            }
            else
            {
                // Only the list entry is created here. The group gets rows in channelGroupsToEdit
                // once a channel is added, and an empty group is not written to channelGroups.xml.
                channelGroupsList.Items.Add(newGroupEdit.Text);
                channelGroupsList.SelectedIndex = channelGroupsList.Items.Count - 1;
            }
        }

        private void moveWhichHasNumber_Click(object sender, EventArgs e)
        {
            if (channelGroupsList.SelectedItem == null) return;
            // Only channels used in this session that have a number are taken.
            DataRow[] numberedRows = zzEPGMainForm.EPGDataSetCONN.Tables[2].Select("useInThisSession = true AND number is not null");

            DataTable dt = new DataTable();
            dt.Columns.Add("name", typeof(String));
            // The number column is typed int so that the view sorts numerically: "10" comes after
            // "9", not before it. int.Parse throws if a stored number string is not an integer.
            dt.Columns.Add("number", typeof(int));

            for (int i = 0; i < numberedRows.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["name"] = numberedRows[i]["name"];
                dr["number"] = int.Parse((string)numberedRows[i]["number"]);
                dt.Rows.Add(dr);
            }
            dt.DefaultView.Sort = "[number] asc";

            // Channels are added in ascending number order. Channels already in the group are
            // skipped by an exact name match.
            for (int i = 0; i < dt.DefaultView.Count; i++)
            {
                // check if not already exits
                DataRow[] dr = channelGroupsToEdit.Select("[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'", "[orderNumber] asc");
                bool exists = false;
                for (int j = 0; j < dr.Length; j++)
                {
                    if ((string)dr[j]["channelName"] == (string)dt.DefaultView[i]["name"])
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    DataRow newrow = channelGroupsToEdit.NewRow();
                    newrow["channelName"] = dt.DefaultView[i]["name"];
                    newrow["groupName"] = channelGroupsList.SelectedItem.ToString() ?? "";
                    newrow["orderNumber"] = dr.Length; // vigyáznunk kell a ciklussal
                    channelGroupsToEdit.Rows.Add(newrow);
                }
            }

            RefreshGroupView();
            channelGroupResultList.SelectedIndex = channelGroupResultList.Items.Count - 1;
            channelsModified = true;
        }

        private void newGroupEdit_TextChanged(object sender, EventArgs e)
        {
            // The Add button is disabled while the box is empty or shows the placeholder text, so
            // neither can become a group name.
            if (this.newGroupEdit.Text == "Új csoport" || this.newGroupEdit.Text == string.Empty)
            {
                newGroup.Enabled = ButtonEnabled.False;
            }
            else
            {
                newGroup.Enabled = ButtonEnabled.True;
            }
        }

        private void newGroupEdit_Enter(object sender, EventArgs e)
        {
            // The placeholder is cleared on focus, and the text switches to the theme color in a
            // regular font. The new Font is built from the current one with only its style
            // changed.
            if (this.newGroupEdit.Text == "Új csoport")
            {
                this.newGroupEdit.Text = "";
                this.newGroupEdit.StateCommon.Content.Color1 = Program.themeColor1;
                this.newGroupEdit.StateCommon.Content.Font = new System.Drawing.Font(this.newGroupEdit.StateCommon.Content.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void newGroupEdit_Leave(object sender, EventArgs e)
        {
            // When focus leaves an empty box, the placeholder comes back in silver italics. This
            // makes TextChanged disable the Add button again.
            if (this.newGroupEdit.Text == string.Empty)
            {
                this.newGroupEdit.Text = "Új csoport";
                this.newGroupEdit.StateCommon.Content.Color1 = Color.Silver;
                this.newGroupEdit.StateCommon.Content.Font = new System.Drawing.Font(this.newGroupEdit.StateCommon.Content.Font, System.Drawing.FontStyle.Italic);
            }
        }

        private void removeGroup_Click(object sender, EventArgs e)
        {
            if(channelGroupsList.SelectedIndex != -1)
            {
                DataView dw = new DataView(channelGroupsToEdit);

                // The matching rows are collected into a list first. Removing them while indexing
                // the DataView would shift the view's indexes and skip rows.
                dw.RowFilter = "[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'";
                List <DataRow> rows = new List<DataRow>();
                for (int i = 0; i < dw.Count; i++)
                {
                    rows.Add(dw[i].Row);
                }

                for (int i = 0; i < rows.Count; i++)
                {
                    // Rows.Remove takes the rows out of the table completely, so they are gone
                    // from the XML written on OK.
                    channelGroupsToEdit.Rows.Remove(rows[i]);
                }

                // művelet-csoportokat nem szedjük ki
                if (channelGroupsList.SelectedItem.ToString() != "Csatornafigyelő" && channelGroupsList.SelectedItem.ToString() != "Műsorfigyelő"
                    && channelGroupsList.SelectedItem.ToString() != "Műsorújság" && channelGroupsList.SelectedItem.ToString() != "Műsoroló" &&
                    channelGroupsList.SelectedItem.ToString() != "Kedvencek")
                {
                    channelGroupsList.Items.Remove(channelGroupsList.SelectedItem);

                    if (channelGroupsList.Items.Count > 0)
                    {
                        channelGroupsList.SelectedIndex = 0;

                    }
                }

                RefreshGroupView();
                channelsModified = true;
            }
        }
    }
}
