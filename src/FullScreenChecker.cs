/*
 * Decides whether the current foreground window covers the whole monitor it sits on, and returns
 * that window's handle as an int, or 0 when there is no such window. It reads the foreground,
 * desktop and shell handles, rules out the last two, then compares the window's outer rectangle
 * with the bounds of its screen.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public class FullScreenChecker
    {

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();
        [DllImport("user32.dll")]
        private static extern IntPtr GetShellWindow();
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowRect(IntPtr hwnd, out RECT rc);



        /// <summary>
        /// Returns 0 when there is no foreground window, when it is the desktop or shell window, or
        /// when it is smaller than its screen in either dimension.
        /// </summary>
        public static int FullScreenAppRunning()
        {
            IntPtr desktop = GetDesktopWindow();
            IntPtr shell = GetShellWindow();
            RECT appBounds;
            Rectangle screenBounds;
            IntPtr hWnd;
            int hWndRet = 0;

            hWnd = GetForegroundWindow();
            if (!hWnd.Equals(IntPtr.Zero)) {
                if (!hWnd.Equals(desktop) && !hWnd.Equals(shell)) {
                    GetWindowRect(hWnd, out appBounds);
                    // Screen.FromHandle picks the monitor holding the largest part of the window,
                    // so on multi-monitor setups the size check is against that monitor alone.
                    screenBounds = Screen.FromHandle(hWnd).Bounds;
                    // Uses >= so windows larger than the screen also count; for example a
                    // 1936×1096 rectangle on a 1920×1080 screen qualifies.
                    if ((appBounds.bottom - appBounds.top) >= screenBounds.Height && (appBounds.right - appBounds.left) >= screenBounds.Width) {
                        hWndRet = hWnd.ToInt32();
                    }
                }
            }

            return hWndRet;
        }
    }
}
