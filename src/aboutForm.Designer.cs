namespace WindowsApplication1
{
	partial class aboutForm
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.headerLinkPic = new System.Windows.Forms.PictureBox();
			this.headerLinkLabel = new System.Windows.Forms.Label();
			this.kryptonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonButton6 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonButton4 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonButton5 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.okForSettings = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.cancelForSettings = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.button15 = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.button3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.button4 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.button5 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.alternateChannelChange = new System.Windows.Forms.CheckBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.advancedHidingPanel = new System.Windows.Forms.Panel();
			this.showAdvancedOptions = new System.Windows.Forms.LinkLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.finderRemoteStart = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.finderRemoteSTOP = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.finderMoveToSTART = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.finderMoveToSTOP = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.windowLoggerButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.linkLabel6 = new System.Windows.Forms.LinkLabel();
			this.button6 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.setAfterRecordCombo = new System.Windows.Forms.ComboBox();
			this.setAfterRecordTimeIntervalUsed = new System.Windows.Forms.CheckBox();
			this.setAfterRecordDateTime1 = new System.Windows.Forms.DateTimePicker();
			this.setAfterRecordDateTime2 = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label23 = new System.Windows.Forms.Label();
			this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.label24 = new System.Windows.Forms.Label();
			this.kryptonTextBox2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.label25 = new System.Windows.Forms.Label();
			this.kryptonTextBox4 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.userNameApply = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.checkBox11 = new System.Windows.Forms.CheckBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.label22 = new System.Windows.Forms.Label();
			this.recThreshold = new System.Windows.Forms.NumericUpDown();
			this.useHotkeysCheckBox = new System.Windows.Forms.CheckBox();
			this.currentTVWindowShowIconsCheckBox = new System.Windows.Forms.CheckBox();
			this.runAtStartupCheckBox = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.browserSupportBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox13 = new System.Windows.Forms.TextBox();
			this.button8 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.button7 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.button9 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.button10 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.channelNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.channelNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.channelFavoriteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.channelProgramWatcherColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.channelTVGuideColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.label21 = new System.Windows.Forms.Label();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.channelsList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.addChannelToGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.removeChannelFromGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.moveWhichHasNumber = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.channelGroupResultList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.moveUpInGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.moveDownInGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.channelGroupsList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.newGroupEdit = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.newGroup = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.removeGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.importGroupsFromOlder = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.kryptonButton7 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.checkBox13 = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.checkBox12 = new System.Windows.Forms.CheckBox();
			this.checkBox14 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.watermarkNextFavoriteCount = new System.Windows.Forms.NumericUpDown();
			this.label18 = new System.Windows.Forms.Label();
			this.watermarkTickerChange = new System.Windows.Forms.NumericUpDown();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label26 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox11 = new System.Windows.Forms.TextBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.linkLabel5 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.updateChecker = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.automaticUpdateCheckBox = new System.Windows.Forms.CheckBox();
			this.windowFinder = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.advancedHidingPanel.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerLinkPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.watermarkNextFavoriteCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.watermarkTickerChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// headerLinkPic
			// 
			this.headerLinkPic.Location = new System.Drawing.Point(8, 6);
			this.headerLinkPic.Name = "headerLinkPic";
			this.headerLinkPic.Size = new System.Drawing.Size(32, 32);
			this.headerLinkPic.TabIndex = 0;
			this.headerLinkPic.Cursor = System.Windows.Forms.Cursors.Hand;
			this.headerLinkPic.Image = global::WindowsApplication1.Properties.Resources.TV_ikon_1_0;
			this.headerLinkPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.headerLinkPic.TabStop = false;
			this.headerLinkPic.Click += new System.EventHandler(this.headerLinkPic_Click);
			// 
			// headerLinkLabel
			// 
			this.headerLinkLabel.AutoSize = true;
			this.headerLinkLabel.Location = new System.Drawing.Point(46, 14);
			this.headerLinkLabel.Name = "headerLinkLabel";
			this.headerLinkLabel.TabIndex = 1;
			this.headerLinkLabel.Text = "zzEPG - tvguide.example";
			this.headerLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.headerLinkLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.headerLinkLabel.Click += new System.EventHandler(this.headerLinkLabel_Click);
			// 
			// kryptonButton2
			// 
			this.kryptonButton2.Location = new System.Drawing.Point(8, 66);
			this.kryptonButton2.Name = "kryptonButton2";
			this.kryptonButton2.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton2.TabIndex = 2;
			this.kryptonButton2.Text = "Általános";
			this.kryptonButton2.Click += new System.EventHandler(this.kryptonButton2_Click);
			// 
			// kryptonButton6
			// 
			this.kryptonButton6.Location = new System.Drawing.Point(8, 102);
			this.kryptonButton6.Name = "kryptonButton6";
			this.kryptonButton6.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton6.TabIndex = 3;
			this.kryptonButton6.Text = "Emlékeztetők";
			this.kryptonButton6.Click += new System.EventHandler(this.kryptonButton6_Click);
			// 
			// kryptonButton1
			// 
			this.kryptonButton1.Location = new System.Drawing.Point(8, 138);
			this.kryptonButton1.Name = "kryptonButton1";
			this.kryptonButton1.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton1.TabIndex = 4;
			this.kryptonButton1.Text = "Csatornák";
			this.kryptonButton1.Click += new System.EventHandler(this.kryptonButton1_Click);
			// 
			// kryptonButton3
			// 
			this.kryptonButton3.Location = new System.Drawing.Point(8, 174);
			this.kryptonButton3.Name = "kryptonButton3";
			this.kryptonButton3.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton3.TabIndex = 5;
			this.kryptonButton3.Text = "TV program";
			this.kryptonButton3.Click += new System.EventHandler(this.kryptonButton3_Click);
			// 
			// kryptonButton4
			// 
			this.kryptonButton4.Location = new System.Drawing.Point(8, 210);
			this.kryptonButton4.Name = "kryptonButton4";
			this.kryptonButton4.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton4.TabIndex = 6;
			this.kryptonButton4.Text = "Ütemezett felvételek";
			this.kryptonButton4.Click += new System.EventHandler(this.kryptonButton4_Click);
			// 
			// kryptonButton5
			// 
			this.kryptonButton5.Location = new System.Drawing.Point(8, 246);
			this.kryptonButton5.Name = "kryptonButton5";
			this.kryptonButton5.Size = new System.Drawing.Size(130, 30);
			this.kryptonButton5.TabIndex = 7;
			this.kryptonButton5.Text = "Névjegy";
			this.kryptonButton5.Click += new System.EventHandler(this.kryptonButton5_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(146, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(506, 448);
			this.tabControl1.TabIndex = 8;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabPage4_Enter);
			// 
			// okForSettings
			// 
			this.okForSettings.Location = new System.Drawing.Point(446, 502);
			this.okForSettings.Name = "okForSettings";
			this.okForSettings.Size = new System.Drawing.Size(100, 28);
			this.okForSettings.TabIndex = 9;
			this.okForSettings.Text = "OK";
			this.okForSettings.Click += new System.EventHandler(this.okForSettings_Click);
			// 
			// cancelForSettings
			// 
			this.cancelForSettings.Location = new System.Drawing.Point(552, 502);
			this.cancelForSettings.Name = "cancelForSettings";
			this.cancelForSettings.Size = new System.Drawing.Size(100, 28);
			this.cancelForSettings.TabIndex = 10;
			this.cancelForSettings.Text = "Mégsem";
			this.cancelForSettings.Click += new System.EventHandler(this.cancelForSettings_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 502);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(24, 24);
			this.button1.TabIndex = 11;
			this.button1.Text = "1";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(8, 502);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(24, 24);
			this.button11.TabIndex = 12;
			this.button11.Text = "11";
			this.button11.Visible = false;
			this.button11.Click += new System.EventHandler(this.button11_Click);
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(8, 502);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(24, 24);
			this.button12.TabIndex = 13;
			this.button12.Text = "12";
			this.button12.Visible = false;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(8, 502);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(24, 24);
			this.button13.TabIndex = 14;
			this.button13.Text = "13";
			this.button13.Visible = false;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// button14
			// 
			this.button14.Location = new System.Drawing.Point(8, 502);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(24, 24);
			this.button14.TabIndex = 15;
			this.button14.Text = "14";
			this.button14.Visible = false;
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// button15
			// 
			this.button15.Location = new System.Drawing.Point(8, 502);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(24, 24);
			this.button15.TabIndex = 16;
			this.button15.Text = "15";
			this.button15.Visible = false;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 11);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "TV program:";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(110, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(220, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(336, 7);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(70, 23);
			this.button3.TabIndex = 2;
			this.button3.Text = "Új";
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(412, 7);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(70, 23);
			this.button4.TabIndex = 3;
			this.button4.Text = "Törlés";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 40);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "Név:";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(110, 37);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(220, 20);
			this.textBox2.TabIndex = 5;
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 66);
			this.label6.Name = "label6";
			this.label6.TabIndex = 6;
			this.label6.Text = "Elérési út:";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(110, 63);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(296, 20);
			this.textBox3.TabIndex = 7;
			this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(412, 61);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(70, 23);
			this.button5.TabIndex = 8;
			this.button5.Text = "Tallózás...";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 92);
			this.label7.Name = "label7";
			this.label7.TabIndex = 9;
			this.label7.Text = "Felvétel indítása:";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(110, 89);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(120, 20);
			this.textBox4.TabIndex = 10;
			this.textBox4.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(240, 92);
			this.label8.Name = "label8";
			this.label8.TabIndex = 11;
			this.label8.Text = "Felvétel leállítása:";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(362, 89);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(120, 20);
			this.textBox5.TabIndex = 12;
			this.textBox5.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
			// 
			// alternateChannelChange
			// 
			this.alternateChannelChange.AutoSize = true;
			this.alternateChannelChange.Location = new System.Drawing.Point(8, 116);
			this.alternateChannelChange.Name = "alternateChannelChange";
			this.alternateChannelChange.TabIndex = 13;
			this.alternateChannelChange.Text = "Alternatív csatornaváltás";
			this.alternateChannelChange.UseVisualStyleBackColor = true;
			this.alternateChannelChange.CheckStateChanged += new System.EventHandler(this.alternateChannelChange_CheckStateChanged);
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(170, 117);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 16);
			this.pictureBox4.TabIndex = 14;
			this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox4.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.advancedHidingPanel);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.textBox8);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.textBox9);
			this.groupBox1.Controls.Add(this.finderRemoteStart);
			this.groupBox1.Controls.Add(this.finderRemoteSTOP);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.textBox7);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.textBox6);
			this.groupBox1.Controls.Add(this.finderMoveToSTART);
			this.groupBox1.Controls.Add(this.finderMoveToSTOP);
			this.groupBox1.Controls.Add(this.windowLoggerButton);
			this.groupBox1.Controls.Add(this.linkLabel6);
			this.groupBox1.Location = new System.Drawing.Point(8, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(474, 150);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.Text = "A tévéprogram ablakának azonosítása";
			this.groupBox1.TabStop = false;
			// 
			// advancedHidingPanel
			// 
			this.advancedHidingPanel.Controls.Add(this.showAdvancedOptions);
			this.advancedHidingPanel.Location = new System.Drawing.Point(3, 16);
			this.advancedHidingPanel.Name = "advancedHidingPanel";
			this.advancedHidingPanel.Size = new System.Drawing.Size(468, 131);
			this.advancedHidingPanel.TabIndex = 0;
			// 
			// showAdvancedOptions
			// 
			this.showAdvancedOptions.AutoSize = true;
			this.showAdvancedOptions.Location = new System.Drawing.Point(150, 56);
			this.showAdvancedOptions.Name = "showAdvancedOptions";
			this.showAdvancedOptions.TabIndex = 0;
			this.showAdvancedOptions.Text = "Haladó beállítások megjelenítése";
			this.showAdvancedOptions.TabStop = true;
			this.showAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showAdvancedOptions_LinkClicked);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 22);
			this.label9.Name = "label9";
			this.label9.TabIndex = 1;
			this.label9.Text = "Csatornaváltáshoz:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 44);
			this.label10.Name = "label10";
			this.label10.TabIndex = 2;
			this.label10.Text = "Ablak neve:";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(90, 41);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(130, 20);
			this.textBox8.TabIndex = 3;
			this.textBox8.TextChanged += new System.EventHandler(this.textBox8_TextChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(226, 44);
			this.label11.Name = "label11";
			this.label11.TabIndex = 4;
			this.label11.Text = "Osztály:";
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(280, 41);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(110, 20);
			this.textBox9.TabIndex = 5;
			this.textBox9.TextChanged += new System.EventHandler(this.textBox9_TextChanged);
			// 
			// finderRemoteStart
			// 
			this.finderRemoteStart.Location = new System.Drawing.Point(396, 39);
			this.finderRemoteStart.Name = "finderRemoteStart";
			this.finderRemoteStart.Size = new System.Drawing.Size(70, 24);
			this.finderRemoteStart.TabIndex = 6;
			this.finderRemoteStart.Text = "Keresés";
			this.finderRemoteStart.Click += new System.EventHandler(this.finderRemoteStart_Click);
			// 
			// finderRemoteSTOP
			// 
			this.finderRemoteSTOP.Location = new System.Drawing.Point(396, 39);
			this.finderRemoteSTOP.Name = "finderRemoteSTOP";
			this.finderRemoteSTOP.Size = new System.Drawing.Size(70, 24);
			this.finderRemoteSTOP.TabIndex = 7;
			this.finderRemoteSTOP.Text = "Kész";
			this.finderRemoteSTOP.Click += new System.EventHandler(this.finderRemoteSTOP_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 72);
			this.label12.Name = "label12";
			this.label12.TabIndex = 8;
			this.label12.Text = "Dokkoláshoz:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 94);
			this.label13.Name = "label13";
			this.label13.TabIndex = 9;
			this.label13.Text = "Ablak neve:";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(90, 91);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(130, 20);
			this.textBox7.TabIndex = 10;
			this.textBox7.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(226, 94);
			this.label14.Name = "label14";
			this.label14.TabIndex = 11;
			this.label14.Text = "Osztály:";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(280, 91);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(110, 20);
			this.textBox6.TabIndex = 12;
			this.textBox6.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
			// 
			// finderMoveToSTART
			// 
			this.finderMoveToSTART.Location = new System.Drawing.Point(396, 89);
			this.finderMoveToSTART.Name = "finderMoveToSTART";
			this.finderMoveToSTART.Size = new System.Drawing.Size(70, 24);
			this.finderMoveToSTART.TabIndex = 13;
			this.finderMoveToSTART.Text = "Keresés";
			this.finderMoveToSTART.Click += new System.EventHandler(this.button6_Click);
			// 
			// finderMoveToSTOP
			// 
			this.finderMoveToSTOP.Location = new System.Drawing.Point(396, 89);
			this.finderMoveToSTOP.Name = "finderMoveToSTOP";
			this.finderMoveToSTOP.Size = new System.Drawing.Size(70, 24);
			this.finderMoveToSTOP.TabIndex = 14;
			this.finderMoveToSTOP.Text = "Kész";
			this.finderMoveToSTOP.Click += new System.EventHandler(this.finderMoveToSTOP_Click);
			// 
			// windowLoggerButton
			// 
			this.windowLoggerButton.Location = new System.Drawing.Point(8, 118);
			this.windowLoggerButton.Name = "windowLoggerButton";
			this.windowLoggerButton.Size = new System.Drawing.Size(110, 24);
			this.windowLoggerButton.TabIndex = 15;
			this.windowLoggerButton.Text = "Ablaknapló...";
			this.windowLoggerButton.Click += new System.EventHandler(this.button7_Click);
			// 
			// linkLabel6
			// 
			this.linkLabel6.AutoSize = true;
			this.linkLabel6.Location = new System.Drawing.Point(130, 123);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.TabIndex = 16;
			this.linkLabel6.Text = "Segítség a beállításhoz";
			this.linkLabel6.TabStop = true;
			this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(382, 296);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(100, 24);
			this.button6.TabIndex = 16;
			this.button6.Text = "Mentés";
			this.button6.Enabled = false;
			this.button6.Click += new System.EventHandler(this.button6_Click_1);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.setAfterRecordCombo);
			this.groupBox2.Controls.Add(this.setAfterRecordTimeIntervalUsed);
			this.groupBox2.Controls.Add(this.setAfterRecordDateTime1);
			this.groupBox2.Controls.Add(this.setAfterRecordDateTime2);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.numericUpDown1);
			this.groupBox2.Location = new System.Drawing.Point(8, 326);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(474, 110);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.Text = "Felvétel után";
			this.groupBox2.TabStop = false;
			// 
			// setAfterRecordCombo
			// 
			this.setAfterRecordCombo.Location = new System.Drawing.Point(8, 20);
			this.setAfterRecordCombo.Name = "setAfterRecordCombo";
			this.setAfterRecordCombo.Size = new System.Drawing.Size(250, 21);
			this.setAfterRecordCombo.TabIndex = 0;
			this.setAfterRecordCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.setAfterRecordCombo.FormattingEnabled = true;
			this.setAfterRecordCombo.Items.AddRange(new object[] {
			"Ne csináljon semmit",
			"Hibernálja a számítógépet",
			"Helyezze készenlétbe a számítógépet",
			"Kapcsolja ki a számítógépet"});
			// 
			// setAfterRecordTimeIntervalUsed
			// 
			this.setAfterRecordTimeIntervalUsed.AutoSize = true;
			this.setAfterRecordTimeIntervalUsed.Location = new System.Drawing.Point(8, 50);
			this.setAfterRecordTimeIntervalUsed.Name = "setAfterRecordTimeIntervalUsed";
			this.setAfterRecordTimeIntervalUsed.TabIndex = 1;
			this.setAfterRecordTimeIntervalUsed.Text = "Csak ebben az időszakban:";
			this.setAfterRecordTimeIntervalUsed.UseVisualStyleBackColor = true;
			this.setAfterRecordTimeIntervalUsed.CheckedChanged += new System.EventHandler(this.setAfterRecordTimeIntervalUsed_CheckedChanged);
			// 
			// setAfterRecordDateTime1
			// 
			this.setAfterRecordDateTime1.Location = new System.Drawing.Point(190, 48);
			this.setAfterRecordDateTime1.Name = "setAfterRecordDateTime1";
			this.setAfterRecordDateTime1.Size = new System.Drawing.Size(70, 20);
			this.setAfterRecordDateTime1.TabIndex = 2;
			this.setAfterRecordDateTime1.CustomFormat = "HH:mm";
			this.setAfterRecordDateTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.setAfterRecordDateTime1.ShowUpDown = true;
			// 
			// setAfterRecordDateTime2
			// 
			this.setAfterRecordDateTime2.Location = new System.Drawing.Point(300, 48);
			this.setAfterRecordDateTime2.Name = "setAfterRecordDateTime2";
			this.setAfterRecordDateTime2.Size = new System.Drawing.Size(70, 20);
			this.setAfterRecordDateTime2.TabIndex = 3;
			this.setAfterRecordDateTime2.CustomFormat = "HH:mm";
			this.setAfterRecordDateTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.setAfterRecordDateTime2.ShowUpDown = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(262, 51);
			this.label4.Name = "label4";
			this.label4.TabIndex = 4;
			this.label4.Text = "-tól";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(372, 51);
			this.label5.Name = "label5";
			this.label5.TabIndex = 5;
			this.label5.Text = "-ig";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 80);
			this.label15.Name = "label15";
			this.label15.TabIndex = 6;
			this.label15.Text = "A felvétel előtt és után hagyott idő (perc):";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(300, 78);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(60, 20);
			this.numericUpDown1.TabIndex = 7;
			this.numericUpDown1.Minimum = new decimal(new int[] { 0, 0, 0, 0});
			this.numericUpDown1.Maximum = new decimal(new int[] { 120, 0, 0, 0});
			this.numericUpDown1.Value = new decimal(new int[] { 0, 0, 0, 0});
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label23);
			this.groupBox6.Controls.Add(this.kryptonTextBox1);
			this.groupBox6.Controls.Add(this.pictureBox9);
			this.groupBox6.Controls.Add(this.label24);
			this.groupBox6.Controls.Add(this.kryptonTextBox2);
			this.groupBox6.Controls.Add(this.pictureBox10);
			this.groupBox6.Controls.Add(this.label25);
			this.groupBox6.Controls.Add(this.kryptonTextBox4);
			this.groupBox6.Controls.Add(this.pictureBox11);
			this.groupBox6.Controls.Add(this.userNameApply);
			this.groupBox6.Location = new System.Drawing.Point(8, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(474, 112);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.Text = "Becenév és jelszó";
			this.groupBox6.TabStop = false;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(10, 22);
			this.label23.Name = "label23";
			this.label23.TabIndex = 0;
			this.label23.Text = "Becenév:";
			// 
			// kryptonTextBox1
			// 
			this.kryptonTextBox1.Location = new System.Drawing.Point(110, 19);
			this.kryptonTextBox1.Name = "kryptonTextBox1";
			this.kryptonTextBox1.Size = new System.Drawing.Size(180, 20);
			this.kryptonTextBox1.TabIndex = 1;
			// 
			// pictureBox9
			// 
			this.pictureBox9.Location = new System.Drawing.Point(296, 21);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 16);
			this.pictureBox9.TabIndex = 2;
			this.pictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox9.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox9.TabStop = false;
			this.pictureBox9.Click += new System.EventHandler(this.pictureBox9_Click);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(10, 48);
			this.label24.Name = "label24";
			this.label24.TabIndex = 3;
			this.label24.Text = "Jelszó:";
			// 
			// kryptonTextBox2
			// 
			this.kryptonTextBox2.Location = new System.Drawing.Point(110, 45);
			this.kryptonTextBox2.Name = "kryptonTextBox2";
			this.kryptonTextBox2.Size = new System.Drawing.Size(180, 20);
			this.kryptonTextBox2.TabIndex = 4;
			this.kryptonTextBox2.UseSystemPasswordChar = true;
			// 
			// pictureBox10
			// 
			this.pictureBox10.Location = new System.Drawing.Point(296, 47);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(16, 16);
			this.pictureBox10.TabIndex = 5;
			this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox10.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox10.TabStop = false;
			this.pictureBox10.Click += new System.EventHandler(this.pictureBox10_Click);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(10, 74);
			this.label25.Name = "label25";
			this.label25.TabIndex = 6;
			this.label25.Text = "E-mail cím:";
			// 
			// kryptonTextBox4
			// 
			this.kryptonTextBox4.Location = new System.Drawing.Point(110, 71);
			this.kryptonTextBox4.Name = "kryptonTextBox4";
			this.kryptonTextBox4.Size = new System.Drawing.Size(180, 20);
			this.kryptonTextBox4.TabIndex = 7;
			// 
			// pictureBox11
			// 
			this.pictureBox11.Location = new System.Drawing.Point(296, 73);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(16, 16);
			this.pictureBox11.TabIndex = 8;
			this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox11.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox11.TabStop = false;
			this.pictureBox11.Click += new System.EventHandler(this.pictureBox11_Click);
			// 
			// userNameApply
			// 
			this.userNameApply.Location = new System.Drawing.Point(330, 44);
			this.userNameApply.Name = "userNameApply";
			this.userNameApply.Size = new System.Drawing.Size(100, 26);
			this.userNameApply.TabIndex = 9;
			this.userNameApply.Text = "Alkalmaz";
			this.userNameApply.Click += new System.EventHandler(this.userNameApply_Click);
			// 
			// checkBox11
			// 
			this.checkBox11.AutoSize = true;
			this.checkBox11.Location = new System.Drawing.Point(8, 126);
			this.checkBox11.Name = "checkBox11";
			this.checkBox11.TabIndex = 1;
			this.checkBox11.Text = "Kedvenceim megosztása (Akik ezt szeretik...)";
			this.checkBox11.UseVisualStyleBackColor = true;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(320, 127);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.TabIndex = 2;
			this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox3.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(8, 152);
			this.label22.Name = "label22";
			this.label22.TabIndex = 3;
			this.label22.Text = "Ajánlás, ha ennyinél többen kedvelik:";
			// 
			// recThreshold
			// 
			this.recThreshold.Location = new System.Drawing.Point(250, 150);
			this.recThreshold.Name = "recThreshold";
			this.recThreshold.Size = new System.Drawing.Size(60, 20);
			this.recThreshold.TabIndex = 4;
			this.recThreshold.Minimum = new decimal(new int[] { 0, 0, 0, 0});
			this.recThreshold.Maximum = new decimal(new int[] { 1000, 0, 0, 0});
			this.recThreshold.Value = new decimal(new int[] { 0, 0, 0, 0});
			// 
			// useHotkeysCheckBox
			// 
			this.useHotkeysCheckBox.AutoSize = true;
			this.useHotkeysCheckBox.Location = new System.Drawing.Point(8, 182);
			this.useHotkeysCheckBox.Name = "useHotkeysCheckBox";
			this.useHotkeysCheckBox.TabIndex = 5;
			this.useHotkeysCheckBox.Text = "Gyorsbillentyűk használata";
			this.useHotkeysCheckBox.UseVisualStyleBackColor = true;
			// 
			// currentTVWindowShowIconsCheckBox
			// 
			this.currentTVWindowShowIconsCheckBox.AutoSize = true;
			this.currentTVWindowShowIconsCheckBox.Location = new System.Drawing.Point(250, 182);
			this.currentTVWindowShowIconsCheckBox.Name = "currentTVWindowShowIconsCheckBox";
			this.currentTVWindowShowIconsCheckBox.TabIndex = 6;
			this.currentTVWindowShowIconsCheckBox.Text = "Ikonok a Műsorfigyelőben";
			this.currentTVWindowShowIconsCheckBox.UseVisualStyleBackColor = true;
			// 
			// runAtStartupCheckBox
			// 
			this.runAtStartupCheckBox.AutoSize = true;
			this.runAtStartupCheckBox.Location = new System.Drawing.Point(8, 206);
			this.runAtStartupCheckBox.Name = "runAtStartupCheckBox";
			this.runAtStartupCheckBox.TabIndex = 7;
			this.runAtStartupCheckBox.Text = "Indítás a Windows-zal együtt";
			this.runAtStartupCheckBox.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 236);
			this.label16.Name = "label16";
			this.label16.TabIndex = 8;
			this.label16.Text = "Dupla kattintás a tálcaikonon:";
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point(200, 233);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(160, 21);
			this.comboBox2.TabIndex = 9;
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Items.AddRange(new object[] {
			"Csatornafigyelő",
			"Műsorfigyelő",
			"Műsorújság",
			"Műsoroló"});
			// 
			// browserSupportBtn
			// 
			this.browserSupportBtn.Location = new System.Drawing.Point(8, 266);
			this.browserSupportBtn.Name = "browserSupportBtn";
			this.browserSupportBtn.Size = new System.Drawing.Size(220, 24);
			this.browserSupportBtn.TabIndex = 10;
			this.browserSupportBtn.Text = "zzEPG linkek megnyitása böngészőből";
			this.browserSupportBtn.Click += new System.EventHandler(this.browserSupportBtn_Click);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(474, 30);
			this.label19.TabIndex = 0;
			this.label19.Text = "A zzEPG a Windows Feladatütemezőjével felveszi az 5 csillagos kedvenceidet a számozott csatornákon. Ehhez add meg a Windows jelszavadat:";
			// 
			// textBox13
			// 
			this.textBox13.Location = new System.Drawing.Point(8, 44);
			this.textBox13.Name = "textBox13";
			this.textBox13.Size = new System.Drawing.Size(200, 20);
			this.textBox13.TabIndex = 1;
			this.textBox13.UseSystemPasswordChar = true;
			this.textBox13.TextChanged += new System.EventHandler(this.textBox13_TextChanged);
			this.textBox13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox13_KeyDown);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(214, 42);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(160, 24);
			this.button8.TabIndex = 2;
			this.button8.Text = "Felvételek ütemezése";
			this.button8.Enabled = false;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(8, 74);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(474, 300);
			this.listView1.TabIndex = 3;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Ütemezett felvételek";
			this.columnHeader1.Width = 450;
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(8, 382);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(100, 24);
			this.button7.TabIndex = 4;
			this.button7.Text = "Frissítés";
			this.button7.Click += new System.EventHandler(this.button7_Click_1);
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(114, 382);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(100, 24);
			this.button9.TabIndex = 5;
			this.button9.Text = "Törlés";
			this.button9.Click += new System.EventHandler(this.button9_Click_1);
			// 
			// button10
			// 
			this.button10.Location = new System.Drawing.Point(220, 382);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(120, 24);
			this.button10.TabIndex = 6;
			this.button10.Text = "Összes törlése";
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 6);
			this.label20.Name = "label20";
			this.label20.TabIndex = 0;
			this.label20.Text = "Csatornák számozása (számozott csatornára lehet váltani és felvételt ütemezni):";
			// 
			// dataGridView1
			// 
			this.dataGridView1.Location = new System.Drawing.Point(8, 24);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(474, 170);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.channelNameColumn,
			this.channelNumberColumn,
			this.channelFavoriteColumn,
			this.channelProgramWatcherColumn,
			this.channelTVGuideColumn});
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
			// 
			// channelNameColumn
			// 
			this.channelNameColumn.HeaderText = "Csatorna";
			this.channelNameColumn.Name = "channelNameColumn";
			this.channelNameColumn.Width = 150;
			this.channelNameColumn.ReadOnly = true;
			// 
			// channelNumberColumn
			// 
			this.channelNumberColumn.HeaderText = "Szám";
			this.channelNumberColumn.Name = "channelNumberColumn";
			this.channelNumberColumn.Width = 50;
			this.channelNumberColumn.ValueType = typeof(string);
			// 
			// channelFavoriteColumn
			// 
			this.channelFavoriteColumn.HeaderText = "Kedvenc";
			this.channelFavoriteColumn.Name = "channelFavoriteColumn";
			this.channelFavoriteColumn.Width = 70;
			// 
			// channelProgramWatcherColumn
			// 
			this.channelProgramWatcherColumn.HeaderText = "Műsorfigyelő";
			this.channelProgramWatcherColumn.Name = "channelProgramWatcherColumn";
			this.channelProgramWatcherColumn.Width = 85;
			// 
			// channelTVGuideColumn
			// 
			this.channelTVGuideColumn.HeaderText = "Műsorújság";
			this.channelTVGuideColumn.Name = "channelTVGuideColumn";
			this.channelTVGuideColumn.Width = 85;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(8, 202);
			this.label21.Name = "label21";
			this.label21.TabIndex = 2;
			this.label21.Text = "Csatornacsoportok:";
			// 
			// pictureBox6
			// 
			this.pictureBox6.Location = new System.Drawing.Point(466, 202);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.TabIndex = 3;
			this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox6.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
			// 
			// channelsList
			// 
			this.channelsList.Location = new System.Drawing.Point(8, 222);
			this.channelsList.Name = "channelsList";
			this.channelsList.Size = new System.Drawing.Size(130, 220);
			this.channelsList.TabIndex = 4;
			// 
			// addChannelToGroup
			// 
			this.addChannelToGroup.Location = new System.Drawing.Point(142, 230);
			this.addChannelToGroup.Name = "addChannelToGroup";
			this.addChannelToGroup.Size = new System.Drawing.Size(90, 26);
			this.addChannelToGroup.TabIndex = 5;
			this.addChannelToGroup.Text = "Hozzáad >";
			this.addChannelToGroup.Click += new System.EventHandler(this.addChannelToGroup_Click);
			// 
			// removeChannelFromGroup
			// 
			this.removeChannelFromGroup.Location = new System.Drawing.Point(142, 262);
			this.removeChannelFromGroup.Name = "removeChannelFromGroup";
			this.removeChannelFromGroup.Size = new System.Drawing.Size(90, 26);
			this.removeChannelFromGroup.TabIndex = 6;
			this.removeChannelFromGroup.Text = "< Kivesz";
			this.removeChannelFromGroup.Click += new System.EventHandler(this.removeChannelFromGroup_Click);
			// 
			// moveWhichHasNumber
			// 
			this.moveWhichHasNumber.Location = new System.Drawing.Point(142, 294);
			this.moveWhichHasNumber.Name = "moveWhichHasNumber";
			this.moveWhichHasNumber.Size = new System.Drawing.Size(90, 26);
			this.moveWhichHasNumber.TabIndex = 7;
			this.moveWhichHasNumber.Text = "Számozottak >";
			this.moveWhichHasNumber.Click += new System.EventHandler(this.moveWhichHasNumber_Click);
			// 
			// channelGroupResultList
			// 
			this.channelGroupResultList.Location = new System.Drawing.Point(236, 222);
			this.channelGroupResultList.Name = "channelGroupResultList";
			this.channelGroupResultList.Size = new System.Drawing.Size(130, 190);
			this.channelGroupResultList.TabIndex = 8;
			this.channelGroupResultList.AllowDrop = true;
			this.channelGroupResultList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.channelGroupResultList_KeyDown);
			this.channelGroupResultList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.channelGroupResultList_MouseDown);
			this.channelGroupResultList.DragEnter += new System.Windows.Forms.DragEventHandler(this.channelGroupResultList_DragEnter);
			this.channelGroupResultList.DragDrop += new System.Windows.Forms.DragEventHandler(this.channelGroupResultList_DragDrop);
			// 
			// moveUpInGroup
			// 
			this.moveUpInGroup.Location = new System.Drawing.Point(236, 416);
			this.moveUpInGroup.Name = "moveUpInGroup";
			this.moveUpInGroup.Size = new System.Drawing.Size(63, 26);
			this.moveUpInGroup.TabIndex = 9;
			this.moveUpInGroup.Text = "Fel";
			this.moveUpInGroup.Click += new System.EventHandler(this.moveUpInGroup_Click);
			// 
			// moveDownInGroup
			// 
			this.moveDownInGroup.Location = new System.Drawing.Point(303, 416);
			this.moveDownInGroup.Name = "moveDownInGroup";
			this.moveDownInGroup.Size = new System.Drawing.Size(63, 26);
			this.moveDownInGroup.TabIndex = 10;
			this.moveDownInGroup.Text = "Le";
			this.moveDownInGroup.Click += new System.EventHandler(this.moveDownInGroup_Click);
			// 
			// channelGroupsList
			// 
			this.channelGroupsList.Location = new System.Drawing.Point(372, 222);
			this.channelGroupsList.Name = "channelGroupsList";
			this.channelGroupsList.Size = new System.Drawing.Size(110, 140);
			this.channelGroupsList.TabIndex = 11;
			this.channelGroupsList.SelectedIndexChanged += new System.EventHandler(this.channelGroupsList_SelectedIndexChanged);
			this.channelGroupsList.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// newGroupEdit
			// 
			this.newGroupEdit.Location = new System.Drawing.Point(372, 366);
			this.newGroupEdit.Name = "newGroupEdit";
			this.newGroupEdit.Size = new System.Drawing.Size(110, 20);
			this.newGroupEdit.TabIndex = 12;
			this.newGroupEdit.Text = "Új csoport";
			this.newGroupEdit.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
			this.newGroup});
			this.newGroupEdit.StateCommon.Content.Color1 = System.Drawing.Color.Silver;
			this.newGroupEdit.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.newGroupEdit.TextChanged += new System.EventHandler(this.newGroupEdit_TextChanged);
			this.newGroupEdit.Enter += new System.EventHandler(this.newGroupEdit_Enter);
			this.newGroupEdit.Leave += new System.EventHandler(this.newGroupEdit_Leave);
			// 
			// newGroup
			// 
			this.newGroup.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.False;
			this.newGroup.Text = "+";
			this.newGroup.Click += new System.EventHandler(this.newGroup_Click);
			// 
			// removeGroup
			// 
			this.removeGroup.Location = new System.Drawing.Point(372, 390);
			this.removeGroup.Name = "removeGroup";
			this.removeGroup.Size = new System.Drawing.Size(110, 24);
			this.removeGroup.TabIndex = 13;
			this.removeGroup.Text = "Csoport törlése";
			this.removeGroup.Click += new System.EventHandler(this.removeGroup_Click);
			// 
			// importGroupsFromOlder
			// 
			this.importGroupsFromOlder.Location = new System.Drawing.Point(372, 418);
			this.importGroupsFromOlder.Name = "importGroupsFromOlder";
			this.importGroupsFromOlder.Size = new System.Drawing.Size(110, 24);
			this.importGroupsFromOlder.TabIndex = 14;
			this.importGroupsFromOlder.Text = "Régi csoportok";
			this.importGroupsFromOlder.Click += new System.EventHandler(this.importGroupsFromOlder_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.checkBox2);
			this.groupBox3.Controls.Add(this.checkBox3);
			this.groupBox3.Controls.Add(this.checkBox4);
			this.groupBox3.Controls.Add(this.checkBox5);
			this.groupBox3.Controls.Add(this.checkBox6);
			this.groupBox3.Controls.Add(this.checkBox7);
			this.groupBox3.Controls.Add(this.checkBox8);
			this.groupBox3.Controls.Add(this.checkBox9);
			this.groupBox3.Location = new System.Drawing.Point(8, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(474, 90);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.Text = "Emlékeztető a kezdés előtt";
			this.groupBox3.TabStop = false;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(10, 20);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "5 perccel";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(10, 42);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "15 perccel";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(10, 64);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Text = "30 perccel";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new System.Drawing.Point(160, 20);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.TabIndex = 3;
			this.checkBox4.Text = "1 órával";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// checkBox5
			// 
			this.checkBox5.AutoSize = true;
			this.checkBox5.Location = new System.Drawing.Point(160, 42);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.TabIndex = 4;
			this.checkBox5.Text = "3 órával";
			this.checkBox5.UseVisualStyleBackColor = true;
			// 
			// checkBox6
			// 
			this.checkBox6.AutoSize = true;
			this.checkBox6.Location = new System.Drawing.Point(160, 64);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.TabIndex = 5;
			this.checkBox6.Text = "6 órával";
			this.checkBox6.UseVisualStyleBackColor = true;
			// 
			// checkBox7
			// 
			this.checkBox7.AutoSize = true;
			this.checkBox7.Location = new System.Drawing.Point(310, 20);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.TabIndex = 6;
			this.checkBox7.Text = "1 nappal";
			this.checkBox7.UseVisualStyleBackColor = true;
			// 
			// checkBox8
			// 
			this.checkBox8.AutoSize = true;
			this.checkBox8.Location = new System.Drawing.Point(310, 42);
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.TabIndex = 7;
			this.checkBox8.Text = "2 nappal";
			this.checkBox8.UseVisualStyleBackColor = true;
			// 
			// checkBox9
			// 
			this.checkBox9.AutoSize = true;
			this.checkBox9.Location = new System.Drawing.Point(310, 64);
			this.checkBox9.Name = "checkBox9";
			this.checkBox9.TabIndex = 8;
			this.checkBox9.Text = "3 nappal";
			this.checkBox9.UseVisualStyleBackColor = true;
			// 
			// checkBox10
			// 
			this.checkBox10.AutoSize = true;
			this.checkBox10.Location = new System.Drawing.Point(8, 102);
			this.checkBox10.Name = "checkBox10";
			this.checkBox10.TabIndex = 1;
			this.checkBox10.Text = "Intelligens hangjelzés";
			this.checkBox10.UseVisualStyleBackColor = true;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Location = new System.Drawing.Point(170, 103);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 16);
			this.pictureBox7.TabIndex = 2;
			this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox7.Image = global::WindowsApplication1.Properties.Resources.f_question_balloon;
			this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox7.TabStop = false;
			this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click);
			// 
			// kryptonButton7
			// 
			this.kryptonButton7.Location = new System.Drawing.Point(200, 99);
			this.kryptonButton7.Name = "kryptonButton7";
			this.kryptonButton7.Size = new System.Drawing.Size(70, 22);
			this.kryptonButton7.TabIndex = 3;
			this.kryptonButton7.Text = "Próba";
			this.kryptonButton7.Click += new System.EventHandler(this.kryptonButton7_Click);
			// 
			// checkBox13
			// 
			this.checkBox13.AutoSize = true;
			this.checkBox13.Location = new System.Drawing.Point(8, 126);
			this.checkBox13.Name = "checkBox13";
			this.checkBox13.TabIndex = 4;
			this.checkBox13.Text = "Emlékeztető a már futó műsorokhoz is";
			this.checkBox13.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.radioButton1);
			this.groupBox4.Controls.Add(this.radioButton2);
			this.groupBox4.Controls.Add(this.radioButton3);
			this.groupBox4.Location = new System.Drawing.Point(8, 150);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(474, 88);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.Text = "Teljes képernyős program futása közben az emlékeztető";
			this.groupBox4.TabStop = false;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(10, 20);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "mindig jelenjen meg";
			this.radioButton1.TabStop = true;
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(10, 42);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "csak akkor jelenjen meg, ha a tévéprogram fut teljes képernyőn";
			this.radioButton2.TabStop = true;
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(10, 64);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "ne jelenjen meg";
			this.radioButton3.TabStop = true;
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.checkBox12);
			this.groupBox5.Controls.Add(this.checkBox14);
			this.groupBox5.Controls.Add(this.label17);
			this.groupBox5.Controls.Add(this.watermarkNextFavoriteCount);
			this.groupBox5.Controls.Add(this.label18);
			this.groupBox5.Controls.Add(this.watermarkTickerChange);
			this.groupBox5.Location = new System.Drawing.Point(8, 246);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(474, 96);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.Text = "Vízjel";
			this.groupBox5.TabStop = false;
			// 
			// checkBox12
			// 
			this.checkBox12.AutoSize = true;
			this.checkBox12.Location = new System.Drawing.Point(10, 20);
			this.checkBox12.Name = "checkBox12";
			this.checkBox12.TabIndex = 0;
			this.checkBox12.Text = "Csak egyedi kedvencek";
			this.checkBox12.UseVisualStyleBackColor = true;
			// 
			// checkBox14
			// 
			this.checkBox14.AutoSize = true;
			this.checkBox14.Location = new System.Drawing.Point(250, 20);
			this.checkBox14.Name = "checkBox14";
			this.checkBox14.TabIndex = 1;
			this.checkBox14.Text = "Áttűnés nélkül";
			this.checkBox14.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(10, 46);
			this.label17.Name = "label17";
			this.label17.TabIndex = 2;
			this.label17.Text = "Megjelenített kedvencek száma:";
			// 
			// watermarkNextFavoriteCount
			// 
			this.watermarkNextFavoriteCount.Location = new System.Drawing.Point(250, 44);
			this.watermarkNextFavoriteCount.Name = "watermarkNextFavoriteCount";
			this.watermarkNextFavoriteCount.Size = new System.Drawing.Size(60, 20);
			this.watermarkNextFavoriteCount.TabIndex = 3;
			this.watermarkNextFavoriteCount.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			this.watermarkNextFavoriteCount.Maximum = new decimal(new int[] { 20, 0, 0, 0});
			this.watermarkNextFavoriteCount.Value = new decimal(new int[] { 1, 0, 0, 0});
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 72);
			this.label18.Name = "label18";
			this.label18.TabIndex = 4;
			this.label18.Text = "Váltás ideje:";
			// 
			// watermarkTickerChange
			// 
			this.watermarkTickerChange.Location = new System.Drawing.Point(250, 70);
			this.watermarkTickerChange.Name = "watermarkTickerChange";
			this.watermarkTickerChange.Size = new System.Drawing.Size(60, 20);
			this.watermarkTickerChange.TabIndex = 5;
			this.watermarkTickerChange.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			this.watermarkTickerChange.Maximum = new decimal(new int[] { 10000, 0, 0, 0});
			this.watermarkTickerChange.Value = new decimal(new int[] { 1, 0, 0, 0});
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(8, 8);
			this.label26.Name = "label26";
			this.label26.TabIndex = 0;
			this.label26.Text = "zzEPG";
			this.label26.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 34);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "";
			// 
			// textBox11
			// 
			this.textBox11.Location = new System.Drawing.Point(8, 56);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(474, 220);
			this.textBox11.TabIndex = 2;
			this.textBox11.Multiline = true;
			this.textBox11.ReadOnly = true;
			this.textBox11.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(8, 284);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabIndex = 3;
			this.linkLabel1.Text = "info@tvguide.example";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// linkLabel3
			// 
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(8, 304);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.TabIndex = 4;
			this.linkLabel3.Text = "tvguide.example";
			this.linkLabel3.TabStop = true;
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// linkLabel4
			// 
			this.linkLabel4.AutoSize = true;
			this.linkLabel4.Location = new System.Drawing.Point(8, 324);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.TabIndex = 5;
			this.linkLabel4.Text = "Partnerünk";
			this.linkLabel4.TabStop = true;
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
			// 
			// linkLabel5
			// 
			this.linkLabel5.AutoSize = true;
			this.linkLabel5.Location = new System.Drawing.Point(8, 344);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.TabIndex = 6;
			this.linkLabel5.Text = "Webdesign";
			this.linkLabel5.TabStop = true;
			this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(8, 364);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.TabIndex = 7;
			this.linkLabel2.Text = "Online rádiók listája";
			this.linkLabel2.TabStop = true;
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked_1);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(400, 284);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(80, 40);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Image = global::WindowsApplication1.Properties.Resources.bank;
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click_1);
			// 
			// updateChecker
			// 
			this.updateChecker.Location = new System.Drawing.Point(8, 390);
			this.updateChecker.Name = "updateChecker";
			this.updateChecker.Size = new System.Drawing.Size(150, 24);
			this.updateChecker.TabIndex = 9;
			this.updateChecker.Text = "Frissítés keresése";
			this.updateChecker.Click += new System.EventHandler(this.updateChecker_Click);
			// 
			// automaticUpdateCheckBox
			// 
			this.automaticUpdateCheckBox.AutoSize = true;
			this.automaticUpdateCheckBox.Location = new System.Drawing.Point(170, 394);
			this.automaticUpdateCheckBox.Name = "automaticUpdateCheckBox";
			this.automaticUpdateCheckBox.TabIndex = 10;
			this.automaticUpdateCheckBox.Text = "Frissítések automatikus keresése";
			this.automaticUpdateCheckBox.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox6);
			this.tabPage3.Controls.Add(this.checkBox11);
			this.tabPage3.Controls.Add(this.pictureBox3);
			this.tabPage3.Controls.Add(this.label22);
			this.tabPage3.Controls.Add(this.recThreshold);
			this.tabPage3.Controls.Add(this.useHotkeysCheckBox);
			this.tabPage3.Controls.Add(this.currentTVWindowShowIconsCheckBox);
			this.tabPage3.Controls.Add(this.runAtStartupCheckBox);
			this.tabPage3.Controls.Add(this.label16);
			this.tabPage3.Controls.Add(this.comboBox2);
			this.tabPage3.Controls.Add(this.browserSupportBtn);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(498, 422);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Általános";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.AutoScroll = true;
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.groupBox3);
			this.tabPage6.Controls.Add(this.checkBox10);
			this.tabPage6.Controls.Add(this.pictureBox7);
			this.tabPage6.Controls.Add(this.kryptonButton7);
			this.tabPage6.Controls.Add(this.checkBox13);
			this.tabPage6.Controls.Add(this.groupBox4);
			this.tabPage6.Controls.Add(this.groupBox5);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(498, 422);
			this.tabPage6.TabIndex = 1;
			this.tabPage6.Text = "Emlékeztetők";
			this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage6.AutoScroll = true;
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.label20);
			this.tabPage5.Controls.Add(this.dataGridView1);
			this.tabPage5.Controls.Add(this.label21);
			this.tabPage5.Controls.Add(this.pictureBox6);
			this.tabPage5.Controls.Add(this.channelsList);
			this.tabPage5.Controls.Add(this.addChannelToGroup);
			this.tabPage5.Controls.Add(this.removeChannelFromGroup);
			this.tabPage5.Controls.Add(this.moveWhichHasNumber);
			this.tabPage5.Controls.Add(this.channelGroupResultList);
			this.tabPage5.Controls.Add(this.moveUpInGroup);
			this.tabPage5.Controls.Add(this.moveDownInGroup);
			this.tabPage5.Controls.Add(this.channelGroupsList);
			this.tabPage5.Controls.Add(this.newGroupEdit);
			this.tabPage5.Controls.Add(this.removeGroup);
			this.tabPage5.Controls.Add(this.importGroupsFromOlder);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(498, 422);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Csatornák";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.AutoScroll = true;
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.comboBox1);
			this.tabPage1.Controls.Add(this.button3);
			this.tabPage1.Controls.Add(this.button4);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.textBox2);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.textBox3);
			this.tabPage1.Controls.Add(this.button5);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.textBox4);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.textBox5);
			this.tabPage1.Controls.Add(this.alternateChannelChange);
			this.tabPage1.Controls.Add(this.pictureBox4);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.button6);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(498, 422);
			this.tabPage1.TabIndex = 3;
			this.tabPage1.Text = "TV program";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.AutoScroll = true;
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label19);
			this.tabPage4.Controls.Add(this.textBox13);
			this.tabPage4.Controls.Add(this.button8);
			this.tabPage4.Controls.Add(this.listView1);
			this.tabPage4.Controls.Add(this.button7);
			this.tabPage4.Controls.Add(this.button9);
			this.tabPage4.Controls.Add(this.button10);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(498, 422);
			this.tabPage4.TabIndex = 4;
			this.tabPage4.Text = "Ütemezett felvételek";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.AutoScroll = true;
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.textBox11);
			this.tabPage2.Controls.Add(this.linkLabel1);
			this.tabPage2.Controls.Add(this.linkLabel3);
			this.tabPage2.Controls.Add(this.linkLabel4);
			this.tabPage2.Controls.Add(this.linkLabel5);
			this.tabPage2.Controls.Add(this.linkLabel2);
			this.tabPage2.Controls.Add(this.pictureBox2);
			this.tabPage2.Controls.Add(this.updateChecker);
			this.tabPage2.Controls.Add(this.automaticUpdateCheckBox);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(498, 422);
			this.tabPage2.TabIndex = 5;
			this.tabPage2.Text = "Névjegy";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.AutoScroll = true;
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// windowFinder
			// 
			this.windowFinder.Interval = 100;
			this.windowFinder.Tick += new System.EventHandler(this.windowFinder_Tick);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Programok (*.exe)|*.exe|Minden fájl (*.*)|*.*";
			// 
			// aboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelForSettings;
			this.ClientSize = new System.Drawing.Size(660, 540);
			this.Controls.Add(this.headerLinkPic);
			this.Controls.Add(this.headerLinkLabel);
			this.Controls.Add(this.kryptonButton2);
			this.Controls.Add(this.kryptonButton6);
			this.Controls.Add(this.kryptonButton1);
			this.Controls.Add(this.kryptonButton3);
			this.Controls.Add(this.kryptonButton4);
			this.Controls.Add(this.kryptonButton5);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.okForSettings);
			this.Controls.Add(this.cancelForSettings);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button11);
			this.Controls.Add(this.button12);
			this.Controls.Add(this.button13);
			this.Controls.Add(this.button14);
			this.Controls.Add(this.button15);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "aboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "zzEPG beállítások";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.aboutForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.headerLinkPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.watermarkNextFavoriteCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.watermarkTickerChange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.advancedHidingPanel.ResumeLayout(false);
			this.advancedHidingPanel.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox headerLinkPic;
		private System.Windows.Forms.Label headerLinkLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton2;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton6;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton3;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton4;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton5;
		private System.Windows.Forms.TabControl tabControl1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okForSettings;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelForSettings;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button3;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox3;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.CheckBox alternateChannelChange;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel advancedHidingPanel;
		private System.Windows.Forms.LinkLabel showAdvancedOptions;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox9;
		private ComponentFactory.Krypton.Toolkit.KryptonButton finderRemoteStart;
		private ComponentFactory.Krypton.Toolkit.KryptonButton finderRemoteSTOP;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBox6;
		private ComponentFactory.Krypton.Toolkit.KryptonButton finderMoveToSTART;
		private ComponentFactory.Krypton.Toolkit.KryptonButton finderMoveToSTOP;
		private ComponentFactory.Krypton.Toolkit.KryptonButton windowLoggerButton;
		private System.Windows.Forms.LinkLabel linkLabel6;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox setAfterRecordCombo;
		private System.Windows.Forms.CheckBox setAfterRecordTimeIntervalUsed;
		private System.Windows.Forms.DateTimePicker setAfterRecordDateTime1;
		private System.Windows.Forms.DateTimePicker setAfterRecordDateTime2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label23;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.Label label24;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox2;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.Label label25;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox4;
		private System.Windows.Forms.PictureBox pictureBox11;
		private ComponentFactory.Krypton.Toolkit.KryptonButton userNameApply;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.NumericUpDown recThreshold;
		private System.Windows.Forms.CheckBox useHotkeysCheckBox;
		private System.Windows.Forms.CheckBox currentTVWindowShowIconsCheckBox;
		private System.Windows.Forms.CheckBox runAtStartupCheckBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox comboBox2;
		private ComponentFactory.Krypton.Toolkit.KryptonButton browserSupportBtn;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBox13;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button8;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button7;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button9;
		private ComponentFactory.Krypton.Toolkit.KryptonButton button10;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn channelNameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn channelNumberColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn channelFavoriteColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn channelProgramWatcherColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn channelTVGuideColumn;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.PictureBox pictureBox6;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox channelsList;
		private ComponentFactory.Krypton.Toolkit.KryptonButton addChannelToGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonButton removeChannelFromGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonButton moveWhichHasNumber;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox channelGroupResultList;
		private ComponentFactory.Krypton.Toolkit.KryptonButton moveUpInGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonButton moveDownInGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox channelGroupsList;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox newGroupEdit;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny newGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonButton removeGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonButton importGroupsFromOlder;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.PictureBox pictureBox7;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton7;
		private System.Windows.Forms.CheckBox checkBox13;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.CheckBox checkBox14;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown watermarkNextFavoriteCount;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown watermarkTickerChange;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.LinkLabel linkLabel4;
		private System.Windows.Forms.LinkLabel linkLabel5;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private ComponentFactory.Krypton.Toolkit.KryptonButton updateChecker;
		private System.Windows.Forms.CheckBox automaticUpdateCheckBox;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Timer windowFinder;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
