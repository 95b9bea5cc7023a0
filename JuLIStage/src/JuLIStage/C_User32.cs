/*
 * Declares P/Invoke bindings into user32.dll for the desktop window, window device contexts and
 * window screen rectangles. The sequential layout of RECT matches the native field order.
 */
using System;
using System.Runtime.InteropServices;

namespace JuLIStage
{
     public class C_User32
     {

          [StructLayout(LayoutKind.Sequential)]
          public struct RECT
          {
               public int left;
               public int top;
               public int right;
               public int bottom;
          }

          [DllImport("user32.dll")]
          public static extern IntPtr GetDesktopWindow();

          [DllImport("user32.dll")]
          public static extern IntPtr GetWindowDC(IntPtr hWnd);

          /// <summary>
          /// Each DC obtained from GetWindowDC is to be released with this call.
          /// </summary>
          [DllImport("user32.dll")]
          public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

          [DllImport("user32.dll")]
          public static extern IntPtr GetWindowRect(IntPtr hWnd, ref RECT rect);
     }
}
