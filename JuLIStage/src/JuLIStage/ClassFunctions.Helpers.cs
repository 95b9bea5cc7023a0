/*
 * Static helpers shared through the partial class; none keeps state of its own. The largest builds
 * a plate overview: each well is mapped to a grid cell, and that cell is copied from a captured
 * image onto a background when the well has enough images. Pointer drags become preview offsets
 * that are then clamped into the control. Channel folder names feed the directory helpers, which
 * all end in CreateDirectory. The rest are self-contained conversions: byte packing in big-endian
 * order, time formatting, opacity, a WMI codec query and a deterministic key table built from an
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Management;
using System.IO;
using System.Windows.Forms;


namespace JuLIStage
{
    public partial class ClassFunctions
    {

        /// <summary>
        /// Returns the background buffer with, for each listed well that has more than nCycle
        /// images in an enabled channel, the matching cell copied in from allimg. Both buffers must
        /// hold 24bpp data of ImageSize, since the same rectangle is used as source and
        /// destination. Returns null when either buffer yields no bitmap.
        /// </summary>
        public static byte[] DrawAllImageMerge(VESSELINFO vesselInfo, PROJECTINFO projectInfo, Size ImageSize, byte[] allbg, byte[] allimg, List<PLATEPOINT> defaultPositions, List<PLATEPOINT> wellPositions, bool bInfoStatus, int nPointIndex, bool[] bChannel, int nCycle)
        {
            // Only wells whose WellString appears here can be drawn; Contains is a linear search
            // made once per cell.
            List<string> wellList = wellPositions.Select(m => m.WellString).ToList();

            int nWellPerRow = vesselInfo.nX;
            int nWellPerColumn = vesselInfo.nY;
            // The dish and slide types use fixed grid sizes instead of nX by nY; the index shifts
            // further down squeeze their skipped positions out of this grid.
            if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH35)
            {
                nWellPerRow = 18;
                nWellPerColumn = 9;
            }
            else if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH60)
            {
                nWellPerRow = 26;
                nWellPerColumn = 13;
            }
            else if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
            {
                nWellPerRow = 22;
                nWellPerColumn = 16;
            }


            // One cell per grid slot, truncated to whole pixels: 1200x800 over a 12x8 grid gives
            // 100x100.
            Size rectImageSize = new Size((int)((float)ImageSize.Width / (float)nWellPerRow), (int)((float)ImageSize.Height / (float)nWellPerColumn));

            // Shrinks one side so the cell keeps the aspect ratio of m_ImageResolution. With a
            // 100x100 cell and 1280x960, 100*960 is not above 100*1280, so Height becomes
            // 100*960/1280 = 75.
            if (rectImageSize.Width * projectInfo.m_ImageResolution.Height > rectImageSize.Height * projectInfo.m_ImageResolution.Width)
                rectImageSize.Width = (int)((float)(rectImageSize.Height * projectInfo.m_ImageResolution.Width) / (float)projectInfo.m_ImageResolution.Height);
            else
                rectImageSize.Height = (int)((float)(rectImageSize.Width * projectInfo.m_ImageResolution.Height) / (float)projectInfo.m_ImageResolution.Width);

            // Both sides are rounded down to a multiple of 4, so 75 becomes 72 while 100 stays.
            if (rectImageSize.Width % 4 != 0)
                rectImageSize.Width = rectImageSize.Width - (rectImageSize.Width % 4);
            if (rectImageSize.Height % 4 != 0)
                rectImageSize.Height = rectImageSize.Height - (rectImageSize.Height % 4);

            // Either bitmap may come back null; then nothing is drawn and null is returned.
            Bitmap bgImage;
            BytesToBitmapFor24bppRgb(allbg, ImageSize, out bgImage, false);
            Bitmap bitmapImage;
            BytesToBitmapFor24bppRgb(allimg, ImageSize, out bitmapImage, false);

            byte[] outputImage = null;
            if (bgImage != null && bitmapImage != null)
            {
                // Leftover space is split evenly after each cell: (800 - 8*72)/8 = 28 pixels
                // vertically, (1200 - 12*100)/12 = 0 horizontally.
                SizeF spaceSize = new SizeF((float)(ImageSize.Width - (nWellPerRow * rectImageSize.Width)) / (float)nWellPerRow,
                                       (float)(ImageSize.Height - (nWellPerColumn * rectImageSize.Height)) / (float)nWellPerColumn);

                // Drawing goes straight onto bgImage, which is the bitmap later turned into the
                // output.
                using (Graphics graph = Graphics.FromImage(bgImage))
                {

                    // Iterates the vessel's own nY by nX positions, while placement uses the grid
                    // chosen above.
                    for (int i = 0; i < vesselInfo.nY; i++)
                    {
                        if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
                        {
                            // Rows 8 to 11 of these types are never drawn; rows from 8 on are
                            // shifted up four grid rows below.
                            if (i > 7 && i < 12)
                                continue;
                        }

                        for (int j = 0; j < vesselInfo.nX; j++)
                        {
                            // nDefaultIndex indexes defaultPositions and is never shifted. nRow is
                            // the horizontal cell and nColumn the vertical one, found by wrapping
                            // the index over nWellPerRow.
                            int nDefaultIndex = i * vesselInfo.nX + j;
                            int nImageInfoIndex = i * vesselInfo.nX + j;
                            int nRow = nDefaultIndex % nWellPerRow;
                            int nColumn = nDefaultIndex / nWellPerRow;

                            if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH35)
                            {
                                // Positions 9 to 16 of every row are skipped, so eight slots per
                                // row are removed from the index before wrapping.
                                if (j > 8 && j < 17) //empty hurdle area
                                {
                                    continue;
                                }
                                else if (j >= 17)
                                {
                                    // Right of the gap, the row's own eight skipped slots are
                                    // removed as well. With nX 26, i=2, j=20 gives 72 - 24 = 48,
                                    // so nRow 12 and nColumn 2, and the image info index uses j -
                                    // 8.
                                    nRow = (nDefaultIndex - ((i + 1) * 8)) % nWellPerRow;
                                    nColumn = (nDefaultIndex - ((i + 1) * 8)) / nWellPerRow;
                                    nImageInfoIndex = i * vesselInfo.nX + (j - 8);
                                }
                                else
                                {
                                    // Left of the gap, only earlier rows' skipped slots are
                                    // removed: with nX 26, i=2, j=5 gives 57 - 16 = 41, so nRow 5
                                    // and nColumn 2.
                                    nRow = (nDefaultIndex - (i * 8)) % nWellPerRow;
                                    nColumn = (nDefaultIndex - (i * 8)) / nWellPerRow;
                                }
                            }
                            else if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH60)
                            {
                                if (j > 12 && j < 17) //empty hurdle area
                                {
                                    continue;
                                }
                                else if (j >= 17)
                                {
                                    // Same scheme with a four-wide gap: with nX 30, i=1, j=20
                                    // gives 50 - 8 = 42, so nRow 16 and nColumn 1 on the 26-wide
                                    // grid.
                                    nRow = (nDefaultIndex - ((i + 1) * 4)) % nWellPerRow;
                                    nColumn = (nDefaultIndex - ((i + 1) * 4)) / nWellPerRow;
                                    nImageInfoIndex = i * vesselInfo.nX + (j - 4);
                                }
                                else
                                {
                                    nRow = (nDefaultIndex - (i * 4)) % nWellPerRow;
                                    nColumn = (nDefaultIndex - (i * 4)) / nWellPerRow;
                                }
                            }
                            else if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
                            {
                                if (i >= 8)
                                {
                                    // Rows from 8 on move up four grid rows, closing the skipped
                                    // band; the image info index moves up four vessel rows to
                                    // match.
                                    nRow = (nDefaultIndex - (nWellPerRow * 4)) % nWellPerRow;
                                    nColumn = (nDefaultIndex - (nWellPerRow * 4)) / nWellPerRow;
                                    nImageInfoIndex = (i - 4) * vesselInfo.nX + j;
                                }
                                else
                                {
                                    nRow = nDefaultIndex % nWellPerRow;
                                    nColumn = nDefaultIndex / nWellPerRow;
                                }
                            }
                            // Cell origin in pixels; each step adds one cell plus one gap, so nRow
                            // 3 with 100-pixel cells and no gap starts at x = 300.
                            float drawPosX = nRow * (spaceSize.Width + rectImageSize.Width);
                            float drawPosY = nColumn * (spaceSize.Height + rectImageSize.Height);

                            // The Count check keeps positions past the end of defaultPositions
                            // from being read; such positions are simply not drawn.
                            if (defaultPositions.Count > nDefaultIndex && wellList.Contains(defaultPositions[nDefaultIndex].WellString))
                            {
                                int[] imageCount = null;
                                if (bInfoStatus)
                                {
                                    // nImageInfoIndex must lie within m_ImageInfo. The entry is
                                    // used only if its WEllINDEX matches this well, and
                                    // nPointIndex is 1-based here, so point 1 reads IMAGECOUNT[0].
                                    PROJECTIMAGEINFO imageInfo = projectInfo.m_ImageInfo[nImageInfoIndex];
                                    if (imageInfo.WEllINDEX == defaultPositions[nDefaultIndex].WellString && imageInfo.IMAGECOUNT.Count > 0 && imageInfo.IMAGECOUNT.Count > nPointIndex - 1)
                                    {
                                        imageCount = imageInfo.IMAGECOUNT[nPointIndex - 1].COUNT;
                                    }
                                }
                                else
                                {
                                    PLATEPOINT plate = null;
                                    // Otherwise counts come from the first wellPositions entry
                                    // with the same WellIndex and a MoveIndex equal to
                                    // nPointIndex, compared directly rather than minus one.
                                    foreach (PLATEPOINT well in wellPositions)
                                    {
                                        if (well.WellIndex == defaultPositions[nDefaultIndex].WellIndex && well.MoveIndex == nPointIndex)
                                        {
                                            plate = well;
                                            break;
                                        }
                                    }
                                    if (plate != null)
                                        imageCount = plate.ImageCount;
                                }

                                bool bDraw = false;
                                if (imageCount != null)
                                {
                                    // Both bChannel and imageCount need at least four entries. The
                                    // cell is drawn as soon as any enabled channel has more images
                                    // than nCycle: counts {0,3,0,0} with channel 1 enabled and
                                    // nCycle 2 draw it.
                                    for (int m = 0; m < 4; m++)
                                    {
                                        if (bChannel[m])
                                        {
                                            if (imageCount[m] > nCycle)
                                            {
                                                bDraw = true;
                                                break;
                                            }
                                            else
                                                bDraw = false;
                                        }
                                    }
                                }
                                if (bDraw)
                                {
                                    // Source and destination rectangles are identical, so the cell
                                    // lands on the same spot of the background without scaling.
                                    graph.DrawImage(bitmapImage, new RectangleF(drawPosX, drawPosY, rectImageSize.Width, rectImageSize.Height),
                                        new RectangleF(drawPosX, drawPosY, rectImageSize.Width, rectImageSize.Height), GraphicsUnit.Pixel);
                                }
                            }
                        }
                    }
                }
                // The composited background is handed to GetBitmapBuffer, whose output is
                // returned; both bitmaps are disposed afterwards.
                GetBitmapBuffer(bgImage, out outputImage);

                bgImage.Dispose();
                bgImage = null;
                bitmapImage.Dispose();
                bitmapImage = null;
            }
            return outputImage;
        }

        /// <summary>
        /// Clamps X and Y in place into 0 to ControlSize minus the preview size. With control width
        /// 800 and Width 300, X 600 becomes 500. The lower bound is applied first, so a preview
        /// wider than the control ends with a negative X from the upper clamp.
        /// </summary>
        public static void MoveFixMainPic(PREVIEWINFO PreviewInfo, Size ControlSize)
        {
            if (PreviewInfo.X < 0)
                PreviewInfo.X = 0;
            if (PreviewInfo.Y < 0)
                PreviewInfo.Y = 0;
            if (PreviewInfo.X + PreviewInfo.Width >= ControlSize.Width)
                PreviewInfo.X = (short)(ControlSize.Width - PreviewInfo.Width);
            if (PreviewInfo.Y + PreviewInfo.Height >= ControlSize.Height)
                PreviewInfo.Y = (short)(ControlSize.Height - PreviewInfo.Height);
        }



        /// <summary>
        /// Turns a pointer move into a pan opposite to the pointer: going from (100,100) to
        /// (110,95) shifts X by -10 and Y by +5. oldPoint is then set to newPoint, so each call
        /// applies only the step since the last one, and the result is clamped.
        /// </summary>
        public static void MoveMainPicToGab(PREVIEWINFO PreviewInfo, Size ControlSize, ref Point oldPoint, ref Point newPoint, double X, double Y)
        {
            newPoint.X = (int)X;
            newPoint.Y = (int)Y;
            PreviewInfo.X += (short)(oldPoint.X - newPoint.X);
            PreviewInfo.Y += (short)(oldPoint.Y - newPoint.Y);
            oldPoint = newPoint;

            MoveFixMainPic(PreviewInfo, ControlSize);
        }

        /// <summary>
        /// Counts entries with bSelected set; an empty list gives 0.
        /// </summary>
        public static int GetSelectedCount(List<PLATEPOINT> pointList)
        {
            int nCount = 0;
            foreach (PLATEPOINT movePoint in pointList)
            {
                if (movePoint.bSelected)
                    nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// With bClear, an existing directory and all its contents are deleted first. The Exists
        /// check runs after the delete, so a cleared path is always passed to ParseFolderCreate
        /// again.
        /// </summary>
        public static void CreateDirectory(string path, bool bClear = false)
        {
            if(System.IO.Directory.Exists(path) && bClear)
            {
                System.IO.Directory.Delete(path, true);
                System.Threading.Thread.Sleep(150);
            }
            if(!System.IO.Directory.Exists(path))
                ParseFolderCreate(path);
        }

        /// <summary>
        /// Channels other than the four listed, ALL included, map to an empty string.
        /// </summary>
        public static string GetChannelXmlString(Global.CHANNEL channel)
        {
            if (channel == Global.CHANNEL.BRIGHT)
                return "BRIGHT";
            else if (channel == Global.CHANNEL.GFP)
                return "GFP";
            else if (channel == Global.CHANNEL.RFP)
                return "RFP";
            else if (channel == Global.CHANNEL.DAPI)
                return "DAPI";
            else
                return "";
        }

        /// <summary>
        /// Each result starts with a backslash so it can be appended straight to a folder path. ALL
        /// maps to MERGE; any other channel maps to an empty string, leaving the path unchanged.
        /// </summary>
        public static string GetChannelDirectory(Global.CHANNEL channel)
        {
            if (channel == Global.CHANNEL.BRIGHT)
                return "\\BRIGHT";
            else if (channel == Global.CHANNEL.GFP)
                return "\\GFP";
            else if (channel == Global.CHANNEL.RFP)
                return "\\RFP";
            else if (channel == Global.CHANNEL.DAPI)
                return "\\DAPI";
            else if (channel == Global.CHANNEL.ALL)
                return "\\MERGE";
            else
                return "";
        }

        /// <summary>
        /// For a channel with no folder name, this calls CreateDirectory on path itself.
        /// </summary>
        public static void CreateChannelDirectory(string path, Global.CHANNEL channel)
        {
            CreateDirectory(path + GetChannelDirectory(channel));
        }

        /// <summary>
        /// Any existing path is deleted with everything in it, then always handed to
        /// CreateDirectory, which finds it missing.
        /// </summary>
        public static void ClearDirectory(string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                System.IO.Directory.Delete(path, true);
                System.Threading.Thread.Sleep(5);
            }
            CreateDirectory(path);
        }



        /// <summary>
        /// Queries WMI for Win32_CodecFile and keeps only video-group entries whose Description
        /// equals one exact string. Every property is copied into a CodecFile through nullable
        /// casts, so a property WMI leaves null stays null. An empty list means no matching file
        /// was reported.
        /// </summary>
        public static System.Collections.Generic.List<Global.Win32.CodecFile> GetInstalledCodecList()
        {
            ManagementObjectSearcher mosCodec             =   new ManagementObjectSearcher("SELECT * FROM Win32_CodecFile");
            ManagementObjectCollection moCollectionCodec  =   mosCodec.Get();
                 
            var codecList   =   new System.Collections.Generic.List<Global.Win32.CodecFile>();

            foreach (ManagementObject mo in moCollectionCodec)
            {
                // A missing Group or Description casts to null, which never equals either literal,
                // so such entries are skipped.
                if ((string)mo["Group"] != "Video" || (string)mo["Description"] != "Xvid MPEG-4 Video Codec")
                    continue;

                Global.Win32.CodecFile codecFile = new Global.Win32.CodecFile();
                codecFile.AccessMask            = (uint?)mo["AccessMask"];
                codecFile.Archive               = (bool?)mo["Archive"];
                codecFile.Caption               = (string)mo["Caption"];
                codecFile.Compressed            = (bool?)mo["Compressed"];
                codecFile.CompressionMethod     = (string)mo["CompressionMethod"];
                codecFile.CreationClassName     = (string)mo["CreationClassName"];
                codecFile.CreationDate          = (string)mo["CreationDate"];
                codecFile.CSCreationClassName   = (string)mo["CSCreationClassName"];
                codecFile.CSName                = (string)mo["CSName"];
                codecFile.Description           = (string)mo["Description"];
                codecFile.Drive                 = (string)mo["Drive"];
                codecFile.EightDotThreeFileName = (string)mo["EightDotThreeFileName"];
                codecFile.Encrypted             = (bool?)mo["Encrypted"];
                codecFile.EncryptionMethod      = (string)mo["EncryptionMethod"];
                codecFile.Extension             = (string)mo["Extension"];
                codecFile.FileName              = (string)mo["FileName"];
                codecFile.FileSize              = (ulong?)mo["FileSize"];
                codecFile.FileType              = (string)mo["FileType"];
                codecFile.FSCreationClassName   = (string)mo["FSCreationClassName"];
                codecFile.FSName                = (string)mo["FSName"];
                codecFile.Group                 = (string)mo["Group"];
                codecFile.Hidden                = (bool?)mo["Hidden"];
                codecFile.InstallDate           = (string)mo["InstallDate"];
                codecFile.InUseCount            = (ulong?)mo["InUseCount"];
                codecFile.LastAccessed          = (string)mo["LastAccessed"];
                codecFile.LastModified          = (string)mo["LastModified"];
                codecFile.Manufacturer          = (string)mo["Manufacturer"];
                codecFile.Name                  = (string)mo["Name"];
                codecFile.Path                  = (string)mo["Path"];
                codecFile.Readable              = (bool?)mo["Readable"];
                codecFile.Status                = (string)mo["Status"];
                codecFile.System                = (bool?)mo["System"];
                codecFile.Version               = (string)mo["Version"];
                codecFile.Writeable             = (bool?)mo["Writeable"];

                codecList.Add(codecFile);
            }

            return codecList;
        }

        /// <summary>
        /// A new ColorMatrix starts as the identity, and Matrix33 scales only alpha: 0.5 draws the
        /// image at half its opacity, while 1 leaves it unchanged. The caller owns and must dispose
        /// the returned bitmap.
        /// </summary>
        public static Bitmap ChangeOpacity(Image img, float opacityvalue)
        {
            Bitmap bmp = new Bitmap(img.Width, img.Height); // Determining Width and Height of Source Image
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                ColorMatrix colormatrix = new ColorMatrix();
                colormatrix.Matrix33 = opacityvalue;
                ImageAttributes imgAttribute = new ImageAttributes();
                imgAttribute.SetColorMatrix(colormatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                graphics.DrawImage(img, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttribute);
            }
            return bmp;
        }


        #region Mouse Point
        public static Point GetCursorPosition()
        {
            Point Temp;
            // Temp is filled through the out parameter; the call's return value is not checked.
            Global.Win32.GetCursorPos(out Temp);
            return Temp;
        }
        #endregion




        /// <summary>
        /// Elapsed local time since oldTime; negative when oldTime lies in the future.
        /// </summary>
        public static TimeSpan GetTimeSpan(DateTime oldTime)
        {
            return DateTime.Now.Subtract(oldTime);
        }

        /// <summary>
        /// Packs value into two bytes, high byte first: 0x1234 gives {0x12, 0x34}.
        /// </summary>
        public static byte[] BytesToShort(short value)
        {
            byte[] shortBytes = new byte[2];
            shortBytes[0] = (byte)(value >> 8);
            shortBytes[1] = (byte)(value & 0xff);
            return shortBytes;
        }

        /// <summary>
        /// Four bytes, most significant first: 0x01020304 gives {1, 2, 3, 4}.
        /// </summary>
        public static byte[] BytesToInt(int value)
        {
            byte[] intBytes = new byte[4];
            intBytes[0] = (byte)((value >> 24) & 0xff);
            intBytes[1] = (byte)((value >> 16) & 0xff);
            intBytes[2] = (byte)((value >> 8) & 0xff);
            intBytes[3] = (byte)(value & 0xff);
            return intBytes;
        }

        /// <summary>
        /// Reads two bytes high byte first back into a short, reversing BytesToShort; {0xFF, 0xFE}
        /// gives -2 because the cast keeps the sign bit.
        /// </summary>
        public static Int16 ShortToBytes(byte[] value)
        {
            return (Int16)((value[0] << 8) & 0xff00 | value[1] & 0xff);
        }

        /// <summary>
        /// Same read starting at offset n; value needs at least n + 2 bytes.
        /// </summary>
        public static Int16 ShortToBytes(byte[] value, int n)
        {
            return (Int16)((value[n] << 8) & 0xff00 | value[n + 1] & 0xff);
        }

        /// <summary>
        /// Big-endian read of four bytes at n, the reverse of BytesToInt. The masks mix int and
        /// uint, so the sum is formed as a long and the cast keeps the low 32 bits: {0x80, 0, 0, 1}
        /// gives -2147483647.
        /// </summary>
        public static int IntToBytes(byte[] value, int n)
        {
            return (int)((value[n] << 24) & 0xff000000 | (value[n + 1] << 16) & 0xff0000 | (value[n + 2] << 8) & 0xff00 | value[n + 3] & 0xff);
        }

        /// <summary>
        /// Same bytes read as uint, so {0x80, 0, 0, 1} gives 2147483649.
        /// </summary>
        public static uint UIntToBytes(byte[] value, int n)
        {
            return (uint)((value[n] << 24) & 0xff000000 | (value[n + 1] << 16) & 0xff0000 | (value[n + 2] << 8) & 0xff00 | value[n + 3] & 0xff);
        }


        /// <summary>
        /// Formats seconds as hours, minutes and seconds, with hours padded to at least three
        /// digits: 3725 gives 001:02:05. Seconds keep their fraction until the format rounds them,
        /// so 59.6 shows as 60.
        /// </summary>
        public static string TimeToString(double ntime)
        {
            double hour = 0.0, min = 0.0, sec = 0.0;
            hour = (int)(ntime / 3600);
            min = (int)((ntime - hour * 3600) / 60);
            sec = ntime % 60;
            return string.Format("{0:000}:{1:00}:{2:00}", hour, min, sec);
        }


        /// <summary>
        /// Derives 100 keys of 20 characters each from ID, depending only on ID. One number is
        /// built from ID's character codes. Key k then takes its characters from alphabet k, at
        /// indices found by repeatedly multiplying that number by ID's codes modulo the alphabet
        /// length.
        /// </summary>
        public static void GenerateKey(string ID, out string[] keys)
        {
            int TESTKEYCOUNT = 100;
            string[] letters = new string[TESTKEYCOUNT];
            keys = new string[TESTKEYCOUNT];
            int i = 0;

            // letters[k] is the alphabet for keys[k]; there are exactly TESTKEYCOUNT entries, so
            // every slot is filled.
            letters[i++] = "ABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
            letters[i++] = "0123456789ABCDEFGHJKLMNOPQRSTUVWXYZ";
            letters[i++] = "ABCDEFGHJKLMNOPQRSTUVWXYZ01234567890123456789ABCDEFGHJKLMNOPQRSTUVWXYZ";
            letters[i++] = "0123456789ABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
            letters[i++] = "0123456789ZYXWVUTSRQPONMLKJHGFEDCBA";
            letters[i++] = "ABCDEFGHJKLMNOPQRSTUVWXYZZYXWVUTSRQPONMLKJHGFEDCBA";
            letters[i++] = "ABCDEFGHCDEFGHJKLMNOPQJKLMNOPQRSTUVWXYZ0123456789ZYXWVUTSRFEDCBA9876543210";
            letters[i++] = "9876543210123456789ZYXWVUTSRQPONMLKJHGFEDCBA";
            letters[i++] = "ZYXWVUTSRQPONMLKJHGFEDCBA9876543210ABCDEFG0123456789HIJKLMNOP9876543210QRSTUVWXYZ";
            letters[i++] = "A344B34CDSFG012567D89HFGH5HGHIJKLMFGNOP698765432DRRSTUVWXYZ";
            letters[i++] = "HJV5623KLMN45FGHOPQ65RSTUVW4XGH77JKLMNOPQ5RSTU9VWXYZZHIJKLM0976543210QRSTU";
            letters[i++] = "1923TEFRC345TGHEJK12ASLMN56789JK46MNO4C5343PQRS1D2PQVWXDFYDEFGFDFDGHCDEF6789HI";
            letters[i++] = "56TYTSRQPQONMLKJHWEFGGFEHIJKLSFWEFWEMNOP98GHFG7654321WXGHJKADVBNSDLMNQODRGPQSDWESTUVWXYZFFGFGHZHIJKLMNOP98732";
            letters[i++] = "JKLMNO6BYTNUP2ABQCDEFG0123456Q9STFGUFGDFWFX89789YZ01234GSS5KJ6NV98VVBJKJ76543210QRSTKLMNOPQRSTUVWXGH";
            letters[i++] = "LMNOMNOPQRSTUVWXYZ01234567210ABCDCDEFGHJKLMNDFGOPHDFQVCVRSTUFGXCVVWXYZJKLMNDFGOPQRSTUVWXYZZHIJ";
            letters[i++] = "SDSFGINHJKLXCURSTUWW34FB657XYZ012ABCDEFG01234567ERNIMNOPQRSTUVWXOPCVQTY210ABCDCDEFG3456780123F4SD56FG789S7TGUVWXYZJKLMNOF7654OPQRSTUVWXYZ";
            letters[i++] = "698SDSDQDFG76CV543213210QRSTKLQMNOPQVWXSDYZ01289STVWXYZ0143210123456JKLMNOQPQRSTUV";
            letters[i++] = "YZJKLMCVDFSDNCVOTNSDWXYZ01289SQHGFVSWXYZ01234DG567210ABCDCDEFGHFFDFHFGHP987654STUVW";
            letters[i++] = "AASFSC5DDFBCE34USDF4TDFDDEFGHLMNOMBEQRSTUVSCWXYZ0J12345B123128901HGJHGJ234SDF5678JKLMNOPQRSTUVRSTUVWXYZ";
            letters[i++] = "7210ABCGHJCGKLMNO012CT3DGSDSDFFDFGCDEFGRFDFFASDOPQMNOPQVWXY012909098765STUVWXYZ";
            letters[i++] = "S1E9BSWB1LEIQYUWH9NK7W51WGD98B9OCCFKBILDU2XRPYMKM8";
            letters[i++] = "AYO3Y65NM5OWC0M0GOSJV8YK0E8OM742X9AL9JNIOY5QY807EY";
            letters[i++] = "S82DMB9EDU7RAPBW9CZB17AJ47DIV2OBKXO6ATW8L4F3L7XPPC";
            letters[i++] = "8XHC7U7SIP81SLF6GNAFVPQ1061G86JY3T313HZ48SLHATM4XP";
            letters[i++] = "0JOJRSHPMB20ULFJ89ROC9XGGDEI1GU7STGAJTCLUN4YBH89B0";
            letters[i++] = "UMMJM0WIDNN8YFR5IAFFAP7G4ZE8F9EFHBVHUJGPNAQY7WZYHF";
            letters[i++] = "9735ZFOGPXVXDDJI0XUJK830199JJI9Q19AHLLMQ2O4T307MPY";
            letters[i++] = "5CE75ADDDZFF7HXF5DDB7OLDR5EK6BCX3UM7L4E9EHIWLWRX6X";
            letters[i++] = "43JN1Q1BQ963HCXSLM4Z4B9E7ZGY24NQNIHIOQ35GKNECKAG92";
            letters[i++] = "KF2G324EQBKCJWVQP84OE5T8TUX5BWZAY9TIXHPOOJ91VEB1SW";
            letters[i++] = "5CLUYPV4XJF9D3LJNJCM2ISQA551MPT5MP1XZDLDX3TGJPFGQM";
            letters[i++] = "01ZF3WT5U2T4RI0JWYCYTJ78Z9ZMGVZZKAY1GHVFE4TTU2LKQA";
            letters[i++] = "2RE22Q40P47HY8C3TRT8COC7UZ0OO6XO6G2IVSHI7Q10H6FUQ0";
            letters[i++] = "J40R7OOHID0QLSGTLRG4IAJLBVXLZXTF7XX3XOIO3OKESQEITY";
            letters[i++] = "VXOVRIUPPL1CRVTUSY5N56J1B40F3URO1BB51MFOJH86X06ZU8";
            letters[i++] = "8QNG2ZOWUXSOW44MKQTX2GSREX7MEK7BU4WAAVIMRF1R54VDBK";
            letters[i++] = "PQF7F286BE1CSJ0R31I3MZHHGXOAVJC3K34Q5XZ4CETEUPWR1O";
            letters[i++] = "B45H80I80SN8K2C81YPJVFBO1IFDW1A6IHII8C5EI77GQD31BW";
            letters[i++] = "X8CR252QQZUEL9SQZDT49Y3KBXI58XOOBADC41OMPRWFTDW7Y9";
            letters[i++] = "OZHHW8E1PEW7S2LGCK5PW8ZGORCX17BKG8JZG4NE7CLJZS844M";
            letters[i++] = "ALCJNQAA3E6QARDM0USWAI70STWQQ5TI3O7ZI7U3ZFAIIQC3FN";
            letters[i++] = "1OLHM2OL043TU7VYWVUND3AY74IYSBQ2KCDE6VCFL7G09FVCWU";
            letters[i++] = "3RJ2K8OWKRT02ZOBJR3R1BSPBFXJZ1JFB8H8TR2F0JLVVVEQM8";
            letters[i++] = "6EIF22930FKE7SHNY4SPS1YX0SZ64QAG705E75FO9Z0X5WL2NH";
            letters[i++] = "6K86QEPUOKDC9KEDGHXCQ2YDP2AB2EG7SWT0IBK1ZMR5L60QT1";
            letters[i++] = "PEFK0EV4RYDO1KEFTM0N5F75NEL22SBUSBZB1H6PENTVXKUG1F";
            letters[i++] = "NOZF5KHJ7W22C8XT60VCNLPKISVLICTEBWFW4MFP3SKKXLKV8E";
            letters[i++] = "O3VY1B8P6NY6B4CX1P2AYTUGJ5BFX6H9MDX0TM4EXPQ207RQH9";
            letters[i++] = "U538P5JPP69219FZT7GMEPUXMJC2PLOV8YMMFOY2RD68E4XQWB";
            letters[i++] = "OTJ54EKGVF2QAESO4DW3TEIO5BSWSRVWFO74LC3IC93T9AD2Q0";
            letters[i++] = "OYM3QFZL1ZGZHBBINWYQG10FB39BF4NE35G501POWWJLOQQSO1";
            letters[i++] = "GZXXRX7H2WFXF7LC5L5FSVHK3USO0VMRXNXXQFOT7T92I9QM9M";
            letters[i++] = "VFWIJUSM46ETQGJYA1JYVZ7MH8WOB4EFOO9H5OEDEELROOC2TU";
            letters[i++] = "8YDL05HJAK8ELA29FCGB3VXFTROP83634R5PCDXEAVO3E93KZP";
            letters[i++] = "JAVR0NA71JQ1LHOFJ3FM7CPCBHH4BUYE0SU5HN0ROELOYIJGO9";
            letters[i++] = "Z9FMSHVTQSFG6HUMB2XS76CX820AN28APB4Y9NAMKY7HMIHE3M";
            letters[i++] = "GRT5C36ROZQUFXUE05N6MY1KII94LZUWHBWRRU8A1R8L60SKXH";
            letters[i++] = "RM079SZJX33BGYE4MEADXG6ME4ZQNS0ZHEII5KBE1I6FGZLKGB";
            letters[i++] = "NNJTTLQO2E2I5FDE4CQ68BD6LPJ0FOTPJMEMPYU61RR6LTM1CB";
            letters[i++] = "5J3KDMKMIECZIOVM8TA0ZFRTFRTGU2CRYDSKV9J2CCQQ4BJDL8";
            letters[i++] = "AEHAIVTSY0AZUBNLIGH34ZND2OEWHYLYXPDCJ5NWYHXA2213JY";
            letters[i++] = "0D2UOK1DH3Q6L9OLCE8KCN2VEXBMLAXLNT8I6DB2LFXUF16XVQ";
            letters[i++] = "0W48VNLHP0IO2HFFT1BGP9DF97ZIPM1N04JAQP8U6YXKT6MQP9";
            letters[i++] = "IEWPB0TZ8XYD1C94X77EZD3QJ0M3VCUI2QEW1L3TR0QK637UKZ";
            letters[i++] = "IPTKKELFFKO0E5DQKL8MDMEOX8XSTQ31S64FYSF9LVFSE1WUHQ";
            letters[i++] = "TVW8V6KFXMR2WZRXIIB711G8BRGVJ5LCLD6HFTK74S52SS9PAR";
            letters[i++] = "TOTJZ1PX6EZY51APQS3JRY7DCI6NQTR0V2M7SCOE2SXGIFXD2C";
            letters[i++] = "BQW195QPGQ5CGNW8DDPD6OEYR9B156V2UNRBD33RQC57J0LJTJ";
            letters[i++] = "CTYYGWL8JA4ZUJ4DR25V4JJ8X3THP0X1IV4BD6H5ZFT2W1SVDG";
            letters[i++] = "JTN7O2K0BMDETTNCQ9P39VUA6ZZRL6L7EJRENKGC1N451UWAPU";
            letters[i++] = "KTGKGY8MBZC2PFBGAJBIYG2MBV0ZJLDZB0W104C3FBIR988Y3V";
            letters[i++] = "UM8G5D13IV7IDZWN1YTJPGHICX7KNCXC5Y10044SA6VR577T5V";
            letters[i++] = "HJFUFNEZEIFQQG75NP85X63AISU0NFZOP14N6KSOWA0WMUQPTA";
            letters[i++] = "USUA8KPEMW2OM8S1BYLU8C6TJWGGYYCFHNVH3O2T7286VHX1EV";
            letters[i++] = "9U43SKL5A3VXYDTGLWHXC2JO1ULZO480F1RB2M6XTQBAWOKZ93";
            letters[i++] = "YRV2XHKPC79VQF45S6WSO9ZUEW0J2MJVZVGREMEK0MJ8X795F0";
            letters[i++] = "5ODROZ1BYBQBXZYN659N0F2L1CZ16GW5EBR5SIGQ0DYC3ZYUKK";
            letters[i++] = "BE61A0W10MA9FRPV7WI35XYSXWRZRCNERVFS8MA0I0S4Q08GXI";
            letters[i++] = "1CMQPNPNDNI7JX95RTL7WUVRUEF4C7YKBJKK2AG2CVIXSLQ44V";
            letters[i++] = "IP40WHR56KHVLGZ75ANYDRMT4AM79JYL9QYIQLWD36E6UQKB8U";
            letters[i++] = "QQRGS1CK5V4T5XW6V4SQRUNJ4GMQ9N0K9P3I4286GFPBIKARKY";
            letters[i++] = "4QSRC5CHLLPVLR5UTQ3OC35WJLEMBUF5GKSK1SM7FWRXRU47GY";
            letters[i++] = "0UX5WBU6H110F0GUPA8U2BE6IPLIFYRHGN3VHKYRZ4KVGPR0R6";
            letters[i++] = "F38V5ZP0XG0L1SJTU26UMEMR571T038U1ITYIUREFQXR0OD1MW";
            letters[i++] = "5Y36UBRR0886A4IFUT9UL9K2P6Q41Q49HD8J04YRH14TFIQ3IU";
            letters[i++] = "3T11K5NBQYUWZJD9Z659PZ5SNUE1WGPXVGXKHQ3C5ZNA7UBVPG";
            letters[i++] = "ST7JFDYJN00WOKI6BTV31JD3DZL5V3TTLPY60MATW7CCLIKD1A";
            letters[i++] = "SR9WPJQDFP23YTGHL8VLGZSCG3GAS5PHDULBUYAPQWGU13JT5E";
            letters[i++] = "6LSQ3387QWCPVKAUZDHFXX8G5US8LNTWEN8DZX1RCXIOMAA6TG";
            letters[i++] = "DFL0RJNLUJKAWCCPLIL75CM0C9PU35TWOEJOLO6Z0ODSGCAFL7";
            letters[i++] = "Z2UWLB3VXR32RYZYWR2YE7LWHR83TA9JI6G1B12IUZ0P576O2R";
            letters[i++] = "QTNX22R7P4C9BXSUUUS7W4YTDOH51JUUABTP6UDOKEM8GUXC7L";
            letters[i++] = "NL644W43UOVVGFJS99DCX9REXSS0NT1E8Q6IYFG7VCAZ3Z7GYX";
            letters[i++] = "VX85XN42HMDDPBWQW0JB333GQU91K8ULBZ7DGD2SN6843RX9CM";
            letters[i++] = "CH6X4242ODNDRI12CZDTJT70X748M97AY86MOO5FIOYZFKP0DB";
            letters[i++] = "P76TDSJGA676PPFNPSMONX47K54IVMSE5KT9EF4ODIO9IM8JT1";
            letters[i++] = "56NYY1D8IHXBUXN2BF5GJKY7LEJ4Z86VZ4RW0GW26F6X0BY0WP";
            letters[i++] = "L3ONSVIPNTRJJKKCM0F0C4SCJDNAHJQTIJXDHLL6OK2DLX5WMY";
            letters[i++] = "Z8V5NQLLDOHHIDD8AAXH5AOJM1BP1WH1YTUS7N6G25I7YHCZM";
            letters[i++] = "PWECRGWFGP42YJKV3BTY86DTR1DGX4357DJ03V4FGDBGI2QW71LT0Q637";

            int idLength = 20;
            double sum = 0.0;
            double num1, num2, num3, num4, num5, num6;
            // Sum of the UTF-16 codes of every character in ID.
            for (int j = 0; j < ID.Length; j++)
            {
                sum += Convert.ToInt32(ID[j]);
            }

            // ID needs at least three characters. num1 to num3 each mix the codes of the last
            // three characters. num4 to num6 raise these to powers, giving values far beyond the
            // exact integer range of a double.
            num1 = Convert.ToInt32(ID[ID.Length - 3]) * Convert.ToInt32(ID[ID.Length - 2]) + Convert.ToInt32(ID[ID.Length - 1]);
            num1 *= Convert.ToInt32(ID[ID.Length - 3]);
            num2 = Convert.ToInt32(ID[ID.Length - 2]) * Convert.ToInt32(ID[ID.Length - 1]) + Convert.ToInt32(ID[ID.Length - 3]);
            num2 *= Convert.ToInt32(ID[ID.Length - 1]);
            num3 = Convert.ToInt32(ID[ID.Length - 1]) * Convert.ToInt32(ID[ID.Length - 3]) + Convert.ToInt32(ID[ID.Length - 2]);
            num3 *= Convert.ToInt32(ID[ID.Length - 2]);
            num4 = Math.Pow(num1 + 9, 9) * Math.Pow(num2 + 6, 6) * Math.Pow(num3 + 3, 3) + Convert.ToInt32(ID[ID.Length - 1]);
            num5 = Math.Pow(num2 + 8, 8) * Math.Pow(num3 + 5, 5) * Math.Pow(num1 + 2, 2) + Convert.ToInt32(ID[ID.Length - 2]);
            num6 = Math.Pow(num3 + 7, 7) * Math.Pow(num1 + 4, 4) * Math.Pow(num2 + 1, 1) + Convert.ToInt32(ID[ID.Length - 3]);
            sum = Math.Abs(sum + (num1 + num2 + num3 + num4 + num5 + num6));

            for (int k = 0; k < letters.Length; k++)
            {
                // Each key restarts from the same sum, so keys differ only through their
                // alphabets.
                double multiply = sum;
                int index = (int)(multiply % letters[k].Length);
                keys[k] += letters[k][index];

                for (int j = 1; j < idLength; j++)
                {
                    // Positions past the end of ID wrap back to its start once, so ID must have at
                    // least 10 characters for j up to 19 to stay in range.
                    multiply *= Convert.ToInt32(j >= ID.Length ? ID[j - ID.Length] : ID[j]);
                    index = (int)(multiply % letters[k].Length);
                    keys[k] += letters[k][index];
                }
            }
        }



    }
}
