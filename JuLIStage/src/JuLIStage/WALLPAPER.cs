/*
 * Installs the embedded desk_background image as the Windows desktop wallpaper through
 * SystemParametersInfo and the Control Panel\Desktop registry values, and reads back the current
 * wallpaper path.
 */
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// 윈도우 배경화면 관련 클래스
    /// </summary>
    public sealed class WALLPAPER
    {
        private WALLPAPER() { }

        // wallpaper styles
        public enum Style : int
        {
            Tiled,
            Centered,
            Stretched
        };

        const int SPI_SETDESKWALLPAPER = 20;
        const int SPIF_UPDATEINIFILE = 0x01;
        const int SPIF_SENDWININICHANGE = 0x02;

        const int SPI_GETDESKWALLPAPER = 0x0073;
        const int MAX_PATH = 260;

     
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);


       

        public static void Set(string savePath, Style style)
        {
            // The resource is written to savePath before the comparison below, so the file is
            // replaced even when the wallpaper already points to this path.
            JuLIStage.Properties.Resources.desk_background.Save(savePath, ImageFormat.Jpeg);

         

            // SystemParametersInfo fills a preallocated MAX_PATH buffer of nulls, and the path
            // ends at the first null.
            string thisWallpaper = new string('\0', MAX_PATH);
            SystemParametersInfo(SPI_GETDESKWALLPAPER, thisWallpaper.Length, thisWallpaper, 0);
            thisWallpaper = thisWallpaper.Substring(0, thisWallpaper.IndexOf('\0'));

            if (savePath.Equals(thisWallpaper)) return;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);

            if (style == Style.Stretched)
            {
                key.SetValue("WallpaperStyle", 2.ToString());
                key.SetValue("TileWallpaper", 0.ToString());
            }

            if (style == Style.Centered)
            {
                key.SetValue("WallpaperStyle", 1.ToString());
                key.SetValue("TileWallpaper", 0.ToString());
            }

            if (style == Style.Tiled)
            {
                key.SetValue("WallpaperStyle", 1.ToString());
                key.SetValue("TileWallpaper", 1.ToString());
            }

            // 3 is SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE: the setting is saved to the user
            // profile and other windows are told that it changed.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, savePath, 3);
        }


        /// <summary>
        /// Returns the current wallpaper path using the same null-terminated buffer read as Set.
        /// </summary>
        public static string Get()
        {
            string thisWallpaper = new string('\0', MAX_PATH);
            SystemParametersInfo(SPI_GETDESKWALLPAPER, thisWallpaper.Length, thisWallpaper, 0);
            return thisWallpaper.Substring(0, thisWallpaper.IndexOf('\0'));
        }
    }

}
