using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.Forms
{
    static class WinFormsDesktop
    {
        /// <summary>
        /// Mono's Windows Forms reads the desktop's colours through GTK 2 unless the session is
        /// KDE; the OpenCV runtime brings GTK 3, and the two in one process abort it. Set before
        /// any test loads either.
        /// </summary>
        [ModuleInitializer]
        internal static void Init() => Environment.SetEnvironmentVariable("DESKTOP_SESSION", "kde");
    }
}
