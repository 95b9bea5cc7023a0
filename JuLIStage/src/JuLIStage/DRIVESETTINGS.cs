/*
 * Maps a Windows drive letter to a network share through the mpr.dll networking API.
 * MapNetworkDrive trims a trailing backslash from the share path and fills a NETRESOURCE
 * describing a disk connection. If the letter already appears among the logical drives, it
 * disconnects that letter first. It then connects and turns any nonzero result into a
 * Win32Exception. DisconnectNetworkDrive and IsDriveMapped can also be called on their own.
 */
using System;
using System.Runtime.InteropServices;

namespace JuLIStage
{
    public class DRIVESETTINGS
    {

        #region Network Resource Structure

        /// <summary>
        /// Fields follow the order of the Win32 NETRESOURCE structure, which the marshaller depends
        /// on because the struct is passed by ref; unused members stay zero or null.
        /// </summary>
        private struct  NETRESOURCE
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



        #endregion

        #region Network Drive Routines



        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI and the runtime binds the ANSI form of
        /// each function.
        /// </summary>
        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(ref NETRESOURCE oNetworkResource, string sPassword, string sUserName, int iFlags);

        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string sLocalName, uint iFlags, int iForce);

        public static void MapNetworkDrive(string sDriveLetter, string sNetworkPath)
        {
            //Trim End

            if (sNetworkPath.Substring(sNetworkPath.Length - 1, 1) == "\\")
            {
                sNetworkPath = sNetworkPath.Substring(0, sNetworkPath.Length - 1);
            }

            NETRESOURCE oMyNetResource;
            oMyNetResource = new NETRESOURCE();
            oMyNetResource.oResourceType = ResourceType.RESOURCETYPE_DISK;
            oMyNetResource.sLocalName = sDriveLetter + ":";
            oMyNetResource.sRemoteName = sNetworkPath;

            //Check If Drive Alraedy Mappped
            if (IsDriveMapped(sDriveLetter))
            {
                // The return code of this forced disconnect is ignored, so a failure shows up only
                // through the connect call below.
                DisconnectNetworkDrive(sDriveLetter, true);
            }

            //Make the Connection
            int iResult = WNetAddConnection2(ref oMyNetResource, null, null, 0);
            if (iResult != 0)
            {
                throw new System.ComponentModel.Win32Exception(iResult);
            }
        }

        public static int DisconnectNetworkDrive(string sDriveLetter, bool bForceDisconnect)
        {
            if (bForceDisconnect)
            {
                // The third argument is the force flag: 1 drops the connection even with open
                // files, while 0 makes the call fail in that case.
                return WNetCancelConnection2(sDriveLetter + ":", 0, 1);
            }
            else
            {
                return WNetCancelConnection2(sDriveLetter + ":", 0, 0);
            }

        }

        public static bool IsDriveMapped(string sDriveLetter)
        {
            string[] aDrives = System.Environment.GetLogicalDrives();
            for (int i = 0; i < aDrives.Length; i++)
            {
                // Matches entries of the form Z:\ with a case-sensitive compare, so a lower-case
                // letter never matches; any drive with that letter counts, local or network.
                if ((sDriveLetter + ":\\") == aDrives[i].ToString())
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Network Resource Enums

        /// <summary>
        /// Values mirror the Win32 RESOURCETYPE constants; only RESOURCETYPE_DISK is used.
        /// </summary>
        private enum ResourceType : int
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2,
            RESOURCETYPE_RESERVED = 3
        }

        private enum ResourceScope : int
        {
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET = 2,
            RESOURCE_REMEMBERED = 3,
            RESOURCE_RECENT = 4,
            RESOURCE_CONTEXT = 5
        }

        private enum ResourceUsage : int
        {
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010
        }

        private enum ResourceDisplayType : int
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0,
            RESOURCEDISPLAYTYPE_DOMAIN = 1,
            RESOURCEDISPLAYTYPE_SERVER = 2,
            RESOURCEDISPLAYTYPE_SHARE = 3,
            RESOURCEDISPLAYTYPE_FILE = 4,
            RESOURCEDISPLAYTYPE_GROUP = 5,
            RESOURCEDISPLAYTYPE_NETWORK = 6,
            RESOURCEDISPLAYTYPE_ROOT = 7,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 8,
            RESOURCEDISPLAYTYPE_DIRECTORY = 9,
            RESOURCEDISPLAYTYPE_TREE = 10,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 11
        }


        #endregion
    }
}
