using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// The user's TV viewer program: its settings (the profile section named after the viewer)
    /// and its control through the Win32 class: finding its window, bringing it forward, sending
    /// it a channel number or a shortcut, and following the recording it was told to make.
    /// </summary>
    public class TVProgram
    {
        public string tvProgramName = "";
        public string pathToTVProgram = "";
        public string ShortcutForRecording = "";
        public string ShortcutForStopRecording = "";
        public string TVProgramWindowName = "";
        public string TVProgramWindowClassName = "";
        public string TVProgramWindowNameForDock = "";
        public string TVProgramWindowClassNameForDock = "";
        public bool useAlternateChannelChanging = false;

        public bool linkedToTVProgram = false;
        public bool recActive = false;
        /// <summary>
        /// When the running recording is to be stopped; DateTime.MinValue if no end is set.
        /// </summary>
        public DateTime recEndsAt = DateTime.MinValue;

        private const int startWaitMilliseconds = 10000;

        public TVProgram()
        {
            tvProgramName = Program.profile.GetValue("TVProgram", "name", "");
            if (tvProgramName != "")
            {
                pathToTVProgram = Program.profile.GetValue(tvProgramName, "Path to program", "");
                ShortcutForRecording = Program.profile.GetValue(tvProgramName, "Shortcut for recording", "");
                ShortcutForStopRecording = Program.profile.GetValue(tvProgramName, "Shortcut for stop recording", "");
                TVProgramWindowName = Program.profile.GetValue(tvProgramName, "TV program window caption name (for channel change)", "");
                TVProgramWindowClassName = Program.profile.GetValue(tvProgramName, "TV program window class name (for channel change)", "");
                TVProgramWindowNameForDock = Program.profile.GetValue(tvProgramName, "TV program window caption name (for docking)", "");
                TVProgramWindowClassNameForDock = Program.profile.GetValue(tvProgramName, "TV program window class name (for docking)", "");
                useAlternateChannelChanging = Program.profile.GetValue(tvProgramName, "Alternate channel changing", false);
            }
        }

        private static int FindWindow(string className, string windowName)
        {
            if (className == "" && windowName == "") return 0;
            return Win32.FindWindow(className == "" ? null : className, windowName == "" ? null : windowName);
        }

        /// <summary>
        /// The viewer's window that takes the keys (the channel change names).
        /// </summary>
        private int FindTVProgramWindow()
        {
            return FindWindow(TVProgramWindowClassName, TVProgramWindowName);
        }

        /// <summary>
        /// The viewer's window the main window docks to; the channel change window if no dock
        /// names are set.
        /// </summary>
        private int FindDockWindow()
        {
            int hwnd = FindWindow(TVProgramWindowClassNameForDock, TVProgramWindowNameForDock);
            if (hwnd == 0) hwnd = FindTVProgramWindow();
            return hwnd;
        }

        /// <summary>
        /// Whether the viewer's window is there.
        /// </summary>
        public bool CheckTVProgramRunning()
        {
            return FindTVProgramWindow() != 0;
        }

        /// <summary>
        /// Finds the viewer's window, starting the viewer first if it does not run, and brings it
        /// forward. Returns whether the link was made.
        /// </summary>
        public bool LinkToTVProgram()
        {
            int hwnd = FindDockWindow();
            if (hwnd == 0 && pathToTVProgram != "")
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(pathToTVProgram);
                    startInfo.UseShellExecute = false;
                    startInfo.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(pathToTVProgram));
                    Process.Start(startInfo);
                }
                catch (Exception)
                {
                    return false;
                }

                // The viewer gets some seconds to open its window.
                Stopwatch waited = Stopwatch.StartNew();
                while (hwnd == 0 && waited.ElapsedMilliseconds < startWaitMilliseconds)
                {
                    Thread.Sleep(200);
                    Application.DoEvents();
                    hwnd = FindDockWindow();
                }
            }
            if (hwnd == 0) return false;

            if (Win32.IsIconic(hwnd)) Win32.ShowWindow(hwnd, Win32.WindowShowStyle.Restore);
            Win32.SetForegroundWindow(hwnd);
            linkedToTVProgram = true;
            return true;
        }

        /// <summary>
        /// Sends the channel's number (the number column of the channels table) to the viewer:
        /// typed into its window brought forward, or posted to the window as key messages when
        /// alternate channel changing is set.
        /// </summary>
        public void changeChannelToSelected(string channel)
        {
            if (channel == null || channel == "") return;
            int hwnd = FindTVProgramWindow();
            if (hwnd == 0) return;

            if (useAlternateChannelChanging)
            {
                foreach (char digit in channel)
                {
                    Win32.PostMessage(hwnd, Win32.WM_KEYDOWN, (int)digit, 0);
                    Win32.PostMessage(hwnd, Win32.WM_KEYUP, (int)digit, 0);
                }
            }
            else
            {
                Win32.SetForegroundWindow(hwnd);
                foreach (char digit in channel)
                {
                    PressKey(0, (byte)digit);
                }
            }
        }

        /// <summary>
        /// Starts the recording with the recording shortcut. Returns whether it was sent.
        /// </summary>
        public bool startRecording()
        {
            if (ShortcutForRecording == "") return false;
            int hwnd = FindTVProgramWindow();
            if (hwnd == 0) return false;

            if (!SendShortCutToTVProgram(hwnd, ShortcutForRecording)) return false;
            recActive = true;
            return true;
        }

        /// <summary>
        /// Stops the recording with the stop shortcut (the recording shortcut if no stop shortcut
        /// is set), and closes the viewer if asked. A viewer that is gone records no more.
        /// Returns whether the recording is stopped.
        /// </summary>
        public bool stopRecording(bool quitTVProgram)
        {
            int hwnd = FindTVProgramWindow();
            if (hwnd == 0)
            {
                recActive = false;
                return true;
            }

            string shortcut = ShortcutForStopRecording != "" ? ShortcutForStopRecording : ShortcutForRecording;
            if (shortcut == "" || !SendShortCutToTVProgram(hwnd, shortcut)) return false;
            recActive = false;

            if (quitTVProgram)
            {
                Win32.PostMessage(hwnd, Win32.WM_CLOSE, 0, 0);
                linkedToTVProgram = false;
            }
            return true;
        }

        /// <summary>
        /// Brings the window forward and types the keys, written as for SendKeys: + Shift, ^ Ctrl,
        /// % Alt before a key, {NAME} for a named key (e.g. {F5}, {ENTER}), ~ for Enter.
        /// Returns false if the keys cannot be read.
        /// </summary>
        public bool SendShortCutToTVProgram(int hwnd, string keys)
        {
            if (hwnd == 0 || keys == null || keys == "") return false;

            System.Collections.Generic.List<int[]> strokes = new System.Collections.Generic.List<int[]>();
            int modifiers = 0;
            int i = 0;
            while (i < keys.Length)
            {
                char c = keys[i];
                int vk;
                if (c == '+') { modifiers |= 1; i++; continue; }
                if (c == '^') { modifiers |= 2; i++; continue; }
                if (c == '%') { modifiers |= 4; i++; continue; }

                if (c == '{')
                {
                    if (i + 2 >= keys.Length) return false;
                    int end = keys.IndexOf('}', i + 2);
                    if (end < 0) return false;
                    string name = keys.Substring(i + 1, end - i - 1);
                    vk = NamedKey(name, ref modifiers);
                    i = end + 1;
                }
                else if (c == '~')
                {
                    vk = (int)Keys.Enter;
                    i++;
                }
                else
                {
                    vk = CharKey(c, ref modifiers);
                    i++;
                }
                if (vk <= 0) return false;

                strokes.Add(new int[] { modifiers, vk });
                modifiers = 0;
            }

            Win32.SetForegroundWindow(hwnd);
            foreach (int[] stroke in strokes)
            {
                PressKey(stroke[0], (byte)stroke[1]);
            }
            return true;
        }

        private static int NamedKey(string name, ref int modifiers)
        {
            if (name.Length == 1) return CharKey(name[0], ref modifiers);

            switch (name.ToUpperInvariant())
            {
                case "ENTER": return (int)Keys.Enter;
                case "ESC": return (int)Keys.Escape;
                case "BS":
                case "BKSP":
                case "BACKSPACE": return (int)Keys.Back;
                case "DEL": return (int)Keys.Delete;
                case "INS": return (int)Keys.Insert;
                case "PGUP": return (int)Keys.PageUp;
                case "PGDN": return (int)Keys.PageDown;
                case "BREAK": return (int)Keys.Cancel;
            }

            Keys key;
            if (Enum.TryParse<Keys>(name, true, out key) && (int)key > 0 && (int)key < 256) return (int)key;
            return 0;
        }

        private static int CharKey(char c, ref int modifiers)
        {
            if (c >= 'a' && c <= 'z') return (int)char.ToUpperInvariant(c);
            if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == ' ') return (int)c;

            short scan = Win32.VkKeyScan(c);
            if (scan == -1) return 0;
            modifiers |= (scan >> 8) & 7;
            return scan & 0xff;
        }

        /// <summary>
        /// One key press to the foreground window, with Shift (1), Ctrl (2) and Alt (4) held.
        /// </summary>
        private static void PressKey(int modifiers, byte vk)
        {
            if ((modifiers & 1) != 0) Win32.keybd_event((byte)Keys.ShiftKey, 0, 0, UIntPtr.Zero);
            if ((modifiers & 2) != 0) Win32.keybd_event((byte)Keys.ControlKey, 0, 0, UIntPtr.Zero);
            if ((modifiers & 4) != 0) Win32.keybd_event((byte)Keys.Menu, 0, 0, UIntPtr.Zero);

            Win32.keybd_event(vk, 0, 0, UIntPtr.Zero);
            Win32.keybd_event(vk, 0, Win32.KEYEVENTF_KEYUP, UIntPtr.Zero);

            if ((modifiers & 4) != 0) Win32.keybd_event((byte)Keys.Menu, 0, Win32.KEYEVENTF_KEYUP, UIntPtr.Zero);
            if ((modifiers & 2) != 0) Win32.keybd_event((byte)Keys.ControlKey, 0, Win32.KEYEVENTF_KEYUP, UIntPtr.Zero);
            if ((modifiers & 1) != 0) Win32.keybd_event((byte)Keys.ShiftKey, 0, Win32.KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
