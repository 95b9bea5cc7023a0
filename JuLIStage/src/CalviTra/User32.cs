/*
 * Declares User32 functions to get the desktop window, a window's device context and its screen
 * rectangle; a DC obtained from GetWindowDC is returned with ReleaseDC.
 */
using System;
using System.Runtime.InteropServices;

namespace JuLIStage
{
    public class User32
    {
        /// <summary>
        /// Fields follow the Win32 RECT order of left, top, right, bottom, which the ref
        /// marshalling in GetWindowRect relies on.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        #region Dll import
        
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowRect(
            IntPtr hWnd,  //Window Handle
            ref RECT rect //Rectangle Structure
            );
        #endregion
    }
    
}
