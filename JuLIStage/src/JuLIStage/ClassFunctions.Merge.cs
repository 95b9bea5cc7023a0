/*
 * Static helpers that save GDI+ bitmaps at quality 100, combine up to four per-channel captures
 * into one 24-bit buffer with OpenCV, apply or tabulate a squared contrast curve, test points
 * against triangles, turn stage points into a snake-ordered visiting path over a vessel's grid of
 * cells, and draw the vessel outline and current position on a Graphics surface. Merging runs from
 * byte buffers to Bitmaps to IplImages. It adjusts brightness and contrast per channel, merges the
 * colour planes, adds the brightfield image, copies the rows out and then releases the native
 * images. bChannel and Images are indexed by COLORINDEX and must hold at least four entries. The
 * path and drawing code share VESSELINFO geometry such as LoadPoint, grid counts, pitches, draw
 * area and scales. For FLUIDIGM_HT, the 2220-unit X shift that CalculateMovePoint adds for index
 * 10 and up is subtracted again when the position is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Data;

using OpenCvSharp;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Linq;

namespace JuLIStage
{
    public partial class ClassFunctions
    {
        /// <summary>
        /// Writes bitmap to path, replacing any extension with the one for imageformat and creating
        /// the folder first if needed. JPEG goes through SaveJpeg at quality 100, and a GDI+
        /// ExternalException there is swallowed, so the call can return with no image written. If
        /// no JPEG codec is found, nothing is written at all. BMP, TIFF and PNG are saved with
        /// compression-none and quality-100 parameters. Any other format value keeps the JPEG codec
        /// with those parameters and that format's extension.
        /// </summary>
        public static void VaryQualityLevel(Bitmap bitmap, Global.IMAGEFORMAT imageformat, string path)
        {
            // Strips any extension after the last folder separator (\ or /) so the format's own
            // extension can be appended; a bare file name keeps its dot and gets a second extension.
            if (path.LastIndexOfAny(new[] { '\\', '/' }) > 0)
            {
                // The search starts at the last separator, so dots in folder names are ignored;
                // "C:\a.b\img.png" becomes "C:\a.b\img".
                int nExtIndex = path.IndexOf('.', path.LastIndexOfAny(new[] { '\\', '/' }));

                // IndexOf returns -1 when no dot follows the last separator, so a path without an
                // extension is left unchanged.
                if (nExtIndex > 0)
                {
                    path = path.Remove(nExtIndex, path.Length - nExtIndex);                    
                }
            }

            FileInfo fi = new FileInfo(path);

            //원본폴더
            System.IO.DirectoryInfo dir = fi.Directory;
            // FileStream with FileMode.Create does not create missing folders, so the directory
            // must exist before either save below.
            if (!dir.Exists)
                ParseFolderCreate(dir.FullName);



            if (imageformat == Global.IMAGEFORMAT.JPG)
            {
                // A null codec means no JPEG encoder was found, and the method then returns
                // without writing anything.
                if (GetEncoder(ImageFormat.Jpeg) != null)
                {

                    System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;

                    // Create an EncoderParameters object.
                    // An EncoderParameters object has an array of EncoderParameter
                    // objects. In this case, there is only one
                    // EncoderParameter object in the array.
                    using (EncoderParameters myEncoderParameters = new EncoderParameters(1))
                    {
                        using (EncoderParameter mParameter = new EncoderParameter(myEncoder, 100L))
                        {
                            myEncoderParameters.Param[0] = mParameter;

                            // Example: "C:\out\img.png" with JPG has already become "C:\out\img"
                            // and now gets the string GetImageFormatString returns for JPG.
                            string filename = path + Global.IMAGEFORMATSTRING.GetImageFormatString(imageformat);
                            try
                            {
                                // SaveJpeg builds its own quality parameter from the 100 passed
                                // here.
                                SaveJpeg(filename, bitmap, 100);
                            }
                            catch (ExternalException)
                            {

                            }
                        }
                    }
                    myEncoder = null;
                }
            }
            else
            {
                string strExt = Global.IMAGEFORMATSTRING.GetImageFormatString(imageformat);
                // JPEG is the starting codec, so a format value other than BMP, TIFF or PNG is
                // encoded with the JPEG codec under that format's extension.
                ImageCodecInfo bmpEncoder = GetEncoder(ImageFormat.Jpeg);
                EncoderValue CompressionMethod = EncoderValue.CompressionNone;


                if (imageformat == Global.IMAGEFORMAT.BMP)
                {
                    bmpEncoder = GetEncoder(ImageFormat.Bmp);

                }
                else if (imageformat == Global.IMAGEFORMAT.TIFF)
                {
                    bmpEncoder = GetEncoder(ImageFormat.Tiff);
                }
                else if (imageformat == Global.IMAGEFORMAT.PNG)
                {
                    bmpEncoder = GetEncoder(ImageFormat.Png);
                }

                // Create an EncoderParameters object.
                // An EncoderParameters object has an array of EncoderParameter
                // objects. In this case, there is only one
                // EncoderParameter object in the array.
                using (EncoderParameters myEncoderParameters = new EncoderParameters(2))
                {
                    myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)CompressionMethod);
                    myEncoderParameters.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

                    // Unlike the JPEG branch, a GDI+ failure here propagates to the caller.
                    // Through a FileStream, as SaveJpeg does, so the path is opened the way the
                    // program's other files are.
                    using (FileStream stream = new FileStream(path + strExt, FileMode.Create)) bitmap.Save(stream, bmpEncoder, myEncoderParameters);
                }
            }
        }

        /// <summary>
        /// Encodes img as JPEG at the given quality into a MemoryStream, then writes the bytes to
        /// path, overwriting any existing file. The FileStream is opened before img.Save runs. If
        /// encoding throws, the target file has already been created or truncated to zero length,
        /// and the exception reaches the caller.
        /// </summary>
        public static void SaveJpeg(string path, System.Drawing.Image img, int quality)
        {
            //Encoder parameter for image quality 
            EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
            // JPEG image codec 
            ImageCodecInfo jpegCodec = GetEncoder(ImageFormat.Jpeg);
            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            using (MemoryStream stream = new MemoryStream())
            {
                using (System.IO.FileStream fs = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                {
                    img.Save(stream, jpegCodec, encoderParams);
                    byte[] data = stream.ToArray();
                    fs.Write(data, 0, data.Length);
                    stream.Close();
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Searches the codec list from ImageCodecInfo.GetImageDecoders linearly for the entry
        /// whose FormatID equals format.Guid. It returns null when none matches, which the JPEG
        /// branch of VaryQualityLevel tests before saving.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();


            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;

        }

        /// <summary>
        /// Z component of the cross product of (p1 - p3) and (p2 - p3). Its sign tells on which
        /// side of the line through p2 and p3 the point p1 lies, and zero means on the line.
        /// Example: p1 (0,1), p2 (1,0), p3 (0,0) gives 0*0 - 1*1 = -1.
        /// </summary>
        static public float sign(PointF p1, PointF p2, PointF p3)
        {
            return (p1.X - p3.X) * (p2.Y - p3.Y) - (p2.X - p3.X) * (p1.Y - p3.Y);
        }

        /// <summary>
        /// pt is inside when it lies on the same side of all three edges, so either winding order
        /// of v1, v2, v3 works. A zero sign counts as non-negative, so a point on an edge is
        /// reported inside only if the other two signs are also non-negative. Example: (0.25,0.25)
        /// against (0,0),(1,0),(0,1) gives signs 0.25, 0.5 and 0.25, all non-negative, so the
        /// result is true.
        /// </summary>
        static public bool PointInTriangle(PointF pt, PointF v1, PointF v2, PointF v3)
        {
            bool b1, b2, b3;

            b1 = sign(pt, v1, v2) < 0.0f;
            b2 = sign(pt, v2, v3) < 0.0f;
            b3 = sign(pt, v3, v1) < 0.0f;

            return ((b1 == b2) && (b2 == b3));
        }


        /// <summary>
        /// Byte-buffer entry point. Each enabled slot with data becomes a 24bpp Bitmap of ImageSize
        /// via BytesToBitmapFor24bppRgb, and the Bitmap overload does the merge. The temporary
        /// Bitmaps are disposed afterwards. Disabled or null slots stay null and are skipped by
        /// that overload, which can also return null.
        /// </summary>
        public static byte[] ImageMerge(Size ImageSize, int nResize, byte[][] Images, byte[] Brightness, double[] ContrastTable, bool[] bChannel)
        {
            Bitmap[] Images1 = new Bitmap[4];
            for (int i = 0; i < 4; ++i)
            {
                if ((bChannel[i] == true) && (Images[i] != null))
                {
                    Images1[i] = null;
                    ClassFunctions.BytesToBitmapFor24bppRgb(Images[i], ImageSize, out Images1[i], false);
                }
            }

            byte[] Result = ImageMerge(ImageSize, nResize, Images1, Brightness, ContrastTable, bChannel);

            for (int i = 0; i < 4; ++i)
            {
                if (Images1[i] != null)
                {
                    Images1[i].Dispose();
                    Images1[i] = null;
                }
            }


            return Result;
        }
        /// <summary>
        /// Returns one tightly packed 3-bytes-per-pixel buffer at the shrunk size. It returns null
        /// when no channel is enabled with data, or when a step throws. Each enabled slot is
        /// converted to an IplImage, scaled down by nResize and reduced to one adjusted 8-bit
        /// plane. The colour planes are then merged, and the image in the COLORINDEX.Brightfield
        /// slot is added on top.
        /// </summary>
        public static byte[] ImageMerge(Size ImageSize, int nResize, Bitmap[] Images, byte[] Brightness, double[] ContrastTable, bool[] bChannel)
        {
            IplImage[] Images1 = new IplImage[4];
            IplImage[] IplImages = new IplImage[4];
            // Integer division: 1000 x 800 with nResize 3 gives 333 x 266. nResize 0 throws
            // DivideByZeroException here, before any image is touched.
            Size ResizeImageSize = new Size(ImageSize.Width / nResize, ImageSize.Height / nResize);
            for (int i = 0; i < 4; ++i)
            {
                if ((bChannel[i] == true) && (Images[i] != null))
                {
                    try
                    {
                        // With nResize 1 the Bitmap is converted as is, so its size must already
                        // equal ImageSize to match the ImageSize-sized result used by the merge.
                        if (nResize == 1)
                        {
                            Images1[i] = OpenCvSharp.BitmapConverter.ToIplImage(Images[i]);

                        }
                        else
                        {
                            Bitmap ResizeImage = null;
                            //==========Resize 적용 2017-02-13=========
                            ClassFunctions.GetResizeImage(Images[i], out ResizeImage, ResizeImageSize);
                            //==========//Resize 적용 2017-02-13=========

                            if (ResizeImage != null)
                            {
                                // If GetResizeImage yields null, this slot stays null and is left
                                // out of the merge like a disabled channel.
                                Images1[i] = OpenCvSharp.BitmapConverter.ToIplImage(ResizeImage.Clone() as Bitmap);
                                ResizeImage.Dispose();
                                ResizeImage = null;

                            }
                        }

                        if (Images1[i] != null)
                        {
                            // A one-channel plane with the source's size and depth, which receives
                            // the gray or split-out data.
                            IplImages[i] = Cv.CreateImage(Cv.GetSize(Images1[i]), Images1[i].Depth, 1);
                            // Slot 0 is reduced to gray, adjusted, then converted back into its
                            // own 3-channel image. Images1[0] therefore holds the adjusted
                            // picture, while the other slots keep only their plane in IplImages.
                            if (i == 0)
                            {
                                Cv.CvtColor(Images1[i], IplImages[i], ColorConversion.BgrToGray);


                                // Brightness is stored with an offset of 100: a stored 100 means
                                // no change and 60 means -40. The contrast entry is truncated to
                                // int.
                                ClassFunctions.SetContrastAndBrightness(ref IplImages[i], Brightness[i] - 100, (int)ContrastTable[i]);
                                Cv.CvtColor(IplImages[i], Images1[i], ColorConversion.GrayToBgr);
                            }
                            else
                            {
                                if (i == 1)
                                {
                                    // Cv.Split fills only the non-null outputs. Slot 1 takes plane
                                    // 1, slot 2 plane 2 and slot 3 plane 0 of the source, which
                                    // are green, red and blue in OpenCV's BGR layout.
                                    Cv.Split(Images1[i], null, IplImages[i], null, null);
                                }
                                else if (i == 2)
                                {
                                    Cv.Split(Images1[i], null, null, IplImages[i], null);
                                }
                                else if (i == 3)
                                {
                                    Cv.Split(Images1[i], IplImages[i], null, null, null);
                                }
                                ClassFunctions.SetContrastAndBrightness(ref IplImages[i], Brightness[i] - 100, (int)ContrastTable[i]);
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while preparing a channel returns null at once, without
                        // building a merged result.
                        return null;
                    }
                }
            }

            // The output is 8-bit, 3-channel and at the resized size, whatever the depth of the
            // inputs.
            IplImage IplImageResult = Cv.CreateImage(Cv.Size(ResizeImageSize.Width, ResizeImageSize.Height), BitDepth.U8, 3);

            byte[] Result = null;

            // Any one of the three colour channels switched on selects the merge path, even if its
            // image is null. Brightfield alone takes the next branch.
            if ((bChannel[(int)COLORINDEX.Blue] == true) || (bChannel[(int)COLORINDEX.Green] == true) || (bChannel[(int)COLORINDEX.Red] == true))
            {
                // Sized to the resized image with 3 bytes per pixel; rows are copied one by one so
                // any IplImage row padding is left out.
                Result = new byte[ResizeImageSize.Width * 3 * ResizeImageSize.Height];

                try
                {
                    // The planes from the Red, Blue and Green slots become output channels 0, 1
                    // and 2 in that order. A channel that is off, missing or failed to resize is
                    // passed as null.
                    Cv.Merge((bChannel[(int)COLORINDEX.Red] == true) && (Images[(int)COLORINDEX.Red] != null) && (IplImages[(int)COLORINDEX.Red] != null) ? IplImages[(int)COLORINDEX.Red] : null,
                             (bChannel[(int)COLORINDEX.Blue] == true) && (Images[(int)COLORINDEX.Blue] != null) && (IplImages[(int)COLORINDEX.Blue] != null) ? IplImages[(int)COLORINDEX.Blue] : null,
                             (bChannel[(int)COLORINDEX.Green] == true) && (Images[(int)COLORINDEX.Green] != null) && (IplImages[(int)COLORINDEX.Green] != null) ? IplImages[(int)COLORINDEX.Green] : null,
                             null,
                             IplImageResult
                        );
                    if ((bChannel[(int)COLORINDEX.Brightfield] == true) && (Images[(int)COLORINDEX.Brightfield] != null) && (Images1[(int)COLORINDEX.Brightfield] != null))
                    {
                        // Both weights are 1.0, so brightfield and colour values add with 8-bit
                        // saturation: 200 + 100 stores 255.
                        Cv.AddWeighted(Images1[(int)COLORINDEX.Brightfield], 1.0, IplImageResult, 1.0, 0.0, IplImageResult);
                    }

                    BitmapHandler.Handler.CopyRowsOut(IplImageResult, Result);
                }
                catch
                {
                    // A failure in the merge, the add or the row copy discards the partly filled
                    // buffer. The native images are still released below.
                    Result = null;
                }
            }
            else if ((bChannel[(int)COLORINDEX.Brightfield] == true) && (Images[(int)COLORINDEX.Brightfield] != null) && (Images1[(int)COLORINDEX.Brightfield] != null))
            {
                // Brightfield-only output keeps its full converted image, copied row by row so any
                // IplImage row padding is left out.
                IplImage bright = Images1[(int)COLORINDEX.Brightfield];
                // Uses the brightfield image's own size, which is the resized size when nResize is
                // above 1.
                Result = new byte[bright.Width * 3 * bright.Height];
                BitmapHandler.Handler.CopyRowsOut(bright, Result);
            }
            else
            {
                Result = null;
            }



            // Releases the native images built above. The Bitmaps passed in are not disposed here
            // and stay with the caller.
            for (int i = 0; i < 4; ++i)
            {
                if (Images1[i] != null)
                {
                    Cv.ReleaseImage(Images1[i]);
                    Images1[i] = null;
                }

                if (IplImages[i] != null)
                {
                    Cv.ReleaseImage(IplImages[i]);
                    IplImages[i] = null;
                }
            }

            if (IplImageResult != null)
            {
                Cv.ReleaseImage(IplImageResult);
                IplImageResult = null;
            }

            return Result;
        }

        /// <summary>
        /// Applies contrast in place to a tightly packed buffer of 3 bytes per pixel, with row
        /// stride nWidth * 3, blue at offset 0 and red at offset 2. contrast is clamped to
        /// -100..100 and turned into the factor ((100 + c) / 100) squared. So 0 gives factor 1,
        /// -100 gives 0 and flattens every channel to mid-gray, and 100 gives 4.
        /// </summary>
        public static void SetContrast(ref byte[] buffer, int nWidth, int nHeight, double contrast)
        {
            if (contrast < -100)
                contrast = -100;
            if (contrast > 100)
                contrast = 100;
            contrast = (100.0f + contrast) / 100.0f;
            var RGB_MAX = 255.0f;

            contrast *= contrast;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    // The buffer must hold at least nWidth * nHeight * 3 bytes, or this indexing
                    // throws.
                    int p = nWidth * 3 * y + x * 3;

                    double  r = (double)buffer[p + 2] / RGB_MAX,
                            g = (double)buffer[p + 1] / RGB_MAX,
                            b = (double)buffer[p + 0] / RGB_MAX;

                    r -= 0.5f;
                    // Example with contrast 50 (factor 2.25): a red byte of 200 gives (0.784 -
                    // 0.5) * 2.25 + 0.5 = 1.139. Times 255 that is 290.5, which is clamped to 255.
                    r *= contrast;
                    r += 0.5f;
                    r *= RGB_MAX;

                    if (r < 0) r = 0;
                    if (r > 255) r = 255;

                    g -= 0.5f;
                    g *= contrast;
                    g += 0.5f;
                    g *= RGB_MAX;

                    if (g < 0) g = 0;
                    if (g > 255) g = 255;


                    b -= 0.5f;
                    b *= contrast;
                    b += 0.5f;
                    b *= RGB_MAX;

                    if (b < 0) b = 0;
                    if (b > 255) b = 255;



                    // The cast truncates toward zero, so the 127.5 produced by factor 0 is stored
                    // as 127.
                    buffer[p + 2] = (byte)r;
                    buffer[p + 1] = (byte)g;
                    buffer[p + 0] = (byte)b;

                }
            }
        }

        /// <summary>
        /// Builds four 256-entry lookup tables, one per COLORINDEX slot. Each maps an input byte to
        /// its contrast-adjusted value using the same squared factor as SetContrast. Unlike
        /// SetContrast, the inputs are not clamped, and because the factor is squared, -300 gives
        /// the same factor 4 as 100. ContrastValue needs an entry at each of the four COLORINDEX
        /// positions.
        /// </summary>
        public static void GetContrastLevel(double[] ContrastValue, out byte[][] ContrastTable)
        {

            // The four COLORINDEX values must be distinct and within 0..3, or one table replaces
            // another or the indexing throws.
            ContrastTable = new byte[4][];
            ContrastTable[(int)COLORINDEX.Blue] = new byte[256];
            ContrastTable[(int)COLORINDEX.Green] = new byte[256];
            ContrastTable[(int)COLORINDEX.Red] = new byte[256];
            ContrastTable[(int)COLORINDEX.Brightfield] = new byte[256];


            double dContrastBlue = (100d + ContrastValue[(int)COLORINDEX.Blue]) / 100d;
            double dContrastGreen = (100d + ContrastValue[(int)COLORINDEX.Green]) / 100d;
            double dContrastRed = (100d + ContrastValue[(int)COLORINDEX.Red]) / 100d;
            double dContrastBF = (100d + ContrastValue[(int)COLORINDEX.Brightfield]) / 100d;


            for (int i = 0; i < 256; ++i)
            {
                // Example with ContrastValue 100 (factor 4): input 128 maps to 129 and input 64
                // maps to 0.
                ContrastTable[(int)COLORINDEX.Blue][i] = GetContrastValue(dContrastBlue * dContrastBlue, i);
                ContrastTable[(int)COLORINDEX.Green][i] = GetContrastValue(dContrastGreen * dContrastGreen, i);
                ContrastTable[(int)COLORINDEX.Red][i] = GetContrastValue(dContrastRed * dContrastRed, i);
                ContrastTable[(int)COLORINDEX.Brightfield][i] = GetContrastValue(dContrastBF * dContrastBF, i);
            }
        }
        /// <summary>
        /// Scales Value's distance from mid-gray by Contrast, which the callers here pass already
        /// squared.
        /// </summary>
        public static byte GetContrastValue(double Contrast, double Value)
        {
            Value /= 255;         //(1)정규화
            Value -= 0.5f;        //(2)픽셀을 undo 시킨다. 도로 0에 접근
            Value *= Contrast;   //(3) contrast 강조된것
            Value += 0.5f;        //(4)픽셀 값 회복
            Value *= 255;        //(5)다시 byte값으로
            // The int cast truncates toward zero before the clamp to 0..255, so -126.5 becomes
            // -126 and then 0.
            return (byte)Math.Max(Math.Min((int)Value, 255), 0);
        }

        /// <summary>
        /// Orders the stage points into a visiting list. It walks the vessel's grid of cells line
        /// by line in snake order and takes the points that fall inside each cell. With bXStandard
        /// true it walks nY lines of nX cells; with false the two roles swap and the walk runs down
        /// columns. Points in no cell are left out. The returned points are the same objects with
        /// MoveIndex overwritten, and bReverse sets the direction of the first line.
        /// </summary>
        public static List<PLATEPOINT> CalculateMovePoint(VESSELINFO dishinfo, List<PLATEPOINT> StagePoint, Global.MAGNIFICATION Magnification, bool bReverse, bool bXStandard, bool bCopy = true)
        {
            List<PLATEPOINT> MovePoints = new List<PLATEPOINT>();

            // At 4X on Fluidigm vessels the points come back as clones in their given order, with
            // MoveIndex untouched. Passing bCopy false forces the grid walk.
            if ((bCopy == true) && (Magnification == Global.MAGNIFICATION._4X))
            {
                if ((dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM) || (dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT))
                {
                    MovePoints = StagePoint.Select(i => i.Clone() as PLATEPOINT).ToList();
                    return MovePoints;
                }
            }

            int nMoveCount = 0;
            List<PLATEPOINT> CandidatePoints = new List<PLATEPOINT>();
            for (int nYindex = 0; nYindex < (bXStandard == true ? dishinfo.nY : dishinfo.nX); ++nYindex)
            {
                // Point count at the start of this line, used at the end of the line to decide
                // whether the direction flips.
                nMoveCount = MovePoints.Count;
                for (int nXindex = 0; nXindex < (bXStandard == true ? dishinfo.nX : dishinfo.nY); ++nXindex)
                {
                    int tX = (bXStandard == true ? nXindex : nYindex);
                    int tY = (bXStandard == true ? nYindex : nXindex);
                    RectangleF regionarea;
                    // Reversal mirrors the index along the walking direction. With bXStandard,
                    // column tX maps to nX - tX - 1; otherwise row tY maps to nY - tY - 1.
                    // Example: with nX 12, tX 0 in a reversed line reads column 11.
                    if (bReverse == true)
                    {
                        if (bXStandard == false)
                            regionarea = new RectangleF((float)(dishinfo.LoadPoint.X + (tX) * dishinfo.DistanceX),
                                                    (float)(dishinfo.LoadPoint.Y + (dishinfo.nY - tY - 1) * dishinfo.DistanceY),
                                                    (float)(dishinfo.UpRadiusX * 2),
                                                    (float)(dishinfo.UpRadiusY * 2));
                        else
                            regionarea = new RectangleF((float)(dishinfo.LoadPoint.X + (dishinfo.nX - tX - 1) * dishinfo.DistanceX),
                                    (float)(dishinfo.LoadPoint.Y + (tY) * dishinfo.DistanceY),
                                    (float)(dishinfo.UpRadiusX * 2),
                                    (float)(dishinfo.UpRadiusY * 2));
                    }
                    else
                    {
                        // Each cell is a rectangle at LoadPoint plus index times the pitch
                        // DistanceX or DistanceY, sized twice UpRadiusX by twice UpRadiusY.
                        regionarea = new RectangleF((float)(dishinfo.LoadPoint.X + (tX) * dishinfo.DistanceX),
                                                    (float)(dishinfo.LoadPoint.Y + (tY) * dishinfo.DistanceY),
                                                    (float)(dishinfo.UpRadiusX * 2),
                                                    (float)(dishinfo.UpRadiusY * 2));
                    }
                    if (dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                    {
                        // The 2220 shift follows the physical column. In a reversed X-standard
                        // line tX counts from the far end, so with nX 20, tX 3 reads column 16 and
                        // is shifted. In every other case tX is the column itself.
                        if (((bXStandard == true) && (bReverse == true)) ? tX < 10 : tX >= 10)
                            regionarea.X += 2220f;
                    }

                    CandidatePoints.Clear();

                    foreach (PLATEPOINT pp in StagePoint)
                    {
                        // Half-open test: a point on a cell's left or top edge belongs to it, and
                        // one on the right or bottom edge does not.
                        if (regionarea.X <= pp.X && regionarea.Right > pp.X && regionarea.Y <= pp.Y && regionarea.Bottom > pp.Y)
                        {
                            CandidatePoints.Add(pp);
                        }
                    }

                    // A lone point gets MoveIndex 1. The index restarts at 1 in every cell, so it
                    // numbers points within a cell, not along the whole path.
                    if (CandidatePoints.Count == 1)
                    {
                        CandidatePoints[0].MoveIndex = 1;
                        MovePoints.Add(CandidatePoints[0]);
                    }
                    else if (CandidatePoints.Count > 1)
                    {
                        // Several points in one cell are ordered by Y ascending. Points with equal
                        // Y run left to right, or right to left when the line is reversed,
                        // matching the walking direction.
                        if (bReverse == true)
                            CandidatePoints.Sort(delegate(PLATEPOINT p1, PLATEPOINT p2)
                            {
                                int nRe = p1.Y.CompareTo(p2.Y);
                                if (nRe != 0) return nRe;
                                else return p2.X.CompareTo(p1.X);
                            });
                        else
                            CandidatePoints.Sort(delegate(PLATEPOINT p1, PLATEPOINT p2)
                            {
                                int nRe = p1.Y.CompareTo(p2.Y);
                                if (nRe != 0) return nRe;
                                else return p1.X.CompareTo(p2.X);
                            });

                        int nMoveindex = 1;
                        foreach (PLATEPOINT pp in CandidatePoints)
                        {
                            // Points already taken from an earlier, overlapping cell are skipped
                            // and do not use up an index.
                            if (MovePoints.Contains(pp) == false)
                            {
                                pp.MoveIndex = nMoveindex++;
                                MovePoints.Add(pp);
                            }
                        }

                    }

                }
                if (nMoveCount != MovePoints.Count)
                    bReverse = !bReverse;
            }


            CandidatePoints.Clear();
            CandidatePoints = null;

            return MovePoints;
        }

        /// <summary>
        /// Returns the WellIndex of the first point in list order with bSelected set, or -1 when
        /// none is selected. Later selected points are ignored.
        /// </summary>
        public static int GetSelectedWellIndex(VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
            foreach (PLATEPOINT pp in StagePoint)
            {

                if (pp.bSelected == true)
                {
                    return pp.WellIndex;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search as GetSelectedWellIndex, but returns WellString, or null when nothing is
        /// selected.
        /// </summary>
        public static string GetSelectedWellString(VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
            foreach (PLATEPOINT pp in StagePoint)
            {

                if (pp.bSelected == true)
                {
                    return pp.WellString;
                }
            }

            return null;
        }

        /// <summary>
        /// Draws a cross-hair at the current stage position: a vertical line through its X and a
        /// horizontal line through its Y, spanning DrawPlateArea. Stage coordinates map to pixels
        /// as the DrawPlateArea origin plus the distance from LoadPoint times DrawPlateScaleX or
        /// DrawPlateScaleY. A null stagepoint draws nothing.
        /// </summary>
        public static void PlateCurrentPointDraw(System.Drawing.Graphics g, VESSELINFO dishinfo, PLATEPOINT stagepoint)
        {

            if (stagepoint == null)
                return;


            // Example: area X 20, LoadPoint.X 1000, point X 6000 and scale 0.01 give 20 + 50 = 70.
            // Math.Abs makes a point left of LoadPoint map the same way, but the checks below skip
            // drawing it.
            int drawing_pre_dx = (int)(dishinfo.DrawPlateArea.X + Math.Abs(stagepoint.X - dishinfo.LoadPoint.X) * dishinfo.DrawPlateScaleX);
            int drawing_pre_dy = (int)(dishinfo.DrawPlateArea.Y + Math.Abs(stagepoint.Y - dishinfo.LoadPoint.Y) * dishinfo.DrawPlateScaleY);


            if (dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                // Derives the line index from the 1-based PointIndex. With nY 8, PointIndex 81
                // gives 80 / 8 = 10, so the 2220 shift added by CalculateMovePoint is removed for
                // display.
                int nYindex = (dishinfo.PointIndex - 1) / dishinfo.nY;
                if (nYindex >= 10)
                    drawing_pre_dx = (int)(dishinfo.DrawPlateArea.X + Math.Abs(stagepoint.X - 2220 - dishinfo.LoadPoint.X) * dishinfo.DrawPlateScaleX);
            }


            // Color.FromArgb(255, baseColor) keeps the base colour's RGB at full opacity.
            using (System.Drawing.Pen Grid_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, Global.SoftwareInfo.DRALAREN_GREEN1), 1.5f))
            {
                // These checks use the unshifted coordinates, so a point left of or above
                // LoadPoint gets no line on that axis.
                if (stagepoint.X - dishinfo.LoadPoint.X >= 0)
                    g.DrawLine(Grid_pen, new System.Drawing.Point(drawing_pre_dx, (int)dishinfo.DrawPlateArea.Y), new System.Drawing.Point(drawing_pre_dx, (int)dishinfo.DrawPlateArea.Bottom));
                if (stagepoint.Y - dishinfo.LoadPoint.Y >= 0)
                    g.DrawLine(Grid_pen, new System.Drawing.Point((int)dishinfo.DrawPlateArea.X, drawing_pre_dy), new System.Drawing.Point((int)dishinfo.DrawPlateArea.Right, drawing_pre_dy));
            }
        }

        /// <summary>
        /// Draws the outline for the vessel type in dark gray within DrawPlateArea; vessel types
        /// not handled here draw nothing. Dishes are circles with centre lines. Glass and chip
        /// slides are rectangles sized from fixed stage-unit lengths times DrawPlateScaleX and
        /// DrawPlateScaleY. Flasks and the slider draw the area's own rectangle.
        /// </summary>
        public static void PlateAreaDraw(VESSELINFO vesselinfo, System.Drawing.Graphics g)
        {
            if (vesselinfo.VesselType == Global.VESSELTYPE.DISH100)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // One ellipse fills the whole area, crossed by its vertical and horizontal
                    // centre lines.
                    g.DrawEllipse(Dish_pen, vesselinfo.DrawPlateArea);
                    g.DrawLine(Dish_pen, vesselinfo.DrawPlateArea.X + vesselinfo.DrawPlateArea.Width / 2f, vesselinfo.DrawPlateArea.Y, vesselinfo.DrawPlateArea.X + vesselinfo.DrawPlateArea.Width / 2f, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height);
                    g.DrawLine(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f, vesselinfo.DrawPlateArea.X + vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH60)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // Two circles of radius 13 * DrawPlateRadiusX sit side by side and are
                    // vertically centred. The first centre is at DrawPlateArea.X + (Width / 2 - 4
                    // * DrawPlateRadiusX) / 2. Example: Width 400 and radius 5 give a centre
                    // offset of (200 - 20) / 2 = 90 and a circle radius of 65.
                    float pen_x = (float)(vesselinfo.DrawPlateArea.Width / 2f - (vesselinfo.DrawPlateRadiusX * 2) * 2) / 2;
                    float pen_y = (float)(vesselinfo.DrawPlateArea.Height / 2f);

                    // Width and height both use DrawPlateRadiusX, so the shape is a circle
                    // whatever DrawPlateRadiusY is.
                    RectangleF ecllipse_rect = new RectangleF(vesselinfo.DrawPlateArea.X + (pen_x - (float)(vesselinfo.DrawPlateRadiusX * 13)), vesselinfo.DrawPlateArea.Y + (pen_y - (float)(vesselinfo.DrawPlateRadiusY * 13)), (float)(vesselinfo.DrawPlateRadiusX * 13 * 2), (float)(vesselinfo.DrawPlateRadiusX * 13 * 2));

                    g.DrawEllipse(Dish_pen, ecllipse_rect);
                    g.DrawLine(Dish_pen, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y + ecllipse_rect.Height);
                    g.DrawLine(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f, vesselinfo.DrawPlateArea.X + vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f);

                    // The second circle moves right by 34 * DrawPlateRadiusX, which is also the
                    // centre-to-centre distance.
                    ecllipse_rect.X += (float)(vesselinfo.DrawPlateRadiusX * 2 * 17);

                    g.DrawEllipse(Dish_pen, ecllipse_rect);
                    g.DrawLine(Dish_pen, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y + ecllipse_rect.Height);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH35)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // Same layout as DISH60, with circles of radius 9 * DrawPlateRadiusX and the
                    // first centre at (Width / 2 - 8 * DrawPlateRadiusX) / 2 from the area's left
                    // edge.
                    float pen_x = (float)(vesselinfo.DrawPlateArea.Width / 2f - (vesselinfo.DrawPlateRadiusX * 2) * 4) / 2;
                    float pen_y = (float)(vesselinfo.DrawPlateArea.Height / 2f);

                    RectangleF ecllipse_rect = new RectangleF(vesselinfo.DrawPlateArea.X + (pen_x - (float)(vesselinfo.DrawPlateRadiusX * 9)), vesselinfo.DrawPlateArea.Y + (pen_y - (float)(vesselinfo.DrawPlateRadiusY * 9)), (float)(vesselinfo.DrawPlateRadiusX * 9 * 2), (float)(vesselinfo.DrawPlateRadiusX * 9 * 2));
                    g.DrawEllipse(Dish_pen, ecllipse_rect);
                    g.DrawLine(Dish_pen, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y + ecllipse_rect.Height);
                    g.DrawLine(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f, vesselinfo.DrawPlateArea.X + vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Y + vesselinfo.DrawPlateArea.Height / 2f);

                    ecllipse_rect.X += (float)(vesselinfo.DrawPlateRadiusX * 2 * 17);

                    g.DrawEllipse(Dish_pen, ecllipse_rect);
                    g.DrawLine(Dish_pen, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y, ecllipse_rect.X + ecllipse_rect.Width / 2f, ecllipse_rect.Y + ecllipse_rect.Height);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.GLASS)
            {
                // Two 150000 x 50000 slides are stacked with a 28000 gap, in stage units scaled to
                // pixels, and the pair is centred. Example: scale 0.002 in a 400 x 400 area at the
                // origin gives 300 x 100 slides at X 50 and Y 72 and 228. The outer edges then lie
                // 128 pixels from the centre line at 200.
                double dPenSpace = (float)(28000 * vesselinfo.DrawPlateScaleY);
                RectangleF slide_area = RectangleF.Empty;
                slide_area.Width = (float)(150000 * vesselinfo.DrawPlateScaleX);
                slide_area.Height = (float)(50000 * vesselinfo.DrawPlateScaleY);
                slide_area.X = (float)((vesselinfo.DrawPlateArea.X + (vesselinfo.DrawPlateArea.Width - slide_area.Width) / 2));
                slide_area.Y = (float)((vesselinfo.DrawPlateArea.Y + (vesselinfo.DrawPlateArea.Height / 2f - (slide_area.Height + dPenSpace / 2))));
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    g.DrawRectangle(Dish_pen, slide_area.X, slide_area.Y, slide_area.Width, slide_area.Height);
                    slide_area.Y = (float)(slide_area.Y + (slide_area.Height + dPenSpace));
                    g.DrawRectangle(Dish_pen, slide_area.X, slide_area.Y, slide_area.Width, slide_area.Height);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.CCHIP)
            {
                double dPenSpace = (float)(28000 * vesselinfo.DrawPlateScaleY);
                RectangleF slide_area = RectangleF.Empty;
                slide_area.Width = (float)(150000 * vesselinfo.DrawPlateScaleX);
                slide_area.Height = (float)(50000 * vesselinfo.DrawPlateScaleY);
                slide_area.X = (float)((vesselinfo.DrawPlateArea.X + (vesselinfo.DrawPlateArea.Width - slide_area.Width) / 2));
                slide_area.Y = (float)((vesselinfo.DrawPlateArea.Y + (vesselinfo.DrawPlateArea.Height / 2f - (slide_area.Height + dPenSpace / 2))));

                RectangleF chip_area = RectangleF.Empty;
                // Each slide carries two 6000-unit square chips whose top edge lies at the slide's
                // mid-height, 25000 of 50000. The left chip's left edge is 57000 in from the
                // slide's left side, and the right chip's left edge is 57000 in from the slide's
                // right side.
                chip_area.Width = (float)(6000 * vesselinfo.DrawPlateScaleX);
                chip_area.Height = (float)(6000 * vesselinfo.DrawPlateScaleY);

                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    //슬라이드 테두리
                    g.DrawRectangle(Dish_pen, slide_area.X, slide_area.Y, slide_area.Width, slide_area.Height);

                    //칩 테두리
                    chip_area.X = (float)(slide_area.X + (57000 * vesselinfo.DrawPlateScaleX));
                    chip_area.Y = (float)(slide_area.Y + (25000 * vesselinfo.DrawPlateScaleY));
                    g.DrawRectangle(Dish_pen, chip_area.X, chip_area.Y, chip_area.Width, chip_area.Height);

                    chip_area.X = (float)(slide_area.X + slide_area.Width - (57000 * vesselinfo.DrawPlateScaleX));
                    g.DrawRectangle(Dish_pen, chip_area.X, chip_area.Y, chip_area.Width, chip_area.Height);


                    // The second slide, below the gap, gets the same chip offsets.
                    slide_area.Y = (float)(slide_area.Y + (slide_area.Height + dPenSpace));
                    g.DrawRectangle(Dish_pen, slide_area.X, slide_area.Y, slide_area.Width, slide_area.Height);

                    chip_area.X = (float)(slide_area.X + (57000 * vesselinfo.DrawPlateScaleX));
                    chip_area.Y = (float)(slide_area.Y + (25000 * vesselinfo.DrawPlateScaleY));
                    g.DrawRectangle(Dish_pen, chip_area.X, chip_area.Y, chip_area.Width, chip_area.Height);

                    chip_area.X = (float)(slide_area.X + slide_area.Width - (57000 * vesselinfo.DrawPlateScaleX));
                    g.DrawRectangle(Dish_pen, chip_area.X, chip_area.Y, chip_area.Width, chip_area.Height);

                }

            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.FLASK25)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // This flask type draws the DrawPlateArea rectangle unchanged.
                    g.DrawRectangle(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y, vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Height);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.FLASK75)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // This flask type also draws the DrawPlateArea rectangle unchanged.
                    g.DrawRectangle(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y, vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Height);
                }
            }
            else if (vesselinfo.VesselType == Global.VESSELTYPE.SLIDER)
            {
                using (System.Drawing.Pen Dish_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 29, 29, 29), 1.5f))
                {
                    // The slider likewise draws the DrawPlateArea rectangle unchanged.
                    g.DrawRectangle(Dish_pen, vesselinfo.DrawPlateArea.X, vesselinfo.DrawPlateArea.Y, vesselinfo.DrawPlateArea.Width, vesselinfo.DrawPlateArea.Height);
                }
            }
        }

    }
}
