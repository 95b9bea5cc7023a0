// Loads OpenCvSharp4's native library libOpenCvSharpExtern.so (linux-x64 only) before OpenCvSharp4 first calls it
// (every class of this stand-in that calls OpenCvSharp4 first calls Load from its static constructor).
// It is looked for beside the program (AppDomain base folder) and beside this assembly's original file, so a
// host that runs shadow copies (the xunit console) finds it too; Mono's own lookup then finds it already loaded.
// The library carries its own libjpeg/libpng/zlib with unversioned symbols: it is loaded with RTLD_DEEPBIND so
// that it binds to its own copies, after System.Drawing's libgdiplus, so that libgdiplus keeps binding to the
// system's libjpeg (else reading a JPEG through System.Drawing fails with "Wrong JPEG library version").
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace OpenCvSharp
{
    internal static class Native
    {
        const int RTLD_NOW = 2, RTLD_DEEPBIND = 8;
        const string FileName = "libOpenCvSharpExtern.so";
        static bool loaded;

        [DllImport("libgtk-x11-2.0.so.0")]
        static extern bool gtk_init_check(IntPtr argc, IntPtr argv);

        [DllImport("libX11.so.6")]
        static extern IntPtr XSetErrorHandler(IntPtr handler);

        [DllImport("libdl.so.2")]
        static extern IntPtr dlopen(string fileName, int flags);

        /// <summary>A path handed to the native library: the program joins its paths with '\', which MONO_IOMAP
        /// maps for managed file calls only.</summary>
        internal static string PathOf(string fileName) =>
            Environment.OSVersion.Platform == PlatformID.Unix ? fileName.Replace('\\', '/') : fileName;

        internal static void Load()
        {
            lock (typeof(Native))
            {
                if (loaded || Environment.OSVersion.Platform != PlatformID.Unix) return;
                loaded = true;
                using (new Bitmap(1, 1)) { }
                // The library starts GTK+ 3; Mono's Windows Forms starts GTK+ 2 (desktop colours), which aborts once GTK+ 3
                // runs in the process (the other order works): GTK+ 2 is started first, as Windows Forms starts it.
                // GTK+ 2 puts in its own X error handler, which ends the process on any X error: Windows Forms' is put back.
                try { IntPtr previous = XSetErrorHandler(IntPtr.Zero); gtk_init_check(IntPtr.Zero, IntPtr.Zero); XSetErrorHandler(previous); } catch (DllNotFoundException) { }
                foreach (string dir in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(new Uri(typeof(Native).Assembly.CodeBase).LocalPath) })
                {
                    string path = Path.Combine(dir ?? "", FileName);
                    if (File.Exists(path) && dlopen(path, RTLD_NOW | RTLD_DEEPBIND) != IntPtr.Zero) return;
                }
            }
        }
    }
}
