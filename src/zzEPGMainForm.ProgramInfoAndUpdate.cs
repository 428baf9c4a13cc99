/*
 * Keeps the main form's current-program panel in step with the programs data, and rebuilds that
 * data from freshly downloaded update files. UpdateCurrentProgramInfo finds the program running at
 * refreshTime on the channel named in infoChannelLabel. It fills the labels, icon, colours,
 * progress bar and picture, and when the program changed it rebuilds the list of the next
 * programs. UpdatePrograms moves EPG.xml aside and merges the update files into a new programs
 * table written through a DES encryptor; on failure it puts the old file back, and afterwards it
 * resets current-program state and reopens the windows it touched. The other methods toggle side
 * windows, track window and menu state, and slide the channel button while the channel name
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using ComponentFactory.Krypton.Toolkit;
using System.Linq;
using AMS.Profile;
using System.Security.Cryptography;
using System.Text;
using AxWMPLib;

namespace WindowsApplication1
{
    public partial class zzEPGMainForm : KryptonForm
    {
	    /// <summary>
	    /// Called on each refresh. It compares the newly found program with the row kept in
	    /// programInfoLabel.Tag to decide whether the list of later programs must be rebuilt.
	    /// </summary>
	    private void UpdateCurrentProgramInfo( )
		{
			var newInfoRow = EPGDataSetCONN.Tables["programs"].NewRow();
			// Apostrophes are doubled because the channel name is placed inside a quoted filter
			// expression.
			var query = Programs.GetCurrentQuery("channel = '" + infoChannelLabel.Text.Replace("'", "''") + "'");
			
			// Only the first matching row is used, and only if refreshTime lies in [startTime,
			// endTime) and the length is known (not -1). Otherwise the panel shows the no-info
			// state.
			if (query.Length > 0 && refreshTime >= (DateTime)query[0]["startTime"] && (Int16)query[0]["length"] != -1 && refreshTime < (DateTime)query[0]["endTime"])
			{
				// The values are copied into a new detached row, so the filters below change a
				// copy and not the row held in the query result.
				newInfoRow.ItemArray = query[0].ItemArray;
			}
			else
			{
				newInfoRow = null;
			}
			
			
			var programChanged = false;
			
			if (programInfoLabel.Tag == null || newInfoRow == null || newInfoRow.ItemArray != ((DataRow)programInfoLabel.Tag).ItemArray)
			{
				programChanged = true;
				
				if (newInfoRow != null)
				{
					Filters.ApplyAllFiltersOnProgram(ref newInfoRow);

					// programInfoLabel gets its own copy of the row, while label1 and
					// infoPictureBox share a second copy. Later reads of these Tags are therefore
					// independent of newInfoRow.
					var programInfoLabelRow = EPGDataSetCONN.Tables["programs"].NewRow();
					programInfoLabelRow.ItemArray = newInfoRow.ItemArray;
					programInfoLabel.Tag = programInfoLabelRow;
					
					var infoPictureBoxRow = EPGDataSetCONN.Tables["programs"].NewRow();
					infoPictureBoxRow.ItemArray = newInfoRow.ItemArray;
					label1.Tag = infoPictureBoxRow;
					infoPictureBox.Tag = infoPictureBoxRow;
				}
				else
				{
					label1.Tag = null; 
					infoPictureBox.Tag = null;
					programInfoLabel.Tag = null;
				}
			}
		
			// Each branch below assigns detailColor, because it is read again further down for the
			// picture border.
			System.Drawing.Color detailColor;
			string imagePath = "";
			
			if (newInfoRow != null)
			{
                currentProgramAvailable = true;
				noInfoLabel.Visible = false;

				// This runs on every call, whether or not the program changed, so the shown name,
				// info and icon always come from the filtered row.
				Filters.ApplyAllFiltersOnProgram(ref newInfoRow);

				label1.Text = (string)newInfoRow["name"];
				
                if ((Int16)newInfoRow["length"] != -1)
                {
                    // Hours are not zero-padded but minutes are; a start of 9:05 and an end of
                    // 10:30 give "9:05 - 10:30".
                    currentStartLabel.Text = ((DateTime)newInfoRow["startTime"]).Hour.ToString() + ":" + ((DateTime)newInfoRow["startTime"]).Minute.ToString("00");
                    currentStartLabel.Text = currentStartLabel.Text + " - " + ((DateTime)newInfoRow["endTime"]).Hour.ToString() + ":" + ((DateTime)newInfoRow["endTime"]).Minute.ToString("00");
                }
                else
                {
                    currentStartLabel.Text = "";
                }
				
				// The length in minutes is appended in parentheses; an info of "News" with length
				// 30 gives "News (30')".
				var newInfoRowInfo = ((string)newInfoRow["info"]).Trim() + " (" + ((Int16)newInfoRow["length"]).ToString() + "')";
				
				// Text is wrapped again only when it differs from the last unwrapped text, so
				// repeated refreshes of the same program keep the fader's current line.
				if (infoNotWrapped != newInfoRowInfo)
				{
					programInfoLabel.Text = newInfoRowInfo;
					infoNotWrapped = newInfoRowInfo;
					
					// Wrapping needs a real label width. It is skipped while minimized or at zero
					// width, and the later width change re-wraps through
					// UpdateCurrentProgramInfoWidth.
					if (WindowState != FormWindowState.Minimized && programInfoLabel.Width > 0)
					{
						Graphics infoGraphics = Graphics.FromHwnd(programInfoLabel.Handle);
						// The wrap rectangle is 12 pixels narrower than the label, which leaves a
						// margin.
						infoWrapped = Utils.wordWrap(newInfoRowInfo, programInfoLabel.Font, infoGraphics, new Rectangle(0, 0, this.programInfoLabel.Width - 12, 0));
						infoGraphics.Dispose();
					
					// Every line except the last gets " ..." after trimming; with three wrapped
					// lines, only the first two end in " ...".
					for (int i = 0; i < infoWrapped.Count; i++)
					{
						infoWrapped[i] = ((string)infoWrapped[i]).Trim();

						if (i < infoWrapped.Count - 1)
						{
							infoWrapped[i] = (string)infoWrapped[i] + " ...";
						}
					}
					
					infoWrappedVisibleLine = 0;
					
					// With more than one line, only the first is put in the label and infoFader is
					// started. A single line needs no fader.
					if (infoWrapped.Count > 1)
					{
						programInfoLabel.Text = (string)infoWrapped[0];
						infoFader.Start();
					}
					else
					{
						infoFader.Stop();
					}
					}
				}
				
				imagePath = Utils.GetIconPath(ref newInfoRow);
				
				TVIconMini1.Image = imageListMusorTipusShared.Images[imagePath];
				
				// A program with a rating above zero gets a fixed orange background at alpha 150.
				// All others are tinted with the icon's average colour at alpha 50.
				if (newInfoRow["rating"] != System.DBNull.Value && (byte)newInfoRow["rating"] > 0)
				{
					detailColor = Color.FromArgb(150, System.Drawing.Color.Orange);						
					infoDetailsGroup.StateCommon.Back.Color2 = detailColor;
				}
				else if (!imageListMusorTipusAverages.ContainsKey(imagePath))
				{
					// The average colour is computed once per icon path and cached in
					// imageListMusorTipusAverages for later calls.
					detailColor = Utils.GetAverageColor(imageListMusorTipusShared.Images[imagePath]);
					imageListMusorTipusAverages.Add(imagePath, detailColor);
					infoDetailsGroup.StateCommon.Back.Color2 = Color.FromArgb(50, detailColor);
				}
				else
				{
					detailColor = imageListMusorTipusAverages[imagePath];
					infoDetailsGroup.StateCommon.Back.Color2 = Color.FromArgb(50, detailColor);
					
				}
				
				infoDetailsGroup.Refresh();
				
				// Example: start 20:00, length 60, refreshTime 20:15 gives 15 minutes elapsed, so
				// the bar shows 25. A refreshTime before the start gives 0.
				var progressTime = refreshTime.Subtract((DateTime)newInfoRow["startTime"]);

                if ((Int16)newInfoRow["length"] != -1)
                {
                    currentProgramProgressbar.Visible = true;

                    if (progressTime.TotalMinutes >= 0)
                        currentProgramProgressbar.Value = (int)(100 * progressTime.TotalMinutes / (Int16)newInfoRow["length"]);
                    else
                        currentProgramProgressbar.Value = 0;
                }
                else
                    currentProgramProgressbar.Value = 0;

				
				if ((Int16)newInfoRow["length"] != -1)
				{
					// With the same numbers, 60 - 15 leaves 45 remaining minutes. The end time
					// kept in remainingTimeCounter.Tag is what RefreshRemainingCounterLabel reads.
					currentProgramRemainingMinutes = (Int16)newInfoRow["length"] - (int)progressTime.TotalMinutes;
					
					remainingTimeCounter.Tag = (DateTime)newInfoRow["endTime"];
					RefreshRemainingCounterLabel();

					azAktuálisMűsorVégéigToolStripMenuItem.Enabled = true;
                    infoTimeLabel.Visible = true;
				}
				else
				{
					infoTimeLabel.Text = "Nincs adat.";
					
					remainingTimeCounter.Tag = null;
					
					azAktuálisMűsorVégéigToolStripMenuItem.Enabled = false;
                    infoTimeLabel.Visible = false;
                }

                infoChannelLabel.Text = (string)newInfoRow["channel"];
				
				ShowMainProgressBarIfItFits();
				
				// The picture is looked up by the filtered program name, made legal as a file
				// name, as a .jpg under ProgramPictures.
				string picturePath = zzEPGdirectory + "\\ProgramPictures\\" + Utils.MakeLegalName((string)newInfoRow["name"]) + ".jpg";
				
				if (File.Exists(picturePath))
				{
					// The image is loaded again only when the path changes, so a refresh on the
					// same program does not restart the async load.
					if (infoPictureBoxContentPath == null || (infoPictureBoxContentPath != null && infoPictureBoxContentPath != picturePath))
					{
						infoPictureBox.Image = null;
						infoPictureBox.LoadAsync(picturePath);
						infoPictureBoxContentPath = picturePath;
					}
					
                    infoPictureHolder.Visible = true;
					
					infoPictureHolder.StateCommon.Border.Color1 = detailColor;
				}
				else
				{
                    infoPictureHolder.Visible = false;
					
					infoPictureBox.Image = null;
					infoPictureBoxContentPath = null;
				}
				
				// This must come after infoPictureBoxContentPath is set, because the layout
				// depends on whether a picture path is held.
				AdjustInfoSizeForPicture();
			}
			else
			{
				// No current program: the panel, tags, picture and progress bar are cleared, and
				// the background returns to the theme colour.
				currentProgramAvailable = false;
                noInfoLabel.Visible = true;
				
				TVIconMini1.Image = null;

                infoPictureHolder.Visible = false;
                infoPictureBox.Image = null; 
				infoPictureBoxContentPath = null;
				AdjustInfoSizeForPicture();
				
				label1.Text = "";
				currentStartLabel.Text = "";
				programInfoLabel.Text = "";
                infoTimeLabel.Visible = false;
				
				label1.Tag = null;
				infoPictureBox.Tag = null;
				programInfoLabel.Tag = null;
				
				currentProgramProgressbar.Hide();
				currentProgramProgressbar.Value = 0;
				
				azAktuálisMűsorVégéigToolStripMenuItem.Enabled = false;

				infoDetailsGroup.StateCommon.Back.Color2 = Program.themeColor2;
				infoDetailsGroup.Refresh();

			}
			
			// The later-programs list is rebuilt only on a change, so it is not refilled on every
			// refresh.
			if (programChanged)
			{
				currentChannelLaterList.Items.Clear();
				var nextView = Programs.GetNextView();
				
				// The view is narrowed to the current channel in start order, and the first five
				// rows are taken.
				nextView.RowFilter = "channel = '" + infoChannelLabel.Text.Replace("'", "''") + "'";
				nextView.Sort = "startTime asc";
				
				var laterPrograms = GetTopDataViewRows(nextView, 5);
				for (int j = 0; j < laterPrograms.Count; j++)
				{
					var laterRow = laterPrograms[j].Row;
					// The filters are applied to each row before its name and icon are read in the
					// next loop.
					Filters.ApplyAllFiltersOnProgram(ref laterRow);
				}
				
				currentChannelLaterList.ListBox.BeginUpdate();
				
				for (int i = 0; i < laterPrograms.Count; i++)
				{
					var item = new KryptonListItem(((string)laterPrograms[i]["name"]));
					
					
					var laterRow = laterPrograms[i].Row;
					var iconPath = Utils.GetIconPath(ref laterRow);
					
					
					System.Drawing.Image newImg = imageListMusorTipusShared.Images[iconPath];
					

					item.Image = Utils.FixedSize(newImg, 12, 12);
					
					// Each list item carries its own detached copy of the row; newInfoRow is
					// reused here only as a temporary.
					newInfoRow = EPGDataSetCONN.Tables["programs"].NewRow();
					newInfoRow.ItemArray = laterPrograms[i].Row.ItemArray;
					item.Tag = newInfoRow;
					
					currentChannelLaterList.Items.Add(item);
				}

				currentChannelLaterList.ListBox.EndUpdate();
				
				nextView.Dispose();
				laterPrograms.Dispose();
			}
		}
		
		/// <summary>
		/// The text controls stretch to the right edge of infoPictureHolder when no picture is
		/// shown. Otherwise they stop 4 pixels left of it; for example, a holder at Left 300 and a
		/// label at Left 10 gives a width of 286.
		/// </summary>
		private void AdjustInfoSizeForPicture( )
		{
			if (infoPictureBoxContentPath == null)
			{
				infoTimeBack.Width = infoPictureHolder.Right - infoTimeBack.Left;
				label1.Width = infoPictureHolder.Right - label1.Left;
				programInfoLabel.Width = infoPictureHolder.Right - programInfoLabel.Left;
				noInfoLabel.Width = infoPictureHolder.Right - noInfoLabel.Left;
			}
			else
			{
				infoTimeBack.Width = infoPictureHolder.Left - 4 - infoTimeBack.Left;
				label1.Width = infoPictureHolder.Left - 4 - label1.Left;
				programInfoLabel.Width = infoPictureHolder.Left - 4 - programInfoLabel.Left;
				noInfoLabel.Width = infoPictureHolder.Left - 4 - noInfoLabel.Left;
			}
		}

        /// <summary>
        /// Hands the row to myNotif.AddMessage, which shows the notification.
        /// </summary>
        private void showNofifier(DataRow programToNotify)
        {
            myNotif.AddMessage(programToNotify);
        }
		
		private void zzEPGMainForm_ResizeEnd(object sender, System.EventArgs e)
		{
			UpdateCurrentProgramInfoWidth();
		}

		/// <summary>
		/// Re-wraps the info of the row held in programInfoLabel.Tag for the label's new width. It
		/// uses the same text format and fader rules as UpdateCurrentProgramInfo, and does nothing
		/// when no row or no info is held.
		/// </summary>
		private void UpdateCurrentProgramInfoWidth( )
		{
			if (programInfoLabel.Tag != null)
			{
				var shownRow = (DataRow)programInfoLabel.Tag;

				if (shownRow["info"] != DBNull.Value)
				{
					var newInfoRowInfo = ((string)shownRow["info"]).Trim() + " (" + ((Int16)shownRow["length"]).ToString() + "')";
					
					programInfoLabel.Text = newInfoRowInfo;
					infoNotWrapped = newInfoRowInfo;
					
					if (programInfoLabel.Width > 0)
					{
						Graphics infoGraphics = Graphics.FromHwnd(programInfoLabel.Handle);
						infoWrapped = Utils.wordWrap(newInfoRowInfo, programInfoLabel.Font, infoGraphics, new Rectangle(0, 0, this.programInfoLabel.Width - 12, 0));
						infoGraphics.Dispose();
					
					for (int i = 0; i < infoWrapped.Count; i++)
					{
						infoWrapped[i] = ((string)infoWrapped[i]).Trim();

						if (i < infoWrapped.Count - 1)
						{
							infoWrapped[i] = (string)infoWrapped[i] + " ...";
						}
					}
					
					infoWrappedVisibleLine = 0;
					
					if (infoWrapped.Count > 1)
					{
						programInfoLabel.Text = (string)infoWrapped[0];
						infoFader.Start();
					}
					else
					{
						infoFader.Stop();
					}
					}
				}
			}
		}
		
		/// <summary>
		/// Minimizing hides the form and records LastStateMinimized. In any other state, the width
		/// is remembered unless a tuner is linked to the program view.
		/// </summary>
		private void zzEPGMainForm_Resize(object sender, System.EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				Visible = false;
				
				Config.AddJob("main", "LastStateMinimized", "True", true);
			}
			
			if (WindowState != FormWindowState.Minimized)
			{
				if ((myTuner == null) || (myTuner != null && !myTuner.linkedToTVProgram))
				{
					beforeMinimizeWidth = Width;
					beforeLinkWidth = Width;
				}
			}
		}
		
		private void programInfoLabel_MouseEnter(object sender, System.EventArgs e)
		{
		}
		
		private void programInfoLabel_MouseLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// popupMenuIsVisible is true only while the channel chooser is open.
		/// </summary>
		private void channelChooser_Opened(Object sender, EventArgs e)
		{
			popupMenuIsVisible = true;
		}
		
		private void channelChooser_Closed(System.Object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
		{
			popupMenuIsVisible = false;
		}

		/// <summary>
		/// Closing records that the watermark panel should not appear at start-up. Opening first
		/// waits, pumping messages, until the background load flag
		/// threadBusy_loadCurrentNextFavFromFile clears.
		/// </summary>
		private void ToggleWatermarkWindow( )
		{

			if (WatermarkWindowExists)
			{
				watermarkWindow.Close();
				WatermarkWindowExists = false;
				Config.AddJob("WatermarkPanel", "visibleAtStartUp", "False", true);
			}
			else
			{
                while (threadBusy_loadCurrentNextFavFromFile) { System.Windows.Forms.Application.DoEvents(); }

				watermarkWindow = new WatermarkForm();
				
				watermarkWindow.Show();
				
				WatermarkWindowExists = true;
			}
		}
		
		/// <summary>
		/// Closing records that the program line panel should not appear at start-up; opening
		/// creates a new programLine window.
		/// </summary>
		private void ToggleProgramLineWindow( )
		{
			if (ProgramLineWindowExists)
			{
                if (programLineWindow != null) { programLineWindow.Close(); }
				ProgramLineWindowExists = false;
				
				Config.AddJob("programLinePanel", "visibleAtStartUp", "False", true);
			}
			else
			{
				programLineWindow = new programLine();
				programLineWindow.Show();
				ProgramLineWindowExists = true;
			}
		}
		
		/// <summary>
		/// Needs update_tvradiochannelsFile, update_tvfilmsFile and update_tvradioguideFile to be
		/// open. They are closed, disposed and set to null at the end, whatever the outcome.
		/// </summary>
		private void UpdatePrograms( )
		{
			myProgressWindow = new progressWindow();
			myProgressWindow.SetMessage("Műsorok frissítése...");
			myProgressWindow.Show();
			myProgressWindow.Refresh();
			
			// Remembered so the current-programs window, which is closed during the update, can be
			// reopened afterwards.
			var oldCurrentProgramsWindowVisible = currentProgramsWindowExists;
			
			try
			{
                // Waits, pumping messages, for background work that reads the program data, then
                // stops the main timer so no query runs while the tables are replaced.
                while (threadBusy_getNextFavoriteForWatermark || threadBusy_loadCurrentNextFavFromFile) { System.Windows.Forms.Application.DoEvents(); }

				mainQueryTimer.Enabled = false;
				
				if (currentProgramsWindowExists)
				{
					ToggleCurrentProgramsWindow();
				}
				
				myProgressWindow.SetMessage("Backup készítése...");
				myProgressWindow.Refresh();
				
				if (File.Exists(zzEPGdirectory + "\\Data\\EPG.xml"))
				{
					// File.Move fails if the destination exists, so any older backup is deleted
					// first.
					if (File.Exists(zzEPGdirectory + "\\Data\\EPG.old"))
					{
						File.Delete(zzEPGdirectory + "\\Data\\EPG.old");
					}
					
					File.Move(zzEPGdirectory + "\\Data\\EPG.xml", zzEPGdirectory + "\\Data\\EPG.old");
				}


				myProgressWindow.SetMessage("Friss adatok betöltése...");
				myProgressWindow.Refresh();
				
				EPGdataSet.Tables["tv"].ReadXml(update_tvradiochannelsFile);
				EPGdataSet.Tables["film"].ReadXml(update_tvfilmsFile);
				EPGdataSet.Tables["event"].ReadXml(update_tvradioguideFile);

				myProgressWindow.SetMessage("Csatornák betöltése...");
				myProgressWindow.Refresh();
				
				// Clone copies only the schema; the old channels.xml is read into it so the user's
				// channel numbers, favourites and visibility ticks can be carried over by name.
				var channelsXML = EPGdataSet.Tables[2].Clone();
				
				if (File.Exists(zzEPGdirectory + "\\Data\\channels.xml"))
				{
					channelsXML.BeginLoadData();
					channelsXML.Clear();
					channelsXML.ReadXml(zzEPGdirectory + "\\Data\\channels.xml");
					channelsXML.EndLoadData();
					channelsXML.DefaultView.Sort = "[name] asc";
				}
				
				EPGdataSet.Tables[2].Clear();

				for (int i = 0; i < EPGdataSet.Tables["tv"].Rows.Count; i++)
				{
					
					// Channels with an empty or missing name or id are skipped.
					if (EPGdataSet.Tables["tv"].Rows[i]["name"] != DBNull.Value && (string)EPGdataSet.Tables["tv"].Rows[i]["name"] != "" && 
						EPGdataSet.Tables["tv"].Rows[i]["id"] != DBNull.Value && (string)EPGdataSet.Tables["tv"].Rows[i]["id"] != "")
					{
						
						var newRow = EPGdataSet.Tables[2].NewRow();
						newRow["name"] = EPGdataSet.Tables["tv"].Rows[i]["name"];
						newRow["ID"] = EPGdataSet.Tables["tv"].Rows[i]["id"];
						newRow["useInThisSession"] = true;
						
						// Number, favourite and visibility settings are carried over from the old
						// channel row with the same name. The matched old row is removed, so after
						// this loop channelsXML holds only channels missing from the new data.
						var oldRow = channelsXML.Select("[name] = '" + ((string)newRow["name"]).Replace("'", "''") + "'");
						
						if (oldRow.Length > 0)
						{
							newRow["number"] = oldRow[0]["number"];
							newRow["favorite"] = oldRow[0]["favorite"];
							newRow["visibleInProgramWatcher"] = oldRow[0]["visibleInProgramWatcher"];
							newRow["visibleInTVGuide"] = oldRow[0]["visibleInTVGuide"];
							channelsXML.Rows.Remove(oldRow[0]);
						}
						else
						{
							newRow["number"] = DBNull.Value;
						}
						
						EPGdataSet.Tables[2].Rows.Add(newRow);
					}
				}
				
				// Channels that no longer appear are kept with their name and number, but with no
				// ID and useInThisSession set to false.
				for (int i = 0; i < channelsXML.Rows.Count; i++)
				{
					var newRow = EPGdataSet.Tables[2].NewRow();
					newRow["name"] = channelsXML.Rows[i]["name"];
					newRow["number"] = channelsXML.Rows[i]["number"];
					newRow["ID"] = DBNull.Value;
					newRow["useInThisSession"] = false;
					
					EPGdataSet.Tables[2].Rows.Add(newRow);
				}
				
				EPGdataSet.Tables[2].DefaultView.Sort = "[name] asc";
				EPGdataSet.Tables[2].WriteXml(zzEPGdirectory + "\\Data\\channels.xml");
				channelsXML.Dispose();
	
				
				myProgressWindow.SetMessage("Műsorok betöltése...");
				myProgressWindow.Refresh();

				var usersTimezone = int.Parse(Program.profile.GetValue("main", "usersTimezone", "+1"));
				EPGdataSet.Tables[0].Clear();
				var unique = 0;

				for (int i = 0; i < EPGdataSet.Tables["event"].Rows.Count; i++)
				{

					var programRow = EPGdataSet.Tables[0].NewRow();
					
					programRow["startTime"] = EPGdataSet.Tables["event"].Rows[i]["starttime"];
					
					programRow["name"] = ((string)EPGdataSet.Tables["event"].Rows[i]["title"]).Trim();
					
					// info collects "(genre) " and "(episodetitle) ". detailedInfo takes the
					// film's description, staff and "(origtitle)" when the film row is found, and
					// otherwise the event's own info.
					var infoText = new StringBuilder("");
					var detailedInfoText = new StringBuilder("");
					
					// beallitjuk az infot file-bol
					if (EPGdataSet.Tables["event"].Rows[i]["genre"] != DBNull.Value && (string)EPGdataSet.Tables["event"].Rows[i]["genre"] != "")
					{
						infoText.Append("(" + (string)EPGdataSet.Tables["event"].Rows[i]["genre"] + ") ");
					}
					
					// es a detailedinfot
					var filmRow = EPGdataSet.Tables["film"].Rows.Find(EPGdataSet.Tables["event"].Rows[i]["filmid"]);
					
					if (filmRow != null)
					{
						if (filmRow["description"] != DBNull.Value && (string)filmRow["description"] != "")
						{
							detailedInfoText.Append(((string)filmRow["description"]).Trim().Replace(Environment.NewLine, " ") + " ");
						}
						
						if (filmRow["staff"] != DBNull.Value && (string)filmRow["staff"] != "")
						{
							detailedInfoText.Append(((string)filmRow["staff"]).Trim().Replace(Environment.NewLine, " ") + " ");
						}
						
						if (filmRow["origtitle"] != DBNull.Value && (string)filmRow["origtitle"] != "")
						{
							detailedInfoText.Append("(" + ((string)filmRow["origtitle"]).Trim().Replace(Environment.NewLine, " ") + ") ");
						}
					}
					else
					{
						if (EPGdataSet.Tables["event"].Rows[i]["info"] != DBNull.Value && (string)EPGdataSet.Tables["event"].Rows[i]["info"] != "")
						{
							detailedInfoText.Append(((string)EPGdataSet.Tables["event"].Rows[i]["info"]).Trim().Replace(Environment.NewLine, " ") + " ");
						}
					}

					// beallitjuk ezt is az infoba
					if (EPGdataSet.Tables["event"].Rows[i]["episodetitle"] != DBNull.Value && (string)EPGdataSet.Tables["event"].Rows[i]["episodetitle"] != "")
					{
						infoText.Append("(" + (string)EPGdataSet.Tables["event"].Rows[i]["episodetitle"] + ") ");
					}
					
					// es beállitjuk beleraksa az infoba es a detailedinfoba
					programRow["info"] = infoText.ToString().TrimEnd();
					programRow["detailedInfo"] = detailedInfoText.ToString().TrimEnd();

					// itt átchecking-elek
					var channelRow = EPGdataSet.Tables["tv"].Rows.Find(EPGdataSet.Tables["event"].Rows[i]["channelid"]);
					
					// An event whose channel id is not in the tv table gets an empty channel name.
					if (channelRow != null)
					{
						programRow["channel"] = channelRow["name"];
					}
					else
					{
						programRow["channel"] = "";
					}
					
					programRow["endTime"] = EPGdataSet.Tables["event"].Rows[i]["endtime"];
					programRow["rating"] = 0;
					programRow["iconPath"] = "";
					programRow["ID"] = unique;
					
					// timezone-tol fuggo IDOintervallum
					programRow["startTime"] = ((DateTime)programRow["startTime"]).AddHours(usersTimezone - 1);
					programRow["endTime"] = ((DateTime)programRow["endTime"]).AddHours(usersTimezone - 1);
					
					// hossz
					programRow["length"] = ((DateTime)programRow["endTime"]).Subtract((DateTime)programRow["startTime"]).TotalMinutes;
					
					// A negative length is stored as -1, the value the display code reads as an
					// unknown length.
					if ((Int16)programRow["length"] < 0) programRow["length"] = -1;
					
					// An empty filmid or "0" gives an empty idForTHLink.
					if (EPGdataSet.Tables["event"].Rows[i]["filmid"] != DBNull.Value && (string)EPGdataSet.Tables["event"].Rows[i]["filmid"] != "" && (string)EPGdataSet.Tables["event"].Rows[i]["filmid"] != "0")
					{
						programRow["idForTHLink"] = (string)EPGdataSet.Tables["event"].Rows[i]["filmid"];
					}
					else
					{
						programRow["idForTHLink"] = "";
					}
						
					EPGdataSet.Tables[0].Rows.Add(programRow);

					unique++;

					// The message is updated every 10000 events; at event 20000 of 50000 it shows
					// 40%.
					if (i % 10000 == 0)
					{
						myProgressWindow.SetMessage("Műsorok betöltése... " + (100 * i / EPGdataSet.Tables["event"].Rows.Count).ToString() + "%");
						myProgressWindow.Refresh();
					}
				}

				myProgressWindow.SetMessage("Igazítás...");
				myProgressWindow.Refresh();

				// The rows are copied in start-time order into a table with the same schema, and
				// that copy is what gets saved.
				var programsByTime = EPGDataSetCONN.Tables[0].Clone();
				var sortedPrograms = EPGDataSetCONN.Tables[0].Select("", "startTime asc");
				
				for (int i = 0; i < sortedPrograms.Length; i++)
				{
					programsByTime.ImportRow(sortedPrograms[i]);
				}
				
				// An empty result counts as a failure, so control goes to the catch, which
				// restores EPG.old.
				if (sortedPrograms.Length == 0) throw new SystemException();
				
				myProgressWindow.SetMessage("Mentés...");
				myProgressWindow.Refresh();
				
				// EPG.xml was moved aside above, so this normally creates a new file. The XML is
				// written through a DES encryptor whose key and IV come from Utils.ClearUp3.
				var epgFileStream = new FileStream(zzEPGdirectory + "\\Data\\EPG.xml", FileMode.OpenOrCreate, FileAccess.Write);
				var cryptoProvider = new DESCryptoServiceProvider();
				cryptoProvider.Key = System.Text.UTF8Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
				cryptoProvider.IV = System.Text.UTF8Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));
				var cryptoStream = new CryptoStream(epgFileStream, cryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);
				programsByTime.WriteXml(cryptoStream);

                // The crypto stream is closed before the file stream so its final block is written
                // out.
                cryptoStream.Close();
				epgFileStream.Close();
				
				cryptoStream.Dispose();
				epgFileStream.Dispose();
				programsByTime.Clear();
				programsByTime.Dispose();

                Filters.CleanUpFiltersCache();
				
				myProgressWindow.SetMessage("Aktualizálás...");
				myProgressWindow.Refresh();

				var epgUpdateProfile = new Xml(zzEPGdirectory + "\\Data\\EPGUpdate.xml");
				// The first and last start times are stored with Program.myCI and then parsed back
				// into FirstProgramInDB and LastProgramInDB.
				epgUpdateProfile.SetValue("main", "FirstProgramInDB", ((DateTime)sortedPrograms[0]["startTime"]).ToString(Program.myCI));
				epgUpdateProfile.SetValue("main", "LastProgramInDB", ((DateTime)sortedPrograms[sortedPrograms.Length - 1]["startTime"]).ToString(Program.myCI));
				
				DateTime.TryParse(epgUpdateProfile.GetValue("main", "FirstProgramInDB", ""), Program.myCI, System.Globalization.DateTimeStyles.None, out FirstProgramInDB);
				DateTime.TryParse(epgUpdateProfile.GetValue("main", "LastProgramInDB", ""), Program.myCI, System.Globalization.DateTimeStyles.None, out LastProgramInDB);

				myProgressWindow.SetMessage("Takarítás...");
				myProgressWindow.Refresh();
				
				if (loadXMLFromLocalCache)
				{
					if (File.Exists(zzEPGdirectory + "\\LocalCache\\xmltv.xml"))
					{
						File.Delete(zzEPGdirectory + "\\LocalCache\\xmltv.xml");
					}
					
					if (File.Exists(zzEPGdirectory + "\\LocalCache\\xmltv.zip"))
					{
						File.Delete(zzEPGdirectory + "\\LocalCache\\xmltv.zip");
					}
				}
				
				// ezt meg kitoroljuk uinitalizaljuk is!
				EPGDataSetCONN.Tables["promotedProgs"].Rows.Clear();
				EPGDataSetCONN.Tables["promotedProgs"].WriteXml(zzEPGdirectory + "\\LocalCache\\promotedProgs.xml");
				
				succesfullProgramUpdatesCount++;
				
				Config.AddJob("main", "SuccessfullProgramUpdatesCount", succesfullProgramUpdatesCount.ToString(), true);
				
			}
			catch (Exception ex)
			{
				EPGdataSet.Tables["tv"].Clear();
				EPGdataSet.Tables["film"].Clear();
				EPGdataSet.Tables["event"].Clear();

				Utils.logException(ex, true);
				
				if (File.Exists(zzEPGdirectory + "\\Data\\EPG.old"))
				{
					if (File.Exists(zzEPGdirectory + "\\Data\\EPG.xml"))
					{
						File.Delete(zzEPGdirectory + "\\Data\\EPG.xml");
					}
					File.Move(zzEPGdirectory + "\\Data\\EPG.old", zzEPGdirectory + "\\Data\\EPG.xml");
				}
			}
			finally
			{
				EPGdataSet.Tables["tv"].Clear();
				EPGdataSet.Tables["film"].Clear();
				EPGdataSet.Tables["event"].Clear();
			}
			
			
			myProgressWindow.Close();
			myProgressWindow.Dispose();
			
			update_tvfilmsFile.Close();
			update_tvfilmsFile.Dispose();
			
			update_tvradiochannelsFile.Close();
			update_tvradiochannelsFile.Dispose();

			update_tvradioguideFile.Close();
			update_tvradioguideFile.Dispose();
			update_tvfilmsFile = update_tvradiochannelsFile = update_tvradioguideFile = null;
			
			// Both paths end here: channels are reloaded from disk and the current-program caches
			// and reminders are cleared, so the next query reads the new data.
			if (File.Exists(zzEPGdirectory + "\\Data\\channels.xml"))
			{
				EPGdataSet.Tables[2].BeginLoadData();
				EPGdataSet.Tables[2].Clear();
				EPGdataSet.Tables[2].ReadXml(zzEPGdirectory + "\\Data\\channels.xml");
				EPGdataSet.Tables[2].EndLoadData();
			}
			
			EPGdataSet.Tables[2].DefaultView.Sort = "[name] asc";
			applyFilterToChannels();
			
			EPGDataSetCONN.Tables[0].Clear();

			Programs.ClearCurrent();
			
			
			reminderWantedItems.Rows.Clear();
			// refreshTime is set to the current minute with seconds dropped; 20:15:42 becomes
			// 20:15:00.
			refreshTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
			mainQueryTimer.Enabled = true;
			QueryChannel(this, "", true);
			
			// Toggling twice closes an open window and opens a new one, so it is rebuilt from the
			// new data.
			if (WatermarkWindowExists)
			{
				ToggleWatermarkWindow();
				ToggleWatermarkWindow();
			}
			
			if (EPGWindowExists)
			{
				ToggleEPGWindow();
				ToggleEPGWindow();
			}
			
			if (oldCurrentProgramsWindowVisible)
			{
				ToggleCurrentProgramsWindow();
			}
			
			GC.Collect();
		}

		/// <summary>
		/// The channel button slides down by its own height, the label text changes, and the button
		/// slides back up. Each slide pumps messages until its tween timer stops.
		/// Tweening_channelButton guards against re-entry through DoEvents: a nested call skips the
		/// animation and only sets the text.
		/// </summary>
		public void setChannelTo(string targetChannel)
		{
			Point homeLocation;
			
			if (Tweening_channelButton == false)
			{
				homeLocation = channelButton.Location;
				Tweening_channelButton = true;
				var slideIt = new TweenLibrary();
				slideIt.startTweenEvent(channelButton, homeLocation.X, homeLocation.Y + channelButton.Height, "easeincubic", 7);

				while (slideIt.getTweenTimerEnabled())
				{
					Application.DoEvents();
				}
				
				channelButton.Hide();
				// The location is restored after hiding, so the next slide starts from the
				// button's home position.
				channelButton.Location = homeLocation;
				
				Tweening_channelButton = false;
			}
			
			infoChannelLabel.Text = targetChannel;
			
			if (Tweening_channelButton == false)
			{
				homeLocation = channelButton.Location;
				Tweening_channelButton = true;
				// The button is placed one height lower before it is shown, so it slides up into
				// its home position.
				channelButton.Top = homeLocation.Y + channelButton.Height;
				channelButton.Show();

				var slideIt = new TweenLibrary();
				slideIt.startTweenEvent(channelButton, homeLocation.X, homeLocation.Y, "easeoutcubic", 7);
				
				while (slideIt.getTweenTimerEnabled())
				{
					Application.DoEvents();
				}

				channelButton.Location = homeLocation;
				Tweening_channelButton = false;
			}
		}
	}
}
