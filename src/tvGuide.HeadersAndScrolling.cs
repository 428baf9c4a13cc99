/*
 * Loads a day's programme listings from an encrypted XML file into allDaysPrograms and picks the
 * channels of the current group. It then decorates each programme button in the visible columns
 * with a stacked image of header, progress band, poster and recommendation count, and scrolls
 * every column to dateTimeToScrollTo. tvGuide_Shown sets the group, date and time slot, then calls
 * BuildTVGuide; the channel arrow handlers rebuild channelsAvailableForTVGuide and move
 * showChannelsFromIndex before rebuilding. Shared form fields such as visibleProgsContainers,
 * tvGuideTargetDate, searchString and dateTimeToScrollTo carry the state between these steps. A
 * background worker turns the main window's recommendation list into news labels, and a timer
 * reruns it whenever it is idle.
 */
using System;
using System.Collections.Generic;

namespace WindowsApplication1
{
    public partial class tvGuide : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Builds one set of offscreen template controls: a progress bar in progPanel, a caption in
        /// headerPanel, a recommendation label and a picture box. The templates are reused for
        /// every button: each is set up, drawn with DrawToBitmap, and the bitmaps are stacked top
        /// to bottom into the button's image. The templates are never added to the form and are
        /// disposed at the end.
        /// </summary>
        private void UpdateProgramsHeaders()
        {
            // 128 wide to match every template and the button image width; Value is overwritten
            // for each current programme.
            VistaStyleProgressBar.ProgressBar myProg = new VistaStyleProgressBar.ProgressBar();
            myProg.Width = 128;
            myProg.Height = 10;
            myProg.Value = 40;
            myProg.Top = 0;
            myProg.Left = 0;
            myProg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            myProg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myProg.MinValue = 0;
            myProg.MaxValue = 100;
            myProg.Animate = false;
            myProg.BackColor = Program.themeColor1;
            myProg.StartColor = Program.themeColor1;
            myProg.EndColor = Program.themeColor1;
            myProg.BackgroundColor = System.Drawing.Color.Orange;

            // The 16-pixel height is the progress band height counted in at 229.
            System.Windows.Forms.Panel progPanel = new System.Windows.Forms.Panel();
            progPanel.Width = 128;
            progPanel.Height = 16;
            progPanel.BackColor = System.Drawing.Color.Transparent;
            progPanel.Controls.Add(myProg);

            System.Windows.Forms.Label headerLabel = new System.Windows.Forms.Label();
            headerLabel.AutoEllipsis = true;
            headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            headerLabel.Width = 128;
            headerLabel.Height = 14;
            headerLabel.Top = 3;
            headerLabel.Left = 0;
            headerLabel.Font = new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Underline);

            // The 20-pixel height is the header band height used at 229 and as the progress band
            // offset at 232.
            System.Windows.Forms.Panel headerPanel = new System.Windows.Forms.Panel();
            headerPanel.Width = 128;
            headerPanel.Height = 20;
            headerPanel.BackColor = System.Drawing.Color.Transparent;
            headerPanel.Controls.Add(headerLabel);

            ComponentFactory.Krypton.Toolkit.KryptonLabel thumbsUpLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            thumbsUpLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 7.5f);
            thumbsUpLabel.AutoSize = false;
            thumbsUpLabel.Width = 128;
            thumbsUpLabel.Height = 18;
            thumbsUpLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            thumbsUpLabel.StateCommon.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;


            ComponentFactory.Krypton.Toolkit.KryptonGroup picBack = new ComponentFactory.Krypton.Toolkit.KryptonGroup();

            System.Windows.Forms.PictureBox posterImg = new System.Windows.Forms.PictureBox();

            // Creating the folder first means GetFiles below never fails on a missing folder.
            if (!System.IO.Directory.Exists(zzEPGMainForm.zzEPGdirectory + @"\ProgramPictures\"))
            {
                System.IO.Directory.CreateDirectory(zzEPGMainForm.zzEPGdirectory + @"\ProgramPictures\");
            }

            // The poster folder is listed once, and every button's expected poster path is matched
            // against this snapshot.
            string[] existingProgPics = System.IO.Directory.GetFiles(zzEPGMainForm.zzEPGdirectory + @"\ProgramPictures\", "*.jpg");
            for (int j = 0; j < visibleProgsContainers.Count; j++)
            {
                // Reset for each column, this holds the end time of the column's current
                // programme. A later button in the column's control order that starts exactly then
                // is marked as the next programme.
                System.DateTime currentJumpEndTime = System.DateTime.MinValue;
                for (int i = 0; i < visibleProgsContainers[j].Controls.Count; i++)
                {
                    //this is an individual program icon:
                    ComponentFactory.Krypton.Toolkit.KryptonButton programButton = (ComponentFactory.Krypton.Toolkit.KryptonButton)visibleProgsContainers[j].Controls[i];

                    // In search mode the header shows the programme's own start day and date, in
                    // the culture's day and month names, because results can span many days.
                    if (searchString != "")
                    {
                        headerLabel.Text = ((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"]).ToString("dddd | MMM d.");
                    }
                    else
                    {
                        // Only the exact slot times 6:00, 10:00, 12:00, 14:00, 16:00, 18:00 and
                        // 22:00 get a fixed caption. For example, 18:00 takes the evening caption,
                        // while 18:05 falls through to the clock text below.
                        if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(6, 0, 0))
                        {
                            headerLabel.Text = "Reggeli műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(10, 0, 0))
                        {
                            headerLabel.Text = "Délelőtti műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(12, 0, 0))
                        {
                            headerLabel.Text = "Déli műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(14, 0, 0))
                        {
                            headerLabel.Text = "Koradélutáni műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(16, 0, 0))
                        {
                            headerLabel.Text = "Délutáni műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(18, 0, 0))
                        {
                            headerLabel.Text = "Esti műsor";
                        }
                        else if (dateTimeToScrollTo.TimeOfDay == new TimeSpan(22, 0, 0))
                        {
                            headerLabel.Text = "Éjszakai műsor";
                        }
                        else
                        {
                            // On the target date the caption is the bare clock time, as in 9:05
                            // (hour unpadded, minutes padded). Any other date also shows the day
                            // name, as in "01:30 | " followed by the day.
                            if (dateTimeToScrollTo.Date == tvGuideTargetDate.Date)
                            {
                                headerLabel.Text = dateTimeToScrollTo.Hour.ToString() + ":" + dateTimeToScrollTo.Minute.ToString("00");
                            }
                            else
                            {
                                headerLabel.Text = dateTimeToScrollTo.ToString("HH:mm | dddd");
                            }
                        }
                    }

                    // The flags are ints holding 0 or 1 because they are multiplied into the
                    // bitmap height and offset at 229 and 232.
                    System.TimeSpan durationToNow = new System.TimeSpan(0);
                    short programLength = 0;
                    int programIsCurrent = 0;
                    int programIsAtScrollTime = 0;
                    int programIsNext = 0;
                    System.Drawing.Image concatImage = null;

                    // A programme is current when it started at or before refreshTime and ends
                    // after it. Rows with length -1 never count as current, and the same rule
                    // holds for the scroll-time test at 140.
                    if (((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"] <= zzEPGMainForm.refreshTime) && (short)((System.Data.DataRow)programButton.Tag)["length"] != -1 && ((System.DateTime)((System.Data.DataRow)programButton.Tag)["endTime"] > zzEPGMainForm.refreshTime))
                    {
                        programIsCurrent = 1;
                        currentJumpEndTime = (System.DateTime)((System.Data.DataRow)programButton.Tag)["endTime"];
                    }
                    // The next-programme mark is given only outside search mode.
                    if (currentJumpEndTime != System.DateTime.MinValue && searchString == string.Empty
                        && (System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"] == currentJumpEndTime)
                    {
                        programIsNext = 1;
                    }

                    if (((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"] <= dateTimeToScrollTo) && (short)((System.Data.DataRow)programButton.Tag)["length"] != -1 && ((System.DateTime)((System.Data.DataRow)programButton.Tag)["endTime"] > dateTimeToScrollTo))
                    {
                        programIsAtScrollTime = 1;
                    }
                    if (searchString != "")
                    {
                        // In search mode every result is treated as at scroll time, so each one
                        // gets a header band showing its date.
                        programIsAtScrollTime = 1;
                    }

                    // The border is reset to grey on every pass so a highlight from an earlier
                    // call doesn't stay; the branches below override it where needed.
                    programButton.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(213, 213, 213);
                    programButton.StateCommon.Border.Color2 = System.Drawing.Color.FromArgb(213, 213, 213);

                    if (programIsCurrent > 0 || programIsAtScrollTime > 0 || programIsNext > 0)
                    { //current program, the one after it or the one at the scroll time

                        concatImage = null;

                        // Both bitmaps are created even when only one gets drawn into. An undrawn
                        // one stays blank, so drawing it at 231 adds nothing visible.
                        System.Drawing.Bitmap bImage = new System.Drawing.Bitmap(progPanel.Width, progPanel.Height);
                        System.Drawing.Bitmap hImage = new System.Drawing.Bitmap(headerPanel.Width, headerPanel.Height);

                        if (programIsCurrent > 0)
                        {
                            durationToNow = (zzEPGMainForm.refreshTime).Subtract((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"]);
                            programLength = (short)((System.Data.DataRow)programButton.Tag)["length"];
                            // Percent elapsed: 30 minutes into a 90-minute programme gives 30 / 90
                            // * 100 = 33.
                            myProg.Value = (int)(durationToNow.TotalMinutes / programLength * 100);

                            progPanel.BackColor = System.Drawing.Color.Magenta;
                            progPanel.DrawToBitmap(bImage, progPanel.Bounds);

                            // The current programme gets an orange second border colour and a pale
                            // warm background, instead of the theme styling the other branches
                            // use.
                            programButton.StateCommon.Border.Color2 = System.Drawing.Color.Orange;

                            programButton.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(250, 241, 215);
                            programButton.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear;
                        }
                        else
                        {
                            // Highlighted non-current buttons take the same theme styling as the
                            // plain branch at 241.
                            programButton.StateCommon.Back.Color1 = programButton.StatePressed.Back.Color1;
                            programButton.StateCommon.Content.ShortText.Color1 = Program.themeColor1;
                            programButton.StateCommon.Content.LongText.Color1 = System.Drawing.Color.FromArgb(200, Program.themeColor1);
                            programButton.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear;
                            programButton.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(100, Program.themeColor2);
                        }

                        // The next programme keeps the styling from 176 and only swaps in an
                        // orange second border and a faint orange second back colour.
                        if (programIsNext > 0)
                        {
                            programButton.StateCommon.Border.Color2 = System.Drawing.Color.Orange;
                            programButton.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Orange);
                        }

                        if (programIsAtScrollTime > 0)
                        {
                            if (programIsCurrent > 0)
                            {
                                // Minutes left are rounded to the nearest minute. For length 90
                                // and 30.6 minutes elapsed, 90 - 31 = 59 gives a minutes-only
                                // caption; for 125 left, hoursLeft = 2 and 125 - 120 = 5 gives an
                                // hours-and-minutes caption. Exactly 0 shows a fixed ending
                                // caption instead.
                                int minutesLeft = programLength - (int)(durationToNow.TotalMinutes + 0.5);
                                if (minutesLeft != 0)
                                {
                                    string minutesLeftString = "Még ";
                                    int hoursLeft = minutesLeft / 60;
                                    if (hoursLeft > 0)
                                    {
                                        minutesLeftString = minutesLeftString + hoursLeft.ToString() + " óráig és ";
                                    }
                                    minutesLeftString = minutesLeftString + (minutesLeft - hoursLeft * 60).ToString() + " percig";
                                    headerLabel.Text = minutesLeftString;
                                }
                                else
                                {
                                    headerLabel.Text = "Mindjárt vége:";
                                }
                            }

                            headerLabel.ForeColor = System.Drawing.Color.AliceBlue;
                            // In search mode, results that have already started by the wall clock
                            // (DateTime.Now, not refreshTime) get a dark grey header; all others
                            // use the theme colour.
                            if (searchString != "" && ((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"] < System.DateTime.Now))
                            {
                                headerLabel.BackColor = System.Drawing.Color.DarkGray;
                            }
                            else
                            {
                                headerLabel.BackColor = Program.themeColor1;
                            }

                            headerPanel.BackColor = System.Drawing.Color.Magenta;
                            headerPanel.DrawToBitmap(hImage, headerPanel.Bounds);

                            programButton.StateCommon.Border.Color1 = Program.themeColor1;
                        }

                        if ((programIsCurrent > 0 || programIsAtScrollTime > 0))
                        {
                            // The height is 16 per progress band plus 20 per header: current and
                            // at scroll time gives 36, with the progress band at y = 20. Current
                            // only gives 16, and at scroll time only gives 20; in both the band
                            // sits at y = 0.
                            System.Drawing.Bitmap combinedImage = new System.Drawing.Bitmap(progPanel.Width, programIsCurrent * 16 + programIsAtScrollTime * 20);
                            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(combinedImage);
                            gfx.DrawImage(hImage, 0, 0);
                            gfx.DrawImage(bImage, 0, programIsAtScrollTime * 20);

                            concatImage = combinedImage;
                        }
                    }
                    else
                    {
                        concatImage = null;

                        programButton.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(100, Program.themeColor2);
                        programButton.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Linear;
                        programButton.StateCommon.Back.Color1 = programButton.StatePressed.Back.Color1;
                        programButton.StateCommon.Content.ShortText.Color1 = Program.themeColor1;
                        programButton.StateCommon.Content.LongText.Color1 = System.Drawing.Color.FromArgb(200, Program.themeColor1);
                    }

                    // The poster name comes from the programme name through Utils.MakeLegalName.
                    // ToUpper on both sides makes the match with the folder listing
                    // case-insensitive.
                    string imgPath = zzEPGMainForm.zzEPGdirectory + @"\ProgramPictures\" + Utils.MakeLegalName((string)((System.Data.DataRow)programButton.Tag)["name"]) + ".jpg";
                    bool imgExists = false;
                    for (int l = 0; l < existingProgPics.Length; l++)
                    {
                        if (imgPath.ToUpper() == existingProgPics[l].ToUpper())
                        {
                            imgExists = true;
                            break;
                        }
                    }
                    // A poster is drawn only when menu item 18 is checked, the path was in the
                    // listing, and the file still exists at this moment.
                    if (kryptonContextMenuItem18.Checked && imgExists && System.IO.File.Exists(imgPath))
                    {
                        posterImg.Load(imgPath);
                        System.Drawing.Bitmap combinedImage;

                        if (concatImage == null)
                        {
                            // With no band image, the canvas is 128x64 with the poster at the top.
                            // Otherwise the canvas grows by 64 so the 60-pixel poster fits 2
                            // pixels below the existing bands, with room for its frame.
                            combinedImage = new System.Drawing.Bitmap(128, 64);
                        }
                        else
                        {
                            combinedImage = new System.Drawing.Bitmap(concatImage.Width, concatImage.Height + 64);
                        }
                        System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(combinedImage);
                        System.Drawing.Image resizedOrgImage = Utils.FixedSize(posterImg.Image, 128, 60);
                        if (concatImage == null)
                        {
                            gfx.DrawImage(resizedOrgImage, 0, 0, 128, 60);
                            gfx.DrawRectangle(new System.Drawing.Pen(Program.themeColor2), 0, 0, 127, 60);
                        }
                        else
                        {
                            gfx.DrawImage(concatImage, 0, 0);
                            gfx.DrawImage(resizedOrgImage, 0, concatImage.Height + 2, 128, 60);
                            gfx.DrawRectangle(new System.Drawing.Pen(Program.themeColor2), 0, concatImage.Height + 2, 127, 60);
                        }
                        concatImage = combinedImage;
                    }

                    // The recommendation count is the number of othersFavsTable rows carrying this
                    // programme's ID. The label is shown only when the count is strictly greater
                    // than recommendThreshold.
                    System.Data.DataRow[] matchingOthersRows = othersFavsTable.Select("[id] = '" + ((System.Data.DataRow)programButton.Tag)["ID"] + "'");
                    if (matchingOthersRows.Length > zzEPGMainForm.recommendThreshold)
                    {
                        thumbsUpLabel.Text = (matchingOthersRows.Length).ToString() + " ajánlat";
                        thumbsUpLabel.StateCommon.ShortText.Font = new System.Drawing.Font(thumbsUpLabel.StateCommon.ShortText.Font, System.Drawing.FontStyle.Regular);
                        thumbsUpLabel.StateCommon.ShortText.Color1 = Program.themeColor1;
                        thumbsUpLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_thumb_up_small;

                        if (concatImage == null)
                        {
                            // With nothing else to show, the label alone fills a 128x22 bitmap.
                            // Otherwise it is appended 2 pixels below the existing image, and the
                            // image grows by 22.
                            concatImage = new System.Drawing.Bitmap(128, 22);
                            thumbsUpLabel.DrawToBitmap((System.Drawing.Bitmap)concatImage, thumbsUpLabel.Bounds);
                            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(concatImage);
                            gfx.DrawRectangle(new System.Drawing.Pen(Program.themeColor2), 0, 0, 127, 17);
                        }
                        else
                        {
                            System.Drawing.Bitmap lImage = new System.Drawing.Bitmap(concatImage.Width, concatImage.Height + 22);
                            System.Drawing.Bitmap thumbImage = new System.Drawing.Bitmap(128, 20);
                            thumbsUpLabel.DrawToBitmap(thumbImage, thumbsUpLabel.Bounds);
                            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(lImage);
                            gfx.DrawImage(concatImage, 0, 0);
                            gfx.DrawImage(thumbImage, 0, concatImage.Height + 2, 128, 20);
                            gfx.DrawRectangle(new System.Drawing.Pen(Program.themeColor2), 0, concatImage.Height + 2, 127, 17);

                            concatImage = lImage;
                        }
                    }

                    // Assigning null clears an image left from an earlier pass. The height is then
                    // recomputed from PreferredSize, so the button grows or shrinks to fit the new
                    // image.
                    programButton.Values.Image = concatImage;
                    programButton.Height = programButton.PreferredSize.Height;

                    // The side bar is updated only after the image and height are final for this
                    // button.
                    UpdateButtonsSideBar(programButton, (System.Data.DataRow)programButton.Tag);
                }
            }
            // The templates have done their drawing; each one is taken out of its panel before it
            // is disposed.
            progPanel.Controls.Clear();
            myProg.Dispose();
            progPanel.Dispose();

            headerPanel.Controls.Clear();
            headerLabel.Dispose();
            headerPanel.Dispose();

            posterImg.Dispose();
        }

        /// <summary>
        /// Freezes painting of channelsPanelsHolder with WM_SETREDRAW and saves its event mask,
        /// then scrolls every column to the programme spanning dateTimeToScrollTo. Painting and the
        /// saved mask are restored in the finally block, and one Refresh repaints everything at the
        /// end. Exceptions during scrolling are swallowed, so a column can be left at its old
        /// position.
        /// </summary>
        private void ScrollProgramsToTargetDateTime()
        {
            bool matchSelectionFound;
            System.IntPtr eventMaskStored = System.IntPtr.Zero;
            try
            {
                //stop drawing and store events
                Win32.SendMessage(channelsPanelsHolder.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
                // The mask returned here is written back by EM_SETEVENTMASK in the finally block.
                eventMaskStored = Win32.SendMessage(channelsPanelsHolder.Handle, EM_GETEVENTMASK, 0, System.IntPtr.Zero);

                for (int j = 0; j < visibleProgsContainers.Count; j++)
                {
                    // Under Mono a holder refilled under SuspendLayout keeps its buttons piled up
                    // when it is scrolled before a second layout pass.
                    visibleProgsContainers[j].PerformLayout();
                    matchSelectionFound = false;
                    for (int i = 0; i < visibleProgsContainers[j].Controls.Count; i++)
                    {
                        //this is an individual program icon:
                        ComponentFactory.Krypton.Toolkit.KryptonButton programButton = (ComponentFactory.Krypton.Toolkit.KryptonButton)visibleProgsContainers[j].Controls[i];

                        // Uses the same spanning rule as UpdateProgramsHeaders, so the button
                        // scrolled to is the one that got the header band. If several match, the
                        // last one wins.
                        if (((System.DateTime)((System.Data.DataRow)programButton.Tag)["startTime"] <= dateTimeToScrollTo) && (short)((System.Data.DataRow)programButton.Tag)["length"] != -1 && ((System.DateTime)((System.Data.DataRow)programButton.Tag)["endTime"] > dateTimeToScrollTo))
                        {
                            // Scrolling to the last control first and then back up to the match
                            // leaves the match at the top edge of the view, not just barely
                            // visible.
                            visibleProgsContainers[j].ScrollControlIntoView(visibleProgsContainers[j].Controls[visibleProgsContainers[j].Controls.Count - 1]);
                            visibleProgsContainers[j].ScrollControlIntoView(programButton);
                            matchSelectionFound = true;
                        }
                    }
                    // A column with no matching programme is scrolled to its first button; empty
                    // columns are left alone.
                    if (!matchSelectionFound && visibleProgsContainers[j].Controls.Count > 0)
                    {
                        visibleProgsContainers[j].ScrollControlIntoView(visibleProgsContainers[j].Controls[0]);
                    }
                }
            }
            catch (System.Exception)
            {
                //do nothing
            }
            finally
            {
                // Painting is restored only while the holder still exists, since the form may be
                // closing.
                if (!channelsPanelsHolder.IsDisposed) Win32.SendMessage(channelsPanelsHolder.Handle, EM_SETEVENTMASK, 0, eventMaskStored);
                if (!channelsPanelsHolder.IsDisposed) Win32.SendMessage(channelsPanelsHolder.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
            }
            channelsPanelsHolder.Refresh();
        }

        /// <summary>
        /// Maps dateTimeToScrollTo to 5-minute slider steps: 0 to 287 cover the target date, and
        /// 288 is added for the following day. For example, 20:35 gives 1235 / 5 = 247, and 01:10
        /// on the next day gives 14 + 288 = 302. Values outside the slider's range leave it where
        /// it was, but the label is updated in every case.
        /// </summary>
        private void updateTimeScroller()
        {
            System.DateTime scrollToDate = dateTimeToScrollTo.Date;
            int newVal;
            System.DateTime dayAfterTarget = tvGuideTargetDate.Date;
            dayAfterTarget = dayAfterTarget.AddDays(1);
            if (scrollToDate != dayAfterTarget.Date)
            {
                newVal = (int)(dateTimeToScrollTo.TimeOfDay.TotalMinutes / 5);
                if (timeScroller.Minimum <= newVal && timeScroller.Maximum >= newVal)
                {
                    timeScroller.Value = newVal;
                }
            }
            else
            {
                newVal = (int)(dateTimeToScrollTo.TimeOfDay.TotalMinutes / 5) + 288;
                if (timeScroller.Minimum <= newVal && timeScroller.Maximum >= newVal)
                {
                    timeScroller.Value = newVal;
                }
            }
            scrollToTimeLabel.Text = dateTimeToScrollTo.TimeOfDay.Hours.ToString() + ":" + dateTimeToScrollTo.TimeOfDay.Minutes.ToString("00");
        }

        /// <summary>
        /// Returns the average colour of a programme-type icon, cached per path in a shared
        /// dictionary so each icon is averaged only once. The dummy icon always gives White.
        /// </summary>
        private static System.Drawing.Color GetAverRGB(string iconPath)
        {
            System.Drawing.Color retColor;
            retColor = new System.Drawing.Color();
            if (!iconPath.EndsWith("dummy.png"))
            {
                if (!zzEPGMainForm.imageListMusorTipusAverages.ContainsKey(iconPath))
                {
                    retColor = Utils.GetAverageColor(zzEPGMainForm.imageListMusorTipusShared.Images[iconPath]);
                    zzEPGMainForm.imageListMusorTipusAverages.Add(iconPath, retColor);
                }
                else
                {
                    retColor = zzEPGMainForm.imageListMusorTipusAverages[iconPath];
                }

                // Very dark averages are lifted one step per channel until brightness reaches
                // 0.05. For example, black (0,0,0) becomes (13,13,13), since 13 / 255 is just over
                // 0.05.
                while (retColor.GetBrightness() < 0.05f)
                {
                    int r = retColor.R + 1;
                    int g = retColor.G + 1;
                    int b = retColor.B + 1;
                    if (r < 0) r = 0;
                    if (g < 0) g = 0;
                    if (b < 0) b = 0;
                    retColor = System.Drawing.Color.FromArgb(r, g, b);
                    if (r == 255 && g == 255 && b == 255) break;
                }
            }
            else
            {
                retColor = System.Drawing.Color.White;
            }
            return retColor;
        }

        private void GetChannelsForTVGuide()
        {
            // Reads the current group's channel names in orderNumber order and keeps, for each,
            // the first channel row with that name that is marked for use in this session. Group
            // entries with no such row are dropped. Apostrophes are doubled to fit DataTable
            // filter quoting.
            System.Data.DataRow[] groupChannelRows = zzEPGMainForm.EPGDataSetCONN.Tables[4].Select("[groupName] = '" + (currentChannelGroup ?? "").Replace("'", "''") + "'", "[orderNumber] asc");
            List<System.Data.DataRow> channelsList = new List<System.Data.DataRow>();
            for (int j = 0; j < groupChannelRows.Length; j++)
            {
                System.Data.DataRow[] matchingChannelRows = zzEPGMainForm.EPGDataSetCONN.Tables[2].Select("[name] = '" + ((string)groupChannelRows[j]["channelName"] ?? "").Replace("'", "''") + "' AND [useInThisSession] = true", "");
                if (matchingChannelRows.Length > 0)
                {
                    channelsList.Add(matchingChannelRows[0]);
                }
            }
            channelsAvailableForTVGuide = channelsList.ToArray();
        }

        /// <summary>
        /// Does nothing unless the form already holds focus, so hovering over a column never pulls
        /// focus into an inactive window.
        /// </summary>
        private void programsHolder_MouseEnter(object sender, System.EventArgs e)
        {
            if (this.ContainsFocus)
            {
                ((System.Windows.Forms.FlowLayoutPanel)sender).Focus();
            }
        }

        /// <summary>
        /// Refills allDaysPrograms from the encrypted listings file. Without a search, it keeps the
        /// current channels' programmes that start on the target date or before 05:00 the next day.
        /// With a search term, the date limit is dropped and the name, and optionally the info
        /// fields, are matched without regard to case.
        /// </summary>
        private void fillAllDaysProgramsForTargetDate()
        {
            allDaysPrograms.Rows.Clear();
            // An empty EPG.xml (no listings downloaded yet) holds no programmes.
            if (new System.IO.FileInfo(zzEPGMainForm.zzEPGdirectory + @"\Data\EPG.xml").Length == 0) return;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // DES requires 8-byte keys and IVs, so the ClearUp3 results must encode to 8 ASCII
            // bytes or the setters throw.
            System.Security.Cryptography.DESCryptoServiceProvider cryptoProvider = new System.Security.Cryptography.DESCryptoServiceProvider();

            cryptoProvider.Key = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
            cryptoProvider.IV = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));

            System.IO.FileStream fileStreamEncrypted = new System.IO.FileStream(zzEPGMainForm.zzEPGdirectory + @"\Data\EPG.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.Security.Cryptography.CryptoStream fileStreamDecrypted = new System.Security.Cryptography.CryptoStream(fileStreamEncrypted, cryptoProvider.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
            System.Xml.XPath.XPathDocument programsEPG;
            try
            {
                // The document is read whole here, so the streams are released right after.
                programsEPG = new System.Xml.XPath.XPathDocument(fileStreamDecrypted);
            }
            finally
            {
                fileStreamDecrypted.Close();
                fileStreamEncrypted.Close();
                fileStreamDecrypted.Dispose();
                fileStreamEncrypted.Dispose();
            }
            System.Xml.XPath.XPathNavigator nav = programsEPG.CreateNavigator();

            string channelSelect = "";
            for (int i = 0; i < channelsAvailableForTVGuide.Length; i++)
            {
                // A name holding an apostrophe is quoted with double quotes.
                string quote = ((string)channelsAvailableForTVGuide[i]["name"]).Contains("'") ? "\"" : "'";
                // Two channels A and B give "(../channel = 'A')or(../channel = 'B')". The
                // predicate sits on startTime, so ../channel is its sibling inside the same
                // programme element.
                channelSelect = channelSelect + "(../channel = " + quote + (string)channelsAvailableForTVGuide[i]["name"] + quote + ")";
                if (i != channelsAvailableForTVGuide.Length - 1) channelSelect += "or";
            }
            if (channelSelect == string.Empty) //nincs kijelolt csatorna
            {
                // An empty channel list would make the predicate invalid, so "true" lets every
                // channel through.
                channelSelect = "true";
            }

            // The date prefix matches the whole target day. The five extra prefixes admit next-day
            // start times from T00: through T04:, so night programmes show on the evening's grid.
            string timeSelect = "starts-with(., '" + tvGuideTargetDate.ToString("yyyy-MM-dd") + "')";
            timeSelect = timeSelect + " or starts-with(., '" + tvGuideTargetDate.AddDays(1).ToString("yyyy-MM-dd") + "T00:')";
            timeSelect = timeSelect + " or starts-with(., '" + tvGuideTargetDate.AddDays(1).ToString("yyyy-MM-dd") + "T01:')";
            timeSelect = timeSelect + " or starts-with(., '" + tvGuideTargetDate.AddDays(1).ToString("yyyy-MM-dd") + "T02:')";
            timeSelect = timeSelect + " or starts-with(., '" + tvGuideTargetDate.AddDays(1).ToString("yyyy-MM-dd") + "T03:')";
            timeSelect = timeSelect + " or starts-with(., '" + tvGuideTargetDate.AddDays(1).ToString("yyyy-MM-dd") + "T04:')";

            string searchSelect = "";

            System.Xml.XPath.XPathExpression exp;
            if (searchString == string.Empty)
            {
                // The filter is applied to startTime, and /.. returns the enclosing programme
                // element.
                exp = nav.Compile(@"/DocumentElement/programs/startTime[(" + timeSelect + ") and (" + channelSelect + ")]/..");
            }
            else
            {
                // Double quotes are stripped because the term is placed inside a double-quoted
                // XPath literal. Case is ignored by upper-casing the term and translating the
                // field text, including the accented letters listed, to upper case.
                searchString = searchString.Replace("\"", "");
                if (searchInInfos)
                {
                    searchSelect = @" and ((../name[contains(translate(.,'abcdefghijklmnopqrstuvwxyzáéíőűúóüö','ABCDEFGHIJKLMNOPQRSTUVWXYZÁÉÍŐŰÚÓÜÖ'),""" + searchString.ToUpper() + "\")]) or (../info[contains(translate(.,'abcdefghijklmnopqrstuvwxyzáéíőűúóüö','ABCDEFGHIJKLMNOPQRSTUVWXYZÁÉÍŐŰÚÓÜÖ'),\"" + searchString.ToUpper() + "\")])or (../detailedInfo[contains(translate(.,'abcdefghijklmnopqrstuvwxyzáéíőűúóüö','ABCDEFGHIJKLMNOPQRSTUVWXYZÁÉÍŐŰÚÓÜÖ'),\"" + searchString.ToUpper() + "\")]))";
                }
                else
                {
                    searchSelect = @" and ((../name[contains(translate(.,'abcdefghijklmnopqrstuvwxyzáéíőűúóüö','ABCDEFGHIJKLMNOPQRSTUVWXYZÁÉÍŐŰÚÓÜÖ'),""" + searchString.ToUpper() + "\")]))";
                }

                exp = nav.Compile(@"/DocumentElement/programs/startTime[(" + channelSelect + @")" + searchSelect + @"]/..");
            }

            System.Xml.XPath.XPathNodeIterator it = nav.Select(exp);

            try
            {
                System.Data.DataRow dr = null;
                while (it.MoveNext())
                {
                    // Counts every matched programme on the elementCount field.
                    elementCount++;
                    System.Xml.XPath.XPathNavigator navClone = it.Current.Clone();
                    dr = allDaysPrograms.NewRow();
                    bool foundAttr;

                    // MoveToNext only moves forward through siblings and stays put when the name
                    // isn't found. Fields must therefore appear in this order; one found earlier
                    // than its turn, or a missing one, leaves its column empty.
                    foundAttr = navClone.MoveToChild("startTime", "");
                    // Columns 0 to 8 are filled by position, so they rely on the column order of
                    // the programs table that allDaysPrograms was cloned from at 595.
                    if (foundAttr) dr[0] = System.DateTime.Parse(navClone.Value);
                    //pl. 2009-12-19T23:05:00
                    foundAttr = navClone.MoveToNext("name", "");
                    if (foundAttr) dr[1] = navClone.Value;
                    foundAttr = navClone.MoveToNext("info", "");
                    if (foundAttr) dr[2] = navClone.Value;
                    foundAttr = navClone.MoveToNext("length", "");
                    if (foundAttr) dr[3] = navClone.ValueAsInt;
                    foundAttr = navClone.MoveToNext("channel", "");
                    if (foundAttr) dr[4] = navClone.Value;
                    //ez itt a csatorna neve
                    foundAttr = navClone.MoveToNext("endTime", "");
                    if (foundAttr) dr[5] = System.DateTime.Parse(navClone.Value);
                    foundAttr = navClone.MoveToNext("rating", "");
                    if (foundAttr) dr[6] = navClone.ValueAsInt;
                    foundAttr = navClone.MoveToNext("iconPath", "");
                    if (foundAttr) dr[7] = navClone.Value;
                    foundAttr = navClone.MoveToNext("ID", "");
                    if (foundAttr) dr[8] = navClone.Value;
                    foundAttr = navClone.MoveToNext("detailedInfo", "");
                    if (foundAttr) dr["detailedInfo"] = navClone.Value;
                    foundAttr = navClone.MoveToNext("idForTHLink", "");
                    if (foundAttr) dr["idForTHLink"] = navClone.Value;
                    allDaysPrograms.Rows.Add(dr);
                }
            }
            catch (System.Exception e)
            {
                // A failure mid-read shows the message and keeps the rows already added.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Docks each channel column to the top and stretches it to the holder's visible height
        /// minus its own vertical margins, so every column fills the view.
        /// </summary>
        private void channelsPanelsHolder_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (channelsPanelsHolder.Controls.Count > 0)
            {
                for (int i = 0; i < channelsPanelsHolder.Controls.Count; i++)
                {
                    channelsPanelsHolder.Controls[i].Dock = System.Windows.Forms.DockStyle.Top;
                    channelsPanelsHolder.Controls[i].Height = channelsPanelsHolder.DisplayRectangle.Height - channelsPanelsHolder.Controls[i].Margin.Vertical;
                }
            }
        }

        /// <summary>
        /// Sets the form up in order: an empty programs table, the group menu, the saved group name
        /// and the auto-jump option. It then chooses the starting time slot with handleUserChanges
        /// off, turns the flag back on, and builds the guide. Last, it points the support browser
        /// at its page and starts the news worker.
        /// </summary>
        private void tvGuide_Shown(object sender, System.EventArgs e)
        {
            this.allDaysPrograms = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();
            this.channelGroupButton.KryptonContextMenu = placeHolder.GetChannelGroupMenu();

            this.handleUserChanges = false;

            // Falls back to the default group name when the profile holds no saved value.
            this.lastChannelGroupUsedName = Program.profile.GetValue("tvGuidePanel", "lastChannelGroupUsedName", "Műsorújság");

            this.currentChannelGroup = lastChannelGroupUsedName;

            this.kryptonContextMenuCheckBox1.Checked = Program.profile.GetValue("tvGuidePanel", "autoJumpToCurrent", false);

            this.TVGDateChooser.Text = zzEPGMainForm.refreshTime.Date.ToString("MMM d.") + " (" + zzEPGMainForm.refreshTime.Date.ToString("ddd.") + ")";

            //select the correction radio item:
            if (kryptonContextMenuCheckBox1.Checked)
            {
                // With auto-jump on, item 7 is clicked; otherwise the latest slot already started
                // by refreshTime is chosen. For example, 19:30 clicks item 13 (the 18:00 slot),
                // while before 6:00 no item is clicked.
                kryptonContextMenuItem7.PerformClick();
            }
            else
            {
                if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(22, 0, 0))
                {
                    kryptonContextMenuItem14.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(18, 0, 0))
                {
                    kryptonContextMenuItem13.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(16, 0, 0))
                {
                    kryptonContextMenuItem12.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(14, 0, 0))
                {
                    kryptonContextMenuItem11.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(12, 0, 0))
                {
                    kryptonContextMenuItem10.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(10, 0, 0))
                {
                    kryptonContextMenuItem9.PerformClick();
                }
                else if (zzEPGMainForm.refreshTime.TimeOfDay >= new TimeSpan(6, 0, 0))
                {
                    kryptonContextMenuItem8.PerformClick();
                }

            }

            this.handleUserChanges = true;

            this.Refresh();

            BuildTVGuide(true); //to build/update current programs

            try
            {
                // If the address can't be set, about:blank is loaded so the browser still has a
                // page.
                supportBrowser.Url = new System.Uri("http://tvguide-support.example/zzepg/f_support.php");
            }
            catch (System.Exception)
            {
                supportBrowser.Url = new System.Uri("about:blank");
            }
            newsGetter.RunWorkerAsync();
        }

        /// <summary>
        /// Moves back one page of channels, clamped at 0. For example, index 3 with 6 channels per
        /// page gives -3, which becomes 0.
        /// </summary>
        private void scrollChannelsLeft_Click(object sender, System.EventArgs e)
        {
            this.GetChannelsForTVGuide();

            showChannelsFromIndex = showChannelsFromIndex - numberOfChannelsFitInView;
            if (showChannelsFromIndex < 0)
            {
                showChannelsFromIndex = 0;
            }
            BuildTVGuide(false); //to build/update current programs
        }

        /// <summary>
        /// Keeps only the channels that have at least one row in allDaysPrograms, in their existing
        /// order.
        /// </summary>
        private void RemoveEmptyChannels()
        {
            System.Data.DataRow[] programsDisplayed;

            List<System.Data.DataRow> newAvailList = new List<System.Data.DataRow>();
            for (int j = 0; j < channelsAvailableForTVGuide.Length; j++)
            {
                programsDisplayed = allDaysPrograms.Select("channel = '" + System.Convert.ToString(channelsAvailableForTVGuide[j]["name"]).Replace("'", "''") + "'");
                if (programsDisplayed.Length != 0) newAvailList.Add(channelsAvailableForTVGuide[j]);
            }
            channelsAvailableForTVGuide = newAvailList.ToArray();
        }

        private void scrollChannelsRight_Click(object sender, System.EventArgs e)
        {
            this.GetChannelsForTVGuide();

            int countChannels = channelsAvailableForTVGuide.Length;
            // In search mode only channels with results count, using the same filter as
            // RemoveEmptyChannels, so paging stops at the last channel that has matches.
            if (searchString != "")
            {
                System.Data.DataRow[] programsDisplayed;

                List<System.Data.DataRow> newAvailList = new List<System.Data.DataRow>();
                for (int j = 0; j < channelsAvailableForTVGuide.Length; j++)
                {
                    programsDisplayed = allDaysPrograms.Select("channel = '" + System.Convert.ToString(channelsAvailableForTVGuide[j]["name"]).Replace("'", "''") + "'");
                    if (programsDisplayed.Length != 0) newAvailList.Add(channelsAvailableForTVGuide[j]);
                }
                countChannels = newAvailList.Count;
            }

            showChannelsFromIndex = showChannelsFromIndex + numberOfChannelsFitInView;
            // Clamped so the last page is full: with 20 channels and 6 per page, index 12 moves to
            // 18 and is clamped to 14.
            if (showChannelsFromIndex > countChannels - numberOfChannelsFitInView)
            {
                showChannelsFromIndex = countChannels - numberOfChannelsFitInView;
            }
            BuildTVGuide(false); //to build/update current programs
        }

        private void tvGuide_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Runs from last to first because disposing a child removes it from Controls; a
            // forward loop would skip every other control.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                this.Controls[i].Dispose();
            }
            // Clears the main window's reference and flags so it knows this window is gone.
            zzEPGMainForm.myEPGWindow = null;
            GC.Collect();
            zzEPGMainForm.EPGWindowExists = false;
            zzEPGMainForm.requestBalloonIfNoWindowVisible = true;
        }

        private void newsGetter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The news are the recommendations the main window's fetcher keeps (today's and
            // tomorrow's), a line each; nothing is downloaded here.
            List<string> news = new List<string>();
            // Iterates a copy of the list, so a change to the shared list doesn't break the loop.
            // Each line shows the day, time, channel, programme, points and name.
            foreach (recommendItem ri in zzEPGMainForm.recommendItems.ToArray())
            {
                news.Add(ri.kezdes.ToString("ddd. HH:mm") + " " + ri.csatorna + ": " + ri.musor + " (" + ri.pont + " pont, " + ri.nev + ")");
            }
            e.Result = news;
        }

        private void newsGetter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, so the labels can be replaced directly; the old ones are
            // cleared first.
            newsBox.Controls.Clear();
            foreach (string line in (List<string>)e.Result)
            {
                ComponentFactory.Krypton.Toolkit.KryptonLabel newsLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
                newsLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 7.5f);
                newsLabel.Values.Text = line;
                newsBox.Controls.Add(newsLabel);
            }
        }

        private void newsGetterTimer_Tick(object sender, System.EventArgs e)
        {
            // RunWorkerAsync throws on a busy worker, so ticks that come while a run is still
            // going are skipped.
            if (!newsGetter.IsBusy) newsGetter.RunWorkerAsync();
        }
    }
}
