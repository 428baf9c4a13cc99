using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Ablaknapló: amíg nyitva van, az egér alatti ablak nevét és osztályát írja egy listába,
	/// valahányszor másik ablak kerül az egér alá. Ebből ki lehet másolni a TV program ablakának
	/// azonosítóit a beállításokhoz (aboutForm, TV program oldal).
	/// </summary>
	public class windowLogger : Form
	{
		private System.ComponentModel.IContainer components = null;
		private TextBox logTextBox;
		private Timer logTimer;
		private IntPtr lastWindowHandle = IntPtr.Zero;

		public windowLogger()
		{
			InitializeComponent();
			logTimer.Start();
		}

		private void logTimer_Tick(object sender, EventArgs e)
		{
			Win32.POINT p;
			p.X = Control.MousePosition.X;
			p.Y = Control.MousePosition.Y;

			IntPtr windowHandle = Win32.WindowFromPoint(p);
			if (windowHandle == lastWindowHandle)
				return;
			lastWindowHandle = windowHandle;

			int windowTextLength = Win32.GetWindowTextLength(windowHandle);
			StringBuilder windowText = new StringBuilder(windowTextLength + 1);
			Win32.GetWindowText(windowHandle, windowText, windowText.Capacity);

			StringBuilder windowClassName = new StringBuilder(100);
			Win32.GetClassName(windowHandle, windowClassName, windowClassName.Capacity);

			logTextBox.AppendText(DateTime.Now.ToLongTimeString() + "  Ablak neve: \"" + windowText.ToString() + "\"  Osztály: \"" + windowClassName.ToString() + "\"" + Environment.NewLine);
		}

		private void windowLogger_FormClosing(object sender, FormClosingEventArgs e)
		{
			logTimer.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.logTextBox = new System.Windows.Forms.TextBox();
			this.logTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// logTextBox
			// 
			this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ReadOnly = true;
			this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.logTextBox.WordWrap = false;
			// 
			// logTimer
			// 
			this.logTimer.Interval = 200;
			this.logTimer.Tick += new System.EventHandler(this.logTimer_Tick);
			// 
			// windowLogger
			// 
			this.ClientSize = new System.Drawing.Size(560, 300);
			this.Controls.Add(this.logTextBox);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Name = "windowLogger";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ablaknapló - vidd az egeret a TV program ablaka fölé";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.windowLogger_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
