// Stands in for the modem-control lines (DTR, RTS) that a pseudo-terminal does not have.
// Mono's SerialPort.Open sets DTR and RTS through MonoPosixHelper's set_signal; on a pty its
// TIOCMGET ioctl fails with ENOTTY and Open throws. Apply() maps set_signal, for this process only,
// to libc's isatty (1 on a terminal, never -1, no effect); every other MonoPosixHelper call keeps
// its library. A process started with `mono` gets the same from the MONO_CONFIG file start.sh writes.
using System;
using System.Runtime.InteropServices;

namespace SerialDevice
{
    public static class PtyModemLines
    {
        // The function entry first, then the library entry again, so that the library entry is
        // the one Mono finds first for MonoPosixHelper's other functions.
        public const string Config =
            "<dllmap dll=\"MonoPosixHelper\"><dllentry dll=\"libc.so.6\" name=\"set_signal\" target=\"isatty\"/></dllmap>" +
            "<dllmap dll=\"MonoPosixHelper\" target=\"$mono_libdir/libMonoPosixHelper.so\" os=\"!windows\"/>";

        static bool applied;

        [DllImport("__Internal")]
        static extern void mono_config_parse_memory(string buffer);

        public static void Apply()
        {
            if (applied || Type.GetType("Mono.Runtime") == null || Environment.OSVersion.Platform != PlatformID.Unix)
                return;
            mono_config_parse_memory("<configuration>" + Config + "</configuration>");
            applied = true;
        }
    }
}
