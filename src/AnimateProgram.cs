using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public class AnimateProgram
    {
        public IntPtr controlHandleToAnim = new IntPtr();
        public uint timeToAnimate = new uint();
        public uint paramsForAnimate = new uint();
        
        /// <summary>
        /// Set all three fields before calling.
        /// </summary>
        public void AnimateIn()
        {   
            Win32.AnimateWindow(controlHandleToAnim, timeToAnimate, paramsForAnimate);
        }

        public void AnimAsync()
        {
            // Posts AnimateIn to the thread that owns the window (AnimateWindow fails on any other),
            // so the caller returns before the animation ends.
            Control.FromHandle(controlHandleToAnim).BeginInvoke(new MethodInvoker(AnimateIn));
        }  
    }
}
