/*
 * A TV guide window that shows one column per channel. It restores its size, position, font and
 * view options from the profile, offers one day for each date from the first to the last programme
 * in the database, and shows as many channel columns as its width allows.
 * setupVisibleProgsContainers adds and removes columns through addProgramPanel and
 * removeProgramPanel, and BuildTVGuide fills them. BuildTVGuide is called with true after a change
 * of content or look, and with false after channel scrolling or a resize. Two timers poll static
 * flags on zzEPGMainForm to rebuild, refresh or fetch news, and every setting change is saved
 * through Config.AddJob. The date chooser, the time menu and the vertical scroller all set
 * dateTimeToScrollTo, and ScrollToTargetDateTime then applies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using AxWMPLib;

using AMS.Profile;


namespace WindowsApplication1 {
	public partial class tvGuide : KryptonForm {
		private const int WM_SETREDRAW = 11;
		private const int WM_USER = 1024;
		private const int EM_GETEVENTMASK = 1083;
		private const int EM_SETEVENTMASK = 1093;

		/// <summary>
		/// Read from EPGUpdate.xml by the constructor; a value that fails to parse leaves
		/// DateTime.MinValue. Item i of TVGDateChooser stands for FirstProgramInDB.Date plus i
		/// days.
		/// </summary>
		private DateTime FirstProgramInDB;
		private DateTime LastProgramInDB;
		/// <summary>
		/// Channel rows in column order, read through their "name" field. Indexes here are the
		/// indexes used by kChannelChooser and showChannelsFromIndex.
		/// </summary>
		private DataRow[] channelsAvailableForTVGuide;
		/// <summary>
		/// Stays null until the guide is first built; the timers, the resize handler and the
		/// scroller do nothing while it is null.
		/// </summary>
		private DataTable allDaysPrograms;
		private detailedInfo detailedInfoForm;
		private DataTable othersFavsTable;
		// Set by the main window when it has kept new recommendations: the news box is filled again.
		internal static bool notify_newsWanted = false;

		private SplitContainer splitContainer1;
		private FlowLayoutPanel channelsPanelsHolder;
		private SplitContainer splitContainer2;
		private System.Windows.Forms.Timer checkForRefresh;
		private KryptonButton scrollChannelsRight;
		private KryptonButton scrollChannelsLeft;
		private KryptonButton removeChannelBtn;
		private KryptonButton addChannelBtn;
		private KryptonListBox kChannelChooser;
		private KryptonComboBox TVGDateChooser;
		private ButtonSpecAny buttonSpecAny1;
		private ButtonSpecAny buttonSpecAny2;
		private ButtonSpecAny buttonSpecAny3;
		private System.Windows.Forms.Timer highlighter;
		private KryptonPanel kryptonPanel1;
		private KryptonPanel kryptonPanel2;
		private ButtonSpecAny TVGMainMenuBtn;
		private KryptonGroup headerGroup;
		private PictureBox pictureBox3;
		private KryptonTextBox kryptonTextBox3;
		private VScrollBar timeScroller;
		private System.Windows.Forms.Timer updateFilterInfo;
		private KryptonLabel scrollToTimeLabel;
		private KryptonGroup scrollToTimeHolder;
		private ListBox listBox1;
		private KryptonHeaderGroup kryptonHeaderGroup1;
		private KryptonSplitContainer kryptonSplitContainer1;
		private KryptonHeader kryptonHeader1;
		private KryptonDropButton timeChooserBtn;
		private KryptonContextMenu timeChooser;
		private KryptonContextMenuItems kryptonContextMenuItems3;
		private KryptonContextMenuHeading kryptonContextMenuHeading2;
		private KryptonContextMenuItem kryptonContextMenuItem7;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator2;
		private KryptonContextMenuItem kryptonContextMenuItem8;
		private KryptonContextMenuItem kryptonContextMenuItem9;
		private KryptonContextMenuItem kryptonContextMenuItem10;
		private KryptonContextMenuItem kryptonContextMenuItem11;
		private KryptonContextMenuItem kryptonContextMenuItem12;
		private KryptonContextMenuItem kryptonContextMenuItem13;
		private KryptonContextMenuItem kryptonContextMenuItem14;
		private KryptonContextMenuCheckBox kryptonContextMenuCheckBox1;
		private BackgroundWorker newsGetter;
		private System.Windows.Forms.Timer newsGetterTimer;
		private KryptonButton fontSmaller;
		private KryptonButton fontBigger;
		private KryptonTextBox searchBox;
		private ButtonSpecAny search;
		private ButtonSpecAny delSearch;
		private KryptonPanel kryptonPanel3;
		private KryptonBorderEdge kryptonBorderEdge2;
		private KryptonDropButton channelGroupButton;
		private ToolTip tvGuideToolTip;
		private KryptonButton scrollChannelsFirst;
		private KryptonButton scrollChannelsLast;
		private KryptonGroup newsBoxHolder;
		private WebBrowser supportBrowser;
		private KryptonCheckButton supportToggle;
		private FlowLayoutPanel newsBox;
		private KryptonBorderEdge kryptonBorderEdge3;
		private PictureBox headerLinkPic;
		private KryptonGroup kryptonGroup1;
		private KryptonBorderEdge kryptonBorderEdge1;
		private KryptonCheckButton toggleAlwaysOnTop;
		private KryptonDropButton mainMenuDrop;
		private ToolTip currentProgramsToolTip;
		private KryptonGroup kryptonGroup2;
		private PictureBox pictureBox1;
		private KryptonDropButton toggleViews;
		private KryptonContextMenu toggleViewsMenu;
		private KryptonContextMenuItems kryptonContextMenuItems4;
		private KryptonContextMenuItem kryptonContextMenuItem15;
		private KryptonContextMenuItem kryptonContextMenuItem16;
		private KryptonContextMenuItem kryptonContextMenuItem17;
		private KryptonContextMenuItem kryptonContextMenuItem18;
		private KryptonButton endSearchBtn;

		/// <summary>
		/// The day whose programmes are shown; it starts at the program's current refresh time.
		/// </summary>
		private DateTime tvGuideTargetDate = zzEPGMainForm.refreshTime;
		private DateTime prevTvGuideTargetDate = DateTime.MinValue;
		private List<highlighterParams> highlighterQueue = new List<highlighterParams>();
		/// <summary>
		/// How many columns the current width allows, kept by RecalculateChannelsFitInView.
		/// </summary>
		private int numberOfChannelsFitInView = 0;
		/// <summary>
		/// Index in channelsAvailableForTVGuide of the leftmost column.
		/// </summary>
		private int showChannelsFromIndex = 0;
		/// <summary>
		/// Columns in channelsPanelsHolder, as counted by setupVisibleProgsContainers when it adds
		/// or removes them.
		/// </summary>
		private int elementCount = 0;
		private bool allowClosingTVGuide = true;
		/// <summary>
		/// Programs holders in column order: addProgramPanel appends one and removeProgramPanel
		/// drops the one it removes.
		/// </summary>
		private List<FlowLayoutPanel> visibleProgsContainers = new List<FlowLayoutPanel>();
		/// <summary>
		/// The moment the columns are scrolled to. Its date can be the day after tvGuideTargetDate
		/// when the scroller goes past midnight.
		/// </summary>
		private DateTime dateTimeToScrollTo = zzEPGMainForm.refreshTime;
		/// <summary>
		/// While false, the date, time and channel chooser handlers only store the new choice and
		/// do not rebuild or scroll, so code can set these controls quietly.
		/// </summary>
		private bool handleUserChanges = true;
		private string lastChannelGroupUsedName = "";
		/// <summary>
		/// Buttons whose Tag holds a programme DataRow; UpdateFilterInfoOnButtons works through
		/// them.
		/// </summary>
		private List<KryptonButton> programsWhereToApplyFilter = new List<KryptonButton>();
		private string currentChannelGroup = "Műsorújság";
		/// <summary>
		/// ChangeFontSize keeps this between 6 and 12 in steps of 0.5; the constructor takes the
		/// saved value as it is.
		/// </summary>
		private float tvGuideFontSize = 7.5f;
		private string searchString = "";
		private bool searchInInfos = true;
		/// <summary>
		/// Parsed while the form is created; the default "+1" gives 1, and a saved value that is
		/// not a whole number throws here.
		/// </summary>
		private int timezone = int.Parse(Program.profile.GetValue("main", "usersTimezone", "+1"));
		private IContainer components = null;

		public tvGuide() {
			InitializeComponent();
			if (Program.useCFStyle) AllowFormChrome = true;

			Xml epgUpdate = new Xml(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPGUpdate.xml");
			// A missing value parses to DateTime.MinValue, and the day loop below then offers a
			// single day.
			DateTime.TryParse(epgUpdate.GetValue("main", "FirstProgramInDB", ""), Program.myCI, DateTimeStyles.None, out FirstProgramInDB);
			DateTime.TryParse(epgUpdate.GetValue("main", "LastProgramInDB", ""), Program.myCI, DateTimeStyles.None, out LastProgramInDB);

			//offer every day that has programs in the database
			for (DateTime day = FirstProgramInDB; day.Date <= LastProgramInDB.Date; day = day.AddDays(1d)) {
				// Day 0 is FirstProgramInDB's date. For example, a first day 0 and a last day 6
				// give 7 items, and index 2 means two days after the first.
				TVGDateChooser.Items.Add(day.Date.ToString("MMM d.") + " (" + day.Date.ToString("ddd.") + ")");
			}

			int defaultHeight = 689;
			int defaultWidth = 1020;
			int minimumHeight = 142;
			int minimumWidth = 437;
			int value;
			bool useDefaultPosition = false;

			string lastTop = Program.profile.GetValue("tvGuidePanel", "lastPositionTop", "");
			// A saved top is used only when it lies inside the working area of the form's screen;
			// otherwise the designer's start position is kept.
			if (lastTop != "") {
				value = int.Parse(lastTop);
				if (Screen.GetWorkingArea(this).Top <= value && Screen.GetWorkingArea(this).Bottom > value) {
					Top = value;
				} else {
					useDefaultPosition = true;
				}
			} else {
				useDefaultPosition = true;
			}

			string lastLeft = Program.profile.GetValue("tvGuidePanel", "lastPositionLeft", "");
			if (lastLeft != "") {
				value = int.Parse(lastLeft);
				if (Screen.GetWorkingArea(this).Left <= value && Screen.GetWorkingArea(this).Right > value) {
					Left = value;
				} else {
					useDefaultPosition = true;
				}
			} else {
				useDefaultPosition = true;
			}

			// The saved height is taken only when it is above 142 and no taller than the working
			// area; otherwise the designer height stays.
			value = int.Parse(Program.profile.GetValue("tvGuidePanel", "lastHeight", defaultHeight.ToString()));
			if (Screen.GetWorkingArea(this).Height >= value && minimumHeight < value) {
				Height = value;
			}

			// The splitter is placed first, and the width is set while Panel1 is fixed, so the
			// restored width goes to Panel2. Afterwards Panel2 is fixed and later resizes change
			// Panel1.
			splitContainer1.SplitterDistance = int.Parse(Program.profile.GetValue("tvGuidePanel", "splitterPosition", "193"));
			splitContainer1.FixedPanel = FixedPanel.Panel1;
			value = int.Parse(Program.profile.GetValue("tvGuidePanel", "lastWidth", defaultWidth.ToString()));
			if (Screen.GetWorkingArea(this).Width >= value && minimumWidth < value) {
				Width = value;
			}
			splitContainer1.FixedPanel = FixedPanel.Panel2;

			// The smallest width keeps the channel holder at its restored width plus 240 pixels
			// for the rest of the window.
			MinimumSize = new Size(channelsPanelsHolder.DisplayRectangle.Width + 240, 260);
			// Manual placement is used only when both the saved top and left were valid.
			if (!useDefaultPosition) {
				StartPosition = FormStartPosition.Manual;
			}

			// Saved by ChangeFontSize with the same current-culture ToString, so the decimal
			// separator matches on reading.
			tvGuideFontSize = float.Parse(Program.profile.GetValue("tvGuidePanel", "fontSize", 7.5f.ToString()));

			TVGMainMenuBtn.Click += new EventHandler(TVGMainMenuBtn_Click);
			// The drop button and TVGMainMenuBtn show the same menu from placeHolder.
			mainMenuDrop.KryptonContextMenu = placeHolder.GetMainMenu();
			toggleAlwaysOnTop.Click += new EventHandler(toggleAlwaysOnTop_Click);
			if (bool.Parse(Program.profile.GetValue("tvGuidePanel", "alwaysOnTop", "false"))) {
				TopMost = true;
				toggleAlwaysOnTop.Checked = true;
			}

			// Hovering the channel list focuses it, so the wheel scrolls it, but only when this
			// window already holds the focus.
			kChannelChooser.ListBox.MouseEnter += new EventHandler(ListBox_MouseEnter);
			timeScroller.MouseWheel += new MouseEventHandler(timeScroller_MouseWheel);
			// Written each time the guide is created; tvGuide_FormClosing writes False when the
			// user closes it.
			Config.AddJob("tvGuidePanel", "visibleAtStartUp", "True", true);

			tvGuideToolTip.SetToolTip(addChannelBtn, "Több csatorna");
			tvGuideToolTip.SetToolTip(removeChannelBtn, "Kevesebb csatorna");
			tvGuideToolTip.SetToolTip(scrollChannelsLeft, "Előző csatornák");
			tvGuideToolTip.SetToolTip(scrollChannelsRight, "Következő csatornák");
			tvGuideToolTip.SetToolTip(scrollChannelsFirst, "Első csatorna");
			tvGuideToolTip.SetToolTip(scrollChannelsLast, "Utolsó csatorna");
			tvGuideToolTip.SetToolTip(toggleAlwaysOnTop, "A Műsorújság mindig legfelül legyen");
			tvGuideToolTip.SetToolTip(mainMenuDrop, "Főmenü");
			tvGuideToolTip.SetToolTip(fontSmaller, "Kisebb betűméret");
			tvGuideToolTip.SetToolTip(fontBigger, "Nagyobb betűméret");

			kryptonContextMenuItem15.Checked = bool.Parse(Program.profile.GetValue("tvGuidePanel", "shortInfoVisible", "true"));
			kryptonContextMenuItem16.Checked = bool.Parse(Program.profile.GetValue("tvGuidePanel", "longInfoVisible", "false"));
			kryptonContextMenuItem17.Checked = bool.Parse(Program.profile.GetValue("tvGuidePanel", "lengthVisible", "true"));
			kryptonContextMenuItem18.Checked = bool.Parse(Program.profile.GetValue("tvGuidePanel", "previewPicVisible", "true"));
			kryptonContextMenuItem15.CheckedChanged += new EventHandler(kryptonContextMenuItem15_CheckedChanged);
			kryptonContextMenuItem16.CheckedChanged += new EventHandler(kryptonContextMenuItem16_CheckedChanged);
			kryptonContextMenuItem17.CheckedChanged += new EventHandler(kryptonContextMenuItem17_CheckedChanged);
			kryptonContextMenuItem18.CheckedChanged += new EventHandler(kryptonContextMenuItem18_CheckedChanged);

			// Clone copies the columns of recommendedProgs without any rows.
			othersFavsTable = zzEPGMainForm.EPGDataSetCONN.Tables["recommendedProgs"].Clone();
		}

		/// <summary>
		/// A wheel turn moves the scroller by two large changes, clamped to its range. Setting
		/// Value raises timeScroller_ValueChanged, which does the scrolling.
		/// </summary>
		private void timeScroller_MouseWheel(object sender, MouseEventArgs e) {
			int newValue = timeScroller.Value;
			// A negative delta, the wheel turned toward the user, moves later in the day.
			if (e.Delta < 0) {
				newValue += timeScroller.LargeChange * 2;
				if (newValue > timeScroller.Maximum) newValue = timeScroller.Maximum;
			} else {
				newValue -= timeScroller.LargeChange * 2;
				if (newValue < timeScroller.Minimum) newValue = timeScroller.Minimum;
			}
			timeScroller.Value = newValue;
		}

		private void toggleAlwaysOnTop_Click(object sender, EventArgs e) {
			TopMost = toggleAlwaysOnTop.Checked;
			Config.AddJob("tvGuidePanel", "alwaysOnTop", TopMost.ToString(), true);
		}

		private void ListBox_MouseEnter(object sender, EventArgs e) {
			if (ContainsFocus) {
				kChannelChooser.Focus();
			}
		}

		private void TVGMainMenuBtn_Click(object sender, EventArgs e) {
			placeHolder.GetMainMenu().Show(Cursor.Position);
		}

		/// <summary>
		/// List items are reused by position and renamed, new ones are appended, and extra ones are
		/// trimmed from the end, so the list ends up matching channelsAvailableForTVGuide item for
		/// item.
		/// </summary>
		private void UpdateChannelChooser() {
			for (int index = 0; index < channelsAvailableForTVGuide.Length; index++) {
				string channelName = (string)channelsAvailableForTVGuide[index]["name"];
				KryptonListItem item;
				if (index < kChannelChooser.Items.Count) {
					item = (KryptonListItem)kChannelChooser.Items[index];
					item.ShortText = channelName;
				} else {
					item = new KryptonListItem(channelName);
					kChannelChooser.Items.Add(item);
				}

				string iconPath = zzEPGMainForm.zzEPGdirectory + "\\ChannelIcons\\" + channelName + ".png";
				// The icon is ChannelIcons\<channel name>.png. The loaded image is disposed once
				// FixedSize has returned the 14x14 picture shown in the list.
				if (File.Exists(iconPath)) {
					Image icon = Image.FromFile(iconPath.Replace('\\', Path.DirectorySeparatorChar));
					item.Image = Utils.FixedSize(icon, 14, 14);
					icon.Dispose();
				} else {
					item.Image = null;
				}
			}

			while (kChannelChooser.Items.Count > channelsAvailableForTVGuide.Length) {
				kChannelChooser.Items.RemoveAt(kChannelChooser.Items.Count - 1);
			}
			kChannelChooser.Refresh();
		}

		private int GetNumberOfChannelsFitInView() {
			// One column is 154 + scroll bar width + 10 (the container width from addProgramPanel)
			// plus 6 for its left and right margins. With a 17 pixel scroll bar, that is 187 per
			// column, so an 800 pixel holder gives 4 columns (4.27 truncated).
			return channelsPanelsHolder.DisplayRectangle.Width / (154 + (SystemInformation.VerticalScrollBarWidth + 10) + 6);
		}

		private void RecalculateChannelsFitInView() {
            int numberOfCols = GetNumberOfChannelsFitInView();
			
            // Panels are dropped from the highest index down while the fitting count is above what
            // the width now allows. The second condition stops before more than elementCount
            // panels are removed. allowClosingTVGuide is set back to true even when nothing was
            // removed. A wider view raises the fitting count, so setupVisibleProgsContainers adds
            // the panels that now fit.
            while ((numberOfCols <= numberOfChannelsFitInView - 1) && (numberOfChannelsFitInView - numberOfCols < elementCount)) {
                removeProgramPanel(numberOfChannelsFitInView);
                numberOfChannelsFitInView--;
            }
            if (numberOfCols > numberOfChannelsFitInView) numberOfChannelsFitInView = numberOfCols;
            allowClosingTVGuide = true;
        }

        /// <summary>
        /// Used to check if there's enough space for a new channel panel to be added
        /// </summary>
        private void RecalculateChannelsFitInViewIfNeeded() {
            // Only a change in the fitting count leads to RecalculateChannelsFitInView; the same
            // count leaves the columns as they are.
            int numberOfCols = GetNumberOfChannelsFitInView();
            if (numberOfCols != numberOfChannelsFitInView) {
                RecalculateChannelsFitInView();
            }
        }

        /// <summary>
        /// Used only to manipulate the number of shown programs when the window/splitter changes
        /// </summary>
        private void setupVisibleProgsContainers(bool manageScrollRights) {
            //if the container is lesser - show more
            if (numberOfChannelsFitInView > elementCount) {
                // When scroll rights are managed, a negative start is put back to 0 and the first
                // and left buttons are disabled. A start above 0 steps back by one when there are
                // fewer channels than columns. For example, 3 channels, 4 fitting columns and
                // start 1 give start 0.
                if (manageScrollRights) {
                    if (showChannelsFromIndex < 0) {
                        showChannelsFromIndex = 0; scrollChannelsLeft.Enabled = false; scrollChannelsFirst.Enabled = false; 
                    }

                    if (showChannelsFromIndex != 0 && channelsAvailableForTVGuide.Length < numberOfChannelsFitInView) {
                        showChannelsFromIndex--;
                    }
                }
            }
            
            //just add the required amount of channels
            int channelIndex = showChannelsFromIndex;
            // New columns take channels from showChannelsFromIndex upward and stop at the end of
            // channelsAvailableForTVGuide, so elementCount can stay below
            // numberOfChannelsFitInView.
            while ((elementCount < numberOfChannelsFitInView) && (channelsAvailableForTVGuide.Length > channelIndex)) {
                addProgramPanel(channelIndex);
                channelIndex++;
                elementCount++;
            }

            // Surplus columns are removed from the end, one at a time.
            while (elementCount > numberOfChannelsFitInView) {
                removeProgramPanel();
                elementCount--;
            }//this shall be just in cas: when previously there were more channels to show than
            //there's now available and after applying filter
        }

		/// <summary>
		/// Adds a channel column for channelsAvailableForTVGuide[channelIndex] at the end of the
		/// holder: a header button (a click changes the channel) over a programs holder, named the
		/// way BuildTVGuide finds and reuses them.
		/// </summary>
		private void addProgramPanel(int channelIndex) {
			// Each control name is the channel name, a "|" and a suffix, so the channel can be
			// split back out of the name.
			string channelName = (string)channelsAvailableForTVGuide[channelIndex]["name"];
			SplitContainer channelContainer = new SplitContainer();
			channelContainer.Orientation = Orientation.Horizontal;
			channelContainer.SplitterDistance = 54;
			channelContainer.FixedPanel = FixedPanel.Panel1;
			channelContainer.IsSplitterFixed = true;
			// The width and the margins below must add up to the per-column size in
			// GetNumberOfChannelsFitInView, or the fitting count would be wrong.
			channelContainer.Width = 154 + SystemInformation.VerticalScrollBarWidth + 10;
			channelContainer.Margin = new Padding(3, 0, 3, 3);
			channelContainer.Name = channelName + "|TVG_ChContainer";

			KryptonButton channelHeader = new KryptonButton();
			channelHeader.Dock = DockStyle.Fill;
			channelHeader.Name = channelName + "|TVG_ChHeader";
			channelHeader.Text = channelName;
			channelHeader.Click += new EventHandler(channelHeader_Click);
			channelContainer.Panel1.Controls.Add(channelHeader);

			FlowLayoutPanel programsHolder = new FlowLayoutPanel();
			programsHolder.Dock = DockStyle.Fill;
			programsHolder.AutoScroll = true;
			// A column, as BuildTVGuide's holders.
			programsHolder.FlowDirection = FlowDirection.TopDown;
			programsHolder.WrapContents = false;
			programsHolder.BackColor = Color.Transparent;
			// The holder is marked by its Tag, not by its Name.
			programsHolder.Tag = channelName + "|TVG_ProgramsContainer";
			programsHolder.MouseEnter += new EventHandler(programsHolder_MouseEnter);
			channelContainer.Panel2.Controls.Add(programsHolder);

			channelsPanelsHolder.Controls.Add(channelContainer);
			visibleProgsContainers.Add(programsHolder);
		}

		/// <summary>
		/// Removes the panelNumber-th channel column (counted from 1), or the last one when there
		/// are fewer, and disposes it.
		/// </summary>
		private void removeProgramPanel(int panelNumber = int.MaxValue) {
			// The default int.MaxValue means the last column. For example, 3 columns and
			// panelNumber 5 give index 2; an empty holder gives -1 and nothing is removed.
			int index = Math.Min(panelNumber, channelsPanelsHolder.Controls.Count) - 1;
			if (index < 0) return;
			Control channelContainer = channelsPanelsHolder.Controls[index];
			// Only a SplitContainer with a child in Panel2 has a programs holder to drop from
			// visibleProgsContainers.
			if (channelContainer is SplitContainer && ((SplitContainer)channelContainer).Panel2.Controls.Count > 0) {
				visibleProgsContainers.Remove(((SplitContainer)channelContainer).Panel2.Controls[0] as FlowLayoutPanel);
			}
			channelsPanelsHolder.Controls.RemoveAt(index);
			// The column is disposed after it leaves the holder, and its header and programs
			// holder are disposed with it.
			channelContainer.Dispose();
		}

		/// <summary>
		/// Puts the result of the user's filters (rating and icon) on the programme of every
		/// button BuildTVGuide has just filled; the side bars drawn afterwards show it.
		/// </summary>
		private void UpdateFilterInfoOnButtons() {
			for (int i = 0; i < programsWhereToApplyFilter.Count; i++) {
				DataRow program = programsWhereToApplyFilter[i].Tag as DataRow;
				// Deleted or detached rows are skipped, because their current values can no longer
				// be read.
				if (program != null && program.RowState != DataRowState.Deleted && program.RowState != DataRowState.Detached) {
					Filters.ApplyAllFiltersOnProgram(ref program);
				}
			}
		}

		/// <summary>
		/// MinValue makes the first clock tick after a build mark the current programmes.
		/// </summary>
		private DateTime lastRefreshTime = DateTime.MinValue;

		private void checkForRefresh_Tick(object sender, EventArgs e) {
			// The flag is cleared before the worker starts, so one raise gives one fetch. This
			// runs before the null check, so news is fetched even before the guide is built.
			if (notify_newsWanted && !newsGetter.IsBusy) {
				notify_newsWanted = false;
				newsGetter.RunWorkerAsync();
			}
			if (allDaysPrograms == null) return;
			// A pending rebuild takes precedence: in that tick the clock-change branch is skipped.
			if (zzEPGMainForm.tvGuideWindowNeedRebuild) {
				// A group chosen in the channel group menu opened from this window.
				if (zzEPGMainForm.channelGroupChooserSource == 1 && !string.IsNullOrEmpty(placeHolder.channelChooserCurrentSelection)
					&& placeHolder.channelChooserCurrentSelection != currentChannelGroup) {
					currentChannelGroup = placeHolder.channelChooserCurrentSelection;
					lastChannelGroupUsedName = currentChannelGroup;
					showChannelsFromIndex = 0;
					Config.AddJob("tvGuidePanel", "lastChannelGroupUsedName", currentChannelGroup, true);
				}
				BuildTVGuide(true);
			} else if (lastRefreshTime != zzEPGMainForm.refreshTime) {
				// The clock of the program moved on: the current programmes and their progress
				// are marked again.
				lastRefreshTime = zzEPGMainForm.refreshTime;
				// The view follows the clock only when automatic jumping is on, no search is
				// active and today is shown.
				if (kryptonContextMenuCheckBox1.Checked && searchString == "" && tvGuideTargetDate.Date == zzEPGMainForm.refreshTime.Date) {
					dateTimeToScrollTo = zzEPGMainForm.refreshTime;
				}
				UpdateProgramsHeaders();
				updateTimeScroller();
			}
			// Keeps the group button's text in step with the group actually shown.
			if (channelGroupButton.Values.Text != currentChannelGroup) channelGroupButton.Values.Text = currentChannelGroup;
		}

		private void updateFilterInfo_Tick(object sender, EventArgs e) {
			// Filters or small pictures changed (Utils.notifyAllViewsSmallPicsChanged): the day is
			// read again so every programme gets the new filter result.
			if (zzEPGMainForm.tvGuideWindowNeedRefresh && allDaysPrograms != null) {
				zzEPGMainForm.tvGuideWindowNeedRefresh = false;
				BuildTVGuide(true);
			}
		}

		private void channelsPanelsHolder_SizeChanged(object sender, EventArgs e) {
			// A rebuild happens only when the number of fitting columns changes; other size
			// changes leave the columns as they are.
			if (allDaysPrograms != null && GetNumberOfChannelsFitInView() != numberOfChannelsFitInView) {
				BuildTVGuide(false);
			}
		}

		private void tvGuide_FormClosing(object sender, FormClosingEventArgs e) {
			// Bounds are saved only in the normal state, so a maximized or minimized size is never
			// stored.
			if (WindowState == FormWindowState.Normal) {
				Config.AddJob("tvGuidePanel", "lastPositionTop", Top.ToString(), true);
				Config.AddJob("tvGuidePanel", "lastPositionLeft", Left.ToString(), true);
				Config.AddJob("tvGuidePanel", "lastHeight", Height.ToString(), true);
				Config.AddJob("tvGuidePanel", "lastWidth", Width.ToString(), true);
			}
			Config.AddJob("tvGuidePanel", "splitterPosition", splitContainer1.SplitterDistance.ToString(), true);
			Config.AddJob("tvGuidePanel", "lastChannelGroupUsedName", currentChannelGroup, true);
			// Closed by the user (its own X or the main menu's toggle): it stays closed at the next
			// start. Quitting the program keeps it as it was.
			if (e.CloseReason == CloseReason.UserClosing) {
				Config.AddJob("tvGuidePanel", "visibleAtStartUp", "False", true);
			}
		}

		private void TVGDateChooser_SelectedIndexChanged(object sender, EventArgs e) {
			if (TVGDateChooser.SelectedIndex < 0) return;
			tvGuideTargetDate = FirstProgramInDB.Date.AddDays(TVGDateChooser.SelectedIndex);
			// The scroll moment keeps its time of day on the new date. For example, 20:15 on day 0
			// becomes 20:15 on day 2 when index 2 is chosen; a time past midnight stays on the
			// chosen day itself.
			dateTimeToScrollTo = tvGuideTargetDate.Date + dateTimeToScrollTo.TimeOfDay;
			if (handleUserChanges) BuildTVGuide(true);
		}

		private void timeChooserItem_Click(object sender, EventArgs e) {
			// Items pair with hours by position, so kryptonContextMenuItem10 means 12:00 on the
			// shown day. Any other sender, the item for now, gives index -1.
			KryptonContextMenuItem[] items = { kryptonContextMenuItem8, kryptonContextMenuItem9, kryptonContextMenuItem10, kryptonContextMenuItem11, kryptonContextMenuItem12, kryptonContextMenuItem13, kryptonContextMenuItem14 };
			int[] hours = { 6, 10, 12, 14, 16, 18, 22 };
			int index = Array.IndexOf(items, sender);
			timeChooserBtn.Values.Text = ((KryptonContextMenuItem)sender).Text;
			if (index < 0) {
				// "Most": today's current programmes.
				dateTimeToScrollTo = zzEPGMainForm.refreshTime;
				int dayIndex = (zzEPGMainForm.refreshTime.Date - FirstProgramInDB.Date).Days;
				// When today is not shown and lies in the list, selecting it runs
				// TVGDateChooser_SelectedIndexChanged, which rebuilds at today's date and the
				// current time. The return avoids a second scroll.
				if (tvGuideTargetDate.Date != zzEPGMainForm.refreshTime.Date && dayIndex >= 0 && dayIndex < TVGDateChooser.Items.Count) {
					TVGDateChooser.SelectedIndex = dayIndex;
					return;
				}
			} else {
				dateTimeToScrollTo = tvGuideTargetDate.Date.AddHours(hours[index]);
			}
			if (handleUserChanges) ScrollToTargetDateTime();
		}

		private void ScrollToTargetDateTime() {
			// Headers are marked first, then the columns scroll, and the scroller is moved last to
			// match the new position.
			UpdateProgramsHeaders();
			ScrollProgramsToTargetDateTime();
			updateTimeScroller();
		}

		private void timeScroller_ValueChanged(object sender, EventArgs e) {
			// The scroller counts 5 minutes a step from the target day's midnight; values past 288
			// are the small hours of the next day. A value updateTimeScroller has just set from
			// dateTimeToScrollTo is no change.
			int shown = (int)(dateTimeToScrollTo.TimeOfDay.TotalMinutes / 5) + (dateTimeToScrollTo.Date == tvGuideTargetDate.Date.AddDays(1) ? 288 : 0);
			if (shown == timeScroller.Value || allDaysPrograms == null) return;
			dateTimeToScrollTo = tvGuideTargetDate.Date.AddMinutes(timeScroller.Value * 5);
			ScrollToTargetDateTime();
		}

		private void kryptonContextMenuCheckBox1_CheckedChanged(object sender, EventArgs e) {
			// Only changes made while user changes are handled are saved.
			if (handleUserChanges) Config.AddJob("tvGuidePanel", "autoJumpToCurrent", kryptonContextMenuCheckBox1.Checked.ToString(), true);
		}

		private void kryptonContextMenuItem15_CheckedChanged(object sender, EventArgs e) {
			// Each view option is saved and the rows are rebuilt, so every button shows or hides
			// that part.
			Config.AddJob("tvGuidePanel", "shortInfoVisible", kryptonContextMenuItem15.Checked.ToString(), true);
			BuildTVGuide(true);
		}

		private void kryptonContextMenuItem16_CheckedChanged(object sender, EventArgs e) {
			Config.AddJob("tvGuidePanel", "longInfoVisible", kryptonContextMenuItem16.Checked.ToString(), true);
			BuildTVGuide(true);
		}

		private void kryptonContextMenuItem17_CheckedChanged(object sender, EventArgs e) {
			Config.AddJob("tvGuidePanel", "lengthVisible", kryptonContextMenuItem17.Checked.ToString(), true);
			BuildTVGuide(true);
		}

		private void kryptonContextMenuItem18_CheckedChanged(object sender, EventArgs e) {
			Config.AddJob("tvGuidePanel", "previewPicVisible", kryptonContextMenuItem18.Checked.ToString(), true);
			BuildTVGuide(true);
		}

		private void ChangeFontSize(float step) {
			float newSize = tvGuideFontSize + step;
			// Sizes outside 6 to 12 are refused. From 7.5, nine clicks of 0.5 reach 12 and the
			// tenth does nothing.
			if (newSize < 6f || newSize > 12f) return;
			tvGuideFontSize = newSize;
			Config.AddJob("tvGuidePanel", "fontSize", tvGuideFontSize.ToString(), true);
			// New rows make every button take the new font.
			BuildTVGuide(true);
		}

		private void fontSmaller_Click(object sender, EventArgs e) {
			ChangeFontSize(-0.5f);
		}

		private void fontBigger_Click(object sender, EventArgs e) {
			ChangeFontSize(0.5f);
		}

		private void StartSearch(string text) {
			searchBox.Text = text;
			// The box shows the text as typed, the search uses a trimmed copy, and an empty string
			// ends the search. The start index goes back to 0 because the channels shown can
			// change.
			searchString = text.Trim();
			showChannelsFromIndex = 0;
			BuildTVGuide(true);
		}

		private void searchBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				// SuppressKeyPress keeps the Enter key from reaching the text box itself.
				e.SuppressKeyPress = true;
				StartSearch(searchBox.Text);
			}
		}

		private void search_Click(object sender, EventArgs e) {
			StartSearch(searchBox.Text);
		}

		private void delSearch_Click(object sender, EventArgs e) {
			StartSearch("");
		}

		private void endSearchBtn_Click(object sender, EventArgs e) {
			StartSearch("");
		}

		private void buttonSpecAny1_Click(object sender, EventArgs e) {
			// Searching in the short and detailed infos too, or in the titles only.
			searchInInfos = !searchInInfos;
			// Flips between searching titles only and titles plus infos; a rebuild is needed only
			// while a search is active.
			buttonSpecAny1.Text = searchInInfos ? "+infó" : "cím";
			if (searchString != "") BuildTVGuide(true);
		}

		private void scrollChannelsFirst_Click(object sender, EventArgs e) {
			showChannelsFromIndex = 0;
			BuildTVGuide(false);
		}

		private void scrollChannelsLast_Click(object sender, EventArgs e) {
			// The channel list is read again, and trimmed the same way during a search, so the
			// last start index fits its current length. For example, 20 channels and 4 fitting
			// columns give start 16, while 3 channels give 0.
			GetChannelsForTVGuide();
			if (searchString != "") RemoveEmptyChannels();
			showChannelsFromIndex = Math.Max(0, channelsAvailableForTVGuide.Length - numberOfChannelsFitInView);
			BuildTVGuide(false);
		}

		private void kChannelChooser_SelectedIndexChanged(object sender, EventArgs e) {
			if (!handleUserChanges || kChannelChooser.SelectedIndex < 0 || channelsAvailableForTVGuide == null) return;
			// The chosen channel becomes the leftmost column unless that would leave empty columns
			// on the right. For example, 20 channels, 4 columns and channel 18 give start 16.
			showChannelsFromIndex = Math.Max(0, Math.Min(kChannelChooser.SelectedIndex, channelsAvailableForTVGuide.Length - numberOfChannelsFitInView));
			BuildTVGuide(false);
		}

		private void addChannelBtn_Click(object sender, EventArgs e) {
			// One more (or one less) channel column fits after the resize: Panel1 stays fixed
			// meanwhile, so the channel columns' panel takes it.
			splitContainer1.FixedPanel = FixedPanel.Panel1;
			// The window grows by one column's width, 187 pixels with a 17 pixel scroll bar, but
			// never beyond the working area's width.
			Width = Math.Min(Width + 154 + SystemInformation.VerticalScrollBarWidth + 10 + 6, Screen.GetWorkingArea(this).Width);
			splitContainer1.FixedPanel = FixedPanel.Panel2;
		}

		private void removeChannelBtn_Click(object sender, EventArgs e) {
			splitContainer1.FixedPanel = FixedPanel.Panel1;
			// The minimum width is lowered by one column first; otherwise the window could not
			// shrink below its old minimum. The new width is then held at that minimum.
			MinimumSize = new Size(channelsPanelsHolder.DisplayRectangle.Width + 240 - (154 + SystemInformation.VerticalScrollBarWidth + 10 + 6), 260);
			Width = Math.Max(Width - (154 + SystemInformation.VerticalScrollBarWidth + 10 + 6), MinimumSize.Width);
			splitContainer1.FixedPanel = FixedPanel.Panel2;
		}

		private void channelGroupButton_MouseDown(object sender, MouseEventArgs e) {
			// Source 1 tells the shared channel group menu that the request came from the guide.
			zzEPGMainForm.channelGroupChooserSource = 1;
			// After the group menu closes, checkForRefresh_Tick treats a selection that differs
			// from this value as the user's new group.
			placeHolder.channelChooserCurrentSelection = currentChannelGroup;
		}

		private void supportToggle_Click(object sender, EventArgs e) {
			// Panel2 of kryptonSplitContainer1 is shown only while the toggle is checked.
			kryptonSplitContainer1.Panel2Collapsed = !supportToggle.Checked;
		}
	}
}
