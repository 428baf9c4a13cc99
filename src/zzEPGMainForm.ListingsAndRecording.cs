/*
 * Reads the encrypted EPG.xml as a forward-only XML stream and builds two tables: the programs
 * airing at refreshTime and the programs starting within the following 48 hours. It also collects
 * programs that start exactly at one of the user's reminder offsets, and both sets are passed
 * through Filters.ApplyAllFiltersOnProgram. If a candidate keeps a rating of 5, a recording can
 * start on its own, extended over following rating-5 programs on the same channel. The rest of the
 * form code steps the shown channel with a slide animation, links to and unlinks from the external
 * TV program, and starts and stops recordings. State shared through myTuner (recActive, recEndsAt,
 * linkedToTVProgram) ties these together: recEndsAt is set by the automatic recording and the
 * timed menu items, read by the indicator tick, and reset by stopRecording.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using AMS;
using WindowsApplication1.Properties;
using AMS.Profile;
using System.IO;
using System.Xml.Schema;
using System.Threading;
using System.IO.Pipes;
using System.Security.Cryptography;
using AxWMPLib;
using WMPLib;

namespace WindowsApplication1
{
    public partial class zzEPGMainForm : KryptonForm
    {
        /// <summary>
        /// Makes a single pass over the decrypted XML, holding one program record at a time in
        /// locals, then works on the collected tables: auto-recording, reminder filtering, notifier
        /// sound and benchmarking. Reading stops early once the current, next and reminder scans
        /// all report finished. A damaged file ends the scan without an error, and the rows
        /// gathered so far are still used.
        /// </summary>
        void LoadCurrentNextFavFromFile()
        {
            // The stopwatch covers the whole method and is only reported when benchmarkMode is on.
            sw_load.Reset();
            sw_load.Start();

            // Each flag closes one of the three scans (current, next 48 hours, reminders). Once
            // all three are set, the read loop exits.
            bool currentFinished = false;
            bool nextFinished = false;
            bool reminderFinished = false;

            //Xml-EPG dekódoló.. :)
            DESCryptoServiceProvider DesCrypto = new DESCryptoServiceProvider();

            // The DES key and IV come from Utils.ClearUp3. The stream only decrypts to readable
            // XML when they match the ones the file was encrypted with.
            DesCrypto.Key = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
            DesCrypto.IV = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));
            DesCrypto.Padding = PaddingMode.None;

            // The file stream feeds the decryptor, which feeds the XML reader, so the file is
            // decrypted while it is being parsed.
            FileStream DESReadStreamWF = new FileStream(zzEPGdirectory + "\\Data\\EPG.xml", FileMode.Open, FileAccess.Read);
            CryptoStream CryptReadStreamWF = new CryptoStream(DESReadStreamWF, DesCrypto.CreateDecryptor(), CryptoStreamMode.Read);
            XmlTextReader EPGXmlReader = new XmlTextReader(CryptReadStreamWF);

            // These locals keep the last value read for each element. An element missing from a
            // record therefore inherits the previous record's value, and only the initial defaults
            // apply to the very first record.
            DateTime startTime = DateTime.MaxValue;
            String name = "";
            String info = "";
            short length = -1;
            String channel = "";
            DateTime endTime = DateTime.MinValue;
            byte rating = 0;
            String iconPath = "";
            int ID = -1;
            string detailedInfo = "";
            string idForTHLink = "";

            DataRow currentRow = null;
            DataRow nextRow = null;
            DataRow reminderRow = null;

            // Copying the structure from the local table, so we won't redefine the table columns,
            // data structures.
            DataTable currentTable = EPGDataSetCONN.Tables["programs"].Clone();
            // Clone copies only the column schema of the programs table, not its rows, so both
            // tables start empty with matching columns.
            DataTable nextTable = EPGDataSetCONN.Tables["programs"].Clone();

            // Reminders are rebuilt from scratch on each load. AcceptChanges drops the removed
            // rows so they leave no Deleted state behind.
            reminderWantedItems.Rows.Clear();
            reminderWantedItems.AcceptChanges();

            // BeginLoadData suspends notifications, index maintenance and constraints until the
            // matching EndLoadData after the loop.
            reminderWantedItems.BeginLoadData();
            // The number of channels marked for this session is the target count for current
            // programs. Once that many are found, the current scan is complete.
            DataRow[] usable_channels = EPGDataSetCONN.Tables[2].Select("useInThisSession = true");

            // These are minute offsets before a program start. Only the ones the user enabled are
            // added; for example, 5 and 60 give [5, 60].
            List<int> reminderPositions = new List<int>();

            if (notifierShowBefore5min)
                reminderPositions.Add(5);
            if (notifierShowBefore15min)
                reminderPositions.Add(15);
            if (notifierShowBefore30min)
                reminderPositions.Add(30);
            if (notifierShowBefore1hour)
                reminderPositions.Add(60);
            if (notifierShowBefore3hour)
                reminderPositions.Add(180);
            if (notifierShowBefore6hour)
                reminderPositions.Add(360);
            if (notifierShowBefore1day)
                reminderPositions.Add(1440);
            if (notifierShowBefore2day)
                reminderPositions.Add(2880);
            if (notifierShowBefore3day)
                reminderPositions.Add(4320);

            reminderPositions.Sort();

            XmlNodeType nType;
            try
            {
                // Only element nodes are handled. Text and end nodes are consumed by the Read*
                // calls or skipped by the loop.
                while (EPGXmlReader.Read())
                {
                    nType = EPGXmlReader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        switch (EPGXmlReader.Name)
                        {
                            case "startTime":
                                startTime = EPGXmlReader.ReadElementContentAsDateTime();
                                break;
                            case "name":
                                name = EPGXmlReader.ReadString();
                                break;
                            case "info":
                                info = EPGXmlReader.ReadString();
                                break;
                            case "length":
                                length = (short)EPGXmlReader.ReadElementContentAsInt();
                                break;
                            case "channel":
                                channel = EPGXmlReader.ReadString();
                                break;
                            case "endTime":
                                endTime = EPGXmlReader.ReadElementContentAsDateTime();
                                break;
                            case "rating":
                                // The rating is parsed as a decimal and then cast to byte, so a
                                // value like 4.0 becomes 4.
                                rating = (byte)EPGXmlReader.ReadElementContentAsDecimal();
                                break;
                            case "iconPath":
                                iconPath = EPGXmlReader.ReadString();
                                break;
                            case "ID":
                                ID = EPGXmlReader.ReadElementContentAsInt();
                                break;
                            case "detailedInfo":
                                detailedInfo = EPGXmlReader.ReadString();
                                break;
                            // The idForTHLink element closes a record. All checks below run only
                            // here, using whatever values the locals hold at that moment.
                            case "idForTHLink":
                                idForTHLink = EPGXmlReader.ReadString();

                                // A program counts as current when it started at or before
                                // refreshTime and ends after it. For example, with refreshTime
                                // 20:00, a 19:30–20:30 program qualifies and a 19:00–20:00 program
                                // does not.
                                if (!currentFinished && startTime <= refreshTime)
                                {
                                    if(endTime > refreshTime)
                                    {
                                        // Create the row with our stored structure of the local-stored table (typed dataset)
                                        currentRow = currentTable.NewRow();

                                        // Copying values we filled before.
                                        currentRow["startTime"] = startTime;
                                        currentRow["name"] = name;
                                        currentRow["info"] = info;
                                        currentRow["length"] = length;
                                        currentRow["channel"] = channel;
                                        currentRow["endTime"] = endTime;
                                        currentRow["rating"] = rating;
                                        currentRow["iconPath"] = iconPath;
                                        currentRow["ID"] = ID;
                                        currentRow["detailedInfo"] = detailedInfo;
                                        currentRow["idForTHLink"] = idForTHLink;

                                        // Add the row to the current programs.
                                        currentTable.Rows.Add(currentRow);
                                        // When there is one current row per usable channel, the
                                        // current scan stops taking rows.
                                        if (currentTable.Rows.Count == usable_channels.Length)
                                        {
                                            currentFinished = true;
                                        }
                                    }
                                    
                                }
                                else if(startTime > refreshTime)
                                {
                                    // The first program starting after refreshTime also ends the
                                    // current scan, even if some channels have no current row yet.
                                    currentFinished = true;
                                }
                                
                                // The window is open at refreshTime and closed 48 hours later.
                                // With refreshTime 20:00, a start at 20:00 is excluded, while
                                // starts from just after 20:00 up to and including 20:00 two days
                                // later are included.
                                if (!nextFinished && startTime > refreshTime && startTime <= refreshTime.AddHours(48))
                                {
                                    // Create the row with our stored structure of the local-stored table (typed dataset)
                                    nextRow = nextTable.NewRow();

                                    // Copying values we filled before.
                                    nextRow["startTime"] = startTime;
                                    nextRow["name"] = name;
                                    nextRow["info"] = info;
                                    nextRow["length"] = length;
                                    nextRow["channel"] = channel;
                                    nextRow["endTime"] = endTime;
                                    nextRow["rating"] = rating;
                                    nextRow["iconPath"] = iconPath;
                                    nextRow["ID"] = ID;
                                    nextRow["detailedInfo"] = detailedInfo;
                                    nextRow["idForTHLink"] = idForTHLink;

                                    // Add the row to the upcoming programs (next 48 hours).
                                    nextTable.Rows.Add(nextRow);
                                }
                                else
                                {
                                    // A start beyond the 48-hour window ends the next scan. A
                                    // start at or before refreshTime leaves the flag unchanged.
                                    if (startTime > refreshTime.AddHours(48))
                                    {
                                        nextFinished = true;
                                    }
                                }

                                // A program is a reminder hit only when its start equals
                                // refreshTime plus an offset to the minute. For example, with
                                // refreshTime 20:00 and offsets [5, 15], a 20:05 start matches 5
                                // and a 20:07 start matches nothing.
                                if (!reminderFinished)
                                {
                                    for (int i = 0; i < reminderPositions.Count; ++i)
                                    {
                                        if (startTime == refreshTime.AddMinutes(reminderPositions[i]))
                                        {
                                            reminderRow = reminderWantedItems.NewRow();

                                            reminderRow["startTime"] = startTime;
                                            reminderRow["name"] = name;
                                            reminderRow["info"] = info;
                                            reminderRow["length"] = length;
                                            reminderRow["channel"] = channel;
                                            reminderRow["endTime"] = endTime;
                                            reminderRow["rating"] = rating;
                                            reminderRow["iconPath"] = iconPath;
                                            reminderRow["ID"] = ID;
                                            reminderRow["detailedInfo"] = detailedInfo;
                                            reminderRow["idForTHLink"] = idForTHLink;

                                            reminderWantedItems.Rows.Add(reminderRow);
                                        }
                                    }

                                    // Offsets are queued first and removed afterwards, so the list
                                    // is not modified while it is being indexed.
                                    Queue<int> offsetsToRemove = new Queue<int>();

                                    // Cleanup reminder positions
                                    for (int r = 0; r < reminderPositions.Count; r++)
                                    {
                                        // An offset is dropped once a program starts after its
                                        // target time. With refreshTime 20:00, a 20:10 start
                                        // removes 5 (target 20:05) but keeps 15 (target 20:15).
                                        if (startTime > refreshTime.AddMinutes(reminderPositions[r]))
                                        {
                                            offsetsToRemove.Enqueue(reminderPositions[r]);
                                        }
                                    }
                                    // Removing by value works because each offset appears at
                                    // most once in the list.
                                    while (offsetsToRemove.Count > 0) { reminderPositions.Remove(offsetsToRemove.Dequeue()); }

                                    // With no offsets left, no later program can match, so the
                                    // reminder scan is finished.
                                    if (reminderPositions.Count == 0)
                                    {
                                        reminderFinished = true;
                                    }
                                }
                                break;
                        }
                    }

                    // This breaks out of the while loop, not just the switch, once all three scans
                    // are done.
                    if (currentFinished && nextFinished == true && reminderFinished)
                    {
                        break;
                    }
                }
            }
            catch (XmlException)
            {
                // Sometimes, due to a bad connection between the zzEPGRefresh and the server
                // the EPG.xml file can become corrupt. If this happens, just ignore.
            }
            catch (Exception)
            {
                // Other damage, such as a cut-off file that is no whole number of DES blocks,
                // fails in the decryptor: ignored the same way.
            }
            // EndLoadData turns the checks suspended by BeginLoadData back on. AcceptChanges then
            // marks the new reminder rows as Unchanged.
            reminderWantedItems.EndLoadData();
            reminderWantedItems.AcceptChanges();

            // The collected tables are handed to Programs and given a default sort by channel
            // name.
            Programs.SetCurrentPrograms(ref currentTable);
            Programs.SetNextPrograms(ref nextTable);

            Programs.SetCurrentDefaultViewSort("channel asc");
            Programs.SetNextDefaultViewSort("channel asc");

            // Release resources
            try
            {
                // Closing the reader is wrapped in its own try, so the two streams below are still
                // closed and disposed after a failure.
                EPGXmlReader.Close();
            }
            catch (Exception)
            {
                // The decryptor of a cut-off file fails once more on closing.
            }
            CryptReadStreamWF.Close();
            DESReadStreamWF.Close();
            CryptReadStreamWF.Dispose();
            DESReadStreamWF.Dispose();

            // Auto-record candidates are next-window programs starting no later than
            // c_minutesToLeaveBeforeAfterRecording minutes from the real clock, not from
            // refreshTime. With a margin of 3 and the clock at 19:57, a 20:00 start qualifies.
            DataTable queuePossibleCheck = EPGDataSetCONN.Tables["programs"].Clone();
            for (int i = 0; i < nextTable.Rows.Count; i++)
            {
                if ((DateTime)nextTable.Rows[i]["startTime"] <= DateTime.Now.AddMinutes(c_minutesToLeaveBeforeAfterRecording))
                {
                    DataRow candidateRow = queuePossibleCheck.NewRow();
                    // Copying ItemArray into a row of another table gives an independent row,
                    // leaving nextTable unchanged at this step.
                    candidateRow.ItemArray = nextTable.Rows[i].ItemArray;
                    queuePossibleCheck.Rows.Add(candidateRow);
                }
            }


            // Filters run on every candidate before the rating test below, so the tested rating is
            // the one after filtering.
            for (int i = 0; i < queuePossibleCheck.Rows.Count; i++)
            {
                DataRow row = queuePossibleCheck.Rows[i];
                Filters.ApplyAllFiltersOnProgram(
                    ref row);
            }

            Queue<DataRow> rowsToRemove = new Queue<DataRow>();

            for (int i = 0; i < queuePossibleCheck.Rows.Count; i++)
            {
                // Only candidates with rating exactly 5 stay. Null or any other value is removed,
                // with the removal deferred until after the scan.
                if (queuePossibleCheck.Rows[i]["rating"] == DBNull.Value || 
                    (byte)queuePossibleCheck.Rows[i]["rating"] != 5)
                {
                    rowsToRemove.Enqueue(queuePossibleCheck.Rows[i]);
                }
            }

            while (rowsToRemove.Count > 0) { queuePossibleCheck.Rows.Remove(rowsToRemove.Dequeue()); }
            queuePossibleCheck.AcceptChanges();

            // Automatic recording needs both a start and a stop shortcut configured and no
            // recording already active. Only the first remaining candidate is recorded.
            if (queuePossibleCheck.Rows.Count > 0)
            {
                if (myTuner.ShortcutForRecording != "" && myTuner.ShortcutForStopRecording != "")
                {
                    if (!myTuner.recActive)
                    {
                        // A detached copy keeps the chosen program's values available even after
                        // the view filter below is applied.
                        DataRow recordThis = queuePossibleCheck.NewRow();
                        recordThis.ItemArray = queuePossibleCheck.Rows[0].ItemArray;

                        // First we must be sure if the application isn't in the tray or it's minimized. 
                        // In these cases the recording can't start.
                        if (this.WindowState == FormWindowState.Minimized)
                        {
                            // Invoke runs the delegate on the thread that owns the form's handle
                            // and waits for it to finish before continuing.
                            this.Invoke(new noParamDlgt(restoreFromTray));
                        }

                        if (!myTuner.linkedToTVProgram)
                        {
                            this.Invoke(new noParamDlgt(this.ToggleLinkToTVProgram));
                            this.Invoke(new noParamDlgt(this.moveWindowToTVProgram));
                            // The fixed pause gives the TV program time to settle after linking,
                            // before the channel is changed.
                            Thread.Sleep(4000);
                        }

                        // Change the channel right now..
                            this.Invoke(new setChannelToDlgt(setChannelTo), new object[] { (string)recordThis["channel"] });
                            // A second fixed pause follows the channel change, before recording
                            // starts and recEndsAt is set.
                            Thread.Sleep(4000);

                        // Start the recording of the TV program
                            this.Invoke(new noParamDlgt(startRecording));

                        // Delegate record behavior to TVProgram (whether to stop when recorded time is up).
                        myTuner.recEndsAt = DateTime.Now.AddSeconds(
                            ((DateTime)recordThis["startTime"]).Subtract(DateTime.Now).TotalSeconds +
                            (short)recordThis["length"] * 60 +
                            c_minutesToLeaveBeforeAfterRecording * 60
                            );

                        // A quote in the channel name is doubled to escape it inside the filter.
                        nextTable.DefaultView.RowFilter = "channel = '" + ((string)queuePossibleCheck.Rows[0]["channel"]).Replace("'", "''") + "'";
                        // Check whether the next check-up-able program is a unbroken series. If so, let the recording
                        // continue for as long as there are programs in a row on the same channel.
                        if (nextTable.DefaultView.Count > 1)
                        {
                            // At this point recEndsAt is the program start plus its length plus
                            // the margin. For example, a 20:00 start with 30 minutes and a
                            // 3-minute margin gives 20:33. The view now holds only the recorded
                            // channel's next-window programs. Starting from its second row, each
                            // program is filtered and checked in turn.
                            for (int i = 1; i < nextTable.DefaultView.Count; i++)
                            {
                                DataRow row = nextTable.DefaultView[i].Row;
                                Filters.ApplyAllFiltersOnProgram(
                                    ref row);

                                // Each following program still rated 5 after filtering adds its
                                // length. A further 45-minute rating-5 program moves 20:33 to
                                // 21:18.
                                if ((byte)nextTable.DefaultView[i]["rating"] == 5)
                                {
                                    myTuner.recEndsAt = myTuner.recEndsAt.AddMinutes((short)nextTable.DefaultView[i]["length"]);
                                }
                                else
                                {
                                    // The first program not rated 5 ends the extension, so only an
                                    // unbroken run of top-rated programs is covered.
                                    break;
                                }    
                            }
                        }
                    }
                }
            }

            // Reminder hits go through the same filters. Here a rating of 0 or null is dropped and
            // any other rating is kept, unlike the exact-5 rule for recording.
            if (reminderWantedItems.Rows.Count > 0)
            {
                for (int i = 0; i < reminderWantedItems.Rows.Count; ++i)
                {
                    DataRow row = reminderWantedItems.Rows[i];
                    Filters.ApplyAllFiltersOnProgram(
                        ref row);
                }

                Queue<DataRow> remindersToRemove = new Queue<DataRow>();

                for (int i = 0; i < reminderWantedItems.Rows.Count; i++)
                {
                    if (reminderWantedItems.Rows[i]["rating"] == DBNull.Value
                    || (byte)reminderWantedItems.Rows[i]["rating"] == 0)
                    {
                        remindersToRemove.Enqueue(reminderWantedItems.Rows[i]);
                    }
                }

                while (remindersToRemove.Count > 0) { reminderWantedItems.Rows.Remove(remindersToRemove.Dequeue()); }
                reminderWantedItems.AcceptChanges();
            }

            if (reminderWantedItems.Rows.Count > 0)
            {
                bool requireSound = false;

                // Deal with reminder trayIcon tooltips/balloon
                for (int i = 0; i < reminderWantedItems.Rows.Count; i++)
                {
                    // The copy is a detached row carrying the reminder's values, stored in
                    // notifiersToShow independently of reminderWantedItems.
                    DataRow notifierRow = reminderWantedItems.NewRow();
                    notifierRow.ItemArray = reminderWantedItems.Rows[i].ItemArray;
                    
                    bool alreadyExists = false;

                    // A notifier counts as a duplicate when name, channel, length and start time
                    // all match, so the same program reached through a second offset is not shown
                    // twice.
                    for (int j = 0; j < notifiersToShow.Count; ++j)
                    {
                        if ((string)notifiersToShow[j]["name"] == (string)notifierRow["name"]
                            && (string)notifiersToShow[j]["channel"] == (string)notifierRow["channel"]
                            && (short)notifiersToShow[j]["length"] == (short)notifierRow["length"]
                            && (DateTime)notifiersToShow[j]["startTime"] == (DateTime)notifierRow["startTime"])
                        {
                            alreadyExists = true;
                            break;
                        }
                    }

                    if (!alreadyExists)
                    {
                        // A sound is only wanted when at least one notifier is actually new in
                        // this load.
                        notifiersToShow.Add(notifierRow);
                        requireSound = true;
                    }
                }

                
                if (notifierUseSound && requireSound)
                {
                    // FullScreenChecker returns a nonzero window value when a full-screen
                    // application is running. It is compared below with the TV program's window
                    // handle.
                    int runPosition = FullScreenChecker.FullScreenAppRunning();
                    int tvPosition = 0;

                    if (myTuner != null)
                    {
                        tvPosition = Win32.FindWindow(myTuner.TVProgramWindowClassNameForDock, myTuner.TVProgramWindowNameForDock);
                    }

                    // While the user is present, the beep depends on the full-screen setting.
                    // Behavior 2 beeps for any full-screen app, behavior 1 only for a full-screen
                    // app other than the TV program's window, and with no full-screen app there is
                    // no beep.
                    if (!userIsAway)
                    {
                        if ((runPosition != 0 && notifierBehaviorWhenFullScreenAppExists == 2) ||
                            (runPosition != 0 && runPosition != tvPosition && notifierBehaviorWhenFullScreenAppExists == 1))
                        {
                            Win32.BeepMe();
                        }
                    }
                    else
                    {
                        // When the user is away, the beep sounds regardless of the full-screen
                        // state.
                        Win32.BeepMe();
                    }
                }
            }
            
            // release the resources
            currentTable.Clear();
            // Both working tables are emptied once their rows have been used above.
            currentTable.AcceptChanges();
            nextTable.Clear();
            nextTable.AcceptChanges();

            sw_load.Stop();
            // Elapsed time is only written out in benchmark mode.
            if (benchmarkMode)
            {
                Utils.appendBenchmark("LoadCurrentNextFavFromFile", sw_load.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// The channel chosen on the form is stored in infoChannelLabel.Tag. An empty, null or
        /// DBNull tag does nothing.
        /// </summary>
        void changeChannelToSelected()
        {
            if (this.infoChannelLabel.Tag != DBNull.Value && this.infoChannelLabel.Tag != null &&
                        (string)this.infoChannelLabel.Tag != "")
            {
                if ((string)this.infoChannelLabel.Tag != "")
                {
                    uint windowProcessId;
                    uint windowThreadId = Win32.GetWindowThreadProcessId(this.Handle, out windowProcessId);

                    // The tuner switches to the tagged channel, and focus then goes back to this
                    // form.
                    myTuner.changeChannelToSelected((string)this.infoChannelLabel.Tag);

                    Win32.SetForegroundWindow((int)this.Handle);
                }
            }
        }

        /// <summary>
        /// This button steps with changeChannelNext.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            this.changeChannelNext();
        }

        /// <summary>
        /// Moves the label to the entry after the current one in channelsToUseInCurrent, wrapping
        /// to the first entry. With three channels and the label on index 2, it shows index 0.
        /// </summary>
        void changeChannelPrev()
        {
            if (this.channelsToUseInCurrent != null)
            {
                // Rows already removed (Detached or Deleted) are skipped. The survivors are copied
                // so the list is not affected by later changes to the source rows.
                List<DataRow> usableChannels = new List<DataRow>();
                for (int i = 0; i < this.channelsToUseInCurrent.Count; ++i)
                {
                    if (
                        (channelsToUseInCurrent[i].RowState != DataRowState.Detached)
                        &&
                        (channelsToUseInCurrent[i].RowState != DataRowState.Deleted)
                        )
                    {
                        // NewRow only creates a row with the channels schema and never adds it to
                        // the table.
                        DataRow channelCopy = EPGDataSetCONN.Tables["channels"].NewRow();
                        channelCopy.ItemArray = channelsToUseInCurrent[i].ItemArray;

                        usableChannels.Add(channelCopy);
                    }
                }

                Point startLoc;

                // Tweening_channelButton is a guard: a call that arrives while an animation is
                // still running skips the animation but still changes the channel.
                if (!Tweening_channelButton)
                {
                    startLoc = channelButton.Location;
                    Tweening_channelButton = true;
                    TweenLibrary tl = new TweenLibrary();
                    tl.startTweenEvent(channelButton, startLoc.X - channelButton.Width, channelButton.Top, "linear", 7);
                    // DoEvents keeps the UI processing messages, including the tween timer, until
                    // the animation ends. This is why the guard above is needed.
                    while (tl.getTweenTimerEnabled())
                    {
                        Application.DoEvents();
                    }
                    channelButton.Hide();
                    channelButton.Location = startLoc;
                    Tweening_channelButton = false;
                }

                // The index stays -1 when the label text matches no channel name.
                int currentIndex = -1;

                for (int i = 0; i < usableChannels.Count; ++i)
                {
                    if (this.infoChannelLabel.Text == (string)usableChannels[i]["name"])
                    {
                        currentIndex = i;
                        break;
                    }
                }

                // From index -1 this selects entry 0. From the last index it falls through to the
                // wrap below.
                if (currentIndex + 1 < usableChannels.Count)
                {
                    this.infoChannelLabel.Text = (string)usableChannels[currentIndex + 1]["name"];
                }
                else
                {
                    // With no usable channels, the label is cleared.
                    if (usableChannels.Count > 0)
                    {
                        this.infoChannelLabel.Text = (string)usableChannels[0]["name"];
                    }
                    else
                    {
                        this.infoChannelLabel.Text = "";
                    }
                }

                // The button re-enters from the opposite side it left and slides back to its
                // original position.
                if (!Tweening_channelButton)
                {
                    startLoc = channelButton.Location;
                    Tweening_channelButton = true;
                    this.channelButton.Left = startLoc.X + channelButton.Width;
                    channelButton.Show();
                    TweenLibrary tl = new TweenLibrary();
                    tl.startTweenEvent(channelButton, startLoc.X, channelButton.Top, "linear", 7);
                    while (tl.getTweenTimerEnabled())
                    {
                        Application.DoEvents();
                    }
                    channelButton.Location = startLoc;
                    Tweening_channelButton = false;
                }

                // Only the temporary copies are released; the source list is unchanged.
                usableChannels.Clear();
            }
        }

        /// <summary>
        /// This button steps with changeChannelPrev.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            this.changeChannelPrev();
        }

        /// <summary>
        /// Moves the label to the entry before the current one, wrapping to the last entry. It
        /// slides the button the opposite way from changeChannelPrev.
        /// </summary>
        void changeChannelNext()
        {
            if (this.channelsToUseInCurrent != null)
            {
                List<DataRow> usableChannels = new List<DataRow>();
                for (int i = 0; i < this.channelsToUseInCurrent.Count; ++i)
                {
                    if (
                        (channelsToUseInCurrent[i].RowState != DataRowState.Detached)
                        &&
                        (channelsToUseInCurrent[i].RowState != DataRowState.Deleted)
                        )
                    {
                        DataRow channelCopy = EPGDataSetCONN.Tables["channels"].NewRow();
                        channelCopy.ItemArray = channelsToUseInCurrent[i].ItemArray;

                        usableChannels.Add(channelCopy);
                    }
                }

                Point startLoc;

                if (!Tweening_channelButton)
                {
                    startLoc = channelButton.Location;
                    Tweening_channelButton = true;
                    TweenLibrary tl = new TweenLibrary();
                    tl.startTweenEvent(channelButton, startLoc.X + channelButton.Width, channelButton.Top, "linear", 7);
                    while (tl.getTweenTimerEnabled())
                    {
                        Application.DoEvents();
                    }
                    channelButton.Hide();
                    channelButton.Location = startLoc;
                    Tweening_channelButton = false;
                }

                int currentIndex = -1;

                for (int i = 0; i < usableChannels.Count; ++i)
                {
                    if (this.infoChannelLabel.Text == (string)usableChannels[i]["name"])
                    {
                        currentIndex = i;
                        break;
                    }
                }

                // From index 0, or when no match was found, the step wraps to the last entry. For
                // example, with three channels, index 0 shows index 2.
                if (currentIndex - 1 > -1)
                {
                    this.infoChannelLabel.Text = (string)usableChannels[currentIndex - 1]["name"];
                }
                else
                {
                    if (usableChannels.Count > 0)
                    {
                        this.infoChannelLabel.Text = (string)usableChannels[usableChannels.Count-1]["name"];
                    }
                    else
                    {
                        this.infoChannelLabel.Text = "";
                    }
                }

                if (!Tweening_channelButton)
                {
                    startLoc = channelButton.Location;
                    Tweening_channelButton = true;
                    this.channelButton.Left = startLoc.X - channelButton.Width;
                    channelButton.Show();
                    TweenLibrary tl = new TweenLibrary();
                    tl.startTweenEvent(channelButton, startLoc.X, channelButton.Top, "linear", 7);
                    while (tl.getTweenTimerEnabled())
                    {
                        Application.DoEvents();
                    }
                    channelButton.Location = startLoc;
                    Tweening_channelButton = false;
                }

                usableChannels.Clear();
            }
        }

        /// <summary>
        /// A single entry point flips the link state, used both by the UI and by the automatic
        /// recording.
        /// </summary>
        void ToggleLinkToTVProgram()
        {
            if (myTuner.linkedToTVProgram)
            {
                UnlinkTVProgram();
            }
            else
            {
                LinkToTVProgram();
            }
        }

        /// <summary>
        /// This method removes the link to the running TV program.
        /// </summary>
        void UnlinkTVProgram()
        {
            // While a recording is active, unlinking needs a Yes from the user; otherwise the
            // method does nothing.
            bool wantToUnlink = false;
            if (myTuner.recActive)
            {
                DialogResult dR = MessageBox.Show("A zzEPG éppen egy tévéműsor felvételét vezérli. Ha most megszakítod a kapcsolatot, akkor a program nem fogja tudni leállítani a megadott időben a felvételt." +
                                                    Environment.NewLine + Environment.NewLine + "Biztosan meg akarod szüntetni a kapcsolatot?", "Szétkapcsolódás",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dR == DialogResult.Yes)
                {
                    wantToUnlink = true;
                }
            }

            if (!myTuner.recActive ||
                (myTuner.recActive && wantToUnlink))
            {
                if (myTuner.recActive)
                {
                    // Passing false resets the recording UI and clears recActive without sending a
                    // stop command to the TV program.
                    this.stopRecording(false);
                }

                myTuner.linkedToTVProgram = false;

                // The position and width saved before linking are only restored when the form is
                // not minimized.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.Location = beforeLinkPosition;
                    this.Width = beforeLinkWidth;
                    this.UpdateCurrentProgramInfoWidth();
                    this.Invalidate();
                }

                // Return to standard size
                this.MinimumSize = new Size(150, 121);
                this.MaximumSize = new Size(int.MaxValue, 121);
                this.Height = 121;

                // Chrome is only turned back on in the CF style; LinkToTVProgram always turns it
                // off.
                if (Program.useCFStyle) this.AllowFormChrome = true;

                this.FormBorderStyle = FormBorderStyle.Sizable;
               

                if (this.recordDropDown.Enabled)
                {
                    this.recordDropDown.Enabled = false;
                }
                // Setting Color2 equal to Color1 removes the status colour (orange or red) from
                // the panel.
                this.currentChannelSplit.Panel1.StateCommon.Color2 = 
                    this.currentChannelSplit.Panel1.StateCommon.Color1;
                this.currentChannelSplit.Panel1.Refresh();

                this.linkToTvProgramBtn.Values.Image = Resources.chain;
            }
        }

        /// <summary>
        /// Linking makes the form a borderless strip of fixed height. On failure, the user is shown
        /// an error and sent to the options window.
        /// </summary>
        void LinkToTVProgram()
        {
            if (myTuner.LinkToTVProgram())
            {
                this.recordDropDown.Enabled = true;

                // Orange marks a linked state without a recording; startRecording changes it to
                // red.
                this.currentChannelSplit.Panel1.StateCommon.Color2 = Color.Orange;
                this.currentChannelSplit.Panel1.Refresh();

                // zzEPG will grab a fix height. This height is maintained through
                // all tv channel display settings. We don't want a window larger
                // than needed to display more channels by the TV program, meaning
                // we set a height relating to the TV program's making (well, not
                // the TV program's height, because some are unexpectedly large).
                this.MinimumSize = new Size(150,
                    this.infoDetailsGroup.Height);
                this.MaximumSize = new Size(int.MaxValue,
                    this.infoDetailsGroup.Height);
                this.Height = this.infoDetailsGroup.Height;

                this.FormBorderStyle = FormBorderStyle.None;
                this.AllowFormChrome = false;

                // This flag is reset so the TV program's topmost state is checked again after
                // linking.
                TVProgramAlwaysOnTopCheckedAfterLink = false;

                // The record button is only shown when a recording shortcut is configured.
                if (myTuner.ShortcutForRecording != "")
                {
                    this.recordDropDown.Show();
                }

                this.linkToTvProgramBtn.Values.Image = Resources.f_chain_unchain;
            }
            else
            {
                MessageBox.Show("Nem sikerült hozzákapcsolni a zzEPG-t a tévéprogramodhoz. Kérlek nézd meg a Beállításoknál, hogy a megfelelő program van-e kiválasztva, a beállított elérési útvonalban nincs-e hiba, illetve rendben van-e minden haladó beállítás.",
                        "Nem sikerült a hozzákapcsolás", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // This opens the options window, or brings it to the front if one is already open,
                // the same as the opening branch of ToggleOptionsWindow.
                if (!optionsWindowExists)
                {
                    changeToSchedulerPage = false;
                    changeToChannelSettingsPage = false;
                    aboutBox = new aboutForm();
                    aboutBox.Show();
                    optionsWindowExists = true;
                }
                else
                {
                    this.aboutBox.BringToFront();
                }
            }
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Start-up runs once: Mono raises Shown again when ZZEPGStartUp's this.Show() follows a minimized start.
            this.Shown -= new EventHandler(Form1_Shown);
            // The syncer timer first fires 10 seconds after the form is shown, then every 10
            // seconds.
            syncer = new System.Threading.Timer(new TimerCallback(syncer_worker), null, 10000, 10000);
            
            ZZEPGStartUp(0);

            // The last channel group is read from the profile, with a default name when none is
            // stored, and the channel filter is then applied to it.
            currentChannelGroup = Program.profile.GetValue("main", "LastChannelGroupName", "Csatornafigyelő");
            
            applyFilterToChannels();
        }

        private void ChannelPic_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch is a Delta of 120. With 3 scroll lines, one notch down gives -3 and
            // calls changeChannelPrev. Zero or positive values call changeChannelNext.
            int numberOfTextLinesToMove = e.Delta * SystemInformation.MouseWheelScrollLines / 120;

            if (numberOfTextLinesToMove < 0)
            {
                changeChannelPrev();
            }
            else
            {
                changeChannelNext();
            }
        }

        private void recordButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The UI switches to its recording state only if the tuner reports that recording started.
        /// The indicator timer then drives the blinking and the countdown.
        /// </summary>
        private void startRecording()
        {
            if (myTuner.startRecording())
            {
                Win32.SetForegroundWindow((int)this.Handle);

                recordingIndicator.Enabled = true;
                this.recordDropDown.Text = "REC";
                this.recordDropDown.ContextMenuStrip = recordButtonMenuSTOP;

                this.currentChannelSplit.Panel1.StateCommon.Color2 = Color.Red;
                this.currentChannelSplit.Panel1.Refresh();
            }
        }

        /// <summary>
        /// With false, the UI is reset without asking the TV program to stop. With true, it is only
        /// reset if the tuner's stop succeeds, passing along whether the TV program should quit.
        /// The form's TopMost state is restored afterwards.
        /// </summary>
        private void stopRecording(bool sendStopToTheTVProgram)
        {
            bool myTopmost = this.TopMost;
            if ((!sendStopToTheTVProgram) || myTuner.stopRecording(this.shouldQuitTVProgramAfterRecording))
            {
                if (!sendStopToTheTVProgram)
                {
                    myTuner.recActive = false;
                }

                this.TopMost = myTopmost;
                recordingIndicator.Enabled = false;
                recordDropDown.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
                this.recordDropDown.Text = "Felvétel";
                this.Text = "Csatornafigyelő";
                this.recordDropDown.ContextMenuStrip = recordButtonMenuREC;

                this.currentChannelSplit.Panel1.StateCommon.Color2 = Color.Orange;
                this.currentChannelSplit.Panel1.Refresh();

                // The after-recording action is only considered when an end time was set, that is,
                // for timed or automatic recordings.
                if (myTuner.recEndsAt != DateTime.MinValue)
                {
                    if (AfterRecordingBehavior != 0)
                    {
                        // Without an hour window the action is scheduled right away. It shows a
                        // balloon first, so the user can cancel while the timer runs.
                        if (!AfterRecordingTimerIntervalUsed)
                        {
                            AfterRecordingNotifyGiveChanceToCancel();
                            this.AfterRecordingTimerStartedAt = DateTime.Now;
                            this.AfterRecordingBehaviorTimer.Start();
                        }
                        else
                        {
                            DateTime nowTime = DateTime.Now;
                            // A window that wraps past midnight, such as 22 to 6, accepts hours
                            // 22–23 and 0–6.
                            if (AfterRecordingTime1.Hour > AfterRecordingTime2.Hour)
                            {
                                if ((nowTime.Hour >= AfterRecordingTime1.Hour || nowTime.Hour <= AfterRecordingTime2.Hour))
                                {
                                    AfterRecordingNotifyGiveChanceToCancel();
                                    this.AfterRecordingTimerStartedAt = DateTime.Now;
                                    this.AfterRecordingBehaviorTimer.Start();
                                }
                            }
                            else
                            {
                                // A window within one day, such as 1 to 5, accepts hours 1 through
                                // 4.
                                if (nowTime.Hour >= AfterRecordingTime1.Hour  && nowTime.Hour < AfterRecordingTime2.Hour)
                                {
                                    AfterRecordingNotifyGiveChanceToCancel();
                                    this.AfterRecordingTimerStartedAt = DateTime.Now;
                                    this.AfterRecordingBehaviorTimer.Start();
                                }
                            }
                        }
                    }
                }
                // recEndsAt is always reset, so the tick and any later stop treat the recording as
                // untimed.
                myTuner.recEndsAt = DateTime.MinValue;
            }
        }

        /// <summary>
        /// The balloon text gets one phrase for AfterRecordingBehavior values 1 to 3; any other
        /// value adds nothing.
        /// </summary>
        private void AfterRecordingNotifyGiveChanceToCancel()
        {
            string ToSay = "A felvételnek vége, most ";
            switch (AfterRecordingBehavior)
            {
                case 1: ToSay += "hibernálom "; break;
                case 2: ToSay += "készenlétbe helyezem "; break;
                case 3: ToSay += "kikapcsolom "; break;
            }
            ToSay += " a számítógépet.";

            zzEPGnotifyIcon.ShowBalloonTip(10000, ToSay, "Kattins ide, ha ezt most nem szeretnéd. A zzEPG beállításainál ezt a funkciót tetszőlegesen testreszabhatod.", ToolTipIcon.Warning);
            // Clicking the balloon runs the handler that cancels the pending after-recording
            // action.
            zzEPGnotifyIcon.BalloonTipClicked += new EventHandler(BalloonTipClicked_CancelAfterRecordingEvent);
        }

        /// <summary>
        /// Each tick flips the image alignment between Near and Far, which makes the record button
        /// blink.
        /// </summary>
        private void recordingIndicator_Tick(object sender, EventArgs e)
        {
            if (!(this.recordDropDown.StateCommon.Content.Image.ImageH == PaletteRelativeAlign.Near))
            {
                recordDropDown.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
                if (myTuner.recEndsAt != DateTime.MinValue)
                {
                    this.recordDropDown.Text = "REC";
                }
            }
            else
            {
                // On the Far phase of a timed recording, the remaining time is shown. For example,
                // 1 h 5 min 3 s gives "1:05:03" on the button and 65 minutes in the title.
                recordDropDown.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Far;
                if (myTuner.recEndsAt != DateTime.MinValue)
                {
                    TimeSpan timeLeft = myTuner.recEndsAt.Subtract(DateTime.Now);
                    this.recordDropDown.Text = timeLeft.Hours.ToString() + ":" + timeLeft.Minutes.ToString("00") + ":" + timeLeft.Seconds.ToString("00");
                    // Under one minute remaining, the title counts seconds instead of minutes.
                    if (timeLeft.TotalMinutes >= 1)
                        this.Text = "zzEPG - REC: " + timeLeft.TotalMinutes.ToString("0") + " percig";
                    else
                        this.Text = "zzEPG - REC: " + timeLeft.TotalSeconds.ToString("0") + " másodpercig";
                }
            }
        }

        /// <summary>
        /// Opens a new aboutForm as the options window, or closes and disposes the open one.
        /// optionsWindowExists tracks which of the two applies.
        /// </summary>
        private void ToggleOptionsWindow()
        {
            if (!optionsWindowExists)
            {
                changeToSchedulerPage = false;
                changeToChannelSettingsPage = false;
                aboutBox = new aboutForm();
                aboutBox.Show();

                optionsWindowExists = true;
            }
            else
            {
                this.aboutBox.Close();
                this.aboutBox.Dispose();

                optionsWindowExists = false;
            }
        }

        /// <summary>
        /// This starts an untimed recording: recEndsAt is not set, so no countdown is shown.
        /// </summary>
        private void mostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.startRecording();
        }

        private void megállításMostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.stopRecording(true);
            // After stopping, the tuner is switched to the channel selected on the form.
            this.changeChannelToSelected();
        }

        /// <summary>
        /// Recording starts first and only then is the 5-minute end time set, because stopRecording
        /// resets recEndsAt. The TV program is kept running afterwards.
        /// </summary>
        private void percigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.startRecording();
            myTuner.recEndsAt = DateTime.Now.AddMinutes(5);

            this.shouldQuitTVProgramAfterRecording = false;
        }

        /// <summary>
        /// Same as the handler above, but with a 10-minute end time.
        /// </summary>
        private void percigToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.startRecording();
            myTuner.recEndsAt = DateTime.Now.AddMinutes(10);

            this.shouldQuitTVProgramAfterRecording = false;
        }
    }
}
