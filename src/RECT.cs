using System.Runtime.InteropServices;

namespace WindowsApplication1
{
    /// <summary>
    /// A window's edges in screen coordinates, as the Windows API fills them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
