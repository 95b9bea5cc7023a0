/*
 * Wraps Windows interop for the UI: message and device-notification constants, AnimateWindow
 * flags, and P/Invoke imports from user32 and kernel32. Animate shows or hides a control with a
 * directional effect: it builds its flag word from effmap and dirmap and then flips the control's
 * Visible property. GetInstalledCodecList queries WMI for installed video codec files matching one
 * description and copies each match into a CodecFile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Management;

namespace Information
{
    public static class Win32
    {
        #region Constant value declare.

        public const int WM_MAXSIZE = 74;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        /// <summary>
        /// WM_DEVICECHANGE arrives with a wParam such as DBT_DEVNODES_CHANGED, DBT_DEVICEARRIVAL or
        /// DBT_DEVICEREMOVECOMPLETE; DBT_DEVTUP_VOLUME and DBT_DEVTYP_DEVICEINTERFACE identify the
        /// broadcast header type, and the DEVICE_NOTIFY values say which kind of handle is
        /// registered.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVNODES_CHANGED = 7;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int DEVICE_NOTIFY_SERVICE_HANDLE = 1;
        public const int DBT_DEVTUP_VOLUME = 0x00000002;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;

        /// <summary>
        /// Control animation method - Horizontal left to right.
        /// </summary>
        public const int AW_HOR_POSITIVE = 0x00000001;

        /// <summary>
        /// Control animation method - Horizontal right to left.
        /// </summary>
        public const int AW_HOR_NEGATIVE = 0x00000002;

        /// <summary>
        /// Control animation method - Vertical top to down.
        /// </summary>
        public const int AW_VER_POSITIVE = 0x00000004;

        /// <summary>
        /// Control animation method - Vertical down to top.
        /// </summary>
        public const int AW_VER_NEGATIVE = 0x00000008;

        /// <summary>
        /// Control animation method - center repand.
        /// </summary>
        public const int AW_CENTER = 0x00000010;
        /// <summary>
        /// AW_HIDE hides instead of shows, AW_ACTIVATE activates the window being shown, and
        /// AW_SLIDE, AW_BLEND and AW_CENTER replace the default roll effect.
        /// </summary>
        public const int AW_HIDE = 0x00010000;
        public const int AW_ACTIVATE = 0x00020000;
        public const int AW_SLIDE = 0x00040000;
        public const int AW_BLEND = 0x00080000;

        #endregion
        #region x64 API Import

        /// <summary>
        /// Get cursor position.
        /// </summary>
        /// <param name="lpPoint">Point struct.</param>
        /// <returns>True is succss.</returns>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out System.Drawing.Point lpPoint);

        /// <summary>
        /// Returns false if the animation could not run; Animate ignores that result.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr handle, int msec, int flags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A module from LoadLibrary stays loaded until FreeLibrary is called on its handle, and a
        /// pointer from GetProcAddress is only usable while the module is loaded.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Copies count bytes between unmanaged addresses with no bounds checks, so both blocks
        /// must be at least count bytes long.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CopyMemory", SetLastError = false)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern void CopyMemory(IntPtr dest, IntPtr src, uint count);
        #endregion

        /// <summary>
        /// dirmap is indexed by angle/45, and each entry ORs AW_HOR_* and AW_VER_* bits: index 0 is
        /// AW_HOR_POSITIVE, 2 is AW_VER_POSITIVE, and 1 is both. effmap is indexed by Effect: Roll
        /// adds no bit, while Slide, Center and Blend add AW_SLIDE, AW_CENTER and AW_BLEND.
        /// </summary>
        private static int[] dirmap = new int[]{0x01, 0x05, 0x04, 0x06, 0x02, 0x0a, 0x08, 0x09};
        private static int[] effmap = new int[]{0, 0x00040000, 0x00000010, 0x00080000};

        /// <summary>
        /// These values double as indexes into effmap, so their order must match that array.
        /// </summary>
        public enum Effect
        {

            Roll = 0,
            Slide = 1,
            Center = 2,
            Blend = 3
        }

        /// <summary>
        /// Control effect animation function.
        /// </summary>
        /// <param name="ctl">Parent control.</param>
        /// <param name="effect">Enum Effect method.</param>
        /// <param name="msec">Tiem.</param>
        /// <param name="angle">Control angle.</param>
        public static void Animate(Control ctl, Effect effect, int msec, int angle)
        {

			int flags = effmap[(int) effect];

            // Hiding reverses the direction: a visible control gets AW_HIDE and its angle turned
            // by 180, so angle 90 (index 2, top to bottom) becomes 270 (index 6, AW_VER_NEGATIVE).
            if (ctl.Visible) 
            {
                flags |= AW_HIDE;
                angle += 180;
            } else 
            {
                // Only a top-level control is activated when shown; Blend on a child control
                // throws ArgumentException before any call is made.
                if (ctl.TopLevelControl == ctl)
	                flags |= AW_ACTIVATE;
                else if (effect == Effect.Blend)
                    throw new ArgumentException();
            } 
            // The angle after the 180 adjustment must be non-negative, because % keeps the sign
            // and a negative index throws.
            flags |= dirmap[(angle % 360) / 45];
            // Failures from AnimateWindow or from creating the handle are swallowed, and Visible
            // is toggled below either way, so the property flips whether or not the animation ran.
            try
            {
                bool change = AnimateWindow(ctl.Handle, msec, flags);
            }
            catch
            { }
            ctl.Visible = !ctl.Visible;
        }

        public static List<CodecFile> GetInstalledCodecList()
        {
            // Enumerates Win32_CodecFile through WMI; the result is an empty list, not null, when
            // nothing matches.
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_CodecFile");
            ManagementObjectCollection queryCollection = query.Get();
            List<CodecFile> codecList = new List<CodecFile>();

            foreach (ManagementObject mo in queryCollection)
            {
                // Both filters are exact, case-sensitive comparisons: Group must be "Video" and
                // Description must equal the fixed codec name.
                if ((string)mo["Group"] != "Video") continue;

                if ((string)mo["Description"] == "Xvid MPEG-4 Video Codec")
                {
                    CodecFile file = new CodecFile();
                    // Nullable casts store WMI properties that come back null as null instead of
                    // throwing; a value boxed as another type would throw InvalidCastException.
                    file.AccessMask = (uint?)mo["AccessMask"];
                    file.Archive = (bool?)mo["Archive"];
                    file.Caption = (string)mo["Caption"];
                    file.Compressed = (bool?)mo["Compressed"];
                    file.CompressionMethod = (string)mo["CompressionMethod"];
                    file.CreationClassName = (string)mo["CreationClassName"];
                    file.CreationDate = (string)mo["CreationDate"];
                    file.CSCreationClassName = (string)mo["CSCreationClassName"];
                    file.CSName = (string)mo["CSName"];
                    file.Description = (string)mo["Description"];
                    file.Drive = (string)mo["Drive"];
                    file.EightDotThreeFileName = (string)mo["EightDotThreeFileName"];
                    file.Encrypted = (bool?)mo["Encrypted"];
                    file.EncryptionMethod = (string)mo["EncryptionMethod"];
                    file.Extension = (string)mo["Extension"];
                    file.FileName = (string)mo["FileName"];
                    file.FileSize = (ulong?)mo["FileSize"];
                    file.FileType = (string)mo["FileType"];
                    file.FSCreationClassName = (string)mo["FSCreationClassName"];
                    file.FSName = (string)mo["FSName"];
                    file.Group = (string)mo["Group"];
                    file.Hidden = (bool?)mo["Hidden"];
                    file.InstallDate = (string)mo["InstallDate"];
                    file.InUseCount = (ulong?)mo["InUseCount"];
                    file.LastAccessed = (string)mo["LastAccessed"];
                    file.LastModified = (string)mo["LastModified"];
                    file.Manufacturer = (string)mo["Manufacturer"];
                    file.Name = (string)mo["Name"];
                    file.Path = (string)mo["Path"];
                    file.Readable = (bool?)mo["Readable"];
                    file.Status = (string)mo["Status"];
                    file.System = (bool?)mo["System"];
                    file.Version = (string)mo["Version"];
                    file.Writeable = (bool?)mo["Writeable"];
                    codecList.Add(file);
                }


            }

            return codecList;
        }

        /// <summary>
        /// Field names mirror Win32_CodecFile properties; date fields keep WMI's datetime strings
        /// unparsed.
        /// </summary>
        public class CodecFile
        {
                public uint? AccessMask;
                public bool? Archive;
                 public string Caption;
                 public bool? Compressed;
                 public string CompressionMethod;
                 public string  CreationClassName;
                 public string CreationDate;
                 public string CSCreationClassName;
                 public string CSName;
                 public string Description;
                 public string Drive ;
                 public string EightDotThreeFileName;
                 public bool? Encrypted;
                 public string EncryptionMethod;
                 public string Extension;
                 public string FileName;
                 public ulong? FileSize;
                 public string FileType;
                 public string FSCreationClassName;
                 public string FSName;
                 public string Group;
                 public bool? Hidden;
                 public string InstallDate;
                 public ulong? InUseCount;
                 public string LastAccessed;
                 public string LastModified;
                 public string Manufacturer;
                 public string Name;
                 public string Path;
                 public bool? Readable;
                 public string Status;
                 public bool? System;
                 public string Version;
                 public bool? Writeable;
        }
    }


  

}
