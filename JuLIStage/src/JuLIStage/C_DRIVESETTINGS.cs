/*
 * Maps and unmaps a Windows network share to a drive letter through the WNet functions in mpr.dll.
 * MapNetworkDrive strips a trailing backslash, force-disconnects the letter if it already appears
 * among the logical drives, then adds the share as a disk resource and raises any nonzero result
 * as a Win32Exception. Callers pass the bare letter; each method appends ":" or ":\\" itself.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Runtime.InteropServices;

namespace JuLIStage
{
    public class C_DRIVESETTINGS
    {
        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(ref NETRESOURCE oNetworkResource, string sPassword, string sUserName, int iFlags);
        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string sLocalName, uint iFlags, int iForce);

        /// <summary>
        /// Marshalled by ref to WNetAddConnection2, so field order must follow the native
        /// NETRESOURCE layout; only type, local name and remote name are set, the rest stay zero or
        /// null.
        /// </summary>
        private struct NETRESOURCE
        {
            public ResourceScope oResourceScope;
            public ResourceType oResourceType;
            public ResourceDisplayType oDisplayType;
            public ResourceUsage oResourceUsage;
            public string sLocalName;
            public string sRemoteName;
            public string sComments;
            public string sProvider;
        }

        /// <summary>
        /// Values are the native WNet constants and must not be renumbered.
        /// </summary>
        private enum ResourceScope : int
        {
            RESOURCE_CONNECTED = 0x00000001,
            RESOURCE_GLOBALNET = 0x00000002,
            RESOURCE_REMEMBERED = 0x00000003,
            RESOURCE_RECENT = 0x00000004,
            RESOURCE_CONTEXT = 0x00000005
        }
        private enum ResourceType : int
        {
            RESOURCETYPE_ANY = 0x00000000,
            RESOURCETYPE_DISK = 0x00000001,
            RESOURCETYPE_PRINT = 0x00000002,
            RESOURCETYPE_RESERVED = 0x00000003,
        }
        private enum ResourceUsage : int
        {
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010,
        }
        private enum ResourceDisplayType : int
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,
            RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,
            RESOURCEDISPLAYTYPE_SERVER = 0x00000002,
            RESOURCEDISPLAYTYPE_SHARE = 0x00000003,
            RESOURCEDISPLAYTYPE_FILE = 0x00000004,
            RESOURCEDISPLAYTYPE_GROUP = 0x00000005,
            RESOURCEDISPLAYTYPE_NETWORK = 0x00000006,
            RESOURCEDISPLAYTYPE_ROOT = 0x00000007,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 0x00000008,
            RESOURCEDISPLAYTYPE_DIRECTORY = 0x00000009,
            RESOURCEDISPLAYTYPE_TREE = 0x0000000a,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000b,
        }

        /// <summary>
        /// An empty path makes Substring throw before any connection is attempted.
        /// </summary>
        public static void MapNetworkDrive(string sDriveLetter, string sNetworkPath)
        {
            //Remove any trailing '\' from the network path
            if (sNetworkPath.Substring(sNetworkPath.Length - 1, 1) == "\\")
                sNetworkPath = sNetworkPath.Substring(0, sNetworkPath.Length - 1);

            NETRESOURCE oNetworkResource = new NETRESOURCE();
            oNetworkResource.oResourceType = ResourceType.RESOURCETYPE_DISK;
            oNetworkResource.sLocalName = sDriveLetter + ":";
            oNetworkResource.sRemoteName = sNetworkPath;

            // Disconnecting first lets a letter already in use be remapped to the new path.
            if (IsDriveMapped(sDriveLetter))
                DisconnectNetworkDrive(sDriveLetter, true);

            // Null password and user name mean the current user's credentials. A nonzero returned
            // error code is raised as a Win32Exception.
            int iResult = WNetAddConnection2(ref oNetworkResource, null, null, 0);
            if (iResult != 0)
                throw new Win32Exception(iResult);
        }

        /// <summary>
        /// Returns the native result code (0 on success) instead of throwing; bForceDisconnect
        /// becomes the force argument 1 or 0.
        /// </summary>
        public static int DisconnectNetworkDrive(string sDriveLetter, bool bForceDisconnect)
        {
            if (bForceDisconnect)
                return WNetCancelConnection2(sDriveLetter + ":", 0, 1);
            else
                return WNetCancelConnection2(sDriveLetter + ":", 0, 0);
        }

        /// <summary>
        /// Compares against the "X:\\" strings from GetLogicalDrives; the match is exact and
        /// case-sensitive, and a local drive with that letter also counts.
        /// </summary>
        public static bool IsDriveMapped(string sDriveLetter)
        {
            string[] sDrives = Environment.GetLogicalDrives();

            for (int iTel = 0; iTel < sDrives.Length; iTel++)
                if (sDriveLetter + ":\\" == sDrives[iTel].ToString())
                    return true;
            return false;
        }
    }
}
