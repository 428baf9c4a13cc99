/*
 * Rebuilds the TV guide grid while painting of channelsPanelsHolder is switched off. It first
 * works out which channels fall in the visible slice of channelsAvailableForTVGuide. For each of
 * them it reuses a container that already has the channel's name, recycles one that has gone out
 * of view, or builds a new one. It then disposes the leftover containers and orders the rest as
 * the channel list does. For each visible programs holder it selects that channel's rows by start
 * time and reuses or creates one KryptonButton per row, filling in wrapped title and extra text
 * and a drawn side bar. The program buttons' mouse handlers share one detailed-info form through
 * fields on zzEPGMainForm, and a channel header click passes the channel name to zzEPGMainForm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using System.IO;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Diagnostics;

namespace WindowsApplication1
{
    public partial class tvGuide : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region BuildTVGuide
        /// <summary>
        /// The flag decides whether fillAllDaysProgramsForTargetDate runs first; when it is false,
        /// whatever allDaysPrograms already holds is drawn. Nothing below runs unless
        /// channelsPanelsHolder exists and is not being disposed.
        /// </summary>
        void BuildTVGuide(bool shouldFillAllDaysProgramsForTargetDate)
        {
            // Cleared before the holder check, so the request counts as handled even when the
            // holder is gone and nothing is drawn.
            zzEPGMainForm.tvGuideWindowNeedRebuild = false;

            // Stays zero unless the holder is alive; it is only read inside the block, to restore
            // the event mask at the end.
            IntPtr oldEvents = new IntPtr(0);
            if (channelsPanelsHolder != null && !channelsPanelsHolder.Disposing && !channelsPanelsHolder.IsDisposed)
            {
                // kryptonPanel3 is drawn only while a search string is set, and is drawn
                // transparent otherwise.
                if (searchString == string.Empty)
                {
                    kryptonPanel3.StateCommon.Draw = InheritBool.False;
                }
                else
                {
                    kryptonPanel3.StateCommon.Draw = InheritBool.True;
                }

                // Stops painting of the holder while its children are swapped and refilled; the
                // matching WM_SETREDRAW 1 is sent near the end of this block.
                Win32.SendMessage(channelsPanelsHolder.Handle, WM_SETREDRAW, 0, IntPtr.Zero);

                // The returned event mask is kept so EM_SETEVENTMASK can put it back at the end.
                oldEvents = Win32.SendMessage(channelsPanelsHolder.Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);
                // Each phase's elapsed milliseconds are appended to listBox1; Reset stops and
                // zeroes the stopwatch, so every phase is restarted with Start.
                Stopwatch sw = new Stopwatch();

                sw.Start();
                listBox1.Items.Clear();

                // Runs before both loops below that index channelsAvailableForTVGuide.
                GetChannelsForTVGuide();
                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();
                if (shouldFillAllDaysProgramsForTargetDate)
                {
                    fillAllDaysProgramsForTargetDate();
                }

                // In search mode RemoveEmptyChannels runs before the fit count and the visible
                // slice are worked out.
                if (searchString != "")
                {
                    RemoveEmptyChannels();
                }


                // The visible slice is [showChannelsFromIndex, showChannelsFromIndex + fit). For
                // example, start 4 and fit 6 give indices 4 to 9, and any index at or past the
                // array length is skipped. The local copies keep both loops on the same bounds.
                numberOfChannelsFitInView = GetNumberOfChannelsFitInView();
                int numberOfChannelsFitLocalScopeVariable = numberOfChannelsFitInView;
                int showChannelsFromIndexLocalScopeVariable = showChannelsFromIndex;


                // foundInRange collects names of containers already present for channels in view.
                // lstToRemove collects every other child name as a recycling candidate.
                // notRemovedFromRange collects names given to recycled or new containers in this
                // pass.
                List<string> foundInRange = new List<string>();
                List<string> lstToRemove = new List<string>();
                List<string> notRemovedFromRange = new List<string>();
                visibleProgsContainers.Clear();


                // Containers are named after the channel plus "|TVG_ChContainer", and Find with
                // false searches only the holder's direct children.
                for (int i = showChannelsFromIndexLocalScopeVariable; i < showChannelsFromIndexLocalScopeVariable + numberOfChannelsFitLocalScopeVariable; i++)
                {
                    if (i < channelsAvailableForTVGuide.Length && i >= 0)
                    {
                        Control[] searchRes = channelsPanelsHolder.Controls.Find((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer", false);
                        if (searchRes.Length > 0)
                        {
                            foundInRange.Add((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer");
                        }
                    }
                }

                // Any child whose name is not in foundInRange is listed, so out-of-view containers
                // can be reused before new ones are built.
                for (int i = 0; i < channelsPanelsHolder.Controls.Count; i++)
                {
                    if (!foundInRange.Contains(channelsPanelsHolder.Controls[i].Name))
                        lstToRemove.Add(channelsPanelsHolder.Controls[i].Name);
                }


                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();
                // The second pass gives each in-view channel a container. It takes the one already
                // bound to it, else the first recycling candidate, else a newly built one.
                for (int i = showChannelsFromIndexLocalScopeVariable; i < showChannelsFromIndexLocalScopeVariable + numberOfChannelsFitLocalScopeVariable; i++)
                {
                    if (i < channelsAvailableForTVGuide.Length && i >= 0)
                    {
                        SplitContainer newChannelContainer;
                        if (foundInRange.Contains((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer"))
                        {
                            Control[] searchRes = channelsPanelsHolder.Controls.Find((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer", false);
                            newChannelContainer = (SplitContainer)searchRes[0];
                        }
                        else
                        {

                            // A recycled container keeps its header button and programs holder
                            // with their old program buttons. These are renamed and rebound below
                            // and overwritten in the programs loop.
                            if (lstToRemove.Count > 0)
                            {
                                Control[] searchRes = channelsPanelsHolder.Controls.Find(lstToRemove[0], false);
                                lstToRemove.RemoveAt(0);
                                newChannelContainer = (SplitContainer)searchRes[0];
                            }
                            else
                            {
                                // The later casts of Panel1.Controls[0] to KryptonButton and
                                // Panel2.Controls[0] to FlowLayoutPanel hold only because each
                                // panel gets exactly that child first. With a 17-pixel scroll bar
                                // the width is 154 + 17 + 10 = 181.
                                SplitContainer slptCont = new SplitContainer();
                                slptCont.BorderStyle = BorderStyle.None;
                                slptCont.Orientation = Orientation.Horizontal;
                                // With Panel1 fixed, the header keeps a 54-pixel height, enough
                                // for the 52x38 icon plus padding.
                                slptCont.SplitterDistance = 54;
                                slptCont.FixedPanel = FixedPanel.Panel1;
                                slptCont.Width = 154 + SystemInformation.VerticalScrollBarWidth + 10;
                                slptCont.Anchor = AnchorStyles.None;
                                slptCont.Dock = DockStyle.Fill;
                                slptCont.Panel1.BackColor = Color.Transparent;
                                slptCont.IsSplitterFixed = true;
                                slptCont.Margin = new Padding(3, 0, 3, 3);
                                channelsPanelsHolder.Controls.Add(slptCont);
                                newChannelContainer = slptCont;

                                KryptonButton channelHeader = new KryptonButton();
                                channelHeader.Dock = DockStyle.Fill;
                                channelHeader.StateNormal.Content.Padding = new Padding(5);
                                channelHeader.StateNormal.Content.Image.ImageH = PaletteRelativeAlign.Center;
                                channelHeader.StateNormal.Content.Image.ImageV = PaletteRelativeAlign.Near;
                                channelHeader.StateNormal.Back.Color1 = Color.White;

                                channelHeader.StateTracking.Back.Color1 = Color.White;
                                channelHeader.StateTracking.Back.Color2 = Color.White;
                                channelHeader.StateTracking.Border.Color1 = Color.Gold;
                                channelHeader.StateTracking.Border.Color2 = Program.themeColor1;
                                channelHeader.StateTracking.Border.ColorStyle = PaletteColorStyle.GlassCheckedTrackingFull;
                                channelHeader.StatePressed.Border.Color1 = Color.Gold;
                                channelHeader.StatePressed.Border.Color2 = Program.themeColor1;
                                channelHeader.StatePressed.Border.ColorStyle = PaletteColorStyle.GlassCheckedTrackingFull;
                                channelHeader.StatePressed.Back.Color1 = Color.White;
                                channelHeader.StateCommon.Back.Color1 = Color.White;
                                channelHeader.StatePressed.Back.Color2 = Color.White;
                                channelHeader.ButtonStyle = ButtonStyle.Standalone;

                                // The handler is attached only when the header is created, so
                                // recycled containers never get it twice.
                                channelHeader.Click += new EventHandler(channelHeader_Click);
                                slptCont.Panel1.Controls.Add(channelHeader);

                                FlowLayoutPanel programsHolder = new FlowLayoutPanel();
                                programsHolder.Dock = DockStyle.Fill;
                                programsHolder.AutoScroll = true;
                                // One button under the other: Mono's row layout piles a row
                                // scrolled wholly above the view onto the next one.
                                programsHolder.FlowDirection = FlowDirection.TopDown;
                                programsHolder.WrapContents = false;
                                programsHolder.BackColor = Color.Transparent;
                                programsHolder.MouseEnter += new EventHandler(programsHolder_MouseEnter);
                                slptCont.Panel2.Controls.Add(programsHolder);
                            }
                        }

                        // Names bound in this pass are recorded so the cleanup below keeps these
                        // containers.
                        if (!foundInRange.Contains((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer"))
                            notRemovedFromRange.Add((string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer");

                        // Renaming a recycled container to its new channel is what lets the
                        // ordering loop below find it under that channel.
                        newChannelContainer.Name = (string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer";


                        KryptonButton channelHeaderFromNewPanneler = (KryptonButton)newChannelContainer.Panel1.Controls[0];
                        channelHeaderFromNewPanneler.Name = (string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChHeader";
                        channelHeaderFromNewPanneler.Text = (string)channelsAvailableForTVGuide[i]["name"];
                        // The PNG is read only if a file named after the channel exists. The image
                        // read from file is disposed right after scaling, and the header keeps
                        // what FixedSize returned.
                        if (File.Exists(zzEPGMainForm.zzEPGdirectory + @"\ChannelIcons\" + (string)channelsAvailableForTVGuide[i]["name"] + ".png"))
                        {
                            Image icon = Image.FromFile((zzEPGMainForm.zzEPGdirectory + @"\ChannelIcons\" + (string)channelsAvailableForTVGuide[i]["name"] + ".png").Replace('\\', Path.DirectorySeparatorChar));
                            channelHeaderFromNewPanneler.Values.Image = Utils.FixedSize(icon, 52, 38);
                            icon.Dispose();
                            channelHeaderFromNewPanneler.Values.ImageTransparentColor = Color.White;
                        }
                        else
                        {
                            // Clears any icon left on a recycled header by the channel it showed
                            // before.
                            channelHeaderFromNewPanneler.Values.Image = null;
                        }

                        FlowLayoutPanel programsHolderFromNewPanneler = (FlowLayoutPanel)newChannelContainer.Panel2.Controls[0];
                        // The Tag carries the channel name before the first '|'; the programs loop
                        // splits it off to select rows.
                        programsHolderFromNewPanneler.Tag = (string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ProgramsContainer";
                        visibleProgsContainers.Add(programsHolderFromNewPanneler);
                    }
                }

                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();
                // After the merge, foundInRange holds every container name that must stay.
                for (int i = 0; i < notRemovedFromRange.Count; i++)
                {
                    foundInRange.Add(notRemovedFromRange[i]);
                }

                // Children to drop are gathered first, because removing from Controls while
                // walking it by index would skip the child after each removed one.
                List<Control> controlsToRemove = new List<Control>();
                for (int i = 0; i < channelsPanelsHolder.Controls.Count; i++)
                {
                    if (!foundInRange.Contains(channelsPanelsHolder.Controls[i].Name))
                    {
                        controlsToRemove.Add(channelsPanelsHolder.Controls[i]);
                    }
                }
                for (int i = 0; i < controlsToRemove.Count; i++)
                {
                    channelsPanelsHolder.Controls.Remove(controlsToRemove[i]);
                    controlsToRemove[i].Dispose();
                }
                controlsToRemove.Clear();

                // Walks channels in list order and moves each kept container to the next child
                // index, removing its name once placed. With channels A, B and C where only B and
                // C are kept, B goes to index 0 and C to index 1.
                int orderCount = 0;
                for (int i = 0; i < channelsAvailableForTVGuide.Length; i++)
                {
                    for (int k = 0; k < foundInRange.Count; k++)
                    {
                        if (foundInRange[k] == (string)channelsAvailableForTVGuide[i]["name"] + "|TVG_ChContainer")
                        {
                            Control[] sr = channelsPanelsHolder.Controls.Find(foundInRange[k], false);
                            if (sr.Length > 0)
                            {
                                channelsPanelsHolder.Controls.SetChildIndex(sr[0], orderCount);
                                orderCount++;
                                foundInRange.RemoveAt(k);
                                break;
                            }
                        }
                    }
                }
                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();


                Bitmap img = new Bitmap(154, 154);
                string buttonTExt = "";
                string extraText = "";


                // When no container is visible or allDaysPrograms is null, the holders keep the
                // buttons they already had.
                if (visibleProgsContainers.Count > 0 && allDaysPrograms != null)
                {
                    channelsPanelsHolder.SuspendLayout();

                    // Rebuilt from scratch with every program button touched in this pass, whether
                    // or not it is rebound.
                    this.programsWhereToApplyFilter.Clear();

                    // Used only to measure text for word wrapping, and disposed after all holders
                    // are filled.
                    Graphics gr1 = Graphics.FromHwnd(scrollChannelsLeft.Handle);
                    for (int i = 0; i < visibleProgsContainers.Count; i++)
                    {
                        // Single quotes in the channel name are doubled for the DataTable filter,
                        // so O'Neil becomes 'O''Neil'. Rows come sorted by startTime ascending, so
                        // button j shows the j-th programme of the day list.
                        DataRow[] rows = allDaysPrograms.Select("channel = '" + ((string)visibleProgsContainers[i].Tag).Split('|')[0].Replace("'", "''") + "'", "[startTime] asc");

                        visibleProgsContainers[i].SuspendLayout();
                        string iconPath = "";
                        for (int j = 0; j < rows.Length; j++)
                        {
                            bool goThroughEventAttach = false;

                            // Filters run on every row, including rows whose button is already
                            // bound to it and skipped below.
                            Filters.ApplyAllFiltersOnProgram(ref rows[j]);

                            KryptonButton TVGnew_program;
                            // Button j is reused when the holder already has more than j children.
                            // goThroughEventAttach marks new buttons so styling, handlers and Add
                            // happen once per button.
                            if (j > visibleProgsContainers[i].Controls.Count - 1)
                            {
                                TVGnew_program = new KryptonButton();
                                goThroughEventAttach = true;
                            }
                            else
                            {
                                TVGnew_program = (KryptonButton)visibleProgsContainers[i].Controls[j];
                            }

                            programsWhereToApplyFilter.Add(TVGnew_program);

                            // Tag and rows[j] are compared as object references, so a button
                            // already showing this very DataRow instance is left as it is, with
                            // its text, fonts and side bar untouched.
                            if (TVGnew_program.Tag == null || TVGnew_program.Tag != rows[j])
                            {
                                iconPath = Utils.GetIconPath(ref rows[j]);
                                if (goThroughEventAttach)
                                {
                                    TVGnew_program.Width = 154;
                                    TVGnew_program.Cursor = Cursors.Hand;
                                    TVGnew_program.StateCommon.Back.ImageStyle = PaletteImageStyle.TopMiddle;
                                    TVGnew_program.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
                                    TVGnew_program.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Near;
                                    TVGnew_program.StateCommon.Content.ShortText.MultiLine = InheritBool.True;
                                    TVGnew_program.StateCommon.Content.ShortText.MultiLineH = PaletteRelativeAlign.Near;
                                    TVGnew_program.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;

                                    TVGnew_program.StateCommon.Content.LongText.MultiLine = InheritBool.True;
                                    TVGnew_program.StateCommon.Content.LongText.MultiLineH = PaletteRelativeAlign.Near;
                                    TVGnew_program.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
                                    TVGnew_program.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
                                    TVGnew_program.StateCommon.Content.LongText.Color1 = Color.FromArgb(200, Program.themeColor1);

                                    TVGnew_program.StateCommon.Border.ColorStyle = PaletteColorStyle.Dashed;

                                    TVGnew_program.StateTracking.Back.Color1 = TVGnew_program.StateCommon.Back.Color1;
                                    TVGnew_program.StateTracking.Back.Color2 = TVGnew_program.StateCommon.Back.Color1;
                                    TVGnew_program.StateTracking.Back.ColorAngle = 45;
                                    TVGnew_program.StateTracking.Back.ColorStyle = PaletteColorStyle.Solid;

                                    TVGnew_program.StatePressed.Back.Color1 = TVGnew_program.StateCommon.Back.Color1;
                                    TVGnew_program.StatePressed.Back.Color2 = TVGnew_program.StateCommon.Back.Color2;
                                    TVGnew_program.StatePressed.Back.ColorAngle = 45;
                                    TVGnew_program.StatePressed.Back.ColorStyle = PaletteColorStyle.RoundedTopLight;

                                    TVGnew_program.StateCommon.Back.Color2 = Color.FromArgb(100, Program.themeColor2);
                                    TVGnew_program.Values.ImageTransparentColor = Color.Magenta;


                                    TVGnew_program.MouseEnter += new EventHandler(TVGnew_program_MouseEnter);
                                    TVGnew_program.MouseLeave += new EventHandler(TVGnew_program_MouseLeave);
                                }

                                // A reused button's fonts, made here before, are freed as they are
                                // replaced.
                                if (!goThroughEventAttach) TVGnew_program.StateCommon.Content.ShortText.Font.Dispose();
                                // Fonts are rebuilt for every rebound button, so a changed
                                // tvGuideFontSize shows on the next rebuild.
                                TVGnew_program.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", tvGuideFontSize, FontStyle.Bold);

                                if (!goThroughEventAttach) TVGnew_program.StateCommon.Content.LongText.Font.Dispose();
                                TVGnew_program.StateCommon.Content.LongText.Font = new System.Drawing.Font("Tahoma", tvGuideFontSize, FontStyle.Regular);

                                // The hour is not padded and the minute is. A 9:05 start of "News"
                                // gives "[9:05] News".
                                buttonTExt = "[" + ((DateTime)rows[j]["startTime"]).Hour + ":" + ((DateTime)rows[j]["startTime"]).Minute.ToString("00") + "] " + (string)rows[j]["name"];
                                buttonTExt = buttonTExt.Replace(" .", ". ");
                                // Wrapped to 114 pixels with the bold title font. Each line that
                                // starts with a space and is longer than one character loses that
                                // space. If wordWrap returns null, the title ends up empty.
                                ArrayList lns = Utils.wordWrap(buttonTExt, TVGnew_program.StateCommon.Content.ShortText.Font, gr1, new Rectangle(0, 0, 114, 0));
                                buttonTExt = "";

                                if (lns != null)
                                {
                                    for (int li = 0; li < lns.Count; li++)
                                    {
                                        if (((string)lns[li]).StartsWith(" ") && ((string)lns[li]).Length > 1)
                                            lns[li] = ((string)lns[li]).Substring(1);

                                        buttonTExt += lns[li] + Environment.NewLine;
                                    }
                                }
                                // LastIndexOf finds the trailing newline that EndsWith just
                                // confirmed, so only that last break is cut.
                                if (buttonTExt.EndsWith(Environment.NewLine))
                                {
                                    buttonTExt = buttonTExt.Substring(0, buttonTExt.LastIndexOf(Environment.NewLine));
                                }


                                // The three menu items add, in order, the trimmed info, the
                                // trimmed detailed info, and the length in minutes.
                                extraText = "";
                                if (this.kryptonContextMenuItem15.Checked)
                                {
                                    extraText += ((string)rows[j]["info"]).Trim() + " ";
                                }

                                if (this.kryptonContextMenuItem16.Checked)
                                {
                                    // Detailed info is shown only when present and when the
                                    // programme starts no later than three days from today. If
                                    // today is the 10th, a programme on the 13th shows it and one
                                    // on the 14th does not.
                                    extraText +=
                                        ((rows[j]["detailedInfo"] != DBNull.Value 
                                            && (DateTime.Now.AddDays(3).Date >= ((DateTime)rows[j]["startTime"]).Date)
                                        ) 
                                            ? 
                                            ((string)rows[j]["detailedInfo"]).Trim() : "");
                                }

                                if (this.kryptonContextMenuItem17.Checked)
                                {
                                    // Keeps the length apart from earlier text. When nothing came
                                    // before, the text starts with a space, which the wrapping
                                    // step trims from its first line.
                                    if (!extraText.EndsWith(" ")) extraText += " ";

                                    // The unboxing cast needs the column value to be an Int16
                                    // exactly; 45 becomes "(45')".
                                    extraText += "(" + ((Int16)rows[j]["length"]).ToString() + "')";
                                }

                                extraText = extraText.Replace(" .", ". ");
                                // Wrapped at 128 pixels, wider than the title's 114, and joined
                                // and trimmed the same way as the title.
                                ArrayList wordLines = Utils.wordWrap(extraText, TVGnew_program.StateCommon.Content.LongText.Font, gr1, new Rectangle(0, 0, 128, 0));

                                extraText = "";
                                if (wordLines != null)
                                {
                                    for (int li = 0; li < wordLines.Count; li++)
                                    {
                                        if (((string)wordLines[li]).StartsWith(" ") && ((string)wordLines[li]).Length > 1)
                                            wordLines[li] = ((string)wordLines[li]).Substring(1);

                                        extraText += wordLines[li] + Environment.NewLine;
                                    }
                                }
                                if (extraText.EndsWith(Environment.NewLine))
                                {
                                    extraText = extraText.Substring(0, extraText.LastIndexOf(Environment.NewLine));
                                }


                                TVGnew_program.Values.Text = buttonTExt;
                                TVGnew_program.Values.ExtraText = extraText;

                                // The height is fixed from the final text before the side bar is
                                // drawn, because the bar bitmap takes the button's height.
                                TVGnew_program.Height = TVGnew_program.PreferredSize.Height;
                                UpdateButtonsSideBar(TVGnew_program, rows[j]);




                                // Set last so the next rebuild can recognise an unchanged row; the
                                // mouse handlers read this Tag back as a DataRow.
                                TVGnew_program.Tag = rows[j];

                                if (goThroughEventAttach)
                                {
                                    // Only new buttons get MouseDown and are added; reused ones
                                    // already sit in the holder with their handlers.
                                    TVGnew_program.MouseDown += new MouseEventHandler(TVGnew_program_MouseDown);

                                    visibleProgsContainers[i].Controls.Add(TVGnew_program);
                                }
                            }
                        }
                        // Buttons past the row count are removed from the end and disposed, so
                        // each holder ends with exactly one button per row.
                        while (visibleProgsContainers[i].Controls.Count > rows.Length)
                        {
                            Control toRemove = visibleProgsContainers[i].Controls[visibleProgsContainers[i].Controls.Count - 1];
                            visibleProgsContainers[i].Controls.RemoveAt(visibleProgsContainers[i].Controls.Count - 1);
                            toRemove.Dispose();
                        }
                        visibleProgsContainers[i].ResumeLayout();
                    }
                    gr1.Dispose();

                }
                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();


                // Favourites of others are reloaded for tvGuideTargetDate only when syncing is on.
                if (zzEPGMainForm.syncFavorites)
                {
                    othersFavs.fillTable(ref othersFavsTable, tvGuideTargetDate);
                }

                // These run after all buttons are bound: filter info, headers, then scrolling to
                // the target time and updating the time scroller.
                UpdateFilterInfoOnButtons();

                UpdateProgramsHeaders();
                ScrollProgramsToTargetDateTime();
                updateTimeScroller();

                img.Dispose();
                channelsPanelsHolder.ResumeLayout();

                UpdateChannelChooser();
                // Forces a collection after the rebuild has disposed the replaced controls, fonts
                // and images.
                GC.Collect();

                listBox1.Items.Add(sw.ElapsedMilliseconds.ToString() + " ms");
                sw.Reset();

                sw.Start();
                // Puts back the saved event mask, then turns painting on again so the holder
                // redraws everything changed above in one pass.
                Win32.SendMessage(channelsPanelsHolder.Handle, EM_SETEVENTMASK, 0, oldEvents);
                Win32.SendMessage(channelsPanelsHolder.Handle, WM_SETREDRAW, 1, IntPtr.Zero);

                // While searching, date and time navigation are disabled and the end-search button
                // is shown. The else branch covers every other case, since "" and string.Empty are
                // equal.
                if (searchString != "")
                {
                    this.TVGDateChooser.Enabled = false;
                    this.scrollToTimeHolder.Enabled = false;

                    this.endSearchBtn.Visible = true;
                }
                else if (searchString == string.Empty)
                {
                    this.TVGDateChooser.Enabled = true;
                    this.scrollToTimeHolder.Enabled = true;

                    this.endSearchBtn.Visible = false;
                }


                // Focus moves to the holder only when this form already has it, so a rebuild does
                // not pull focus from another window.
                if (this.ContainsFocus)
                {
                    channelsPanelsHolder.Focus();
                }
            }
        }
        #endregion

        #region TVG New

        /// <summary>
        /// Disposes the shared detail form and clears the flag, so the next MouseEnter builds a
        /// fresh one.
        /// </summary>
        void TVGnew_program_MouseLeave(object sender, EventArgs e)
        {
            zzEPGMainForm.detailedInfoForm.Dispose();
            zzEPGMainForm.detailedInfoExistsOnCurrentForm = false;
        }

        /// <summary>
        /// A new detail form is made only when none is marked as existing and the main menu is
        /// hidden; in every other case the current form object just gets the hovered button's row.
        /// </summary>
        void TVGnew_program_MouseEnter(object sender, EventArgs e)
        {
            if (!zzEPGMainForm.detailedInfoExistsOnCurrentForm && !placeHolder.mainMenuVisible)
            {
                zzEPGMainForm.detailedInfoForm = new detailedInfo();
                zzEPGMainForm.detailedInfoExistsOnCurrentForm = true;
                zzEPGMainForm.detailedInfoForm.shownProgram = (DataRow)((KryptonButton)sender).Tag;
            }
            else
            {
                zzEPGMainForm.detailedInfoForm.shownProgram = (DataRow)((KryptonButton)sender).Tag;
            }
        }

        /// <summary>
        /// The row's values are copied into placeHolder.programMenuSenderProgram through ItemArray,
        /// so the menu works on a copy. A button with no Tag gets the values of a blank row from
        /// the "programs" table, which is never added to it. The menu opens at the cursor for any
        /// mouse button.
        /// </summary>
        void TVGnew_program_MouseDown(object sender, MouseEventArgs e)
        {
            if (((KryptonButton)sender).Tag != null && ((DataRow)((KryptonButton)sender).Tag).ItemArray != null)
            {
                placeHolder.programMenuSenderProgram.ItemArray = ((DataRow)((KryptonButton)sender).Tag).ItemArray;
            }
            else if (((KryptonButton)sender).Tag == null)
            {
                DataRow blankDataRow = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].NewRow();
                placeHolder.programMenuSenderProgram.ItemArray = blankDataRow.ItemArray;
            }

            placeHolder.GetProgramMenu().Show(Control.MousePosition);
        }

        /// <summary>
        /// Draws the side bar through the shared ColorBar control. The bar is 20 pixels wide; its
        /// top colour is orange at alpha 140 when rating is above zero, and otherwise the icon's
        /// average colour at alpha 30. The bar is rendered into a bitmap as tall as the button,
        /// with the type icon at (4, 5). That bitmap becomes the button's top-left back image, and
        /// the content is padded 20 pixels on the left so text starts past the bar.
        /// </summary>
        void UpdateButtonsSideBar(KryptonButton TVGnew_program, DataRow programData)
        {
            string iconName = Utils.GetIconPath(ref programData);



            ColorBar.Width = 20;
            ColorBar.Height = TVGnew_program.Height + 2;



            // The rating must unbox as a byte; DBNull or zero selects the icon-colour branch.
            if (programData != null && programData["rating"] != DBNull.Value && (byte)programData["rating"] > 0)
            {
                ColorBar.StateCommon.Back.Color1 = Color.FromArgb(140, Color.Orange);
            }
            else
            {
                ColorBar.StateCommon.Back.Color1 = Color.FromArgb(30, GetAverRGB(iconName));
            }
            ColorBar.StateCommon.Back.Color2 = Color.WhiteSmoke;



            Bitmap sideBar = new Bitmap(ColorBar.Width, TVGnew_program.Height);
            ColorBar.DrawToBitmap(sideBar, ColorBar.Bounds);
            Graphics gr = Graphics.FromImage(sideBar);

            gr.DrawImage(zzEPGMainForm.imageListMusorTipusShared.Images[iconName], 4, 5);
            // A rebound button's previous side bar is disposed before the new one replaces it.
            if (TVGnew_program.StateCommon.Back.Image != null) TVGnew_program.StateCommon.Back.Image.Dispose();
            TVGnew_program.StateCommon.Back.Image = sideBar;
            TVGnew_program.StateCommon.Back.ImageStyle = PaletteImageStyle.TopLeft;
            TVGnew_program.StateCommon.Content.Padding = new Padding(ColorBar.Width, -1, -1, -1);



            gr.Dispose();
        }
        #endregion



        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the test reads: a tuner exists, and either its
        /// TV program window names are set and that program is running, or it is linked. Then the
        /// header's channel name is sent as a change request. Otherwise the main window is asked to
        /// restore from the tray with that channel requested. Focus then returns to the channel
        /// holder.
        /// </summary>
        void channelHeader_Click(object sender, EventArgs e)
        {
            if (zzEPGMainForm.myTuner != null &&
                                        (zzEPGMainForm.myTuner.TVProgramWindowName != "" && zzEPGMainForm.myTuner.TVProgramWindowClassName != "" &&
                                        zzEPGMainForm.myTuner.CheckTVProgramRunning() || zzEPGMainForm.myTuner.linkedToTVProgram))
            {
                zzEPGMainForm.currentProgramRequestedChannelToChange = ((KryptonButton)sender).Text;
            }
            else
            {
                zzEPGMainForm.requestMainWindowToRestoreFromTray = true;
                zzEPGMainForm.currentProgramRequestedChannel = ((KryptonButton)sender).Text;
            }
            channelsPanelsHolder.Focus();
        }
    }
}
