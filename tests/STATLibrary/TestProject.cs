/*
 * Builds the on-disk form of a time-lapse project for the tests. Make writes the project folder
 * and its PROJECTINFO.XML and returns the folder's full path. SaveImage puts one channel image for
 * a point and cycle under that path, and Plain makes uniform grey bitmaps to save there. Make has
 * to run first, since SaveImage writes into the folder it returns, and callers own and dispose the
 * bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Tests.STATLibrary
{
    /// <summary>
    /// A time-lapse project folder as the main program leaves it: PROJECTINFO.XML for a 96-well
    /// plate with points 1..points in well A01, PNG images and the given cycle count.
    /// </summary>
    public static class TestProject
    {
        public static string Make(string workSpace, string name, int points, int cycles, Size imageSize)
        {
            // FullName is the absolute path; it is written into the PATH element and also returned
            // to the caller.
            string path = Directory.CreateDirectory(Path.Combine(workSpace, name)).FullName;
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><PROJECTINFO>");
            xml.AppendFormat("<PROJECT><NAME>{0}</NAME><PATH>{1}</PATH><TIME>2026-01-01 00:00:00</TIME><IMAGEWIDTH>{2}</IMAGEWIDTH><IMAGEHEIGHT>{3}</IMAGEHEIGHT><IMAGEFORMAT>.PNG</IMAGEFORMAT></PROJECT>",
                name, path, imageSize.Width, imageSize.Height);
            xml.Append("<PLATE><VESSELTYPE>WELL96</VESSELTYPE></PLATE><MODEINFO><MODE>TIMELAPSEMODE</MODE></MODEINFO>");
            xml.Append("<STAGE><ZEROPOINT X=\"0\" Y=\"0\"/><SCALEX04 X=\"100\" Y=\"100\"/><SCALEX10 X=\"40\" Y=\"40\"/><SCALEX20 X=\"20\" Y=\"20\"/><LENS MAGNIFICATION=\"X10\"/></STAGE>");
            xml.Append("<WELLINFO X=\"12\" Y=\"8\">");
            // All 96 wells of the 8 x 12 plate are listed, but only A01 is marked used and carries
            // points. Row 0, column 0 gives "A01" and row 7, column 11 gives "H12".
            for (int row = 0; row < 8; row++)
                for (int col = 0; col < 12; col++)
                {
                    string well = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                    if (well != "A01") { xml.AppendFormat("<{0} USED=\"FALSE\" NUMBER=\"0\"/>", well); continue; }
                    xml.AppendFormat("<{0} USED=\"TRUE\" NUMBER=\"{1}\">", well, points);
                    // The X attribute is the point number followed by "00", so POINT2 sits at
                    // X="200", and MOVEINDEX repeats the point number.
                    for (int p = 1; p <= points; p++) xml.AppendFormat("<POINT{0} X=\"{0}00\" Y=\"0\" Z=\"0\" MOVEINDEX=\"{0}\"/>", p);
                    xml.AppendFormat("</{0}>", well);
                }
            xml.Append("</WELLINFO><CHANNEL><BRIGHT>TRUE</BRIGHT><GFP>FALSE</GFP><RFP>TRUE</RFP><DAPI>FALSE</DAPI></CHANNEL>");
            xml.Append("<TIMELAPSE><TOTALTIME>60</TOTALTIME><ELAPSETIME>60</ELAPSETIME><INTERVAL>30</INTERVAL><WELLINFO X=\"12\" Y=\"8\"><A01 USED=\"TRUE\" NUMBER=\"" + points + "\">");
            // BRIGHT and RFP take the cycle count and GFP and DAPI take 0, matching the CHANNEL
            // flags above, so a test that enables GFP has to change both places.
            for (int p = 1; p <= points; p++) xml.AppendFormat("<POINT{0} BRIGHT=\"{1}\" GFP=\"0\" RFP=\"{1}\" DAPI=\"0\"/>", p, cycles);
            xml.Append("</A01></WELLINFO></TIMELAPSE>");
            xml.Append("<SCANINFO><USED>FALSE</USED><NSCANX>1</NSCANX><NSCANY>1</NSCANY><OVERLAP>0</OVERLAP></SCANINFO><CONFLUENCEINFO><USED>FALSE</USED></CONFLUENCEINFO></PROJECTINFO>");
            File.WriteAllText(Path.Combine(path, "PROJECTINFO.XML"), xml.ToString());
            return path;
        }

        /// <summary>Writes &lt;project&gt;/A01/POINT nnnnn/&lt;CHANNEL&gt;/&lt;cycle&gt;.PNG, the path the
        /// program reads images from.</summary>
        public static void SaveImage(string project, int point, string channel, int cycle, Bitmap image)
        {
            // Point and cycle are padded to five digits, so point 1, cycle 1 of BRIGHT lands at
            // A01/POINT 00001/BRIGHT/00001.PNG. The well is always A01.
            string folder = Directory.CreateDirectory(Path.Combine(project, "A01", "POINT " + point.ToString("00000"), channel)).FullName;
            image.Save(Path.Combine(folder, cycle.ToString("00000") + ".PNG"), ImageFormat.Png);
        }

        /// <summary>A 24bpp image of one grey level.</summary>
        public static Bitmap Plain(Size size, int level)
        {
            var bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            // The Graphics is disposed before the bitmap is returned, and Clear sets every pixel
            // to R = G = B = level.
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(level, level, level));
            return bitmap;
        }
    }
}
