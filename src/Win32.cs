/*
 * Declares the user32 calls, message codes and flags that other classes use to find, show and type
 * into windows, plus two small helpers. Some declarations take window handles as int and others as
 * IntPtr, so ShowWindow comes in two overloads over one private native entry. The IntPtr overload
 * first checks whether the handle belongs to one of this program's own controls. GetIdleTime fills
 * a LASTINPUTINFO whose size field must be set before the call, and compares its time with the
 * process's tick count.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// The Windows desktop API calls the program uses: window look-ups, focus, hot keys, key
    /// sending and the user's idle time.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// TVProgram posts these with a digit's character code as wParam and 0 as lParam when
        /// alternate channel changing is set.
        /// </summary>
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Posted by stopRecording to ask the viewer's window to close when the viewer is to quit.
        /// </summary>
        public const int WM_CLOSE = 0x0010;
        /// <summary>
        /// PressKey releases the main key and then the held modifiers with this flag, in the
        /// reverse of the order they were pressed.
        /// </summary>
        public const uint KEYEVENTF_KEYUP = 0x0002;

        /// <summary>
        /// These are the nCmdShow codes; ShowMaximized and Maximize share 3. TVProgram uses Restore
        /// (9) to bring a minimized viewer window back before focusing it.
        /// </summary>
        public enum WindowShowStyle : uint
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Maximize = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Two uints laid out in order, so Marshal.SizeOf gives 8 for cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        /// <summary>
        /// The handle comes back as int, 0 when no window matches; TVProgram passes null for a name
        /// it has no value for.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);

        [DllImport("user32.dll")]
        public static extern int GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindowNative(IntPtr hWnd, WindowShowStyle nCmdShow);

        public static bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow)
        {
            // Off Windows the desktop API stand-in cannot reach this program's own windows, so
            // those are shown or hidden through their control.
            Control ownWindow = Control.FromHandle(hWnd);
            // Control.FromHandle gives null for windows of other programs, so those always go to
            // the native call.
            if (ownWindow != null && Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Every style but Hide makes the control visible, so Minimize or Restore both just
                // show it.
                ownWindow.Visible = nCmdShow != WindowShowStyle.Hide;
                return true;
            }
            return ShowWindowNative(hWnd, nCmdShow);
        }

        /// <summary>
        /// No own-control check here: the int handles come from FindWindow on the viewer's windows.
        /// </summary>
        public static bool ShowWindow(int hWnd, WindowShowStyle nCmdShow)
        {
            return ShowWindowNative((IntPtr)hWnd, nCmdShow);
        }

        [DllImport("user32.dll")]
        public static extern bool IsIconic(int hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>
        /// The low byte is the virtual key and the high byte the shift state (Shift 1, Ctrl 2, Alt
        /// 4), the same bits PressKey reads; -1 means the character has no key in the current
        /// layout.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short VkKeyScan(char ch);

        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr hwnd, uint dwTime, uint dwFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(POINT Point);

        [DllImport("user32.dll")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("user32.dll")]
        private static extern bool MessageBeep(uint uType);

        /// <summary>
        /// Milliseconds since the user's last keyboard or mouse input.
        /// </summary>
        public static uint GetIdleTime()
        {
            LASTINPUTINFO lastInput = new LASTINPUTINFO();
            lastInput.cbSize = (uint)Marshal.SizeOf(lastInput);
            // A failed call reports 0, as if the user had just given input.
            if (!GetLastInputInfo(ref lastInput)) return 0;
            // Both values are 32-bit millisecond counts, so casting TickCount to uint keeps the
            // two comparable.
            uint now = (uint)Environment.TickCount;
            // The input time can be a tick ahead of our own reading; that counts as no idle time.
            if (lastInput.dwTime > now) return 0;
            // For example, now 50000 and last input at 47000 gives 3000 ms idle.
            return now - lastInput.dwTime;
        }

        /// <summary>
        /// The default system sound.
        /// </summary>
        public static void BeepMe()
        {
            MessageBeep(0);
        }
    }
}
