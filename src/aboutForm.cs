/*
 * Serves as the options and about dialog. It copies settings from static fields of zzEPGMainForm
 * and WatermarkForm into its controls, edits the TV program profiles kept in Program.profile, and
 * lets the user capture a window's caption and class by hovering the cursor over it. It also edits
 * channel groups and creates or deletes scheduled recording tasks in the Windows Task Scheduler.
 * TV program edits are queued through Config.AddJob and flushed before the program combo is
 * reloaded from the profile. Scheduling decrypts EPG.xml, applies filters to each upcoming
 * programme on numbered channels, and creates one task for each programme whose rating ends up as
 * 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AMS.Profile;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
	public partial class aboutForm : KryptonForm
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set by any edit to the TV program text boxes, and cleared when a program is loaded,
		/// started fresh or saved; SaveTVProgramParamsChanges rejects an empty name only while this
		/// is true.
		/// </summary>
		private bool tvProgramParamsModified = false;
		private bool channelsModified = false;
		/// <summary>
		/// Set to false when a save is rejected because of an invalid program name.
		/// </summary>
		private bool okToClose = true;
		/// <summary>
		/// Filled in the constructor with the names of channels whose number column is not null, as
		/// they stood when the form opened.
		/// </summary>
		private List<string> numberedChannels = new List<string>();
		private List<string> numberedChannelsAfterSave = new List<string>();
		/// <summary>
		/// Filled in the constructor with the names of channels whose visibleInProgramWatcher value
		/// is true when the form opened; null values count as not visible.
		/// </summary>
		private List<string> visibleInProgramWatcherChannels = new List<string>();
		private List<string> visibleInProgramWatcherChannelsAfterSave = new List<string>();
		/// <summary>
		/// Editable group rows with the schema of table 4 of the data set (Clone copies the schema
		/// only), filled from channelGroups.xml when that file exists; RefreshChannelList reads it
		/// to hide channels already in the selected group.
		/// </summary>
		private DataTable channelGroupsToEdit;
		/// <summary>
		/// Chooses the text box pair that windowFinder_Tick writes to: 1 is the docking caption and
		/// class (textBox7, textBox6), 2 is the channel-change caption and class (textBox8,
		/// textBox9), and 0 writes nothing.
		/// </summary>
		private int searchingFor = 0;

		/// <summary>
		/// Loads every setting into its control, then builds the channel grid and the group list,
		/// and finally switches tab if one of the main form's changeTo flags is set.
		/// </summary>
		public aboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if (Program.useCFStyle)
				AllowFormChrome = true;

			label1.Text = Application.ProductVersion;

			if (zzEPGMainForm.dialogsShouldBeAlwaysOnTop)
			{
				TopMost = true;
			}
			else
			{
				TopMost = false;
			}

			// The stored value is used directly as an index, so it must be a valid position in the
			// combo's items.
			setAfterRecordCombo.SelectedIndex = zzEPGMainForm.AfterRecordingBehavior;
			setAfterRecordTimeIntervalUsed.Checked = zzEPGMainForm.AfterRecordingTimerIntervalUsed;
			setAfterRecordDateTime1.Value = zzEPGMainForm.AfterRecordingTime1;
			setAfterRecordDateTime2.Value = zzEPGMainForm.AfterRecordingTime2;
			// Called explicitly so the enabled state of the time pickers matches the checkbox even
			// when setting Checked did not change its value and so raised no event.
			setAfterRecordingParametersState();

			// When either stop button loses focus while the finder timer runs, the search stops
			// and the last captured window values stay in the text boxes.
			finderMoveToSTOP.LostFocus += new System.EventHandler(this.finderMoveToSTOP_LostFocus);
			finderRemoteSTOP.LostFocus += new System.EventHandler(this.finderRemoteSTOP_LostFocus);

			//TV programok listája
			string[] supportedTVPrograms = Program.profile.GetValue("TVProgram", "allSupported", "").Split(new Char[] { ';' });

			// allSupported is a semicolon-separated list, so "A;B" gives two items; an empty value
			// splits into one empty string and adds a single blank item.
			for (int i = 0; i < supportedTVPrograms.Length; i++)
			{
				comboBox1.Items.Add(supportedTVPrograms[i]);
			}

			comboBox1.Text = zzEPGMainForm.myTuner.tvProgramName;
			textBox2.Text = zzEPGMainForm.myTuner.tvProgramName;
			textBox3.Text = zzEPGMainForm.myTuner.pathToTVProgram;
			textBox4.Text = zzEPGMainForm.myTuner.ShortcutForRecording;
			textBox5.Text = zzEPGMainForm.myTuner.ShortcutForStopRecording;
			textBox8.Text = zzEPGMainForm.myTuner.TVProgramWindowName;
			textBox9.Text = zzEPGMainForm.myTuner.TVProgramWindowClassName;
			textBox7.Text = zzEPGMainForm.myTuner.TVProgramWindowNameForDock;
			textBox6.Text = zzEPGMainForm.myTuner.TVProgramWindowClassNameForDock;
			alternateChannelChange.Checked = zzEPGMainForm.myTuner.useAlternateChannelChanging;

			//Értesítés beállítások
			currentTVWindowShowIconsCheckBox.Checked = zzEPGMainForm.currentTVWindowShowIcons;

			checkBox1.Checked = zzEPGMainForm.notifierShowBefore5min;
			checkBox2.Checked = zzEPGMainForm.notifierShowBefore15min;
			checkBox3.Checked = zzEPGMainForm.notifierShowBefore30min;
			checkBox4.Checked = zzEPGMainForm.notifierShowBefore1hour;
			checkBox5.Checked = zzEPGMainForm.notifierShowBefore3hour;
			checkBox6.Checked = zzEPGMainForm.notifierShowBefore6hour;
			checkBox7.Checked = zzEPGMainForm.notifierShowBefore1day;
			checkBox8.Checked = zzEPGMainForm.notifierShowBefore2day;
			checkBox9.Checked = zzEPGMainForm.notifierShowBefore3day;
			checkBox10.Checked = zzEPGMainForm.notifierUseSound;
			checkBox13.Checked = zzEPGMainForm.showNotifiersForRunningPrograms;
			checkBox12.Checked = WatermarkForm.onlyUniqueFavs;
			checkBox14.Checked = WatermarkForm.noFading;
			watermarkNextFavoriteCount.Value = WatermarkForm.favoritesToFind;
			watermarkTickerChange.Value = WatermarkForm.customTickerChangeDelay;
			checkBox11.Checked = zzEPGMainForm.syncFavorites;
			kryptonTextBox1.Text = zzEPGMainForm.userNickName;
			recThreshold.Value = zzEPGMainForm.recommendThreshold;

			if (zzEPGMainForm.useHotkeys)
				useHotkeysCheckBox.Checked = true;
			else
				useHotkeysCheckBox.Checked = false;

			//Várakozási idők felvétel indításakor/leállításakor
			numericUpDown1.Value = zzEPGMainForm.c_minutesToLeaveBeforeAfterRecording;

			// Maps the enum to a combo position; a value outside these four cases leaves the combo
			// selection unchanged.
			switch (zzEPGMainForm.trayIconDoubleClick)
			{
				case zzEPGviews.vCsatornafigyelo:
					comboBox2.SelectedIndex = 0;
					break;
				case zzEPGviews.vMusorfigyelo:
					comboBox2.SelectedIndex = 1;
					break;
				case zzEPGviews.vMusorujsag:
					comboBox2.SelectedIndex = 2;
					break;
				case zzEPGviews.vMusorolo:
					comboBox2.SelectedIndex = 3;
					break;
			}

			// Only the values 0, 1 and 2 check a radio button; any other value leaves all three
			// unchecked.
			if (zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists == 0)
			{
				radioButton1.Checked = true;
			}
			else if (zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists == 1)
			{
				radioButton2.Checked = true;
			}
			else if (zzEPGMainForm.notifierBehaviorWhenFullScreenAppExists == 2)
			{
				radioButton3.Checked = true;
			}

			automaticUpdateCheckBox.Checked = zzEPGMainForm.automaticProgramUpdateCheck;

			// The check is made against the path of the running executable under the name "zzEPG".
			if (Utils.IsAutoStartEnabled("zzEPG", Assembly.GetExecutingAssembly().Location))
			{
				runAtStartupCheckBox.Checked = true;
			}
			else
			{
				runAtStartupCheckBox.Checked = false;
			}

			// The assignments above raise the text boxes' TextChanged handlers, which mark the
			// parameters as modified; the flag is reset here so the form opens with button6
			// disabled.
			tvProgramParamsModified = false;
			button6.Enabled = false;

			try
			{
				// The release notes are read as Windows code page 1250 text.
				Encoding encoding = Encoding.GetEncoding(1250);
				StreamReader sr = new StreamReader(zzEPGMainForm.zzEPGdirectory + "\\Data\\whatsnew.txt", encoding);
				textBox11.Text = sr.ReadToEnd();
				sr.Close();
			}
			catch (Exception e1)
			{
                // Any failure, such as a missing file or a read error, only shows a message, and
                // construction continues.
                MessageBox.Show("Nem található a fájl: whatsnew.txt" + Environment.NewLine + Environment.NewLine + e1.Message);
			}

			//A csatornák listájának inicializálása
			for (int j = 0; j < zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows.Count; j++)
			{
				// Table 2 holds the channels; each row fills the grid columns in the order name,
				// number, favorite, visibleInProgramWatcher, visibleInTVGuide.
				DataRow dr = zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[j];
				Object[] row = { dr["name"], dr["number"], dr["favorite"], dr["visibleInProgramWatcher"], dr["visibleInTVGuide"] };
				int rowInd = dataGridView1.Rows.Add(row);

				if (!(dr["number"] == DBNull.Value))
					numberedChannels.Add((string)dr["name"]);

				if (dr["visibleInProgramWatcher"] != DBNull.Value && (bool)dr["visibleInProgramWatcher"])
					visibleInProgramWatcherChannels.Add((string)dr["name"]);

				// Channels not used in this session are still added to the grid but hidden; the
				// cast needs useInThisSession to be non-null.
				if (!(bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[j]["useInThisSession"])
				{
					dataGridView1.Rows[rowInd].Visible = false;
				}
			}

			// Sorts by the first column, the channel name.
			dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);

			channelGroupsToEdit = zzEPGMainForm.EPGDataSetCONN.Tables[4].Clone();
			if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml"))
			{
				channelGroupsToEdit.ReadXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml");
			}

			// Double-clicking a channel runs the same code as the add-to-group button.
			channelsList.ListBox.DoubleClick += new EventHandler(this.ListBox_DoubleClick);

			// The five built-in groups always come first; a group from the file is added only if
			// its name is not already listed, so a file group with a built-in name appears once.
			channelGroupsList.Items.Clear();
			channelGroupsList.Items.Add("Csatornafigyelő");
			channelGroupsList.Items.Add("Műsorfigyelő");
			channelGroupsList.Items.Add("Műsorújság");
			channelGroupsList.Items.Add("Műsoroló");
            channelGroupsList.Items.Add("Kedvencek");
			for (int j = 0; j < channelGroupsToEdit.Rows.Count; j++)
			{
				if (!channelGroupsList.Items.Contains((string)channelGroupsToEdit.Rows[j]["groupName"]))
				{
					channelGroupsList.Items.Add((string)channelGroupsToEdit.Rows[j]["groupName"]);
				}
			}

			// With five fixed items this always selects the first group, so RefreshChannelList
			// starts with a group selected.
			if (channelGroupsList.Items.Count > 0)
			{
				channelGroupsList.SelectedIndex = 0;
			}

			RefreshChannelList();

			// Each flag is cleared once used; if several are set, the last one checked (general
			// settings) decides the tab. The scheduler page also loads its task list.
			if (zzEPGMainForm.changeToSchedulerPage)
			{
				tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(tabPage4);
				RefreshScheduledRecordingsList();
				zzEPGMainForm.changeToSchedulerPage = false;
			}

			if (zzEPGMainForm.changeToChannelSettingsPage)
			{
				tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(tabPage5);
				zzEPGMainForm.changeToChannelSettingsPage = false;
			}

			if (zzEPGMainForm.changeToTunerSettingsPage)
			{
				tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(tabPage1);
				zzEPGMainForm.changeToTunerSettingsPage = false;
			}

			if (zzEPGMainForm.changeToGeneralSettingsPage)
			{
				tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(tabPage3);
				zzEPGMainForm.changeToGeneralSettingsPage = false;
			}
		}

		/// <summary>
		/// Rebuilds the channel picker from the session's channels, sorted by name, leaving out
		/// channels already in the selected group, and tries to keep the previous selection
		/// position.
		/// </summary>
		private void RefreshChannelList()
		{
			int sel = channelsList.SelectedIndex;

			channelsList.Items.Clear();

			DataRow[] rows = zzEPGMainForm.EPGDataSetCONN.Tables[2].Select("useInThisSession = true", "[name] asc");
			List<string> alreadyUsedChannels = new List<string>();

			if (channelGroupsList.SelectedItem != null)
			{
				// Single quotes are doubled for DataTable filter syntax, so a group named
				// Rock'n'Roll becomes 'Rock''n''Roll'.
				DataRow[] groupRows = channelGroupsToEdit.Select("[groupName] = '" + channelGroupsList.SelectedItem.ToString().Replace("'", "''") + "'", "[orderNumber] asc");
				for (int j = 0; j < groupRows.Length; j++)
				{
					alreadyUsedChannels.Add((string)groupRows[j]["channelName"]);
				}
			}

			// BeginUpdate and EndUpdate stop the list box from repainting after each added item.
			channelsList.ListBox.BeginUpdate();
			for (int i = 0; i < rows.Length; i++)
			{
				if (!alreadyUsedChannels.Contains((string)rows[i]["name"]))
				{
					KryptonListItem item = new KryptonListItem((string)rows[i]["name"]);

					if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\ChannelIcons\\" + (string)rows[i]["name"] + ".png"))
					{
						// The icon is shrunk to 14x14 and the loaded original is disposed, which
						// releases the file that Image.FromFile holds open.
						Image img = Image.FromFile((zzEPGMainForm.zzEPGdirectory + "\\ChannelIcons\\" + (string)rows[i]["name"] + ".png").Replace('\\', Path.DirectorySeparatorChar));
						item.Image = Utils.FixedSize(img, 14, 14);
						img.Dispose();
					}
					else
					{
						item.Image = null;
					}
					channelsList.Items.Add(item);
				}
			}
			channelsList.ListBox.EndUpdate();

			// The previous index is restored, not the previous item, so after groups change the
			// same position can hold a different channel; an index of -1 just leaves nothing
			// selected.
			if (channelsList.Items.Count > 0 && sel < channelsList.Items.Count)
			{
				channelsList.SelectedIndex = sel;
			}
		}

		private void ListBox_DoubleClick(object sender, EventArgs e)
		{
			addChannelToGroup.PerformClick();
		}

		//átmeneti ablak 2. státusza
		private void finderRemoteSTOP_LostFocus(object sender, EventArgs e)
		{
			// Losing focus on the stop button ends the search, so the timer stops overwriting the
			// text boxes.
			if (windowFinder.Enabled)
				StopSearching();
		}

		private void finderMoveToSTOP_LostFocus(object sender, EventArgs e)
		{
			if (windowFinder.Enabled)
				StopSearching();
		}

		private void setAfterRecordTimeIntervalUsed_CheckedChanged(object sender, EventArgs e)
		{
			setAfterRecordingParametersState();
		}

		private void setAfterRecordingParametersState()
		{
			if (setAfterRecordTimeIntervalUsed.Checked == true)
			{
				setAfterRecordDateTime1.Enabled = true;
				setAfterRecordDateTime2.Enabled = true;
				label4.Enabled = true;
				label5.Enabled = true;
			}
			else
			{
				setAfterRecordDateTime1.Enabled = false;
				setAfterRecordDateTime2.Enabled = false;
				label4.Enabled = false;
				label5.Enabled = false;
			}
		}

		private void textBox2_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// A mailto URI passed to Process.Start goes to the registered mail handler; a failure,
			// such as having no handler, is shown as a message.
			string targetURL = "mailto:info@tvguide.example";
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(targetURL);
				Process.Start(psi);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void windowFinder_Tick(object sender, EventArgs e)
		{
			// get the current cursor position
			Win32.POINT p;
			// Samples the screen cursor position on every timer tick while a search runs.
			p.X = Control.MousePosition.X;
			p.Y = Control.MousePosition.Y;

			// get the handle of the window under the cursor
			IntPtr windowHandle = Win32.WindowFromPoint(p);

			// show the window handle and caption text
			int windowTextLength = Win32.GetWindowTextLength(windowHandle);
			// The buffer is one character longer than the caption to leave room for the
			// terminating null.
			StringBuilder windowText = new StringBuilder(windowTextLength + 1);
			Win32.GetWindowText(windowHandle, windowText, windowText.Capacity);


			// Class names longer than the 100-character buffer are truncated.
			StringBuilder windowClassName = new StringBuilder(100);
			Win32.GetClassName(windowHandle, windowClassName, windowClassName.Capacity);

			if (searchingFor == 1)
			{
				textBox7.Text = windowText.ToString();
				textBox6.Text = windowClassName.ToString();
			}
			else if (searchingFor == 2)
			{
				textBox8.Text = windowText.ToString();
				textBox9.Text = windowClassName.ToString();
			}
		}

		//átmeneti ablak 1. státusza
		private void button6_Click(object sender, EventArgs e)
		{
			// Starts a docking-window search: it hides this start button, disables the other one,
			// and moves focus to the stop button so that focus leaving it ends the search.
			searchingFor = 1;
			windowFinder.Start();
			finderMoveToSTART.Hide();
			finderRemoteStart.Enabled = false;
			finderMoveToSTOP.Focus();
		}

		private void finderRemoteStart_Click(object sender, EventArgs e)
		{
			// Same as the docking search but for the channel-change window, with mode 2.
			searchingFor = 2;
			windowFinder.Start();
			finderRemoteStart.Hide();
			finderMoveToSTART.Enabled = false;
			finderRemoteSTOP.Focus();
		}

		private void finderMoveToSTOP_Click(object sender, EventArgs e)
		{
			StopSearching();
		}

		private void StopSearching()
		{
			//átmeneti ablak 3. státusza
			windowFinder.Stop();
			// Restores both start buttons whichever mode was running; searchingFor keeps its last
			// value.
			finderMoveToSTART.Show();
			finderRemoteStart.Show();
			finderRemoteStart.Enabled = true;
			finderMoveToSTART.Enabled = true;
		}

		private void finderRemoteSTOP_Click(object sender, EventArgs e)
		{
			StopSearching();
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each program's settings live in a profile section named after the program; missing
			// keys give empty text or false.
			textBox2.Text = comboBox1.Text;
			textBox3.Text = Program.profile.GetValue(comboBox1.Text, "Path to program", "");
			textBox4.Text = Program.profile.GetValue(comboBox1.Text, "Shortcut for recording", "");
			textBox5.Text = Program.profile.GetValue(comboBox1.Text, "Shortcut for stop recording", "");
			textBox8.Text = Program.profile.GetValue(comboBox1.Text, "TV program window caption name (for channel change)", "");
			textBox9.Text = Program.profile.GetValue(comboBox1.Text, "TV program window class name (for channel change)", "");
			textBox7.Text = Program.profile.GetValue(comboBox1.Text, "TV program window caption name (for docking)", "");
			textBox6.Text = Program.profile.GetValue(comboBox1.Text, "TV program window class name (for docking)", "");
			alternateChannelChange.Checked = Program.profile.GetValue(comboBox1.Text, "Alternate channel changing", false);
			// Values just loaded are not user edits, so the modified flag and button6 are reset.
			tvProgramParamsModified = false;
			button6.Enabled = false;
		}

		private void button5_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox3.Text = openFileDialog1.FileName;
			}
		}

		private void button3_Click_1(object sender, EventArgs e)
		{
			newSupportedTVProgram();
		}
		
		/// <summary>
		/// Prepares the form for a new program: it adds a blank combo entry unless the text is
		/// already blank, clears every field and keeps button6 disabled until the user types.
		/// </summary>
		private void newSupportedTVProgram()
		{
			if (comboBox1.Text != "")
			{
				comboBox1.Items.Add("");
				comboBox1.Text = "";
			}
			textBox2.Text = "";
			textBox3.Text = "";
			textBox4.Text = "";
			textBox5.Text = "";
			textBox8.Text = "";
			textBox9.Text = "";
			textBox7.Text = "";
			textBox6.Text = "";
			alternateChannelChange.Checked = false;
			textBox2.Focus();
			tvProgramParamsModified = false;
			button6.Enabled = false;
		}

		private void button4_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Biztosan törlöd ezt a TV programot a listából? (A törlés végleges.)", "Törlés megerősítése", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (res == DialogResult.Yes)
			{
				// The profile section is removed at once, while the new program list is only
				// queued through Config.AddJob.
				Program.profile.RemoveSection(comboBox1.Text);
				comboBox1.Items.RemoveAt(comboBox1.SelectedIndex);
				string newTVPrograms = "";
				for (int i = 0; i < comboBox1.Items.Count; i++)
				{
					if (i != comboBox1.SelectedIndex)
						newTVPrograms += comboBox1.Items[i] + ";";
				}
				// Drops the trailing separator, so "A;B;" becomes "A;B".
				if (newTVPrograms.EndsWith(";"))
					newTVPrograms = newTVPrograms.Remove(newTVPrograms.Length - 1, 1);
				Config.AddJob("TVProgram", "allSupported", newTVPrograms, true);

				if (comboBox1.Items.Count > 0)
				{
					comboBox1.SelectedIndex = 0;
				}
				else
				{
					// When no programs remain, the fields are cleared and deleting is disabled.
					newSupportedTVProgram();
					button4.Enabled = false;
				}
			}
		}

		private void textBox3_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox4_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox5_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox6_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox7_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox9_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void textBox8_TextChanged(object sender, EventArgs e)
		{
			tvProgramParamsModified = true;
			button6.Enabled = true;
		}

		private void button6_Click_1(object sender, EventArgs e)
		{
			SaveTVProgramParamsChanges();
		}

		/// <summary>
		/// Validates the name, writes the program list and all parameters through the Config queue,
		/// then reloads the combo from the profile and reselects the saved name.
		/// </summary>
		private void SaveTVProgramParamsChanges()
		{
			//Ha az új név már létezik, vagy elfelejtették kitölteni, akkor nem engedjük bezárni az ablakot!
			if ((textBox2.Text == string.Empty && tvProgramParamsModified == true) ||
				(comboBox1.Items.IndexOf(textBox2.Text) > -1 && comboBox1.Text == string.Empty))
			{
				// Rejected when the name was emptied during editing, or when a new program (empty
				// combo text) takes a name that already exists.
				MessageBox.Show("A TV program nevének egyedinek kell lennie, és nem lehet üres.", "Hibás TV Program név", MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBox2.Focus();
				textBox2.SelectAll();
				okToClose = false;
			}
			else
			{
				tvProgramParamsModified = false;

				//Az új név mentése a TVProgram/allSupported -ba
				string newTVPrograms = "";
				string savedName = textBox2.Text;
				// The selected entry is left out and the name from textBox2 is appended, so with A
				// and B listed, A selected and renamed to C, the result is "B;C".
				for (int i = 0; i < comboBox1.Items.Count; i++)
				{
					if (i != comboBox1.SelectedIndex)
						newTVPrograms += comboBox1.Items[i] + ";";
				}
				newTVPrograms += textBox2.Text;
				if (newTVPrograms.EndsWith(";"))
					newTVPrograms = newTVPrograms.Remove(newTVPrograms.Length - 1, 1);
				Config.AddJob("TVProgram", "allSupported", newTVPrograms, true);

				//A TV program paramétereinek mentése a szekcióba
				Config.AddJob(textBox2.Text, "Path to program", textBox3.Text, true);
				Config.AddJob(textBox2.Text, "Shortcut for recording", textBox4.Text, true);
				Config.AddJob(textBox2.Text, "Shortcut for stop recording", textBox5.Text, true);
				Config.AddJob(textBox2.Text, "TV program window caption name (for channel change)", textBox8.Text, true);
				Config.AddJob(textBox2.Text, "TV program window class name (for channel change)", textBox9.Text, true);
				Config.AddJob(textBox2.Text, "TV program window caption name (for docking)", textBox7.Text, true);
				Config.AddJob(textBox2.Text, "TV program window class name (for docking)", textBox6.Text, true);
				Config.AddJob(textBox2.Text, "Alternate channel changing", alternateChannelChange.Checked.ToString(), true);

				//A TV program lista aktualizálása a profile.ini alapján (előbb a várakozó beállítások kiírása, hogy a frissek olvashatók legyenek)
				while (!Config.QueueIsEmpty())
					Config.StepQueue();
				comboBox1.Items.Clear();
				string[] supportedTVPrograms = Program.profile.GetValue("TVProgram", "allSupported", "").Split(new Char[] { ';' });

				for (int i = 0; i < supportedTVPrograms.Length; i++)
				{
					comboBox1.Items.Add(supportedTVPrograms[i]);
				}

				// Split always returns at least one element, so the delete button is always
				// re-enabled here.
				if (supportedTVPrograms.Length > 0)
					button4.Enabled = true;

				// IndexOf returns -1 when the name is missing, which leaves no item selected.
				comboBox1.SelectedIndex = comboBox1.Items.IndexOf(savedName);
				button6.Enabled = false;
			}
		}

		private void pictureBox2_Click_1(object sender, EventArgs e)
		{
			string url = @"https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=donations%40mail%2eexample&item_name=zzEPG%20donation&no_shipping=0&no_note=1&tax=0&currency_code=HUF&lc=HU&bn=PP%2dDonationsBF&charset=UTF%2d8";
			try
			{
				// UseShellExecute makes the shell open the donation page in the default browser.
				ProcessStartInfo psi = new ProcessStartInfo(url) { UseShellExecute = true };
				Process.Start(psi);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void aboutForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clears the main form's flag so it knows that the options window no longer exists.
			zzEPGMainForm.optionsWindowExists = false;
		}

		private void button7_Click(object sender, EventArgs e)
		{
			// Opens a windowLogger window without blocking this dialog.
			windowLogger wl = new windowLogger();
			wl.Show();
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            string url = @"http://www.articles.example/articles.php?article_id=19";
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(url);
				Process.Start(psi);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void button7_Click_1(object sender, EventArgs e)
		{
			RefreshScheduledRecordingsList();
		}

		/// <summary>
		/// Lists every task whose name contains the recording prefix, inserting each at the top, so
		/// the list shows them in reverse enumeration order; each item's Tag holds the task name
		/// used for deletion.
		/// </summary>
		private void RefreshScheduledRecordingsList()
		{
			listView1.Items.Clear();
			TaskScheduler.ScheduledTasks Tasks = new TaskScheduler.ScheduledTasks();

			// Get the task name strings.
			string[] Names = Tasks.GetTaskNames();
			foreach (string Name in Names)
			{
				if (Name.Contains("zzEPG Ütemezett Felvétel"))
				{
					TaskScheduler.Task Task = Tasks.OpenTask(Name);
					if (Task != null)
					{
						listView1.Items.Insert(0, Task.Name + " -> " + Task.Comment);
						listView1.Items[0].Tag = Task.Name;
						Task.Close();
					}
				}
			}
			Tasks.Dispose();
		}

		private void button8_Click(object sender, EventArgs e)
		{
			// Scheduling needs the account password from textBox13.
			if (textBox13.Text != "")
			{
				button8.Enabled = false;

				// Deleting the existing recording tasks first lets numbering restart at 1 without
				// clashing with old task names.
				button10.PerformClick(); //előtte töröljön mindent

				listView1.Items.Add("Kérlek várj...");
				this.Cursor = Cursors.WaitCursor;
				progressWindow pw = new progressWindow();
				pw.SetMessage("Időzített felvételek beállítása...");
				pw.Show();
				pw.Refresh();
				// Clone gives an empty table with the programs schema, which is then filled from
				// the encrypted file.
				DataTable programs = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();

				if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml"))
				{
					// EPG.xml is read through a DES decryptor whose key and IV come from
					// Utils.ClearUp3 and are ASCII-encoded.
					DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
					DES.Key = Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
					DES.IV = Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));

					FileStream foStream = new FileStream(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml", FileMode.Open, FileAccess.Read);
					CryptoStream encStream = new CryptoStream(foStream, DES.CreateDecryptor(), CryptoStreamMode.Read);
					programs.BeginLoadData();
					programs.ReadXml(encStream);
					programs.EndLoadData();
					programs.DefaultView.Sort = "[startTime] asc";

					// Builds a filter such as (channel = 'A' OR channel = 'B') from every channel
					// that has a number.
					StringBuilder channels = new StringBuilder("(");
					for (int i = 0; i < zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows.Count; i++)
					{
						if (!(zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[i]["number"] == DBNull.Value))
						{
							if (channels.ToString() != "(")
							{
								channels.Append(" OR ");
							}
							channels.Append("channel = '" + ((string)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[i]["name"]).Replace("'", "''") + "'");
						}
					}

					channels.Append(")");

					// Keeps only programmes that start after the main form's refresh time.
					DataRow[] rows = programs.Select(channels.ToString() + " AND (startTime > '" + zzEPGMainForm.refreshTime.ToString() + "')");

					TaskScheduler.ScheduledTasks Tasks = new TaskScheduler.ScheduledTasks();
					TaskScheduler.Task task = null;
					string taskName = "";
					DateTime stime;
					// Task number suffix; it grows only after a successful save, so saved tasks
					// are numbered 1, 2, 3 in order.
					int fnev = 1;

					for (int i = 0; i < rows.Length; i++)
					{
						// Filters can change the row, including its rating; a rating of 5 after
						// filtering marks the programme for recording.
						Filters.ApplyAllFiltersOnProgram(ref rows[i]);

						if ((byte)rows[i]["rating"] == 5)
						{
							taskName = "zzEPG Ütemezett Felvétel " + fnev.ToString();
							try
							{
								task = Tasks.CreateTask(taskName);
							}
							catch (ArgumentException)
							{
								MessageBox.Show("Sajnos, már létezik ilyen nevű ütemezett feladat.");
								button8.Enabled = true;
								listView1.Items.Clear();
								return;
							}
							// The task is deleted after it runs and starts this executable with
							// the schedulerStartUp argument; SystemRequired is set along with it.
							task.Flags = TaskScheduler.TaskFlags.SystemRequired | TaskScheduler.TaskFlags.DeleteWhenDone;
							task.ApplicationName = Application.ExecutablePath;
							task.WorkingDirectory = Application.StartupPath;
							task.Parameters = "schedulerStartUp";
							task.Comment = ((DateTime)rows[i]["startTime"]).ToString() + " - " + (string)rows[i]["channel"] + " - " + (string)rows[i]["name"];
							// The task runs under the current user with the typed password; a
							// wrong password shows up only when Save fails.
							task.SetAccountInformation(Environment.UserName, textBox13.Text);
							task.MaxRunTime = new TimeSpan(0, 30, 0);
							task.Priority = ProcessPriorityClass.Normal;

							stime = (DateTime)rows[i]["startTime"];
							// Fires 15 minutes before the programme starts, so a 20:00 start gives
							// a 19:45 trigger.
							task.Triggers.Add(new TaskScheduler.RunOnceTrigger(stime.AddMinutes(-15)));

							try
							{
								task.Save();
								fnev++;
								pw.SetMessage("Hozzáadva: " + ((DateTime)rows[i]["startTime"]).ToString() + " " + rows[i]["name"] + "...");
								pw.Refresh();
							}
							catch (Exception)
							{
								// On a failed save, the half-created task is deleted and the run
								// stops with a password error; tasks saved earlier are kept.
								pw.Hide();
								pw.Dispose();
								this.Cursor = Cursors.Default;
								MessageBox.Show("Hibás a megadott jelszó.", "Felvétel ütemezés", MessageBoxButtons.OK, MessageBoxIcon.Error);
								Tasks.DeleteTask(taskName);
								button8.Enabled = true;
								listView1.Items.Clear();
								return;
							}
							task.Close();
						}
						// Progress is updated every 200 rows with integer percent, so row 400 of
						// 1000 shows 40%, and row 0 shows 0%.
						if (i % 200 == 0)
						{
							pw.SetMessage("Időzített felvételek beállítása... " + (100 * i / rows.Length).ToString() + "%");
							pw.Refresh();
						}
					} // end for

					encStream.Close();
					foStream.Close();
					Tasks.Dispose();

					encStream.Dispose();
					foStream.Dispose();
				} // end if

				// Runs whether or not EPG.xml existed, closing the progress window and reloading
				// the task list.
				pw.Hide();
				pw.Dispose();
				this.Cursor = Cursors.Default;
				listView1.Items.Clear();
				RefreshScheduledRecordingsList();
				button8.Enabled = true;
			} // end if
		}

		private void button9_Click_1(object sender, EventArgs e)
		{
			// Deletes only the first selected task, by the name kept in its Tag.
			if (listView1.SelectedItems.Count > 0)
			{
				TaskScheduler.ScheduledTasks tasks = new TaskScheduler.ScheduledTasks();
				tasks.DeleteTask((string)listView1.SelectedItems[0].Tag);
				tasks.Dispose();
				RefreshScheduledRecordingsList();
			}
		}

		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string targetURL = "http://tvguide.example";
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(targetURL);
				Process.Start(psi);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void button10_Click(object sender, EventArgs e)
		{
			// Clicks button7 first, then deletes every task named in the list items' tags and
			// reloads the list.
			button7.PerformClick();

			if (listView1.Items.Count > 0)
			{
				TaskScheduler.ScheduledTasks tasks = new TaskScheduler.ScheduledTasks();
				foreach (ListViewItem li in listView1.Items)
				{
					tasks.DeleteTask((string)li.Tag);
				}
				tasks.Dispose();
				RefreshScheduledRecordingsList();
			}
		}

		private void textBox13_TextChanged(object sender, EventArgs e)
		{
			// The scheduling button is enabled only while a password has been entered.
			if (textBox13.Text != "")
			{
				button8.Enabled = true;
			}
			else
			{
				button8.Enabled = false;
			}
		}
	}
}
