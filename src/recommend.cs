/*
 * Hosts two embedded web browsers: one shows a submission page and the other a ranking list, both
 * loaded only once the window is shown. When the submission page finishes loading, its body text
 * is checked for a success phrase or a duplicate-name phrase, and the window reacts to each. Every
 * loaded page has its links retargeted to open in a new window. Closing the window clears a static
 * flag on zzEPGMainForm.
 */
#pragma warning disable 1591

namespace WindowsApplication1
{
	public class recommend : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The about:blank addresses are set after InitializeComponent replaces the designer's
		/// empty relative Url, so both browsers hold a blank document until the Shown handler
		/// navigates them.
		/// </summary>
		public recommend()
		{
			InitializeComponent();
			if (Program.useCFStyle)
				this.AllowFormChrome = true;
			recommendForm.Url = new System.Uri("about:blank");
			recommendList.Url = new System.Uri("about:blank");
		}

		private void Document_MouseOver(object sender, System.Windows.Forms.HtmlElementEventArgs e)
		{
			// Shows the href of the element the pointer moves onto, so a hovered list entry's
			// target can be read in the label under the list.
			hoveredRecommended.Text = e.ToElement.GetAttribute("href");
		}

		private void recommend_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The flag is static and belongs to the main form, so clearing it is this window's
			// only report that it has closed.
			zzEPGMainForm.recommenderWindowExists = false;
		}

		private void recommendList_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			// The MouseOver handler binds to each document the list loads.
			recommendList.Document.MouseOver += new System.Windows.Forms.HtmlElementEventHandler(Document_MouseOver);
			// A target of _blank makes a clicked link open in a new window instead of inside the
			// small embedded browser.
			foreach (System.Windows.Forms.HtmlElement link in recommendList.Document.Links)
			{
				link.SetAttribute("target", "_blank");
			}
		}

		private void recommend_Shown(object sender, System.EventArgs e)
		{
			// Both requests start together, and each page finishes into its own DocumentCompleted
			// handler.
			recommendForm.Navigate("http://epg-support.example/zzepg/form.php");
			recommendList.Navigate("http://epg-support.example/zzepg/topstat.php");
		}

		private void recommendForm_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			// The form page's own links open in a new window too.
			foreach (System.Windows.Forms.HtmlElement link in recommendForm.Document.Links)
			{
				link.SetAttribute("target", "_blank");
			}
			// On the success phrase, the list is reloaded past the cache so it reflects the new
			// entry, and the copy button hidden by the designer is revealed.
			if (recommendForm.Document.Body.InnerText.Contains("Felírtunk az adatbázisba"))
			{
				recommendList.Refresh(System.Windows.Forms.WebBrowserRefreshOption.Completely);
				copyToClipboard.Visible = true;
			}
			else if (recommendForm.Document.Body.InnerText.Contains("Már van ilyen név"))
			{
				// On the duplicate-name reply, the form page is reloaded fresh before the warning
				// asks for another name.
				recommendForm.Navigate("http://epg-support.example/zzepg/form.php");
				System.Windows.Forms.MessageBox.Show("Már van ilyen nevű versenyzőnk, kérlek válassz másik nevet!");
			}
		}

		private void copyToClipboard_Click(object sender, System.EventArgs e)
		{
			foreach (System.Windows.Forms.HtmlElement link in recommendForm.Document.Links)
			{
				// Each pass replaces the clipboard contents, so afterwards it holds only the last
				// link's inner HTML; with no links the clipboard is left unchanged.
				System.Windows.Forms.Clipboard.SetDataObject(link.InnerHtml);
			}
		}

		private void PayPalButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the page through the shell's default handler, and any exception is shown
				// in a message box instead of propagating.
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
				{
					FileName = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=YOUR_PAYPAL_BUTTON_ID&lc=HU&item_name=zzEPG%20%28Minta%20Janos%29&item_number=zzEPG&currency_code=HUF&bn=PP%2dDonationsBF%3abtn_donate_SM%2egif%3aNonHosted"
				});
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
	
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
            System.ComponentModel.ComponentResourceManager recommend_resources = new System.ComponentModel.ComponentResourceManager(typeof(recommend));
            this.recommendForm = new System.Windows.Forms.WebBrowser();
            this.recommendList = new System.Windows.Forms.WebBrowser();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.hoveredRecommended = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.copyToClipboard = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.headerTopicBack = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.headerTopicLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2.Panel)).BeginInit();
            this.kryptonGroup2.Panel.SuspendLayout();
            this.kryptonGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerTopicBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTopicBack.Panel)).BeginInit();
            this.headerTopicBack.Panel.SuspendLayout();
            this.headerTopicBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // recommendForm
            // 
            this.recommendForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recommendForm.Location = new System.Drawing.Point(0, 0);
            this.recommendForm.MinimumSize = new System.Drawing.Size(20, 20);
            this.recommendForm.Name = "recommendForm";
            this.recommendForm.ScrollBarsEnabled = false;
            this.recommendForm.Size = new System.Drawing.Size(292, 114);
            this.recommendForm.TabIndex = 0;
            this.recommendForm.Url = new System.Uri("", System.UriKind.Relative);
            this.recommendForm.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.recommendForm_DocumentCompleted);
            // 
            // recommendList
            // 
            this.recommendList.Location = new System.Drawing.Point(8, 39);
            this.recommendList.MinimumSize = new System.Drawing.Size(20, 20);
            this.recommendList.Name = "recommendList";
            this.recommendList.Size = new System.Drawing.Size(215, 224);
            this.recommendList.TabIndex = 1;
            this.recommendList.Url = new System.Uri("", System.UriKind.Relative);
            this.recommendList.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.recommendList_DocumentCompleted);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.AutoSize = false;
            this.kryptonLabel1.Location = new System.Drawing.Point(-3, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(232, 30);
            this.kryptonLabel1.StateCommon.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonLabel1.StateCommon.ShortText.MultiLineH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel1.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Text = "A zzEPG Támogatóinak Toplistája:";
            this.kryptonLabel1.Values.ExtraText = "";
            this.kryptonLabel1.Values.Image = global::WindowsApplication1.Properties.Resources.trophy;
            this.kryptonLabel1.Values.Text = "A zzEPG Támogatóinak Toplistája:";
            // 
            // hoveredRecommended
            // 
            this.hoveredRecommended.AutoSize = false;
            this.hoveredRecommended.Location = new System.Drawing.Point(3, 276);
            this.hoveredRecommended.Name = "hoveredRecommended";
            this.hoveredRecommended.Size = new System.Drawing.Size(220, 15);
            this.hoveredRecommended.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.hoveredRecommended.TabIndex = 3;
            this.hoveredRecommended.Values.ExtraText = "";
            this.hoveredRecommended.Values.Image = null;
            this.hoveredRecommended.Values.Text = "";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(12, 81);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(270, 70);
            this.kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonLabel3.TabIndex = 5;
            this.kryptonLabel3.Text = recommend_resources.GetString("kryptonLabel3.Text");
            this.kryptonLabel3.Values.ExtraText = "";
            this.kryptonLabel3.Values.Image = null;
            this.kryptonLabel3.Values.Text = recommend_resources.GetString("kryptonLabel3.Values.Text");
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(12, 157);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(261, 30);
            this.kryptonLabel4.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonLabel4.TabIndex = 4;
            this.kryptonLabel4.Text = "Minél többen kattintanak az ajánlásodra, \r\nannál feljebb kerülsz a Toplistában!";
            this.kryptonLabel4.Values.ExtraText = "";
            this.kryptonLabel4.Values.Image = global::WindowsApplication1.Properties.Resources.users;
            this.kryptonLabel4.Values.Text = "Minél többen kattintanak az ajánlásodra, \r\nannál feljebb kerülsz a Toplistában!";
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Location = new System.Drawing.Point(316, 12);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.kryptonLabel1);
            this.kryptonGroup1.Panel.Controls.Add(this.recommendList);
            this.kryptonGroup1.Panel.Controls.Add(this.hoveredRecommended);
            this.kryptonGroup1.Size = new System.Drawing.Size(232, 301);
            this.kryptonGroup1.StateCommon.Border.Color1 = System.Drawing.Color.Orange;
            this.kryptonGroup1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kryptonGroup1.StateCommon.Border.Rounding = 5;
            this.kryptonGroup1.TabIndex = 6;
            // 
            // kryptonGroup2
            // 
            this.kryptonGroup2.Location = new System.Drawing.Point(12, 193);
            this.kryptonGroup2.Name = "kryptonGroup2";
            // 
            // kryptonGroup2.Panel
            // 
            this.kryptonGroup2.Panel.Controls.Add(this.recommendForm);
            this.kryptonGroup2.Size = new System.Drawing.Size(298, 120);
            this.kryptonGroup2.StateCommon.Border.Color1 = System.Drawing.Color.DarkGray;
            this.kryptonGroup2.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kryptonGroup2.StateCommon.Border.Rounding = 5;
            this.kryptonGroup2.TabIndex = 7;
            // 
            // copyToClipboard
            // 
            this.copyToClipboard.Location = new System.Drawing.Point(20, 281);
            this.copyToClipboard.Name = "copyToClipboard";
            this.copyToClipboard.Size = new System.Drawing.Size(284, 25);
            this.copyToClipboard.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.copyToClipboard.TabIndex = 8;
            this.copyToClipboard.Text = "A vágólapra vele!";
            this.copyToClipboard.Values.ExtraText = "";
            this.copyToClipboard.Values.Image = global::WindowsApplication1.Properties.Resources.f_clipboard_text;
            this.copyToClipboard.Values.ImageStates.ImageCheckedNormal = null;
            this.copyToClipboard.Values.ImageStates.ImageCheckedPressed = null;
            this.copyToClipboard.Values.ImageStates.ImageCheckedTracking = null;
            this.copyToClipboard.Values.Text = "A vágólapra vele!";
            this.copyToClipboard.Visible = false;
            this.copyToClipboard.Click += new System.EventHandler(this.copyToClipboard_Click);
            // 
            // headerTopicBack
            // 
            this.headerTopicBack.Location = new System.Drawing.Point(-6, -4);
            this.headerTopicBack.Name = "headerTopicBack";
            this.headerTopicBack.Panel.Size = new System.Drawing.Size(315, 72);
            this.headerTopicBack.Panel.Controls.Add(this.headerTopicLabel);
            this.headerTopicBack.Size = new System.Drawing.Size(316, 74);
            this.headerTopicBack.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.headerTopicBack.StateCommon.Border.Color1 = System.Drawing.Color.Gold;
            this.headerTopicBack.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.TopBottomRight;
            this.headerTopicBack.StateCommon.Border.Rounding = 5;
            this.headerTopicBack.TabIndex = 77;
            // 
            // headerTopicLabel
            // 
            this.headerTopicLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.headerTopicLabel.AutoSize = false;
            this.headerTopicLabel.Location = new System.Drawing.Point(21, 13);
            this.headerTopicLabel.Name = "headerTopicLabel";
            this.headerTopicLabel.Size = new System.Drawing.Size(282, 46);
            this.headerTopicLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(33)))), ((int)(((byte)(5)))));
            this.headerTopicLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.headerTopicLabel.TabIndex = 75;
            this.headerTopicLabel.Text = "Tetszik a program? Ajánld másoknak is,\r\nés törj az élre a Toplistában!";
            this.headerTopicLabel.Values.ExtraText = "";
            this.headerTopicLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_smiley_wink;
            this.headerTopicLabel.Values.Text = "Tetszik a program? Ajánld másoknak is,\r\nés törj az élre a Toplistában!";
            // 
            // recommend
            // 
            this.AllowFormChrome = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this.headerTopicBack);
            this.Controls.Add(this.copyToClipboard);
            this.Controls.Add(this.kryptonGroup2);
            this.Controls.Add(this.kryptonGroup1);
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.kryptonLabel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(recommend_resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "recommend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zzEPG Támogatás";
            this.Shown += new System.EventHandler(this.recommend_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.recommend_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2.Panel)).EndInit();
            this.kryptonGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).EndInit();
            this.kryptonGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerTopicBack.Panel)).EndInit();
            this.headerTopicBack.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerTopicBack)).EndInit();
            this.headerTopicBack.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private System.Windows.Forms.WebBrowser recommendForm;     
        private System.Windows.Forms.WebBrowser recommendList;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel hoveredRecommended;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton copyToClipboard;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup headerTopicBack;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel headerTopicLabel;	
	}
}
