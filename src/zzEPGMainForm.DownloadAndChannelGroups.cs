/*
 * Downloads a password-protected zip of guide data over HTTP and reads three entries, matched by
 * name prefix, into in-memory streams. It hands them to UpdatePrograms only when all three were
 * found; otherwise, or on any exception, it deletes leftover xmltv temp files and offers to open
 * the project's web page. It also rebuilds the channel chooser menu for the current channel group,
 * looking up membership rows in table 4 and channel rows in table 2, and keeps the channel label
 * and the checked menu item in step. Timer ticks drive the rest of the UI: rotating wrapped
 * program-info lines, a countdown to the current program's end, hover polling for the
 * detailed-info popup, and an idle check that releases queued notifiers one per tick. A background
 * worker loads program data and, when it completes, flags the dependent windows for refresh and
 * clears its busy flag.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using WMPLib;
using System.Net;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
  public partial class zzEPGMainForm : ComponentFactory.Krypton.Toolkit.KryptonForm
  {
     /// <summary>
     /// Highlights the current channel in the channel chooser contextMenu
     /// </summary>
     private void HighlightCurrentChannelInChannelChooser()
     {
        // Walks every item group in the chooser. applyFilterToChannels adds a single group, but
        // the loop handles any number of groups.
        for (int j = 0; j < channelChooser.Items.Count; j++)
        {
           for (int i = 0; i < ((ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems)channelChooser.Items[j]).Items.Count; i++)
           {
              // Separators are skipped by their type name because they are not
              // KryptonContextMenuItem, and the 'as' cast below would give null for them.
              if (((ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems)channelChooser.Items[j]).Items[i].GetType().FullName != "ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator")
              {
                 KryptonContextMenuItem myKryptonContextMenuItem = ((ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems)channelChooser.Items[j]).Items[i] as KryptonContextMenuItem;
                 // Matching is by exact text against the channel label, and every other item is
                 // unchecked. If channel names are unique, at most one item ends up checked.
                 if (myKryptonContextMenuItem.Text == infoChannelLabel.Text)
                 {
                    myKryptonContextMenuItem.Checked = true;
                 }
                 else
                 {
                    myKryptonContextMenuItem.Checked = false;
                 }
              }
           }
        }
     }

     private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
     {
         // Only raises a request flag; nothing is toggled inside this handler.
         requestToggleLinkToTVProgram = true;
     }

     private void downloadAndUpdateTVPrograms()
     {
        myProgressWindow = new progressWindow();
        myProgressWindow.SetMessage("Friss tévéműsorok letöltése...");
        myProgressWindow.Show();
        // Refresh paints the message now, because the synchronous download below holds the UI
        // thread until it returns.
        myProgressWindow.Refresh();

        try
        {
           // update files' locations
           string update_URL = "http://epg-updates.example/zzepg/f_update.php";

           // create LocalCache directory if it does not already exist
           if (!Directory.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\"))
           {
              // The folder is only ensured here. The zip itself is read from memory and is never
              // saved into it.
              Directory.CreateDirectory(zzEPGdirectory + "\\" + "LocalCache" + "\\");
           }

           // download necessary files over HTTP
           WebClient myWebClient = new WebClient();

           byte[] updateFiles;
           // DownloadData is synchronous and returns the whole response body as bytes. A network
           // or HTTP error throws and is handled by the catch below.
           updateFiles = myWebClient.DownloadData(update_URL);

           myProgressWindow.SetMessage("Kitömörítés...");
           myProgressWindow.Refresh();

           // The archive is read straight from the downloaded bytes. Disposing the ZipFile at the
           // end of the using block leaves the extracted MemoryStreams usable.
           using (Ionic.Zip.ZipFile myZipFile = Ionic.Zip.ZipFile.Read(new MemoryStream(updateFiles)))
           {
              // The password has to be set before any Extract call, because it applies to the
              // entries extracted after it is set.
              myZipFile.Password = Utils.ClearUp2("~Fno{z{cz=IQqZ2MCASz");

              foreach (Ionic.Zip.ZipEntry myZipFileEntry in myZipFile)
              {
                 // Entries are matched by prefix, so a name such as tvfilms_a.xml qualifies. If
                 // several entries share a prefix, the last one wins, because each match replaces
                 // the stream.
                 if (myZipFileEntry.FileName.StartsWith("tvfilms_"))
                 {
                    update_tvfilmsFile = new MemoryStream();
                    myZipFileEntry.Extract(update_tvfilmsFile);
                    // Extract leaves the stream positioned at its end, so it is rewound to 0 for
                    // whoever reads it next.
                    update_tvfilmsFile.Seek(0, SeekOrigin.Begin);
                 }
                 if (myZipFileEntry.FileName.StartsWith("tvradiochannels_"))
                 {
                    update_tvradiochannelsFile = new MemoryStream();
                    myZipFileEntry.Extract(update_tvradiochannelsFile);
                    update_tvradiochannelsFile.Seek(0, SeekOrigin.Begin);
                 }
                 if (myZipFileEntry.FileName.StartsWith("tvradioguide_"))
                 {
                    update_tvradioguideFile = new MemoryStream();
                    myZipFileEntry.Extract(update_tvradioguideFile);
                    update_tvradioguideFile.Seek(0, SeekOrigin.Begin);
                 }
              }
           }

           // close progressWindow
           myProgressWindow.Hide();

           // All three entries must be present. A single missing one sends control to the error
           // dialog instead of a partial update.
           if ((update_tvfilmsFile != null) && (update_tvradiochannelsFile != null) && (update_tvradioguideFile != null))
           {
              // update FISRT, then delete temps
              UpdatePrograms();

              // delete .xml temp.file
              if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml"))
              {
                 File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml");
              }
              // delete .zip temp.file
              if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip"))
              {
                 File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip");
              }
           }
           else
           {
              // delete .xml temp.file, if it was accidentaly downloaded
              if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml"))
              {
                 File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml");
              }
              // delete .zip temp.file, if it was accidentaly downloaded
              if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip"))
              {
                 File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip");
              }

              // The OKCancel dialog doubles as a prompt: OK opens the project page in the default
              // browser, and Cancel just returns.
              DialogResult result = MessageBox.Show("A friss műsorokat tartalmazó fájl nem található vagy sérült." + Environment.NewLine + Environment.NewLine + "Próbáld újra később, vagy látogass el az OK gomb megnyomásával a epg-updates.example címre a zzEPG-vel kapcsolatos legújabb információkért. Ha továbbra sem működik, kérlek küldj egy e-mailt a info@epg-updates.example-ra.", "Frissítési hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
              if (result == DialogResult.OK)
              {
                 ProcessStartInfo si = new ProcessStartInfo();
                 si.FileName = "http://epg-updates.example";
                 // With a URL as FileName, Process.Start relies on the shell to open it; on .NET
                 // Framework UseShellExecute defaults to true, which lets this work.
                 Process.Start(si);
              }
           }
        }
        catch (Exception ex)
        {
           // close progressWindow
           myProgressWindow.Hide();

           // log this exception
           Utils.logException(ex, false);

           // delete .xml temp.file, if it was accidentaly downloaded
           if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml"))
           {
              File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.xml");
           }
           // delete .zip temp.file, if it was accidentaly downloaded
           if (File.Exists(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip"))
           {
              File.Delete(zzEPGdirectory + "\\" + "LocalCache" + "\\" + "xmltv.zip");
           }

           // Shows the same text as the non-exception path, with ex.Message appended so the user
           // also sees the underlying error.
           DialogResult result = MessageBox.Show("A friss műsorokat tartalmazó fájl nem található vagy sérült." + Environment.NewLine + Environment.NewLine + "Próbáld újra később, vagy látogass el az OK gomb megnyomásával a epg-updates.example címre a zzEPG-vel kapcsolatos legújabb információkért.  Ha továbbra sem működik, kérlek küldj egy e-mailt a info@epg-updates.example-ra." + Environment.NewLine + Environment.NewLine + ex.Message, "Frissítési hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
           if (result == DialogResult.OK)
           {
              ProcessStartInfo si = new ProcessStartInfo();
              si.FileName = "http://epg-updates.example";
              Process.Start(si);
           }
        }

        // close progressWindow
        myProgressWindow.Hide();
     }

     private void zzEPGnotifyIcon_MouseClick(object sender, MouseEventArgs e)
     {
         if (e.Button == MouseButtons.Right)
         {
             // Only a right click opens the main menu, at the cursor position; other buttons do
             // nothing here.
             placeHolder.GetMainMenu().Show(Cursor.Position);
         }
     }

     private void BalloonTipClicked_CancelAfterRecordingEvent(object sender, EventArgs e)
     {
        cancelAfterRecordingEvent();
        // Unsubscribing straight after the call makes this a one-shot handler, so a later balloon
        // click for some other message does not cancel again.
        zzEPGnotifyIcon.BalloonTipClicked -= BalloonTipClicked_CancelAfterRecordingEvent;
     }

     private void infoFader_Tick(object sender, EventArgs e)
     {
         // Advances one line per tick and wraps past the end; with 3 lines the index runs 0, 1, 2,
         // 0.
         infoWrappedVisibleLine++;
         if (infoWrappedVisibleLine > infoWrapped.Count - 1) infoWrappedVisibleLine = 0;
         programInfoLabel.Text = (string)infoWrapped[infoWrappedVisibleLine];
     }

     private void remainingTimeCounter_Tick(object sender, EventArgs e)
     {
         RefreshRemainingCounterLabel();
     }

     private void RefreshRemainingCounterLabel()
     {
        if (remainingTimeCounter.Tag != null)
        {
           // Tag is expected to hold the current program's end time as a DateTime; a null Tag
           // clears the label.
           DateTime endTime = (DateTime)remainingTimeCounter.Tag;
           TimeSpan Diff = endTime.Subtract(DateTime.Now);
           StringBuilder sb = new StringBuilder("Még ");
           // Hours appear only when non-zero, and then the minutes are zero-padded. For example,
           // 1h 5m 9s gives "Még 1:05:09-ig látható", while 0h 5m 9s gives "Még 5:09-ig látható".
           // TimeSpan.Hours excludes whole days.
           if (Diff.Hours != 0)
           {
              sb.Append(Diff.Hours.ToString() + ":");
           }
           if (Diff.Hours != 0)
           {
              sb.Append(Diff.Minutes.ToString("00"));
           }
           else
           {
              sb.Append(Diff.Minutes.ToString());
           }
           sb.Append(":" + Diff.Seconds.ToString("00"));
           sb.Append("-ig látható");
           // Once the end time has passed, TotalMilliseconds is not positive and the label is
           // emptied rather than showing a negative count.
           if ((sb.ToString() != "Még ") && (Diff.TotalMilliseconds > 0))
           {
              infoTimeLabel.Text = sb.ToString();
           }
           else
           {
              infoTimeLabel.Text = "";
           }
        }
        else
        {
           infoTimeLabel.Text = "";
        }
     }

     private void kryptonButton1_MouseEnter(object sender, EventArgs e)
     {
        // Focus moves only when this form already holds focus, so hovering does not pull focus
        // away from another application.
        if (this.ContainsFocus)
        {
           channelButton.Focus();
        }
     }

     private void applyFilterToChannels()
     {
        // don't lose the current channel's name
        string CurrentChName = infoChannelLabel.Text;

        // apply filter to the channels list
        channelsToUseInCurrent.Clear();
        // Membership rows for the group are sorted by orderNumber, so the menu follows the group's
        // order. Single quotes are doubled to escape them inside the Select filter, and a null
        // group name is turned into an empty string.
        DataRow[] channelsInThisGroup = EPGDataSetCONN.Tables[4].Select("[groupName] = '" + (currentChannelGroup ?? "").Replace("'", "''") + "'", "[orderNumber] asc");
        for (int i = 0; i < channelsInThisGroup.Length; i++)
        {
           // Each member is looked up in table 2 by name. Members with no channel row are silently
           // dropped, and if names repeat only the first match is used.
           DataRow[] rowsChannelFound = EPGDataSetCONN.Tables[2].Select("[name] = '" + ((string)channelsInThisGroup[i]["channelName"]).Replace("'", "''") + "'", "");
           // if we have the channel, then we can set it up
           if (rowsChannelFound.Length > 0)
           {
              channelsToUseInCurrent.Add(rowsChannelFound[0]);
           }
        }

        // create channel menus based on channel group's channels
        channelChooser.Items.Clear();
        KryptonContextMenuItems kmiitems = new KryptonContextMenuItems();
        for (int i = 0; i < channelsToUseInCurrent.Count; i++)
        {
           KryptonContextMenuItem kmi = new KryptonContextMenuItem();
           kmi.Text = (string)channelsToUseInCurrent[i]["name"];
           // Icons are optional: a PNG named after the channel in ChannelIcons is scaled to 18x18,
           // and without one the item carries no image.
           if (File.Exists(zzEPGdirectory + "\\ChannelIcons\\" + (string)channelsToUseInCurrent[i]["name"] + ".png"))
           {
              Image img = Image.FromFile((zzEPGdirectory + "\\ChannelIcons\\" + (string)channelsToUseInCurrent[i]["name"] + ".png").Replace('\\', Path.DirectorySeparatorChar));
              kmi.Image = Utils.FixedSize(img, 18, 18);
              // The loaded image is disposed right after scaling, which releases the file lock
              // held by Image.FromFile. The item keeps the image returned by Utils.FixedSize.
              img.Dispose();
              kmi.ImageTransparentColor = Color.White;
           }
           else
           {
              kmi.Image = null;
           }
           kmi.Click += newItem_Click;
           kmiitems.Items.Add(kmi);
           // A vertical separator after every c_channelMenuSplitterPosition items splits the list
           // into columns. For example, with a value of 10 and 25 channels, separators follow
           // items 10 and 20.
           if ((i + 1) % c_channelMenuSplitterPosition == 0)
           {
              ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator seperator = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
              seperator.Horizontal = false;
              kmiitems.Items.Add(seperator);
           }
        }
        // An empty group gets a single placeholder item whose click opens the options window on
        // its channel settings page.
        if (channelsToUseInCurrent.Count == 0)
        {
           KryptonContextMenuItem kmibrokenChannels = new KryptonContextMenuItem();
           kmibrokenChannels.Text = "Ebben a csoportban nincsen csatorna. Kattints ide, ha ezen változtatni szeretnél.";
           kmibrokenChannels.Click += newItemChannelsGroupEdit;
           kmiitems.Items.Add(kmibrokenChannels);
        }
        channelChooser.Items.Add(kmiitems);

        // fix channel name, if necessary
        if (channelsToUseInCurrent.Count > 0)
        {
           // If the channel shown before filtering is still in the group, it stays selected and
           // gets its menu check. Otherwise only the label is switched to the group's first
           // channel, and no item is checked in that branch.
           bool cnameExists = false;
           for (int i = 0; i < channelsToUseInCurrent.Count; i++)
           {
              if ((string)channelsToUseInCurrent[i]["name"] == CurrentChName)
              {
                 cnameExists = true;
                 break;
              }
           }
           if (!cnameExists)
           {
              infoChannelLabel.Text = (string)channelsToUseInCurrent[0]["name"];
           }
           else
           {
              HighlightCurrentChannelInChannelChooser();
           }
        }
        else
        {
           infoChannelLabel.Text = "";
        }

        // save current channel group
        Config.AddJob("main", "LastChannelGroupName", currentChannelGroup, true);
     }

     private void newItemChannelsGroupEdit(object sender, EventArgs e)
     {
         // optionsWindowExists prevents a second options form. The two page flags are set before
         // the form is created and shown, and an existing form is just brought to the front.
         if (!optionsWindowExists)
         {
             changeToSchedulerPage = false;
             changeToChannelSettingsPage = true;
             aboutBox = new aboutForm();
             aboutBox.Show();
             optionsWindowExists = true;
         }
         else
         {
             aboutBox.BringToFront();
         }
     }

     private void newItem_Click(object sender, EventArgs e)
     {
         // The clicked item's text is the channel name, since applyFilterToChannels labels each
         // item with its channel's name.
         string channelName = ((KryptonContextMenuItem)sender).Text;
         setChannelTo(channelName);
     }

     private void infoChannelLabel_MouseEnter(object sender, EventArgs e)
     {
        // The panel is shown first: Mono drops a splitter distance set while a panel is collapsed.
        currentChannelSplit.Panel2Collapsed = false;
        // The splitter distance leaves room for linkLabel2 when not linked, or for recordDropDown
        // when linked, plus a small margin. The linked case is clamped at 0 so a narrow split
        // cannot get a negative distance.
        if (!myTuner.linkedToTVProgram)
        {
           currentChannelSplit.SplitterDistance = this.currentChannelSplit.Width - (this.currentChannelSplit.SplitterWidth + (this.linkLabel2.Right + 8));
        }
        else
        {
           currentChannelSplit.SplitterDistance = Math.Max(0, this.currentChannelSplit.Width - (this.currentChannelSplit.SplitterWidth + (this.recordDropDown.Right + 4)));
        }
     }

     private void kryptonContextMenuItem1_Click(object sender, EventArgs e)
     {
     }

     private void kryptonContextMenuItem3_Click(object sender, EventArgs e)
     {
     }

     private void kryptonContextMenuItem4_Click(object sender, EventArgs e)
     {
     }

     private void kryptonContextMenuItem2_Click(object sender, EventArgs e)
     {
     }

     private void kryptonContextMenuItem6_Click(object sender, EventArgs e)
     {
     }

     private void kryptonContextMenuItem5_Click(object sender, EventArgs e)
     {
        // Same behaviour as newItemChannelsGroupEdit: it opens the options window on the channel
        // settings page, or raises the one already open.
        if (!optionsWindowExists)
        {
           changeToSchedulerPage = false;
           changeToChannelSettingsPage = true;
           aboutBox = new aboutForm();
           aboutBox.Show();
           optionsWindowExists = true;
        }
        else
        {
           aboutBox.BringToFront();
        }
     }

     private void channelGroupChooser_Opened(object sender, EventArgs e)
     {
         // Both flags are set on open and cleared on close, so they track whether this menu is
         // currently showing.
         channelGroupChooserMenuVisible = true;
         popupMenuIsVisible = true;
     }

     private void channelGroupChooser_Closed(object sender, ToolStripDropDownClosedEventArgs e)
     {
         channelGroupChooserMenuVisible = false;
         popupMenuIsVisible= false;
     }

     private void infoShower_Tick(object sender, EventArgs e)
     {
        // Hover is found by polling the cursor against screen rectangles on each tick. The popup
        // form is created once on first need, and after that only its shownProgram is updated.
        if (mainMenuVisible == false)  // tooltip should work only in MainForm (any other windows are on top of it, and covers be completely or at least partially)
        {
           // list items
           if (currentChannelLaterList.RectangleToScreen(currentChannelLaterList.ClientRectangle).Contains(Cursor.Position))  // mouseEnter doesnot work, beacause the label is on the top of a panel (and it is the panel what enters the mouse into and out from the picturebox, not the label)
           {
              // IndexFromPoint returns -1 over empty list space, and nothing is updated then.
              int index = currentChannelLaterList.IndexFromPoint(currentChannelLaterList.PointToClient(Cursor.Position));
              if ((index != -1) && (currentChannelLaterList.Items.Count > 0))
              {
                 if (!detailedInfoExists)
                 {
                    detailedInfoForm = new detailedInfo();
                    detailedInfoExists = true;
                 }
                 // Each list item's Tag carries the DataRow of its program.
                 detailedInfoForm.shownProgram = (DataRow)((KryptonListItem)currentChannelLaterList.Items[index]).Tag;
              }
           }

           // main current program
           if (this.RectangleToScreen(programInfoLabel.Bounds).Contains(Cursor.Position))  // mouseEnter doesnot work, beacause the label is on the top of a panel (and it is the panel what enters the mouse into and out from the picturebox, not the label)
           {
              // A null Tag means there is no current program, and the popup is not updated.
              if (programInfoLabel.Tag != null)
              {
                 if (!detailedInfoExists)
                 {
                    detailedInfoForm = new detailedInfo();
                    detailedInfoExists = true;
                 }
                 detailedInfoForm.shownProgram = (DataRow)programInfoLabel.Tag;
              }
           }
        }
     }

     private void currentChannelLaterList_MouseEnter(object sender, EventArgs e)
     {
        if (this.ContainsFocus)
        {
           currentChannelLaterList.Focus();
        }
     }

     private void statusFader_Tick(object sender, EventArgs e)
     {
        // Each tick applies the same angle of 50 and repaints Panel1 immediately.
        int currentAngle = 50;

        currentChannelSplit.Panel1.StateCommon.ColorAngle = currentAngle;

        currentChannelSplit.Panel1.Refresh();
     }

     private void noInfoLabel_Click(object sender, EventArgs e)
     {
         MessageBox.Show("Ha nincs információ az aktuális műsorról, annak számos oka lehet. Ezek közül a leggyakoriabbak:" + Environment.NewLine + Environment.NewLine + "1. Vagy túl régi vagy túl új a műsoradatbázisod, esetleg sérült. Próbáld meg frissíteni a műsoradatbazist a program főmenüjéből, ha ez nem segített, akkor próbáld meg újra egy kicsit később." + Environment.NewLine + Environment.NewLine + "2. Ellenőrizd, hogy a számítógép órája pontosan be van állítva. Már néhány perc eltérés is számíthat." + Environment.NewLine + Environment.NewLine + "3. A műsorszünetet nem minden esetben jelzik előre a csatornák, elképzelhető, hogy most itt tényleg nincsen műsor, vagy ha mégis van, arról nem szóltak senkinek. Ilyenkor csak abban lehet bízni, hogy a csatornánál legközelebb gondosabban járnak el." + Environment.NewLine + Environment.NewLine + "4. Ha a többi csatornánál van a műsor, akkor lehetséges, hogy csak ennek a csatornának nem elérhető jelenleg a tévéműsora. Ez lehet pillanatnyi hiba is, de lehet, hogy csak napok múlva frissülnek majd újra a műsorok. Érdemes pár nap múlva újra megnézni egy frissítéssel, hogy változott-e a helyzet." + Environment.NewLine + Environment.NewLine + "5. Nézd meg a epg-updates.example oldalon, hogy nem jelent-e meg új verziója a zzEPG-nek, lehet, hogy túl régi verziót használsz.");
     }

     private void userAwayChecker_Tick(object sender, EventArgs e)
     {
        bool tryToShowANotifierBasedOnSettings = false;  // indicates whether or not we should try to show notifiers, if any
        int fullScreenWindowRunning = FullScreenChecker.FullScreenAppRunning();  // checks, if there is a fullscreen hander running at the moment (0 - no, n>0 - yes, and n is the window's handler)
        int TVFullScreenWindow = 0;
        if (myTuner != null)
        {
           // The tuner's dock window is found by class and title. Its handle is compared with the
           // full-screen handle to tell whether the full-screen window is the TV window itself.
           TVFullScreenWindow = Win32.FindWindow(myTuner.TVProgramWindowClassNameForDock, myTuner.TVProgramWindowNameForDock);
        }

        // check, if user is away
        if (Win32.GetIdleTime() >= 10000)
        {
           // While away, notifiers are shown only when some window is full screen and the setting
           // allows it. Mode 0 allows any full-screen window; mode 1 allows only the tuner's own
           // TV window.
           userIsAway = true;

           // calculate if we should show notifiers, if there is a fullscreen window anyway
           tryToShowANotifierBasedOnSettings = ((notifierBehaviorWhenFullScreenAppExists == 0 && fullScreenWindowRunning != 0)
                               ||
                               (notifierBehaviorWhenFullScreenAppExists == 1 && fullScreenWindowRunning == TVFullScreenWindow && TVFullScreenWindow != 0));
        }
        else
        {
           // While present, notifiers are shown whenever nothing is full screen, and otherwise
           // under the same two mode rules. For example, mode 1 with a full-screen window that is
           // not the TV window gives false.
           userIsAway = false;

           // calculate if we should show notifiers while the user is present
           tryToShowANotifierBasedOnSettings = fullScreenWindowRunning == 0
                               ||
                               (notifierBehaviorWhenFullScreenAppExists == 0 && fullScreenWindowRunning != 0)
                               ||
                               (notifierBehaviorWhenFullScreenAppExists == 1 && fullScreenWindowRunning == TVFullScreenWindow && TVFullScreenWindow != 0);
        }

        if (tryToShowANotifierBasedOnSettings)
        {
           // One notifier is handled per tick, always taken from the front of the list.
           if (notifiersToShow.Count > 0)
           {
              // Nothing is removed while the main menu is visible. Otherwise the front entry is
              // removed whether or not it qualified, so expired or filtered notifiers are dropped
              // rather than retried.
              if ((placeHolder.mainMenuVisible == false))
              {
                 // show this notifier
                 if (((short)notifiersToShow[0]["length"] != -1)
                    &&
                    ((DateTime)notifiersToShow[0]["endTime"] >= DateTime.Now)
                    &&
                    (
                      (showNotifiersForRunningPrograms == true) || (!showNotifiersForRunningPrograms && ((DateTime)notifiersToShow[0]["startTime"] >= DateTime.Now))
                    )
                   ) 
                 {
                    // A notifier is shown only if its length is not -1 and it has not ended, and
                    // either running programs are allowed or it has not started yet. BeginInvoke
                    // queues the call, so it runs after this handler returns.
                    this.BeginInvoke(new showNofifierDlgt(showNofifier),
                       new object[] { notifiersToShow[0] }); 
                 }

                 // delete the notifier from the list
                 notifiersToShow.RemoveAt(0);
              }
           }
        }
     }

     public DataView GetTopDataViewRows(DataView MyDV, Int32 N)
     {
        // Clone copies the schema without rows. Up to N rows are then imported in the view's
        // current sorted and filtered order; N of 0 or less gives an empty view, and a view
        // shorter than N copies all of its rows.
        DataTable MyTable = MyDV.Table.Clone();

        for (Int32 i = 0; i < N; i++)
        {
           if (i >= MyDV.Count)
              break;

           MyTable.ImportRow(MyDV[i].Row);
        }

        // The returned view reapplies the original filter, sort and row-state filter over the
        // copied rows.
        return new DataView(MyTable, MyDV.RowFilter, MyDV.Sort, MyDV.RowStateFilter);
     }

     private void ProgramsLoader_DoWork(object sender, DoWorkEventArgs e)
     {
        // The busy flag is set on the worker thread and cleared only in RunWorkerCompleted.
        threadBusy_loadCurrentNextFavFromFile = true;
        LoadCurrentNextFavFromFile();
     }

     private void ProgramsLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
     {
        // update info window
        UpdateCurrentProgramInfo();

        // update current TV form, if it is open
        if (currentProgramsWindowExists)
        {
           // A window that needs rebuilding is closed and reopened by two toggle calls; otherwise
           // it is only flagged to refresh.
           if (currentTVWindowNeedsRebuilding)
           {
              currentTVWindowNeedsRebuilding = false;
              this.ToggleCurrentProgramsWindow();  // close it
              this.ToggleCurrentProgramsWindow(); // open it
           }
           else
           {
              currentTVForm.notify_timerRefresh = true;
           }
        }

        // update current TV timeLine (if it is open)
        programLine.notify_timerRefresh = true;

        // update TV guide window
        tvGuideWindowNeedRefresh = true;

        // reset thread's current state
        threadBusy_loadCurrentNextFavFromFile = false;

        // free memory
        GC.Collect();
     }

  }
}
