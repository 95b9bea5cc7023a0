/*
 * Declares GDI32 functions for memory device contexts and compatible bitmaps, and BitBlt for
 * copying pixel blocks between device contexts; handles these functions create are released with
 * DeleteDC and DeleteObject.
 */
using System;
using System.Runtime.InteropServices;

namespace JuLIStage
{
    public class GDI32
    {
        public const int SRCCOPY = 0x00CC0020; // BitBlt dwRop parameter

        #region Dll import
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hObject,
            int nXDest, int nYDest,
            int nWidth, int nHeight,
            IntPtr hObjectSource,
            int nXSrc, int nYSrc,
            int dwRop);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns the object previously selected into the DC, which can be selected back before
        /// the DC is deleted.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        #endregion
    }
    
}
