/*
 * Builds and serves the shared context menus: the main menu, the programme menu and the channel
 * group menu. Each Get method creates its menu once, keeps it in a static field, and refreshes the
 * changing parts (ticks, headings, the group list) on every call and again when the menu opens.
 * Most items only set request flags or fields on zzEPGMainForm. The programme menu instead edits
 * the programFilters table directly to rate a programme, and queues recommendations through
 * Filters.QueueForSync. The Opened and Closed handlers keep zzEPGMainForm.popupMenuIsVisible in
 * step with whichever menu is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// Holds the menus every window shares: the main menu (tray icon, main window, TV guide), the
    /// programme menu and the channel group menu. The menu items only raise the request flags of
    /// zzEPGMainForm; Application_Idle acts on them.
    /// </summary>
    static class placeHolder
    {
        /// <summary>
        /// The programme the programme menu acts on. Callers copy the clicked row's values into it
        /// before showing the menu.
        /// </summary>
        internal static DataRow programMenuSenderProgram;
        /// <summary>
        /// The channel group of the window that opens the channel group menu.
        /// </summary>
        internal static string channelChooserCurrentSelection = "";
        /// <summary>
        /// Mirrors whether the main menu is open; SetMainMenuVisible sets it together with the
        /// zzEPGMainForm flags.
        /// </summary>
        internal static bool mainMenuVisible = false;

        /// <summary>
        /// The items kept in fields are the ones RefreshMainMenu changes after the menu is built.
        /// </summary>
        private static KryptonContextMenu mainMenu;
        private static KryptonContextMenuItem currentProgramsItem;
        private static KryptonContextMenuItem tvGuideItem;
        private static KryptonContextMenuItem programLineItem;
        private static KryptonContextMenuItem watermarkItem;
        private static KryptonContextMenuItem watermarkMoveItem;
        private static KryptonContextMenuItem quickStartItem;
        private static KryptonContextMenuItem linkItem;

        private static KryptonContextMenu programMenu;
        private static KryptonContextMenuHeading programHeading;

        private static KryptonContextMenu channelGroupMenu;
        /// <summary>
        /// The item collection that BuildChannelGroupItems empties and refills.
        /// </summary>
        private static KryptonContextMenuItems channelGroupItems;

        /// <summary>
        /// Start of the Rule text of a programme's own rating filter; RateProgram finds such
        /// filters by an exact match of this prefix plus the cleaned name.
        /// </summary>
        private const string ruleNamePrefix = "name·is·";

        #region Main menu
        /// <summary>
        /// As the TV guide's channel headers: the TV program is switched to the channel if it
        /// runs or is linked, else the main window shows the channel.
        /// </summary>
        internal static void RequestChannel(string channel)
        {
            // && binds tighter than ||. With a tuner present, the channel goes to the TV program
            // when its window name and class name are both set and it is running, or when the
            // tuner is linked to it. A null myTuner always takes the else branch.
            if (zzEPGMainForm.myTuner != null &&
                (zzEPGMainForm.myTuner.TVProgramWindowName != "" && zzEPGMainForm.myTuner.TVProgramWindowClassName != "" &&
                zzEPGMainForm.myTuner.CheckTVProgramRunning() || zzEPGMainForm.myTuner.linkedToTVProgram))
            {
                zzEPGMainForm.currentProgramRequestedChannelToChange = channel;
            }
            else
            {
                // Otherwise the main window is restored from the tray and given the channel to
                // show.
                zzEPGMainForm.requestMainWindowToRestoreFromTray = true;
                zzEPGMainForm.currentProgramRequestedChannel = channel;
            }
        }

        public static KryptonContextMenu GetMainMenu()
        {
            // Built once; later calls reuse the same menu and only refresh it.
            if (mainMenu == null)
            {
                mainMenu = new KryptonContextMenu();
                KryptonContextMenuItems items = new KryptonContextMenuItems();

                KryptonContextMenuHeading heading = new KryptonContextMenuHeading();
                heading.Text = "zzEPG Főmenü";
                items.Items.Add(heading);

                // Each handler only sets a flag, so a click never opens or closes a window from
                // inside the menu's own event.
                NewItem(items, "Csatornafigyelő", global::WindowsApplication1.Properties.Resources.f_television_small, delegate { zzEPGMainForm.requestMainWindowToRestoreFromTray = true; });
                currentProgramsItem = NewItem(items, "Műsorfigyelő", global::WindowsApplication1.Properties.Resources.f_television_group_small, delegate { zzEPGMainForm.requestToggleCurrentProgramsWindow = true; });
                tvGuideItem = NewItem(items, "Műsorújság", global::WindowsApplication1.Properties.Resources.newspaper, delegate { zzEPGMainForm.requestToggleEPGWindow = true; });
                programLineItem = NewItem(items, "Műsoroló", global::WindowsApplication1.Properties.Resources.f_application_sidebar_list, delegate { zzEPGMainForm.requestToogleProgramLineWindow = true; });
                watermarkItem = NewItem(items, "Kedvencek vízjele", global::WindowsApplication1.Properties.Resources.f_star_small, delegate { zzEPGMainForm.requestToggleWatermarkWindow = true; });
                watermarkMoveItem = NewItem(items, "Vízjel áthelyezése (Esc: kész)", global::WindowsApplication1.Properties.Resources.f_arrow_move, delegate { zzEPGMainForm.WatermarkWindowInMovingMode = true; });
                NewItem(items, "Online tévé és rádió", global::WindowsApplication1.Properties.Resources.f_globe_green, delegate { zzEPGMainForm.requestOpenOnlinePlayerWindow = true; });
                quickStartItem = NewItem(items, "Gyorsindító", global::WindowsApplication1.Properties.Resources.f_light_bulb, delegate { zzEPGMainForm.requestToggleQuickStartWindow = true; });
                items.Items.Add(new KryptonContextMenuSeparator());
                linkItem = NewItem(items, "Kapcsolódás a tévéprogramhoz", global::WindowsApplication1.Properties.Resources.chain, delegate { zzEPGMainForm.requestToggleLinkToTVProgram = true; });
                NewItem(items, "Kedvencek szűrői...", global::WindowsApplication1.Properties.Resources.f_property_blue, delegate { zzEPGMainForm.requestOpenFiltersWindow = true; });
                NewItem(items, "Beállítások...", global::WindowsApplication1.Properties.Resources.f_wrench_screwdriver, delegate { zzEPGMainForm.requestToggleOptionsWindow = true; });
                NewItem(items, "Tévéműsorok frissítése az Internetről", global::WindowsApplication1.Properties.Resources.f_arrow_circle_double, delegate { zzEPGMainForm.requestToDownloadAndUpdateXML = true; });
                NewItem(items, "Ajánld másoknak a zzEPG-t!", global::WindowsApplication1.Properties.Resources.f_thumb_up_small, delegate { zzEPGMainForm.requestOpenRecommenderWindow = true; });
                items.Items.Add(new KryptonContextMenuSeparator());
                NewItem(items, "Kilépés", global::WindowsApplication1.Properties.Resources.f_door_open_out, delegate { zzEPGMainForm.requestToQuit = true; });

                mainMenu.Items.Add(items);
                // Refreshing on Opening as well keeps the ticks right when the same menu object is
                // shown again.
                mainMenu.Opening += delegate { RefreshMainMenu(); };
                mainMenu.Opened += delegate { SetMainMenuVisible(true); };
                mainMenu.Closed += delegate { SetMainMenuVisible(false); };
            }
            RefreshMainMenu();
            return mainMenu;
        }

        /// <summary>
        /// Ticks the views that are open, and names the link action by the link's state.
        /// </summary>
        private static void RefreshMainMenu()
        {
            currentProgramsItem.Checked = zzEPGMainForm.currentProgramsWindowExists;
            tvGuideItem.Checked = zzEPGMainForm.EPGWindowExists;
            programLineItem.Checked = zzEPGMainForm.ProgramLineWindowExists;
            watermarkItem.Checked = zzEPGMainForm.WatermarkWindowExists;
            // The watermark follows the mouse in moving mode until Esc is pressed on it.
            watermarkMoveItem.Visible = zzEPGMainForm.WatermarkWindowExists;
            quickStartItem.Checked = zzEPGMainForm.quickStartWindowExists;
            // A null myTuner counts as not linked.
            if (zzEPGMainForm.myTuner != null && zzEPGMainForm.myTuner.linkedToTVProgram)
            {
                linkItem.Text = "Lekapcsolódás a tévéprogramról";
                linkItem.Image = global::WindowsApplication1.Properties.Resources.f_chain_unchain;
            }
            else
            {
                linkItem.Text = "Kapcsolódás a tévéprogramhoz";
                linkItem.Image = global::WindowsApplication1.Properties.Resources.chain;
            }
        }

        private static void SetMainMenuVisible(bool visible)
        {
            // All three flags get the same value; the popup flag is shared with the programme and
            // channel group menus.
            mainMenuVisible = visible;
            zzEPGMainForm.mainMenuVisible = visible;
            zzEPGMainForm.popupMenuIsVisible = visible;
        }
        #endregion

        #region Program menu
        public static KryptonContextMenu GetProgramMenu()
        {
            if (programMenu == null)
            {
                programMenu = new KryptonContextMenu();
                KryptonContextMenuItems items = new KryptonContextMenuItems();

                // The heading is kept in a field because its text changes on each call.
                programHeading = new KryptonContextMenuHeading();
                items.Items.Add(programHeading);
                NewItem(items, "Részletek keresése a weben", global::WindowsApplication1.Properties.Resources.Google, programDetails_Click);
                items.Items.Add(new KryptonContextMenuSeparator());

                KryptonContextMenuHeading ratingHeading = new KryptonContextMenuHeading();
                ratingHeading.Text = "Kedvencnek jelölöm";
                items.Items.Add(ratingHeading);
                string[] stars = { "★", "★★", "★★★", "★★★★", "★★★★★ (felvétel is)" };
                System.Drawing.Image[] starImages = { global::WindowsApplication1.Properties.Resources.favstar1, global::WindowsApplication1.Properties.Resources.favstar2,
                                                      global::WindowsApplication1.Properties.Resources.favstar3, global::WindowsApplication1.Properties.Resources.favstar4,
                                                      global::WindowsApplication1.Properties.Resources.favstar5 };
                for (int i = 0; i < stars.Length; i++)
                {
                    // A fresh local on each pass gives each delegate its own value. Capturing i
                    // would make every item read it after the loop had ended, giving a rating of
                    // 6.
                    byte rating = (byte)(i + 1);
                    NewItem(items, stars[i], starImages[i], delegate { RateProgram(rating); });
                }
                NewItem(items, "Nem kedvenc", global::WindowsApplication1.Properties.Resources.f_star_empty, delegate { RateProgram(0); });
                items.Items.Add(new KryptonContextMenuSeparator());
                NewItem(items, "Ajánlom másoknak is", global::WindowsApplication1.Properties.Resources.f_thumb_up_small, programRecommend_Click);

                programMenu.Items.Add(items);
                programMenu.Opened += delegate { zzEPGMainForm.popupMenuIsVisible = true; };
                programMenu.Closed += delegate { zzEPGMainForm.popupMenuIsVisible = false; };
            }

            // Example heading: a programme starting at 20:15 gives "[20:15] name (channel)". A row
            // without a name, channel or start time gets the no-programme text.
            if (HasProgram())
            {
                programHeading.Text = "[" + ((DateTime)programMenuSenderProgram["startTime"]).ToString("HH:mm") + "] " +
                                      (string)programMenuSenderProgram["name"] + " (" + (string)programMenuSenderProgram["channel"] + ")";
            }
            else
            {
                programHeading.Text = "Nincs kiválasztott műsor";
            }
            return programMenu;
        }

        /// <summary>
        /// A blank row (no programme under the mouse) has no name, channel or start time.
        /// </summary>
        private static bool HasProgram()
        {
            return programMenuSenderProgram != null &&
                   programMenuSenderProgram["name"] != DBNull.Value &&
                   programMenuSenderProgram["channel"] != DBNull.Value &&
                   programMenuSenderProgram["startTime"] != DBNull.Value;
        }

        private static void programDetails_Click(object sender, EventArgs e)
        {
            if (!HasProgram()) return;
            try
            {
                // The name is escaped with Uri.EscapeDataString before it goes into the search
                // query, so spaces and accented letters survive.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://www.google.co.hu/search?hl=hu&q=" + Uri.EscapeDataString((string)programMenuSenderProgram["name"]) });
            }
            catch (Exception pEx)
            {
                // Any failure to start the process is shown in a message box rather than thrown.
                MessageBox.Show(pEx.Message);
            }
        }

        /// <summary>
        /// Rates the programme through a filter of its own ("name·is·title"). The filter is put at
        /// the end of the list, because the last matching filter gives the rating. "Nem kedvenc"
        /// removes that filter, and if another filter still rates the programme, a 0 rating
        /// filter overrides it.
        /// </summary>
        private static void RateProgram(byte rating)
        {
            if (!HasProgram()) return;
            // The name is cleaned the same way when searching and when writing the rule, so the
            // exact-match lookup finds the programme's own filter. "·" also appears in the prefix,
            // and "¬" in the Effect text.
            string programName = ((string)programMenuSenderProgram["name"]).Replace("¬", "_").Replace("·", "_").Replace("¸", "_");
            DataTable programFilters = zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"];

            List<DataRow> ownRules = new List<DataRow>();
            // Matches are collected first and removed afterwards, since removing rows while
            // indexing forward would skip the row after each removal. Deleted rows are passed over
            // because their values cannot be read.
            for (int i = 0; i < programFilters.Rows.Count; i++)
            {
                if (programFilters.Rows[i].RowState != DataRowState.Deleted &&
                    programFilters.Rows[i]["Rule"] != DBNull.Value &&
                    (string)programFilters.Rows[i]["Rule"] == ruleNamePrefix + programName)
                {
                    ownRules.Add(programFilters.Rows[i]);
                }
            }
            for (int i = 0; i < ownRules.Count; i++)
            {
                // Rows.Remove takes the row out of the table entirely, rather than marking it
                // deleted.
                programFilters.Rows.Remove(ownRules[i]);
            }

            bool addRule = rating > 0;
            if (rating == 0)
            {
                // The reload comes after the programme's own filters are removed and before the
                // test below.
                Filters.ReloadMainFilterList();
                DataRow test = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
                test.ItemArray = programMenuSenderProgram.ItemArray;
                test["ID"] = DBNull.Value;
                // Starting from 0 means any rating left after the filters comes from them alone.
                test["rating"] = 0;
                Filters.ApplyAllFiltersOnProgram(ref test);
                // Example: if another filter rates the programme 3, the test ends at 3, so a 0
                // rule is added after it. With no other match the rating stays 0 and no rule is
                // added.
                addRule = test["rating"] != DBNull.Value && (byte)test["rating"] > 0;
            }

            if (addRule)
            {
                DataRow newRule = programFilters.NewRow();
                newRule["Name"] = programMenuSenderProgram["name"];
                newRule["Rule"] = ruleNamePrefix + programName;
                // Rating 3 gives the Effect text "3¬#¬"; rating 0 gives "0¬#¬".
                newRule["Effect"] = rating.ToString() + "¬#¬";
                programFilters.Rows.Add(newRule);
            }
            // Changes are accepted before the table is written to Data\programFilters.xml under
            // zzEPGdirectory.
            programFilters.AcceptChanges();
            programFilters.WriteXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\programFilters.xml");

            // The reload and the two notifications follow every call that gets this far, including
            // a 0 rating that added no rule.
            Filters.ReloadMainFilterList();
            WatermarkForm.notify_filtersChanged = true;
            Utils.notifyAllViewsSmallPicsChanged();
        }

        /// <summary>
        /// Queues the programme for the syncer, which sends it to the others as a recommendation.
        /// The syncer only sends programmes of today and tomorrow that have not started yet.
        /// </summary>
        private static void programRecommend_Click(object sender, EventArgs e)
        {
            if (!HasProgram()) return;
            // Sharing favourites must be switched on; otherwise the user is told, and nothing is
            // queued.
            if (!zzEPGMainForm.syncFavorites)
            {
                MessageBox.Show("Ajánláshoz kapcsold be a Beállításokban a \"Kedvenceim megosztása\" lehetőséget.", "Ajánlás", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DateTime startTime = (DateTime)programMenuSenderProgram["startTime"];
            // Example: it is 21:00 today. A programme today at 20:00 has already started and is
            // refused, one tomorrow at 23:30 is accepted, and one the day after tomorrow at 00:30
            // fails the date check.
            if (startTime <= DateTime.Now || startTime.Date > DateTime.Now.Date.AddDays(1))
            {
                MessageBox.Show("Csak a mai és a holnapi, még el nem kezdődött műsorokat lehet ajánlani.", "Ajánlás", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The ID is unboxed as int; Rows.Contains looks it up by the promotedProgs table's
            // primary key.
            int programID = (int)programMenuSenderProgram["ID"];
            if (zzEPGMainForm.EPGDataSetCONN.Tables["promotedProgs"].Rows.Contains(programID))
            {
                MessageBox.Show("Ezt a műsort már ajánlottad.", "Ajánlás", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRow rated = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
            rated.ItemArray = programMenuSenderProgram.ItemArray;
            Filters.ApplyAllFiltersOnProgram(ref rated);
            // The rating from the filters is sent; a programme that no filter rates above 0 is
            // sent with 5.
            byte rating = (rated["rating"] != DBNull.Value && (byte)rated["rating"] > 0) ? (byte)rated["rating"] : (byte)5;

            Filters.QueueForSync(programMenuSenderProgram, rating.ToString());
        }
        #endregion

        #region Channel group menu
        public static KryptonContextMenu GetChannelGroupMenu()
        {
            // Built once; its items are rebuilt on each call and again on Opening, so groups added
            // since then appear.
            if (channelGroupMenu == null)
            {
                channelGroupMenu = new KryptonContextMenu();
                channelGroupItems = new KryptonContextMenuItems();
                channelGroupMenu.Items.Add(channelGroupItems);
                channelGroupMenu.Opening += delegate { BuildChannelGroupItems(); };
                channelGroupMenu.Opened += delegate { zzEPGMainForm.popupMenuIsVisible = true; };
                channelGroupMenu.Closed += delegate { zzEPGMainForm.popupMenuIsVisible = false; };
            }
            BuildChannelGroupItems();
            return channelGroupMenu;
        }

        /// <summary>
        /// The standard groups come first, in the order of the options window, then the user's own
        /// groups. The group of the window that opened the menu is ticked.
        /// </summary>
        private static void BuildChannelGroupItems()
        {
            // The five standard names come first. A user group whose name is already listed is not
            // added again, nor are deleted rows or rows without a name.
            List<string> groups = new List<string>(new string[] { "Csatornafigyelő", "Műsorfigyelő", "Műsorújság", "Műsoroló", "Kedvencek" });
            DataTable channelGroups = zzEPGMainForm.EPGDataSetCONN.Tables[4];
            for (int i = 0; i < channelGroups.Rows.Count; i++)
            {
                if (channelGroups.Rows[i].RowState != DataRowState.Deleted && channelGroups.Rows[i]["groupName"] != DBNull.Value &&
                    !groups.Contains((string)channelGroups.Rows[i]["groupName"]))
                {
                    groups.Add((string)channelGroups.Rows[i]["groupName"]);
                }
            }

            // The old items are dropped and the heading is recreated before the groups are added.
            channelGroupItems.Items.Clear();
            KryptonContextMenuHeading heading = new KryptonContextMenuHeading();
            heading.Text = "Csatornacsoportok";
            channelGroupItems.Items.Add(heading);
            for (int i = 0; i < groups.Count; i++)
            {
                KryptonContextMenuItem groupItem = NewItem(channelGroupItems, groups[i], null, channelGroup_Click);
                // Only an exact, case-sensitive match with channelChooserCurrentSelection is
                // ticked.
                groupItem.Checked = groups[i] == channelChooserCurrentSelection;
            }
        }

        /// <summary>
        /// Source 2 is the main window, which takes the group through requestedChannelGroup. Source
        /// 1 is the TV guide, which reads the group back from channelChooserCurrentSelection when
        /// it rebuilds.
        /// </summary>
        private static void channelGroup_Click(object sender, EventArgs e)
        {
            // The item's text is the group name, as set by BuildChannelGroupItems.
            string groupName = ((KryptonContextMenuItem)sender).Text;
            channelChooserCurrentSelection = groupName;
            // Any other source value only updates channelChooserCurrentSelection.
            if (zzEPGMainForm.channelGroupChooserSource == 2)
            {
                zzEPGMainForm.requestedChannelGroup = groupName;
            }
            else if (zzEPGMainForm.channelGroupChooserSource == 1)
            {
                zzEPGMainForm.tvGuideWindowNeedRebuild = true;
            }
        }
        #endregion

        /// <summary>
        /// Creates an item, wires its click handler and appends it; the image may be null, as it is
        /// for channel groups.
        /// </summary>
        private static KryptonContextMenuItem NewItem(KryptonContextMenuItems items, string text, System.Drawing.Image image, EventHandler click)
        {
            KryptonContextMenuItem item = new KryptonContextMenuItem();
            item.Text = text;
            item.Image = image;
            item.Click += click;
            items.Items.Add(item);
            return item;
        }
    }
}
