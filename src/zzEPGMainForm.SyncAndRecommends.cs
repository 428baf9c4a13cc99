/*
 * Runs the main form's background chores and several of its mouse handlers. A timer callback ends
 * a recording at its scheduled time, then retunes to the selected channel, marshalling both steps
 * onto the UI thread. The sync worker drains the shared Filters.toSyncItems queue. It posts each
 * upcoming favourite to a web service and records its programID in promotedProgs, so a program is
 * sent only once. The table is then saved to the local cache. Recommendations are downloaded as
 * RSS by a BackgroundWorker, filtered to today and tomorrow on completion, and the guide is
 * flagged to show them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Resources;
using System.Net;
using ComponentFactory.Krypton.Toolkit;
using AxWMPLib;

using System.Web;
using System.Xml.Schema;
using AMS.Profile;
using Ionic.Zip;

namespace WindowsApplication1
{
    public partial class zzEPGMainForm : KryptonForm
    {
        /// <summary>
        /// The Object state parameter fits a timer callback, so this runs off the UI thread and
        /// reaches the form only through Invoke. recEndsAt of DateTime.MinValue means no timed
        /// recording is set.
        /// </summary>
        private void recordingTimer_Checker(Object state)
         {
             if (myTuner!=null)
                 if(myTuner.recEndsAt!=DateTime.MinValue) 
                    if(DateTime.Now>=myTuner.recEndsAt)
                    {
                        // Stopping first matters: the channel change that follows would otherwise
                        // retune while the recording is still running.
                        Invoke(new stopRecordingDlgt(stopRecording), true);
                        Invoke(new noParamDlgt(changeChannelToSelected));
                    }
         }

        private void syncer_worker(Object state)
        {
            bool sikeres=false;
            // int.Parse accepts the leading sign, so the default "+1" gives 1.
            int timezone = int.Parse(Program.profile.GetValue("main", "usersTimezone", "+1"));
            if (syncFavorites)
            {
                List<Filters.syncItem> itemsList = new List<Filters.syncItem>();
                // Moves every queued item into a local list and empties the shared queue, so items
                // queued during the uploads wait for the next run.
                while (Filters.toSyncItems.Count > 0)
                {
                    itemsList.Add(Filters.toSyncItems[0]);
                    Filters.toSyncItems.RemoveAt(0);
                }
                for(int i=0;i<itemsList.Count;i++)
                {
                    // Only programs starting later than now, on today's or tomorrow's date, are
                    // uploaded. Past or far-future items are dropped, because the queue was
                    // already emptied.
                    if ((itemsList[i].toSyncStartDateTime.Date == DateTime.Now.Date || itemsList[i].toSyncStartDateTime.Date == DateTime.Now.Date.AddDays(1)) && itemsList[i].toSyncStartDateTime > DateTime.Now)
                    {
                        // promotedProgs is keyed by programID, so a program that was already
                        // uploaded is skipped.
                        if (!EPGDataSetCONN.Tables["promotedProgs"].Rows.Contains(itemsList[i].toSyncProgramID))
                        {
                            try
                            {                                
                                // Sends the POST body at once instead of first waiting for an HTTP
                                // 100-Continue reply.
                                System.Net.ServicePointManager.Expect100Continue = false;
                                WebClient zzWebClient = new WebClient();
                                System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
                                // A blank or whitespace nickname is replaced by a fixed default
                                // name.
                                parameters.Add("nev", userNickName.Trim()==string.Empty?"Valaki":userNickName);
                                parameters.Add("musor", itemsList[i].toSyncProgramName);
                                parameters.Add("pont", itemsList[i].toSyncRating);
                                parameters.Add("csatorna", itemsList[i].toSyncChannelName);
                                // Shifts the start time by one hour minus the user's timezone.
                                // With timezone 3, a 20:00 start is sent as 18:00; with the
                                // default 1 it is unchanged.
                                parameters.Add("kezdes", itemsList[i].toSyncStartDateTime.AddHours((-(timezone - 1))).ToString(Program.myCI));
                                parameters.Add("zzid", Program.uid);
                                parameters.Add("idForTHLink", itemsList[i].toSyncidForTHLink);
                                parameters.Add("userHash", userHash);
                                byte[] responseArray = zzWebClient.UploadValues("http://epgservice.example/zzepg/kedvencek.php", parameters);
                                // The row is added only after UploadValues returns without
                                // throwing, so a failed upload stays unmarked.
                                DataRow insertNew = EPGDataSetCONN.Tables["promotedProgs"].NewRow();
                                insertNew["programID"] = itemsList[i].toSyncProgramID;
                                EPGDataSetCONN.Tables["promotedProgs"].Rows.Add(insertNew);
                                // Set by any one successful upload; it decides whether the cache
                                // file is rewritten.
                                sikeres = true;
                                zzWebClient.Dispose();
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
                // The XML file is written once per run, and only when at least one row was added.
                if (sikeres)
                    EPGDataSetCONN.Tables["promotedProgs"].WriteXml(zzEPGdirectory + "\\LocalCache\\promotedProgs.xml");
            }
        }
        private void recommendsFetch(Object state)
        {
            // RunWorkerAsync throws if the worker is still running, so a tick that arrives during
            // a slow fetch is skipped.
            if (!recommendsFetcher.IsBusy)
            {
                recommendsFetcher.RunWorkerAsync();
            }
        }


        /// <summary>
        /// The label's Tag holds the program's DataRow. Its values are copied into the shared menu
        /// row before the program menu opens at the cursor.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            if (((KryptonLabel)sender).Tag != null)
            {
                if (((DataRow)((KryptonLabel)sender).Tag).ItemArray != null)
                {
                    placeHolder.programMenuSenderProgram.ItemArray = ((DataRow)((KryptonLabel)sender).Tag).ItemArray;
                    placeHolder.GetProgramMenu().Show(Cursor.Position);
                }
            }
            else
            {
                // With no Tag, the menu row is reset to the blank values of a new programs row,
                // and no menu is shown.
                DataRow insertNew = EPGDataSetCONN.Tables["programs"].NewRow();
                placeHolder.programMenuSenderProgram.ItemArray = insertNew.ItemArray;
            }
        }
        private void mainQueryTimer_Tick(object sender, EventArgs e)
        {
            // Seconds are cut off, so QueryChannel runs at most once per minute however often the
            // timer ticks.
            DateTime timeToFetch = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour,DateTime.Now.Minute,0);
            if (timeToFetch!=refreshTime)
            {
                refreshTime = timeToFetch;
                QueryChannel(this, infoChannelLabel.Text, true);
            }
        }
        /// <summary>
        /// Highlights the label with an orange-to-theme gradient.
        /// </summary>
        private void label1_MouseEnter(object sender, EventArgs e)
        {
            ((KryptonLabel)sender).StateCommon.ShortText.ColorAngle = 0;
            ((KryptonLabel)sender).StateCommon.ShortText.Color1 = Color.Orange;
            ((KryptonLabel)sender).StateCommon.ShortText.Color2 = Program.themeColor1;
            ((KryptonLabel)sender).StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear45Degrees;
            // The detail form is created lazily; detailedInfoExists records whether one is alive.
            if (!detailedInfoExists)
            {
                detailedInfoForm = new detailedInfo();
                detailedInfoExists = true;
            }
            // The hovered program's DataRow is handed to the detail form.
            detailedInfoForm.shownProgram = (DataRow)((KryptonLabel)sender).Tag;
        }
        private void label1_MouseLeave(object sender, EventArgs e)
        {
            ((KryptonLabel)sender).StateCommon.ShortText.Color1 = Program.themeColor1;
            ((KryptonLabel)sender).StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Inherit;
            // The form is disposed on every leave and the flag is cleared, so the next MouseEnter
            // builds a fresh one.
            detailedInfoForm.Dispose();
            detailedInfoExists = false;
        }

        /// <summary>
        /// Hovering the picture box gives label1 the same gradient highlight as hovering the label
        /// itself.
        /// </summary>
        private void infoPictureBox_MouseEnter(object sender, EventArgs e)
        {
            label1.StateCommon.ShortText.ColorAngle = 0;
            label1.StateCommon.ShortText.Color1 = Color.Orange;
            label1.StateCommon.ShortText.Color2 = Program.themeColor1;
            label1.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear45Degrees;
        }
        private void infoPictureBox_MouseLeave(object sender, EventArgs e)
        {
            label1.StateCommon.ShortText.Color1 = Program.themeColor1;
            label1.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Inherit;
        }
        /// <summary>
        /// Same flow as label1_Click, but the Tag is read from any Control.
        /// </summary>
        private void infoPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (((Control)sender).Tag != null)
            {
                if (((DataRow)((Control)sender).Tag).ItemArray != null)
                {
                    placeHolder.programMenuSenderProgram.ItemArray = ((DataRow)((Control)sender).Tag).ItemArray;
                    placeHolder.GetProgramMenu().Show(Cursor.Position);
                }
            }
            else
            {
                DataRow insertNew = EPGDataSetCONN.Tables["programs"].NewRow();
                placeHolder.programMenuSenderProgram.ItemArray = insertNew.ItemArray;
            }
        }

        private void channelGroupDropDown_MouseDown(object sender, MouseEventArgs e)
        {
            // Records that the group chooser is opened from this dropdown (source 2) and which
            // group is current, before the dropdown shows.
            zzEPGMainForm.channelGroupChooserSource = 2;
            placeHolder.channelChooserCurrentSelection = currentChannelGroup;  
        }
        private void currentProgramProgressbar_Resize(object sender, EventArgs e)
        {
            ShowMainProgressBarIfItFits();
        }

        private void linkToTvProgramBtn_Click(object sender, EventArgs e)
        {
            // Only sets a request flag; the toggle is not performed here.
            requestToggleLinkToTVProgram = true;
        }

        private void zzEPGnotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // A title of "s" marks the quick-start balloon. Clearing it makes later balloon clicks
            // take the update branch.
            if (zzEPGnotifyIcon.BalloonTipTitle == "s")
            {
                zzEPGnotifyIcon.BalloonTipTitle = "";
                ToggleQuickStartWindow();
            }
            else
            {
                DialogResult answer = MessageBox.Show("Szeretnéd most frissíteni a műsoradatbázisodat?", "Frissítés most?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    // Only flags the request; the download itself does not start here.
                    requestToDownloadAndUpdateXML = true;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and returns its list through e.Result rather than touching
        /// form state.
        /// </summary>
        private void recommendsFetcher_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            List<recommendItem> fetchedItems = new List<recommendItem>();
            try
            {
                XPathDocument recommendDocument;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are ignored and no resolver is set, so no external DTD or entity is fetched
                // while parsing.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader recommendReader = XmlReader.Create("http://epgservice.example/zzepg/kedvencek_rss.php", readerSettings))
                {
                    recommendDocument = new XPathDocument(recommendReader);
                }
                XPathNavigator navigatorForRecommends = recommendDocument.CreateNavigator();
                // Selects every child of channel, not just item elements. Entries without the
                // required fields are discarded at the check below.
                XPathExpression expr = navigatorForRecommends.Compile("//rss/channel/*");
                XPathNodeIterator itemsIterator = navigatorForRecommends.Select(expr);
                while (itemsIterator.MoveNext())
                {
                    bool found;
                    string nev = "";
                    string musor = "";
                    int pont = 0;
                    string csatorna = "";
                    DateTime kezdes = DateTime.MinValue;

                    XPathNavigator navigator = itemsIterator.Current.Clone();
                    // The fields are found by walking forward through siblings, so they must
                    // appear in the order nev, musor, pont, csatorna, kezdes. A failed move leaves
                    // the navigator where it was.
                    found = navigator.MoveToChild("nev", "");
                    if (found)
                        nev = navigator.Value;
                    found = navigator.MoveToNext("musor", "");
                    if (found)
                        musor = navigator.Value;
                    found = navigator.MoveToNext("pont", "");
                    // A non-numeric pont throws out of the whole loop; the items gathered up to
                    // that point are still returned.
                    if (found)
                        pont = Int32.Parse(navigator.Value);
                    found = navigator.MoveToNext("csatorna", "");
                    if (found)
                        csatorna = navigator.Value;
                    found = navigator.MoveToNext("kezdes", "");
                    if (found)
                        kezdes = DateTime.Parse(navigator.Value);
                    // pont is optional and stays 0. The other four fields are required.
                    if (nev != "" && musor != "" && csatorna != "" && kezdes != DateTime.MinValue)
                    {
                            recommendItem ri = new recommendItem();
                            ri.nev = nev;
                            ri.musor = musor;
                            ri.pont = pont;
                            ri.csatorna = csatorna;
                            ri.kezdes = kezdes;
                            fetchedItems.Add(ri);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Placed after the catch, so the result is always a list, possibly empty.
            e.Result = fetchedItems;
        }

        private void recommendsFetcher_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread, so the shared recommendItems list can be replaced here.
            List<recommendItem> fetchedItems = (List<recommendItem>)e.Result;
            recommendItems.Clear();
            for (int i = 0; i < fetchedItems.Count; i++)
            {
                // Only the date is compared, so programs that began earlier today are kept, unlike
                // the stricter start-time check in the sync worker.
                if ((fetchedItems[i].kezdes).Date == DateTime.Now.Date || (fetchedItems[i].kezdes).Date == DateTime.Now.AddDays(1).Date)
                {
                    recommendItem ri = new recommendItem();
                    ri.nev = fetchedItems[i].nev;
                    ri.musor = fetchedItems[i].musor;
                    ri.pont = fetchedItems[i].pont;
                    ri.csatorna = fetchedItems[i].csatorna;
                    ri.kezdes = fetchedItems[i].kezdes;
                    recommendItems.Add(ri);
                }
            }
            // Signals the guide that fresh recommendations are ready to display.
            tvGuide.notify_newsWanted = true;
        }

        private void linkLabel2_Click(object sender, EventArgs e)
        {
            changeChannelPrev();
        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            changeChannelNext();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            throw new SystemException();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
