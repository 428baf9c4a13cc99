namespace WindowsApplication1
{
    partial class tvGuide
    {
        private ColorBar ColorBar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ColorBar = new WindowsApplication1.ColorBar();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.channelsPanelsHolder = new System.Windows.Forms.FlowLayoutPanel();
            this.timeScroller = new System.Windows.Forms.VScrollBar();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.scrollChannelsFirst = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.scrollChannelsLeft = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.removeChannelBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.addChannelBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.scrollChannelsRight = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.scrollChannelsLast = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.TVGMainMenuBtn = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.kChannelChooser = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.newsBoxHolder = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.newsBox = new System.Windows.Forms.FlowLayoutPanel();
            this.supportBrowser = new System.Windows.Forms.WebBrowser();
            this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.supportToggle = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.headerGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.endSearchBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.searchBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.search = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.delSearch = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.buttonSpecAny1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.kryptonBorderEdge3 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.scrollToTimeHolder = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.timeChooserBtn = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.scrollToTimeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.TVGDateChooser = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.channelGroupButton = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.kryptonBorderEdge2 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.toggleViews = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.fontBigger = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.fontSmaller = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.toggleAlwaysOnTop = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.mainMenuDrop = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.headerLinkPic = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.kryptonTextBox3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonSpecAny2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.buttonSpecAny3 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.timeChooser = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuHeading2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem7 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuItem8 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem9 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem10 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem11 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem12 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem13 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem14 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuCheckBox1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.toggleViewsMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem15 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem16 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem17 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem18 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.checkForRefresh = new System.Windows.Forms.Timer(this.components);
            this.highlighter = new System.Windows.Forms.Timer(this.components);
            this.updateFilterInfo = new System.Windows.Forms.Timer(this.components);
            this.newsGetterTimer = new System.Windows.Forms.Timer(this.components);
            this.newsGetter = new System.ComponentModel.BackgroundWorker();
            this.tvGuideToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.currentProgramsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.kryptonPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.kryptonPanel3.SuspendLayout();
            this.kryptonPanel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            this.newsBoxHolder.Panel.SuspendLayout();
            this.newsBoxHolder.SuspendLayout();
            this.kryptonSplitContainer1.Panel1.SuspendLayout();
            this.kryptonSplitContainer1.Panel2.SuspendLayout();
            this.kryptonSplitContainer1.SuspendLayout();
            this.headerGroup.Panel.SuspendLayout();
            this.headerGroup.SuspendLayout();
            this.scrollToTimeHolder.Panel.SuspendLayout();
            this.scrollToTimeHolder.SuspendLayout();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            this.kryptonGroup2.Panel.SuspendLayout();
            this.kryptonGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerLinkPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // ColorBar
            // 
            this.ColorBar.Location = new System.Drawing.Point(0, 0);
            this.ColorBar.Name = "ColorBar";
            this.ColorBar.Size = new System.Drawing.Size(20, 40);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.splitContainer1);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.kryptonPanel1.Size = new System.Drawing.Size(1012, 655);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.headerGroup);
            this.splitContainer1.Panel1.Controls.Add(this.kryptonGroup1);
            this.splitContainer1.Panel1.Controls.Add(this.kryptonGroup2);
            this.splitContainer1.Panel1.Controls.Add(this.listBox1);
            this.splitContainer1.Panel1MinSize = 150;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.kryptonPanel3);
            this.splitContainer1.Panel2.Controls.Add(this.kryptonPanel2);
            this.splitContainer1.Panel2MinSize = 204;
            this.splitContainer1.Size = new System.Drawing.Size(1006, 649);
            this.splitContainer1.SplitterDistance = 235;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.channelsPanelsHolder);
            this.kryptonPanel3.Controls.Add(this.timeScroller);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 30);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Size = new System.Drawing.Size(766, 619);
            this.kryptonPanel3.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(230)))));
            this.kryptonPanel3.StateCommon.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.kryptonPanel3.TabIndex = 1;
            // 
            // channelsPanelsHolder
            // 
            this.channelsPanelsHolder.BackColor = System.Drawing.Color.Transparent;
            this.channelsPanelsHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelsPanelsHolder.Location = new System.Drawing.Point(0, 0);
            this.channelsPanelsHolder.Name = "channelsPanelsHolder";
            this.channelsPanelsHolder.Size = new System.Drawing.Size(749, 619);
            this.channelsPanelsHolder.TabIndex = 0;
            this.channelsPanelsHolder.WrapContents = false;
            this.channelsPanelsHolder.Layout += new System.Windows.Forms.LayoutEventHandler(this.channelsPanelsHolder_Layout);
            this.channelsPanelsHolder.SizeChanged += new System.EventHandler(this.channelsPanelsHolder_SizeChanged);
            // 
            // timeScroller
            // 
            this.timeScroller.Dock = System.Windows.Forms.DockStyle.Right;
            this.timeScroller.LargeChange = 6;
            this.timeScroller.Location = new System.Drawing.Point(749, 0);
            this.timeScroller.Maximum = 352;
            this.timeScroller.Name = "timeScroller";
            this.timeScroller.Size = new System.Drawing.Size(17, 619);
            this.timeScroller.TabIndex = 1;
            this.tvGuideToolTip.SetToolTip(this.timeScroller, "Görgetés időben");
            this.timeScroller.ValueChanged += new System.EventHandler(this.timeScroller_ValueChanged);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.addChannelBtn);
            this.kryptonPanel2.Controls.Add(this.removeChannelBtn);
            this.kryptonPanel2.Controls.Add(this.scrollChannelsRight);
            this.kryptonPanel2.Controls.Add(this.scrollChannelsLast);
            this.kryptonPanel2.Controls.Add(this.scrollChannelsLeft);
            this.kryptonPanel2.Controls.Add(this.scrollChannelsFirst);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.kryptonPanel2.Size = new System.Drawing.Size(766, 30);
            this.kryptonPanel2.TabIndex = 0;
            // 
            // scrollChannelsFirst
            // 
            this.scrollChannelsFirst.Dock = System.Windows.Forms.DockStyle.Left;
            this.scrollChannelsFirst.Location = new System.Drawing.Point(0, 2);
            this.scrollChannelsFirst.Name = "scrollChannelsFirst";
            this.scrollChannelsFirst.Size = new System.Drawing.Size(30, 26);
            this.scrollChannelsFirst.TabIndex = 0;
            this.scrollChannelsFirst.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_skip_180;
            this.scrollChannelsFirst.Values.Text = "";
            this.scrollChannelsFirst.Click += new System.EventHandler(this.scrollChannelsFirst_Click);
            // 
            // scrollChannelsLeft
            // 
            this.scrollChannelsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.scrollChannelsLeft.Location = new System.Drawing.Point(30, 2);
            this.scrollChannelsLeft.Name = "scrollChannelsLeft";
            this.scrollChannelsLeft.Size = new System.Drawing.Size(90, 26);
            this.scrollChannelsLeft.TabIndex = 1;
            this.scrollChannelsLeft.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_180;
            this.scrollChannelsLeft.Values.Text = "Előzőek";
            this.scrollChannelsLeft.Click += new System.EventHandler(this.scrollChannelsLeft_Click);
            // 
            // scrollChannelsLast
            // 
            this.scrollChannelsLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollChannelsLast.Location = new System.Drawing.Point(736, 2);
            this.scrollChannelsLast.Name = "scrollChannelsLast";
            this.scrollChannelsLast.Size = new System.Drawing.Size(30, 26);
            this.scrollChannelsLast.TabIndex = 5;
            this.scrollChannelsLast.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_skip;
            this.scrollChannelsLast.Values.Text = "";
            this.scrollChannelsLast.Click += new System.EventHandler(this.scrollChannelsLast_Click);
            // 
            // scrollChannelsRight
            // 
            this.scrollChannelsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollChannelsRight.Location = new System.Drawing.Point(646, 2);
            this.scrollChannelsRight.Name = "scrollChannelsRight";
            this.scrollChannelsRight.Size = new System.Drawing.Size(90, 26);
            this.scrollChannelsRight.TabIndex = 4;
            this.scrollChannelsRight.Values.Image = global::WindowsApplication1.Properties.Resources.f_control_000_small;
            this.scrollChannelsRight.Values.Text = "Következők";
            this.scrollChannelsRight.Click += new System.EventHandler(this.scrollChannelsRight_Click);
            // 
            // removeChannelBtn
            // 
            this.removeChannelBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.removeChannelBtn.Location = new System.Drawing.Point(616, 2);
            this.removeChannelBtn.Name = "removeChannelBtn";
            this.removeChannelBtn.Size = new System.Drawing.Size(30, 26);
            this.removeChannelBtn.TabIndex = 3;
            this.removeChannelBtn.Values.Image = global::WindowsApplication1.Properties.Resources.f_minus_small;
            this.removeChannelBtn.Values.Text = "";
            this.removeChannelBtn.Click += new System.EventHandler(this.removeChannelBtn_Click);
            // 
            // addChannelBtn
            // 
            this.addChannelBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.addChannelBtn.Location = new System.Drawing.Point(586, 2);
            this.addChannelBtn.Name = "addChannelBtn";
            this.addChannelBtn.Size = new System.Drawing.Size(30, 26);
            this.addChannelBtn.TabIndex = 2;
            this.addChannelBtn.Values.Image = global::WindowsApplication1.Properties.Resources.f_plus_small;
            this.addChannelBtn.Values.Text = "";
            this.addChannelBtn.Click += new System.EventHandler(this.addChannelBtn_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 160);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.kryptonHeaderGroup1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.newsBoxHolder);
            this.splitContainer2.Size = new System.Drawing.Size(235, 449);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 2;
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.ButtonSpecs.Add(this.TVGMainMenuBtn);
            this.kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            // 
            // kryptonHeaderGroup1.Panel
            // 
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.kChannelChooser);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(235, 300);
            this.kryptonHeaderGroup1.TabIndex = 0;
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Csatornák";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = global::WindowsApplication1.Properties.Resources.f_television_group_small;
            // 
            // TVGMainMenuBtn
            // 
            this.TVGMainMenuBtn.Image = global::WindowsApplication1.Properties.Resources.f_ui_menu;
            this.TVGMainMenuBtn.Text = "";
            this.TVGMainMenuBtn.ToolTipTitle = "Főmenü";
            // 
            // kChannelChooser
            // 
            this.kChannelChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kChannelChooser.Location = new System.Drawing.Point(0, 0);
            this.kChannelChooser.Name = "kChannelChooser";
            this.kChannelChooser.Size = new System.Drawing.Size(233, 272);
            this.kChannelChooser.TabIndex = 0;
            this.tvGuideToolTip.SetToolTip(this.kChannelChooser, "Ugrás a csatornára");
            this.kChannelChooser.SelectedIndexChanged += new System.EventHandler(this.kChannelChooser_SelectedIndexChanged);
            // 
            // newsBoxHolder
            // 
            this.newsBoxHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newsBoxHolder.Location = new System.Drawing.Point(0, 0);
            this.newsBoxHolder.Name = "newsBoxHolder";
            // 
            // newsBoxHolder.Panel
            // 
            this.newsBoxHolder.Panel.Controls.Add(this.kryptonSplitContainer1);
            this.newsBoxHolder.Panel.Controls.Add(this.kryptonHeader1);
            this.newsBoxHolder.Panel.Controls.Add(this.supportToggle);
            this.newsBoxHolder.Size = new System.Drawing.Size(235, 145);
            this.newsBoxHolder.StateCommon.Border.Color1 = System.Drawing.Color.Gold;
            this.newsBoxHolder.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.newsBoxHolder.StateCommon.Border.Rounding = 5;
            this.newsBoxHolder.TabIndex = 0;
            // 
            // kryptonSplitContainer1
            // 
            this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer1.Location = new System.Drawing.Point(0, 25);
            this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            this.kryptonSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // kryptonSplitContainer1.Panel1
            // 
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.newsBox);
            // 
            // kryptonSplitContainer1.Panel2
            // 
            this.kryptonSplitContainer1.Panel2.Controls.Add(this.supportBrowser);
            this.kryptonSplitContainer1.Panel2Collapsed = true;
            this.kryptonSplitContainer1.Size = new System.Drawing.Size(233, 93);
            this.kryptonSplitContainer1.TabIndex = 1;
            // 
            // newsBox
            // 
            this.newsBox.AutoScroll = true;
            this.newsBox.BackColor = System.Drawing.Color.Transparent;
            this.newsBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newsBox.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.newsBox.Location = new System.Drawing.Point(0, 0);
            this.newsBox.Name = "newsBox";
            this.newsBox.Size = new System.Drawing.Size(233, 93);
            this.newsBox.TabIndex = 0;
            this.newsBox.WrapContents = false;
            // 
            // supportBrowser
            // 
            this.supportBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportBrowser.Location = new System.Drawing.Point(0, 0);
            this.supportBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.supportBrowser.Name = "supportBrowser";
            this.supportBrowser.ScriptErrorsSuppressed = true;
            this.supportBrowser.Size = new System.Drawing.Size(233, 46);
            this.supportBrowser.TabIndex = 0;
            // 
            // kryptonHeader1
            // 
            this.kryptonHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeader1.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader1.Name = "kryptonHeader1";
            this.kryptonHeader1.Size = new System.Drawing.Size(233, 25);
            this.kryptonHeader1.TabIndex = 0;
            this.kryptonHeader1.Values.Description = "";
            this.kryptonHeader1.Values.Heading = "Hírek";
            this.kryptonHeader1.Values.Image = global::WindowsApplication1.Properties.Resources.newspaper;
            // 
            // supportToggle
            // 
            this.supportToggle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.supportToggle.Location = new System.Drawing.Point(0, 118);
            this.supportToggle.Name = "supportToggle";
            this.supportToggle.Size = new System.Drawing.Size(233, 25);
            this.supportToggle.TabIndex = 2;
            this.supportToggle.Values.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
            this.supportToggle.Values.Text = "Támogatás";
            this.supportToggle.Click += new System.EventHandler(this.supportToggle_Click);
            // 
            // headerGroup
            // 
            this.headerGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerGroup.Location = new System.Drawing.Point(0, 32);
            this.headerGroup.Name = "headerGroup";
            // 
            // headerGroup.Panel
            // 
            this.headerGroup.Panel.Controls.Add(this.endSearchBtn);
            this.headerGroup.Panel.Controls.Add(this.searchBox);
            this.headerGroup.Panel.Controls.Add(this.kryptonBorderEdge3);
            this.headerGroup.Panel.Controls.Add(this.scrollToTimeHolder);
            this.headerGroup.Panel.Controls.Add(this.TVGDateChooser);
            this.headerGroup.Panel.Controls.Add(this.kryptonBorderEdge2);
            this.headerGroup.Panel.Controls.Add(this.channelGroupButton);
            this.headerGroup.Panel.Padding = new System.Windows.Forms.Padding(3);
            this.headerGroup.Size = new System.Drawing.Size(235, 158);
            this.headerGroup.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.headerGroup.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.headerGroup.StateCommon.Border.Rounding = 5;
            this.headerGroup.TabIndex = 1;
            // 
            // channelGroupButton
            // 
            this.channelGroupButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelGroupButton.Location = new System.Drawing.Point(3, 3);
            this.channelGroupButton.Name = "channelGroupButton";
            this.channelGroupButton.Size = new System.Drawing.Size(227, 28);
            this.channelGroupButton.TabIndex = 0;
            this.tvGuideToolTip.SetToolTip(this.channelGroupButton, "Csatornacsoport választása");
            this.channelGroupButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_television_group;
            this.channelGroupButton.Values.Text = "Műsorújság";
            this.channelGroupButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.channelGroupButton_MouseDown);
            // 
            // kryptonBorderEdge2
            // 
            this.kryptonBorderEdge2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge2.Location = new System.Drawing.Point(3, 31);
            this.kryptonBorderEdge2.Name = "kryptonBorderEdge2";
            this.kryptonBorderEdge2.Size = new System.Drawing.Size(227, 6);
            this.kryptonBorderEdge2.Text = "kryptonBorderEdge2";
            // 
            // TVGDateChooser
            // 
            this.TVGDateChooser.Dock = System.Windows.Forms.DockStyle.Top;
            this.TVGDateChooser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TVGDateChooser.DropDownWidth = 227;
            this.TVGDateChooser.Location = new System.Drawing.Point(3, 37);
            this.TVGDateChooser.Name = "TVGDateChooser";
            this.TVGDateChooser.Size = new System.Drawing.Size(227, 21);
            this.TVGDateChooser.TabIndex = 1;
            this.tvGuideToolTip.SetToolTip(this.TVGDateChooser, "Nap választása");
            this.TVGDateChooser.SelectedIndexChanged += new System.EventHandler(this.TVGDateChooser_SelectedIndexChanged);
            // 
            // scrollToTimeHolder
            // 
            this.scrollToTimeHolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.scrollToTimeHolder.Location = new System.Drawing.Point(3, 58);
            this.scrollToTimeHolder.Name = "scrollToTimeHolder";
            // 
            // scrollToTimeHolder.Panel
            // 
            this.scrollToTimeHolder.Panel.Controls.Add(this.timeChooserBtn);
            this.scrollToTimeHolder.Panel.Controls.Add(this.scrollToTimeLabel);
            this.scrollToTimeHolder.Size = new System.Drawing.Size(227, 32);
            this.scrollToTimeHolder.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.scrollToTimeHolder.TabIndex = 2;
            // 
            // timeChooserBtn
            // 
            this.timeChooserBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeChooserBtn.KryptonContextMenu = this.timeChooser;
            this.timeChooserBtn.Location = new System.Drawing.Point(0, 0);
            this.timeChooserBtn.Name = "timeChooserBtn";
            this.timeChooserBtn.Size = new System.Drawing.Size(177, 32);
            this.timeChooserBtn.TabIndex = 0;
            this.tvGuideToolTip.SetToolTip(this.timeChooserBtn, "Ugrás egy időpontra");
            this.timeChooserBtn.Values.Image = global::WindowsApplication1.Properties.Resources.f_clock_select;
            this.timeChooserBtn.Values.Text = "Most";
            // 
            // scrollToTimeLabel
            // 
            this.scrollToTimeLabel.AutoSize = false;
            this.scrollToTimeLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollToTimeLabel.Location = new System.Drawing.Point(177, 0);
            this.scrollToTimeLabel.Name = "scrollToTimeLabel";
            this.scrollToTimeLabel.Size = new System.Drawing.Size(50, 32);
            this.scrollToTimeLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.scrollToTimeLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.scrollToTimeLabel.TabIndex = 1;
            this.scrollToTimeLabel.Values.Text = "0:00";
            // 
            // kryptonBorderEdge3
            // 
            this.kryptonBorderEdge3.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge3.Location = new System.Drawing.Point(3, 90);
            this.kryptonBorderEdge3.Name = "kryptonBorderEdge3";
            this.kryptonBorderEdge3.Size = new System.Drawing.Size(227, 6);
            this.kryptonBorderEdge3.Text = "kryptonBorderEdge3";
            // 
            // searchBox
            // 
            this.searchBox.ButtonSpecs.Add(this.buttonSpecAny1);
            this.searchBox.ButtonSpecs.Add(this.delSearch);
            this.searchBox.ButtonSpecs.Add(this.search);
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchBox.Location = new System.Drawing.Point(3, 96);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(227, 24);
            this.searchBox.TabIndex = 3;
            this.tvGuideToolTip.SetToolTip(this.searchBox, "Keresés a műsorok között (Enter)");
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // search
            // 
            this.search.Image = global::WindowsApplication1.Properties.Resources.f_magnifier_left;
            this.search.Text = "";
            this.search.ToolTipTitle = "Keresés";
            this.search.Click += new System.EventHandler(this.search_Click);
            // 
            // delSearch
            // 
            this.delSearch.Image = global::WindowsApplication1.Properties.Resources.f_slash_small;
            this.delSearch.Text = "";
            this.delSearch.ToolTipTitle = "Keresés törlése";
            this.delSearch.Click += new System.EventHandler(this.delSearch_Click);
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Text = "+infó";
            this.buttonSpecAny1.ToolTipTitle = "Keresés a leírásokban is (ki/be)";
            this.buttonSpecAny1.Click += new System.EventHandler(this.buttonSpecAny1_Click);
            // 
            // endSearchBtn
            // 
            this.endSearchBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.endSearchBtn.Location = new System.Drawing.Point(3, 120);
            this.endSearchBtn.Name = "endSearchBtn";
            this.endSearchBtn.Size = new System.Drawing.Size(227, 28);
            this.endSearchBtn.TabIndex = 4;
            this.endSearchBtn.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.endSearchBtn.Values.Text = "Keresés vége";
            this.endSearchBtn.Visible = false;
            this.endSearchBtn.Click += new System.EventHandler(this.endSearchBtn_Click);
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonGroup1.Location = new System.Drawing.Point(0, 0);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.toggleViews);
            this.kryptonGroup1.Panel.Controls.Add(this.fontBigger);
            this.kryptonGroup1.Panel.Controls.Add(this.fontSmaller);
            this.kryptonGroup1.Panel.Controls.Add(this.kryptonBorderEdge1);
            this.kryptonGroup1.Panel.Controls.Add(this.toggleAlwaysOnTop);
            this.kryptonGroup1.Panel.Controls.Add(this.mainMenuDrop);
            this.kryptonGroup1.Size = new System.Drawing.Size(235, 32);
            this.kryptonGroup1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonGroup1.TabIndex = 0;
            // 
            // mainMenuDrop
            // 
            this.mainMenuDrop.Dock = System.Windows.Forms.DockStyle.Left;
            this.mainMenuDrop.Location = new System.Drawing.Point(0, 0);
            this.mainMenuDrop.Name = "mainMenuDrop";
            this.mainMenuDrop.Size = new System.Drawing.Size(30, 32);
            this.mainMenuDrop.TabIndex = 0;
            this.mainMenuDrop.Values.Image = global::WindowsApplication1.Properties.Resources.TV_ikon_1_0_16x16;
            this.mainMenuDrop.Values.Text = "";
            // 
            // toggleAlwaysOnTop
            // 
            this.toggleAlwaysOnTop.Dock = System.Windows.Forms.DockStyle.Left;
            this.toggleAlwaysOnTop.Location = new System.Drawing.Point(30, 0);
            this.toggleAlwaysOnTop.Name = "toggleAlwaysOnTop";
            this.toggleAlwaysOnTop.Size = new System.Drawing.Size(24, 32);
            this.toggleAlwaysOnTop.TabIndex = 1;
            this.toggleAlwaysOnTop.Values.Image = global::WindowsApplication1.Properties.Resources.f_pin;
            this.toggleAlwaysOnTop.Values.Text = "";
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(54, 0);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(4, 32);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // fontSmaller
            // 
            this.fontSmaller.Dock = System.Windows.Forms.DockStyle.Left;
            this.fontSmaller.Location = new System.Drawing.Point(58, 0);
            this.fontSmaller.Name = "fontSmaller";
            this.fontSmaller.Size = new System.Drawing.Size(24, 32);
            this.fontSmaller.TabIndex = 2;
            this.fontSmaller.Values.Image = global::WindowsApplication1.Properties.Resources.f_magnifier_zoom_out;
            this.fontSmaller.Values.Text = "";
            this.fontSmaller.Click += new System.EventHandler(this.fontSmaller_Click);
            // 
            // fontBigger
            // 
            this.fontBigger.Dock = System.Windows.Forms.DockStyle.Left;
            this.fontBigger.Location = new System.Drawing.Point(82, 0);
            this.fontBigger.Name = "fontBigger";
            this.fontBigger.Size = new System.Drawing.Size(24, 32);
            this.fontBigger.TabIndex = 3;
            this.fontBigger.Values.Image = global::WindowsApplication1.Properties.Resources.f_magnifier_zoom;
            this.fontBigger.Values.Text = "";
            this.fontBigger.Click += new System.EventHandler(this.fontBigger_Click);
            // 
            // toggleViews
            // 
            this.toggleViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toggleViews.KryptonContextMenu = this.toggleViewsMenu;
            this.toggleViews.Location = new System.Drawing.Point(106, 0);
            this.toggleViews.Name = "toggleViews";
            this.toggleViews.Size = new System.Drawing.Size(129, 32);
            this.toggleViews.TabIndex = 4;
            this.tvGuideToolTip.SetToolTip(this.toggleViews, "Mi látszódjon a műsorokon");
            this.toggleViews.Values.Image = global::WindowsApplication1.Properties.Resources.f_application_detail;
            this.toggleViews.Values.Text = "Nézet";
            // 
            // kryptonGroup2
            // 
            this.kryptonGroup2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonGroup2.Location = new System.Drawing.Point(0, 609);
            this.kryptonGroup2.Name = "kryptonGroup2";
            // 
            // kryptonGroup2.Panel
            // 
            this.kryptonGroup2.Panel.Controls.Add(this.headerLinkPic);
            this.kryptonGroup2.Panel.Controls.Add(this.pictureBox1);
            this.kryptonGroup2.Panel.Controls.Add(this.pictureBox3);
            this.kryptonGroup2.Panel.Controls.Add(this.kryptonTextBox3);
            this.kryptonGroup2.Size = new System.Drawing.Size(235, 40);
            this.kryptonGroup2.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kryptonGroup2.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kryptonGroup2.TabIndex = 3;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Image = global::WindowsApplication1.Properties.Resources.TV_ikon_1_0;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(40, 38);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::WindowsApplication1.Properties.Resources.zzEPG_hirado_header;
            this.pictureBox1.Location = new System.Drawing.Point(40, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(153, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // headerLinkPic
            // 
            this.headerLinkPic.BackColor = System.Drawing.Color.Transparent;
            this.headerLinkPic.Dock = System.Windows.Forms.DockStyle.Right;
            this.headerLinkPic.Image = global::WindowsApplication1.Properties.Resources.header_right_1_0;
            this.headerLinkPic.Location = new System.Drawing.Point(193, 0);
            this.headerLinkPic.Name = "headerLinkPic";
            this.headerLinkPic.Size = new System.Drawing.Size(40, 38);
            this.headerLinkPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.headerLinkPic.TabIndex = 2;
            this.headerLinkPic.TabStop = false;
            // 
            // kryptonTextBox3
            // 
            this.kryptonTextBox3.Location = new System.Drawing.Point(0, 0);
            this.kryptonTextBox3.Name = "kryptonTextBox3";
            this.kryptonTextBox3.ReadOnly = true;
            this.kryptonTextBox3.Size = new System.Drawing.Size(100, 20);
            this.kryptonTextBox3.TabIndex = 3;
            this.kryptonTextBox3.Visible = false;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(0, 560);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(235, 49);
            this.listBox1.TabIndex = 4;
            this.listBox1.Visible = false;
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.Text = "";
            // 
            // buttonSpecAny3
            // 
            this.buttonSpecAny3.Text = "";
            // 
            // timeChooser
            // 
            this.timeChooser.Items.Add(this.kryptonContextMenuHeading2);
            this.timeChooser.Items.Add(this.kryptonContextMenuItems3);
            this.timeChooser.Items.Add(this.kryptonContextMenuCheckBox1);
            // 
            // kryptonContextMenuHeading2
            // 
            this.kryptonContextMenuHeading2.Text = "Ugrás ide:";
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem7);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuSeparator2);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem8);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem9);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem10);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem11);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem12);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem13);
            this.kryptonContextMenuItems3.Items.Add(this.kryptonContextMenuItem14);
            // 
            // kryptonContextMenuItem7
            // 
            this.kryptonContextMenuItem7.Image = global::WindowsApplication1.Properties.Resources.f_clock_arrow;
            this.kryptonContextMenuItem7.Text = "Most";
            this.kryptonContextMenuItem7.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem8
            // 
            this.kryptonContextMenuItem8.Text = "Reggel (6:00)";
            this.kryptonContextMenuItem8.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem9
            // 
            this.kryptonContextMenuItem9.Text = "Délelőtt (10:00)";
            this.kryptonContextMenuItem9.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem10
            // 
            this.kryptonContextMenuItem10.Text = "Délben (12:00)";
            this.kryptonContextMenuItem10.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem11
            // 
            this.kryptonContextMenuItem11.Text = "Koradélután (14:00)";
            this.kryptonContextMenuItem11.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem12
            // 
            this.kryptonContextMenuItem12.Text = "Délután (16:00)";
            this.kryptonContextMenuItem12.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem13
            // 
            this.kryptonContextMenuItem13.Text = "Este (18:00)";
            this.kryptonContextMenuItem13.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuItem14
            // 
            this.kryptonContextMenuItem14.Text = "Éjszaka (22:00)";
            this.kryptonContextMenuItem14.Click += new System.EventHandler(this.timeChooserItem_Click);
            // 
            // kryptonContextMenuCheckBox1
            // 
            this.kryptonContextMenuCheckBox1.Text = "Megnyitáskor a mostani műsorokhoz ugrik";
            this.kryptonContextMenuCheckBox1.CheckedChanged += new System.EventHandler(this.kryptonContextMenuCheckBox1_CheckedChanged);
            // 
            // toggleViewsMenu
            // 
            this.toggleViewsMenu.Items.Add(this.kryptonContextMenuItems4);
            // 
            // kryptonContextMenuItems4
            // 
            this.kryptonContextMenuItems4.Items.Add(this.kryptonContextMenuItem15);
            this.kryptonContextMenuItems4.Items.Add(this.kryptonContextMenuItem16);
            this.kryptonContextMenuItems4.Items.Add(this.kryptonContextMenuItem17);
            this.kryptonContextMenuItems4.Items.Add(this.kryptonContextMenuItem18);
            // 
            // kryptonContextMenuItem15
            // 
            this.kryptonContextMenuItem15.CheckOnClick = true;
            this.kryptonContextMenuItem15.Text = "Rövid leírás";
            // 
            // kryptonContextMenuItem16
            // 
            this.kryptonContextMenuItem16.CheckOnClick = true;
            this.kryptonContextMenuItem16.Text = "Részletes leírás";
            // 
            // kryptonContextMenuItem17
            // 
            this.kryptonContextMenuItem17.CheckOnClick = true;
            this.kryptonContextMenuItem17.Text = "Műsor hossza";
            // 
            // kryptonContextMenuItem18
            // 
            this.kryptonContextMenuItem18.CheckOnClick = true;
            this.kryptonContextMenuItem18.Text = "Előnézeti kép";
            // 
            // checkForRefresh
            // 
            this.checkForRefresh.Enabled = true;
            this.checkForRefresh.Interval = 1000;
            this.checkForRefresh.Tick += new System.EventHandler(this.checkForRefresh_Tick);
            // 
            // highlighter
            // 
            this.highlighter.Interval = 50;
            // 
            // updateFilterInfo
            // 
            this.updateFilterInfo.Enabled = true;
            this.updateFilterInfo.Interval = 1000;
            this.updateFilterInfo.Tick += new System.EventHandler(this.updateFilterInfo_Tick);
            // 
            // newsGetterTimer
            // 
            this.newsGetterTimer.Enabled = true;
            this.newsGetterTimer.Interval = 600000;
            this.newsGetterTimer.Tick += new System.EventHandler(this.newsGetterTimer_Tick);
            // 
            // newsGetter
            // 
            this.newsGetter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.newsGetter_DoWork);
            this.newsGetter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.newsGetter_RunWorkerCompleted);
            // 
            // tvGuide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 655);
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "tvGuide";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zzEPG Műsorújság";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.tvGuide_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.tvGuide_FormClosed);
            this.Shown += new System.EventHandler(this.tvGuide_Shown);
            this.kryptonPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.kryptonPanel3.ResumeLayout(false);
            this.kryptonPanel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            this.kryptonHeaderGroup1.ResumeLayout(false);
            this.newsBoxHolder.Panel.ResumeLayout(false);
            this.newsBoxHolder.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
            this.kryptonSplitContainer1.ResumeLayout(false);
            this.headerGroup.Panel.ResumeLayout(false);
            this.headerGroup.Panel.PerformLayout();
            this.headerGroup.ResumeLayout(false);
            this.scrollToTimeHolder.Panel.ResumeLayout(false);
            this.scrollToTimeHolder.ResumeLayout(false);
            this.kryptonGroup1.Panel.ResumeLayout(false);
            this.kryptonGroup1.ResumeLayout(false);
            this.kryptonGroup2.Panel.ResumeLayout(false);
            this.kryptonGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerLinkPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
