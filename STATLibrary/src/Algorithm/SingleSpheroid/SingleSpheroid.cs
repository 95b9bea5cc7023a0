/*
 * Finds one roughly round object (a spheroid) in an image and turns its outline into a byte mask.
 * A Run method loads or takes packed BGR pixels and converts them to gray with CreateFlatFieldImg.
 * One of three ProcessImageData pipelines then thresholds, cleans and measures contours. Each
 * pipeline fills m_List with accepted contours, marks one with m_SelectedIndex, and in the second
 * and third puts shape failures in m_FailList. The Run method then fills the chosen outline, or
 * all failures, into m_Mask, scaled back to the caller's size in quick mode. Results add up across
 * runs until SetImagePath makes fresh dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;
using BitmapHandler;

using OpenCvSharp;

namespace Algorithm.SingleSpheroid
{
    /// <summary>
    /// Holds both the tuning values (user_* fields, m_bQuickMode) and the results of the last run
    /// (m_List, m_FailList, m_SelectedIndex, m_Mask). Set the tuning fields before calling a Run
    /// method, and read the results after it returns.
    /// </summary>
    public class SingleSpheroid
    {
        /// <summary>
        /// Measurements of one contour. Every length and area is in pixels of the image the contour
        /// was found in, which is the halved image in quick mode.
        /// </summary>
        public class SingleSpheroidInfo
        {
            public int m_Index;
            public double m_Area;
            public double m_Perimeter;
            /// <summary>
            /// 4π·area / perimeter², with the perimeter taken from the raw closed contour. It is
            /// 1.0 for a circle of radius 100 (area 31416, perimeter 628.3) and about 0.785 for a
            /// square.
            /// </summary>
            public double m_Circularity;
            public Rectangle m_Rect;
            /// <summary>
            /// Bounding-box width divided by height, so a 200×100 box gives 2.0.
            /// </summary>
            public double m_Calrect;
            public PointF m_Center;
            public double m_Radius;
            /// <summary>
            /// Contour area divided by the area of the smallest circle around its simplified
            /// polygon. For a square this is about 2/π ≈ 0.64.
            /// </summary>
            public double m_Calarea;
            /// <summary>
            /// Volume of a sphere whose radius is m_Radius: area 31416 gives a radius of 100 and a
            /// volume of about 4.19 million cubic pixels.
            /// </summary>
            public double m_Volume;
            /// <summary>
            /// The contour's vertices after simple chain approximation, which the Run methods fill
            /// as a closed curve to build m_Mask.
            /// </summary>
            public List<Point> m_Points = null;
        }
        /// <summary>
        /// Accepted contours, keyed by insertion order starting at 0. The key is the same as each
        /// entry's m_Index.
        /// </summary>
        public Dictionary<int,SingleSpheroidInfo> m_List = null;
        /// <summary>
        /// Contours that pass the area window in ProcessImageData2 or ProcessImageData3 but fail
        /// the shape tests. They get their own 0-based keys.
        /// </summary>
        public Dictionary<int, SingleSpheroidInfo> m_FailList = null;
        /// <summary>
        /// Key into m_List of the chosen contour, or -1 before any is chosen. No method here resets
        /// it, so it carries over from one run to the next.
        /// </summary>
        public int m_SelectedIndex = -1;
        /// <summary>
        /// One byte per pixel: the chosen outline filled white on black, at the size passed to the
        /// Run method.
        /// </summary>
        public byte[] m_Mask = null;
        /// <summary>
        /// When set, intermediate images are written as JPEG files under testPath for inspection.
        /// </summary>
        public bool m_bprocess = false;
        /// <summary>
        /// Lowest 4π·area/perimeter² value that ProcessImageData2 and ProcessImageData3 accept.
        /// ProcessImageData1 uses a fixed 0.3 instead.
        /// </summary>
        public double user_circularity = 0.25;
        /// <summary>
        /// Sets the first open/close step: ProcessImageData2 uses user_level − 3 as its kernel
        /// size, and ProcessImageData3 uses user_level − 1 and user_level.
        /// </summary>
        public int user_level = 1;
        /// <summary>
        /// Added to the base erosion size (3 in quick mode, 6 otherwise) in ProcessImageData2.
        /// </summary>
        public int user_erosonlevel = 1;  
        /// <summary>
        /// Sets the dilation size: (user_shrinklevel − 1)·5 in ProcessImageData2 and
        /// user_shrinklevel·5 in ProcessImageData3.
        /// </summary>
        public int user_shrinklevel = 1;
        /// <summary>
        /// Contrast level passed to Handler in ProcessImageData2. A value of 0 skips that step.
        /// </summary>
        public int user_contrastlevel = 1;
        /// <summary>
        /// ProcessImageData2 closes the image with a kernel size of user_smoothlevel·10, so the
        /// default of 1 gives a 21×21 element.
        /// </summary>
        public int user_smoothlevel = 1;

        string m_Path = null;
        /// <summary>
        /// Only Run2 and Run3 read this flag. They halve both sides before processing, which
        /// quarters every pixel area, so the area limits are divided by 4 to match.
        /// </summary>
        public bool m_bQuickMode = false;
        string testPath = "C:\\Users\\SelvaTo\\Desktop\\3d test\\";
        public SingleSpheroid(string path)
        {
            SetImagePath(path);
        }
        /// <summary>
        /// Replaces both result dictionaries, so later runs start from empty lists. m_SelectedIndex
        /// and m_Mask are left as they are.
        /// </summary>
        public void SetImagePath(string path)
        {
            m_List = new Dictionary<int, SingleSpheroidInfo>();
            m_FailList = new Dictionary<int, SingleSpheroidInfo>();
            m_Path = path;
        }
        /// <summary>
        /// Size of the image actually being processed. In quick mode it is the halved size, not the
        /// caller's size.
        /// </summary>
        Size m_ImageSize = Size.Empty;
        
        /// <summary>
        /// Drops both dictionaries. SetImagePath must be called again before another run, because
        /// every Run method reads m_List and m_FailList.
        /// </summary>
        public void Dispose()
        {
            m_List.Clear();
            m_List = null;
            m_FailList.Clear();
            m_FailList = null;
        }
        /// <summary>
        /// Returns false without touching any state when the path set by SetImagePath names no
        /// file. Otherwise it loads the pixels through Handler and uses the returned size.
        /// </summary>
        public bool Run1()
        {
            if (File.Exists(m_Path) == false)
                return false;

            byte[] rgbbyte = null;
            m_ImageSize = Handler.GetBitmapBuffer(m_Path, out rgbbyte);

            return Run1(rgbbyte, new Size(m_ImageSize.Width, m_ImageSize.Height));
        }
        /// <summary>
        /// Pipeline 1 never halves the image, so m_Mask comes out at imagesize. It returns true
        /// only when at least one contour was accepted.
        /// </summary>
        public bool Run1(byte[] image, Size imagesize)
        {
            m_ImageSize = imagesize;
            byte[] outBuffer = null;        // 화면 출력용 버퍼
            byte[] outgBuffer = null;       // 처리용 Gray버퍼
            // Only the gray buffer is used below. The flat-field corrected buffer is made but not
            // passed on.
            CreateFlatFieldImg(image, out outgBuffer, out outBuffer);

            // Type 0 thresholds with the valley of the smoothed histogram (MinThres).
            ProcessImageData1(0, outgBuffer);

            // If nothing was accepted, the same image is tried again with the iterative mean
            // threshold (IsoDataThres).
            if (m_List.Count <= 0)
                ProcessImageData1(1, outgBuffer);

            if (m_List.Count > 0)
            {
                using (Bitmap mBitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(mBitmap))
                    {
                        g.Clear(Color.Black);
                        // The chosen contour's points are drawn as a filled closed curve, which
                        // also fills its inside for the mask.
                        g.FillClosedCurve(Brushes.White, m_List[m_SelectedIndex].m_Points.ToArray());
                    }
                    // The caller gets m_Mask through Handler.Get8BitmapBuffer. The allocation here
                    // sets the intended size of Width·Height bytes.
                    m_Mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
                    Handler.Get8BitmapBuffer(mBitmap, out m_Mask);
                    if(m_bprocess)
                    mBitmap.Save(testPath + "res.jpg");
                }
            }
            // An empty m_List means no contour passed and m_Mask keeps the value from the previous
            // run.
            return m_List.Count > 0;
        }


        public bool Run2()
        {
            if (File.Exists(m_Path) == false)
                return false;

            byte[] rgbbyte = null;
            m_ImageSize = Handler.GetBitmapBuffer(m_Path, out rgbbyte);

            return Run2(rgbbyte, new Size(m_ImageSize.Width, m_ImageSize.Height));
        }
        /// <summary>
        /// Returns true when a contour is accepted and its mask is built. When only shape failures
        /// exist it still builds a mask from all of them but returns false, and with neither it
        /// leaves m_Mask unchanged.
        /// </summary>
        public bool Run2(byte[] image, Size imagesize)
        {
            m_ImageSize = imagesize;
            byte[] outBuffer = null;        // 화면 출력용 버퍼
            byte[] outgBuffer = null;       // 처리용 Gray버퍼
            byte[] inBuffer = null;         // 원본 버퍼
            if (m_bQuickMode)
            {
                // Integer halving, so 1001×751 becomes 500×375. All processing and contour
                // coordinates from here on use this smaller size.
                m_ImageSize = new Size(imagesize.Width / 2, imagesize.Height / 2);
                Handler.GetResizeImage(image, imagesize, out inBuffer, new Size(m_ImageSize.Width, m_ImageSize.Height) , false);
            }
            else
            {
                inBuffer = image;
            }
            
            // Pipeline 2 works on the uncorrected gray buffer. outBuffer is computed but not used.
            CreateFlatFieldImg(inBuffer, out outgBuffer, out outBuffer);
            
            {
                // Fills m_List and m_FailList, and sets m_SelectedIndex whenever it accepts a
                // contour.
                ProcessImageData2(0, outgBuffer);
                if (m_List.Count > 0)
                {
                    using (Bitmap mBitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(mBitmap))
                        {
                            g.Clear(Color.Black);
                            g.FillClosedCurve(Brushes.White, m_List[m_SelectedIndex].m_Points.ToArray());
                        }
                        m_Mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
                        Handler.Get8BitmapBuffer(mBitmap, out m_Mask);
                        // The mask was drawn at the halved size, so it is scaled back up to the
                        // caller's size. Linear interpolation can leave values between 0 and 255
                        // along the edge.
                        if(m_bQuickMode)
                        {
                            using (IplImage temp = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                            {
                                using (IplImage orgImg = Cv.CreateImage(new CvSize((int)imagesize.Width,(int)imagesize.Height), BitDepth.U8, 1))
                                {
                                    Marshal.Copy(m_Mask, 0, temp.ImageData, m_ImageSize.Width * m_ImageSize.Height);

                                    // Scaling goes from temp (processing size) into orgImg
                                    // (caller's size), and m_Mask is then replaced with a buffer
                                    // of the caller's size.
                                    Cv.Resize(temp, orgImg, Interpolation.Linear);
                                    if(m_bprocess)
                                    temp.SaveImage(testPath + "res11.jpg");
                                    m_Mask = new byte[imagesize.Width * imagesize.Height];
                                    Marshal.Copy(orgImg.ImageData, m_Mask, 0, imagesize.Width * imagesize.Height);
                                }
                            }
                        }

                        if (m_bprocess)
                            mBitmap.Save(testPath + "res.jpg");
                    }

                    // m_Mask now holds the single selected contour.
                    return true;
                }

                else if (m_FailList.Count > 0)
                {
                    // Fallback: every contour that failed only the shape test is filled into one
                    // mask. This gives a usable region even though the method returns false.
                    using (Bitmap mBitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(mBitmap))
                        {
                            g.Clear(Color.Black);
                            foreach (KeyValuePair<int, SingleSpheroidInfo> pair in m_FailList)
                                g.FillClosedCurve(Brushes.White, pair.Value.m_Points.ToArray()); 
                        }
                        m_Mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
                        Handler.Get8BitmapBuffer(mBitmap, out m_Mask);
                        if (m_bQuickMode)
                        {
                            using (IplImage temp = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                            {
                                using (IplImage orgImg = Cv.CreateImage(new CvSize((int)imagesize.Width, (int)imagesize.Height), BitDepth.U8, 1))
                                {
                                    Marshal.Copy(m_Mask, 0, temp.ImageData, m_ImageSize.Width * m_ImageSize.Height);

                                    Cv.Resize(temp, orgImg, Interpolation.Linear);

                                    m_Mask = new byte[imagesize.Width * imagesize.Height];
                                    Marshal.Copy(orgImg.ImageData, m_Mask, 0, imagesize.Width * imagesize.Height);
                                }
                            }
                        }
                        if (m_bprocess)
                            mBitmap.Save(testPath + "res.jpg");
                    }
                }

                // Reached both after the fallback mask and when nothing was found at all.
                return false;
            }
        }

        public bool Run3()
        {
            if (File.Exists(m_Path) == false)
                return false;

            byte[] rgbbyte = null;
            m_ImageSize = Handler.GetBitmapBuffer(m_Path, out rgbbyte);
            return Run3(rgbbyte, new Size(m_ImageSize.Width, m_ImageSize.Height));
        }

        /// <summary>
        /// Same flow and return rules as Run2, but it uses pipeline 3, which has no contrast step
        /// and a different order of morphology steps.
        /// </summary>
        public bool Run3(byte[] image, Size imagesize)
        {
            m_ImageSize = imagesize;
            byte[] outBuffer = null;        // 화면 출력용 버퍼
            byte[] outgBuffer = null;       // 처리용 Gray버퍼
            byte[] inBuffer = null;         // 원본 버퍼
            if (m_bQuickMode)
            {
                m_ImageSize = new Size(imagesize.Width / 2, imagesize.Height / 2);
                Handler.GetResizeImage(image, imagesize, out inBuffer, new Size(m_ImageSize.Width, m_ImageSize.Height), false);
            }
            else
            {
                inBuffer = image;
            }
            
            // The debug copy of the input is flat: it copies Width·3·Height bytes straight into a
            // 3-channel image.
            if(m_bprocess)
            using (IplImage origimg = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 3))
            {
                Marshal.Copy(inBuffer, 0, origimg.ImageData, m_ImageSize.Width * 3 * m_ImageSize.Height);
                origimg.SaveImage(testPath+ "origin.jpg");
            }

            CreateFlatFieldImg(inBuffer, out outgBuffer, out outBuffer);

            {
                // Fills m_List and m_FailList the same way as pipeline 2.
                ProcessImageData3(0, outgBuffer);
                if (m_List.Count > 0)
                {
                    using (Bitmap mBitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(mBitmap))
                        {
                            g.Clear(Color.Black);
                            g.FillClosedCurve(Brushes.White, m_List[m_SelectedIndex].m_Points.ToArray());
                        }
                        m_Mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
                        Handler.Get8BitmapBuffer(mBitmap, out m_Mask);
                        if (m_bQuickMode)
                        {
                            using (IplImage temp = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                            {
                                using (IplImage orgImg = Cv.CreateImage(new CvSize((int)imagesize.Width, (int)imagesize.Height), BitDepth.U8, 1))
                                {
                                    Marshal.Copy(m_Mask, 0, temp.ImageData, m_ImageSize.Width * m_ImageSize.Height);

                                    Cv.Resize(temp, orgImg, Interpolation.Linear);
                                    if(m_bprocess)
                                    temp.SaveImage(testPath + "res11.jpg");
                                    m_Mask = new byte[imagesize.Width * imagesize.Height];
                                    Marshal.Copy(orgImg.ImageData, m_Mask, 0, imagesize.Width * imagesize.Height);
                                }
                            }
                        }
                        if (m_bprocess)
                            mBitmap.Save(testPath + "res.jpg");
                    }

                    return true;
                }

                else if (m_FailList.Count > 0)
                {
                    using (Bitmap mBitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(mBitmap))
                        {
                            g.Clear(Color.Black);
                            foreach (KeyValuePair<int, SingleSpheroidInfo> pair in m_FailList)
                                g.FillClosedCurve(Brushes.White, pair.Value.m_Points.ToArray());
                        }
                        m_Mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
                        Handler.Get8BitmapBuffer(mBitmap, out m_Mask);
                        if (m_bQuickMode)
                        {
                            using (IplImage temp = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                            {
                                using (IplImage orgImg = Cv.CreateImage(new CvSize((int)imagesize.Width, (int)imagesize.Height), BitDepth.U8, 1))
                                {
                                    Marshal.Copy(m_Mask, 0, temp.ImageData, m_ImageSize.Width * m_ImageSize.Height);

                                    Cv.Resize(temp, orgImg, Interpolation.Linear);

                                    m_Mask = new byte[imagesize.Width * imagesize.Height];
                                    Marshal.Copy(orgImg.ImageData, m_Mask, 0, imagesize.Width * imagesize.Height);
                                }
                            }
                        }
                        if (m_bprocess)
                            mBitmap.Save(testPath + "res.jpg");
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Produces two buffers of m_ImageSize: outgBuffer is plain gray and outBuffer is gray
        /// divided by its own heavy blur. Always returns true.
        /// </summary>
        unsafe bool CreateFlatFieldImg(byte[] inBuffer, out byte[] outgBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            outgBuffer = null;
            using (IplImage colorImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 3))
            {
                using (IplImage grayImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                {
                    // The input must be packed BGR, 3 bytes per pixel, at least Width × 3 × Height
                    // bytes, with no row padding; each row is copied into the image's padded row.
                    BitmapHandler.Handler.CopyRowsIn(inBuffer, colorImage);
                    Cv.CvtColor(colorImage, grayImage, ColorConversion.BgrToGray);
                    // outgBuffer is the plain grayscale image before correction, packed as
                    // Width × Height bytes without row padding.
                    outgBuffer = new byte[m_ImageSize.Width * m_ImageSize.Height];
                    BitmapHandler.Handler.CopyRowsOut(grayImage, outgBuffer);

                    using (IplImage smoothImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
                    {
                        // A 101×101 Gaussian blur estimates the slowly changing background light
                        // for each pixel.
                        Cv.Smooth(grayImage, smoothImage, SmoothType.Gaussian, 101, 101);

                        CvScalar sum = smoothImage.Sum();
                        // Mean brightness of the blurred image, used to scale the result back into
                        // the byte range.
                        double mean = sum.Val0 / smoothImage.ImageSize;
                        outBuffer = new byte[smoothImage.ImageSize];
                        int res;
                        unsafe
                        {
                            for (int i = 0; i < smoothImage.ImageSize; i++)
                            {
                                byte* p = (byte*)grayImage.ImageData;
                                byte* sp = (byte*)smoothImage.ImageData;
                                // gray / blur · mean + mean/2. For example, gray 100, blur 200 and
                                // mean 120 give 0.5·120 + 60 = 120. A pixel equal to its blur
                                // lands at 1.5·mean, so with mean 200 it computes 300 and is
                                // clipped to 255.
                                res = (int)((p[i] / (double)sp[i]) * mean + mean / 2);

                                // Clipping keeps the value inside 0–255 before the byte cast.
                                if (res > 255) res = 255;
                                if (res < 0) res = 0;

                                outBuffer[i] = (byte)res;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Thresholds with a histogram method, cleans the shapes with fixed morphology, and then
        /// measures every white contour. It accepts contours with area in [35000, 2600000),
        /// 4π·area/perimeter² ≥ 0.3 and area/enclosing-circle ≥ 0.35. It returns how many it
        /// accepted in this call.
        /// </summary>
        int ProcessImageData1(int nType, byte[] image)
        {
            int count = 0;
            byte[] processImg = new byte[m_ImageSize.Width * m_ImageSize.Height];

            // Works on a copy so that the caller's buffer stays unthresholded.
            Array.Copy(image, processImg, m_ImageSize.Width * m_ImageSize.Height);

            int nThreshold = 0;
            double ratio = 0;
            // nType selects the histogram method, and ratio is background count divided by
            // foreground count at the chosen threshold.
            SetThresholdLevel(processImg, image, out nThreshold, out ratio, nType);

            // Pixels above the threshold become 255 and the rest 0. A threshold of -1 makes every
            // pixel 255.
            for (int i = 0; i < m_ImageSize.Width * m_ImageSize.Height; i++)
            {
                if (processImg[i] > nThreshold)
                    processImg[i] = 255;
                else
                    processImg[i] = 0;
            }

            // A smaller background-to-foreground ratio picks a larger kernel. A ratio of 0.005
            // gives 8 (a 17×17 element), 0.05 gives 5, and 0.5 gives 3. Ratios below 0.001, above
            // 1 or infinite (no foreground) also give 3.
            int nKenelSize = 3;
            if (ratio >= 0.001 && ratio < 0.01)
                nKenelSize = 8;
            else if (ratio >= 0.01 && ratio < 0.1)
                nKenelSize = 5;
            else if (ratio >= 0.1 && ratio <= 1)   //strong case
                nKenelSize = 3;
            else
                nKenelSize= 3;

            double radius1 = 0;
            float radius2 = 0;

            using (IplImage processImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
            {
                BitmapHandler.Handler.CopyRowsIn(processImg, processImage);
                if(m_bprocess)
                processImage.SaveImage(testPath + "1.jpg");
                //Opencv Dilation // Erosion사용
                Erosion(processImage, processImage, nKenelSize);
                // FillHolesImage makes each white region solid, so inverting around it applies the
                // filling to the dark regions instead. Bright specks enclosed by dark become dark
                // once the image is inverted back.
                Cv.Not(processImage, processImage);
                if (m_bprocess)
                processImage.SaveImage(testPath + "2.jpg");

                //Hole fill
                FillHolesImage(processImage);
                if (m_bprocess)
                processImage.SaveImage(testPath + "3.jpg");
                
                // Restores the original polarity after the hole fill.
                Cv.Not(processImage, processImage);

                //두툼하게
                Dilation(processImage, processImage, nKenelSize);
                if (m_bprocess)
                processImage.SaveImage(testPath + "4.jpg");

                // An 11×11 median removes single-pixel noise and smooths jagged edges.
                Cv.Smooth(processImage, processImage, SmoothType.Median, 11);
                if (m_bprocess)
                processImage.SaveImage(testPath + "5.jpg");

                // A dilation then erosion of size 10 (a 21×21 element) closes gaps and small dents
                // between white regions.
                Dilation(processImage, processImage, 10);
                if (m_bprocess)
                processImage.SaveImage(testPath + "6.jpg");
                Erosion(processImage, processImage, 10);
                if (m_bprocess)
                processImage.SaveImage(testPath + "7.jpg");
                double oldCircle = 0;

                using (CvMemStorage storage = new CvMemStorage(0))
                {
                    CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                    Cv.FindContours(processImage, storage, out lines, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple, new CvPoint(0, 0));

                    // A first coarse area window. Contours outside it are skipped before any
                    // measurement.
                    int min_size = 100;
                    int max_size = 10000000;

                    using (CvContourScanner scanner = new CvContourScanner(processImage, storage, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple))
                    {
                        foreach (CvSeq<CvPoint> c in scanner)
                        {
                            // The absolute value is taken because a contour's area can be signed
                            // by its direction.
                            double area = Math.Abs(c.ContourArea());
                            if (area < min_size || area > max_size)
                                continue;

                            // Perimeter of the raw contour, treated as closed. Both the shape
                            // ratio and the simplification tolerance are based on it.
                            double circumference = Cv.ArcLength(c, CvSlice.WholeSeq, 1);
                            double epsilon = 0.1 * circumference;
                            double circle = 0;
                            double circularity = 0;

                            // Compactness 4π·A/P², which is 1.0 for a perfect circle and smaller
                            // for elongated or ragged outlines.
                            circle = (Math.PI * 4) * ((area) / (circumference * circumference));

                            CvRect rc = Cv.BoundingRect(c);
                            // Aspect ratio of the bounding box. It is stored but does not affect
                            // whether a contour is accepted.
                            circularity = rc.Width / (double)rc.Height;

                            // Radius of the circle with the same area, so area 31416 gives radius
                            // 100.
                            radius1 = Math.Sqrt(area / Math.PI);

                            // Douglas–Peucker with a tolerance of 10% of the perimeter keeps only
                            // a few vertices. The perimeter and enclosing circle below are
                            // measured on this coarse polygon.
                            CvSeq<CvPoint> approx = Cv.ApproxPoly(c, CvContour.SizeOf, storage, ApproxPolyMethod.DP, epsilon, true);

                            // The stored m_Perimeter is therefore the simplified polygon's
                            // perimeter, not the one used for m_Circularity.
                            circumference = Cv.ArcLength(approx);
                            CvPoint2D32f CirclePoint;
                            
                            // Gives the center stored in m_Center and radius2, which is used only
                            // for the fill ratio.
                            Cv.MinEnclosingCircle(approx, out CirclePoint, out radius2);

                            double cirecleArea = radius2 * radius2 * Math.PI;
                            // Fill ratio of the contour inside its enclosing circle. A square
                            // scores about 0.64, and a thin sliver near 0.
                            double circlevalue = (double)area / cirecleArea;

                            // Volume of the equal-area sphere, using radius1 and not radius2.
                            double volume = (4.0 / 3.0) * Math.PI * radius1 * radius1 * radius1;
                            {
                                // Area window for accepted contours. Contours outside it are
                                // neither accepted nor recorded anywhere.
                                if (area >= 35000 && area < 2600000)
                                {
                                    // Both shape tests must pass. This pipeline has no failure
                                    // list, so contours that fail here are dropped.
                                    if (circle >= 0.3 && circlevalue >= 0.35)
                                    {
                                        SingleSpheroidInfo info = new SingleSpheroidInfo();
                                        info.m_Index = m_List.Count;
                                        info.m_Area = area;
                                        info.m_Perimeter = circumference;
                                        info.m_Circularity = circle;
                                        info.m_Rect = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
                                        info.m_Calrect = circularity;
                                        info.m_Center = new PointF(CirclePoint.X, CirclePoint.Y);
                                        info.m_Radius = radius1;
                                        info.m_Calarea = circlevalue;
                                        info.m_Volume = volume;
                                        info.m_Points = new List<Point>();
                                        foreach (CvPoint pt in c.ToArray())
                                            info.m_Points.Add(new Point(pt.X, pt.Y));
                                        m_List.Add(info.m_Index, info);
                                        // The first accepted contour becomes selected whenever
                                        // m_SelectedIndex is not yet a key in m_List. Because the
                                        // check uses ContainsKey, a selection left from an earlier
                                        // call still counts.
                                        if (m_List.ContainsKey(m_SelectedIndex))
                                        {
                                            // A later contour replaces the selection only if it is
                                            // both rounder than the best seen in this call and
                                            // larger in area than the selected one.
                                            if (m_List.ContainsKey(m_SelectedIndex) && oldCircle < circle && m_List[m_SelectedIndex].m_Area < area)
                                            {
                                                m_SelectedIndex = info.m_Index;
                                                oldCircle = circle;
                                            }

                                        }
                                        else
                                        {
                                            m_SelectedIndex = info.m_Index;
                                            oldCircle = circle;
                                        }
                                        count++;
                                    }
                                }
                            }
                        }
                    } // end contours
                }
            }

            return count;
        }

        /// <summary>
        /// Raises contrast, applies an adaptive threshold, opens or closes the image by user_level,
        /// removes small dark specks, fills holes and closes the shapes, then measures contours.
        /// Area limits and speck size depend on quick mode. Contours in the area window that fail
        /// the shape tests go to m_FailList. Returns the number accepted.
        /// </summary>
        int ProcessImageData2(int nType, byte[] image)
        {
            int count = 0;
            byte[] processImg = new byte[m_ImageSize.Width * m_ImageSize.Height];

            Array.Copy(image, processImg, m_ImageSize.Width * m_ImageSize.Height);
            
            double area = 0;
            double circumference = 0;
            
            int nBackGroundAndHoleThreshold = 10;
            CvRect rc;

            CvPoint2D32f CirclePoint;

            double radius1 = 0;
            float radius2 = 0;

            // Skipped entirely when user_contrastlevel is 0. Otherwise the copy goes through
            // Handler's channel split, contrast and merge, and replaces processImg.
            if (user_contrastlevel != 0)
            {
                byte[] contrasttemp = new byte[m_ImageSize.Width * m_ImageSize.Height];
                Array.Copy(processImg, contrasttemp, m_ImageSize.Width * m_ImageSize.Height);
                Information.CHANNEL ch = Information.CHANNEL.BRIGHT;
                Handler.SetChannelSplit(ref contrasttemp, m_ImageSize, ch);
                Handler.SetContrastAndBrightness(ref contrasttemp, m_ImageSize.Width, m_ImageSize.Height, 0, user_contrastlevel);
                Handler.GetChannelSplit(ref contrasttemp, m_ImageSize, ch, false);

                Array.Copy(contrasttemp, processImg, m_ImageSize.Width * m_ImageSize.Height);
            }

            // 정정된 image를 bild_bright 한후 find contour로 배경을 없앤다.

            // Threshold image 화
            using (IplImage processImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
            {
                using (IplImage flatimg = Cv.CreateImage(new CvSize(m_ImageSize.Width + nBackGroundAndHoleThreshold, m_ImageSize.Height + nBackGroundAndHoleThreshold), BitDepth.U8, 1))
                {
                    BitmapHandler.Handler.CopyRowsIn(processImg, processImage);
                    // Each pixel is compared with the Gaussian-weighted mean of its 201×201
                    // neighborhood minus 1. It becomes 255 when above that value and 0 otherwise,
                    // which evens out uneven lighting.
                    Cv.AdaptiveThreshold(processImage,processImage, 255, AdaptiveThresholdType.GaussianC, ThresholdType.Binary, 201, 1);
                    BitmapHandler.Handler.CopyRowsOut(processImage, processImg);
                }
            }

            int nCounter = 0;
            // Dark specks smaller than this area are painted white below: 5000 in quick mode and
            // 10000 at full size.
            int nMinsize = 5000;
            if (!m_bQuickMode)
                nMinsize = nMinsize*2;
            using (IplImage processImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))            
            {
                BitmapHandler.Handler.CopyRowsIn(processImg, processImage);

                // user_level − 3 picks the operation. With the default of 1 it is −2, giving a 5×5
                // dilation then a 5×5 erosion (a closing). With 4 it is 1, giving a 3×3 erosion
                // followed by a no-op dilation. With 3 both steps are no-ops.
                int kernelSize = user_level - 1 - 2;
                if (kernelSize < 0)
                {
                    kernelSize = Math.Abs(kernelSize);
                    Dilation(processImage, processImage, kernelSize);
                    if (m_bprocess)
                    {
                        processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                    }
                    // A size of 1 becomes 0, so the second step is skipped (a 1×1 element) and
                    // only the first step of size 1 acts.
                    kernelSize = kernelSize > 1 ? kernelSize : 0;
                    Erosion(processImage, processImage, kernelSize);
                    if (m_bprocess)
                    {
                        processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                    }
                }
                else
                {
                    // Non-negative case: erosion first, then dilation. This opens the image
                    // instead of closing it.
                    Erosion(processImage, processImage, kernelSize);
                    kernelSize = kernelSize > 1 ? kernelSize : 0;
                    Dilation(processImage, processImage, kernelSize);
                }
                // Speck removal works on an inverted copy, so the dark regions become white
                // contours that can be measured. The drawing goes onto the original.
                using (IplImage temp = processImage.Clone())
                {
                    using (CvMemStorage storage = new CvMemStorage())
                    {
                        Cv.Not(temp, temp);
                        CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                        Cv.FindContours(temp, storage, out lines, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple, new CvPoint(0, 0));

                        int nDrawColor = -1;
                        using (CvContourScanner scanner = new CvContourScanner(temp, storage, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple))
                        {
                            foreach (CvSeq<CvPoint> c in scanner)
                            {
                                // Each small dark region is filled white in processImage, which
                                // removes it. Larger dark regions stay.
                                if (Math.Abs(c.ContourArea()) < nMinsize)
                                {
                                    Cv.DrawContours(processImage, c, CvColor.White, CvColor.White, 1, nDrawColor);
                                }
                            }
                        }
                    }
                }

                // Base erosion of 3 at half size or 6 at full size, plus user_erosonlevel. The
                // default gives 4 (a 9×9 element) in quick mode.
                kernelSize = 3;
                if (!m_bQuickMode)
                    kernelSize = 6;
                // user_erosonlevel is added before the erosion, so a larger setting erodes white
                // regions more.
                kernelSize += user_erosonlevel;
                Erosion(processImage, processImage, kernelSize);

                Cv.Not(processImage, processImage);
                //Hole fill
                FillHolesImage(processImage);

                Cv.Not(processImage, processImage);

                // The default user_shrinklevel of 1 gives 0, a no-op. Level 2 gives 5, an 11×11
                // dilation.
                kernelSize = (user_shrinklevel-1) * 5;
                Dilation(processImage, processImage, kernelSize);
                // A white frame 2 pixels thick is drawn along the image edge. It joins every white
                // region touching the border into one region with the frame, before the closing
                // below.
                Cv.DrawRect(processImage, new CvRect(0, 0, m_ImageSize.Width-1, m_ImageSize.Height-1), new CvScalar(255,255,255), 2);
                // A closing with kernel size user_smoothlevel·10. user_smoothlevel 0 makes both
                // steps no-ops.
                Dilation(processImage, processImage, user_smoothlevel*10);
                Erosion(processImage, processImage, user_smoothlevel*10);

                double oldCircle2 = 0;

                int nsize1 = 35000;
                int nSize2 = 2600000;
                // Quarter limits in quick mode, 8750 to 650000, match the quartered pixel areas of
                // the halved image.
                if (m_bQuickMode)
                {
                    nsize1 /= 4;
                    nSize2 /= 4;
                }
                using (CvMemStorage storage = new CvMemStorage(0))
                {
                    CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                    Cv.FindContours(processImage, storage, out lines, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple, new CvPoint(0, 0));

                    int min_size = 100;
                    int max_size = 10000000;
                    using (CvContourScanner scanner = new CvContourScanner(processImage, storage, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple))
                    {
                        foreach (CvSeq<CvPoint> c in scanner)
                        {
                            area = Math.Abs(c.ContourArea());
                            if (area < min_size || area > max_size)
                                continue;

                            circumference = Cv.ArcLength(c, CvSlice.WholeSeq, 1);
                            double epsilon = 0.1 * circumference;
                            double circle3 = 0;
                            double circularity2 = 0;

                            circle3 = (Math.PI * 4) * ((area) / (circumference * circumference));

                            rc = Cv.BoundingRect(c);
                            circularity2 = rc.Width / (double)rc.Height;

                            radius1 = Math.Sqrt(area / Math.PI);

                            CvSeq<CvPoint> approx = Cv.ApproxPoly(c, CvContour.SizeOf, storage, ApproxPolyMethod.DP, epsilon, true);
                            circumference = Cv.ArcLength(approx);

                            Cv.MinEnclosingCircle(approx, out CirclePoint, out radius2);
                            double cirecleArea = radius2 * radius2 * Math.PI;
                            double circlevalue = (double)area / cirecleArea;
                            double volume = (4.0 / 3.0) * Math.PI * radius1 * radius1 * radius1;
                            SingleSpheroidInfo info = new SingleSpheroidInfo();
                            // Every contour in the coarse window is measured in full before the
                            // accept tests, so that failures can be stored with all their values.
                            info.m_Index = m_List.Count;
                            info.m_Area = area;
                            info.m_Perimeter = circumference;
                            info.m_Circularity = circle3;
                            info.m_Rect = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
                            info.m_Calrect = circularity2;
                            info.m_Center = new PointF(CirclePoint.X, CirclePoint.Y);
                            info.m_Radius = radius1;
                            info.m_Calarea = circlevalue;
                            info.m_Volume = volume;
                            info.m_Points = new List<Point>();
                            foreach (CvPoint pt in c.ToArray())
                                info.m_Points.Add(new Point(pt.X, pt.Y));

                            {
                                // Contours outside [nsize1, nSize2) go to neither list.
                                if (area >= nsize1 && area < nSize2)
                                {
                                    // The shape tests use the tunable user_circularity and a fixed
                                    // fill ratio of 0.35.
                                    if (circle3 >= user_circularity && circlevalue >= 0.35)
                                    {
                                        info.m_Index = m_List.Count;
                                        m_List.Add(info.m_Index, info);
                                        // count is local to this call, so the first contour
                                        // accepted here is always selected, whatever
                                        // m_SelectedIndex held before.
                                        if (count > 0)
                                        {
                                            if (m_List.ContainsKey(m_SelectedIndex) && oldCircle2 < circle3 &&
                                                m_List[m_SelectedIndex].m_Area < area)
                                            {
                                                m_SelectedIndex = info.m_Index;
                                                oldCircle2 = circle3;
                                            }

                                        }
                                        else
                                        {
                                            m_SelectedIndex = info.m_Index;
                                            oldCircle2 = circle3;
                                        }
                                        count++;
                                    }
                                    else
                                    {
                                        // Failures are keyed by their own running count, which is
                                        // separate from m_List's keys.
                                        info.m_Index = m_FailList.Count;
                                        m_FailList.Add(info.m_Index, info);
                                    }
                                }
                            }
                        }
                    }
                } // end contours
            }   // end using
            
            return count;
        }

        /// <summary>
        /// Same measuring and selection as ProcessImageData2, but with no contrast step, a fixed
        /// speck size of 5000, user_level dilation then erosion, a fixed erosion of 2,
        /// user_shrinklevel·5 dilation, and no final closing. Returns the number accepted.
        /// </summary>
        int ProcessImageData3(int nType, byte[] image)
        {
            int count = 0;
            byte[] processImg = new byte[m_ImageSize.Width * m_ImageSize.Height];

            Array.Copy(image, processImg, m_ImageSize.Width * m_ImageSize.Height);

            double area = 0;
            double circumference = 0;

            int nBackGroundAndHoleThreshold = 10;
            CvRect rc;

            CvPoint2D32f CirclePoint;

            double radius1 = 0;
            float radius2 = 0;

            // Threshold image 화
            using (IplImage processImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
            {
                using (IplImage flatimg = Cv.CreateImage(new CvSize(m_ImageSize.Width + nBackGroundAndHoleThreshold, m_ImageSize.Height + nBackGroundAndHoleThreshold), BitDepth.U8, 1))
                {
                    BitmapHandler.Handler.CopyRowsIn(processImg, processImage);
                    Cv.AdaptiveThreshold(processImage, processImage, 255, AdaptiveThresholdType.GaussianC, ThresholdType.Binary, 201, 1);
                    BitmapHandler.Handler.CopyRowsOut(processImage, processImg);
                }
            }

            int nCounter = 0;

            using (IplImage processImage = Cv.CreateImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1))
            {
                BitmapHandler.Handler.CopyRowsIn(processImg, processImage);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }

                // Dilation size user_level − 1, so the default of 1 gives a no-op here.
                int kernelSize = user_level - 1;
                Dilation(processImage, processImage, kernelSize);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }
                // The erosion size is user_level when it is above 1 and 0 otherwise. Level 3 gives
                // a 5×5 dilation then a 7×7 erosion, which shrinks white regions overall.
                kernelSize = user_level > 1 ? user_level : 0;
                Erosion(processImage, processImage, kernelSize);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }
                using (IplImage temp = processImage.Clone())
                {
                    using (CvMemStorage storage = new CvMemStorage())
                    {
                        Cv.Not(temp, temp);
                        CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                        Cv.FindContours(temp, storage, out lines, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple, new CvPoint(0, 0));
                        int nDrawColor = -1;
                        using (CvContourScanner scanner = new CvContourScanner(temp, storage, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple))
                        {
                            foreach (CvSeq<CvPoint> c in scanner)
                            {
                                // Unlike pipeline 2, the speck limit does not change with quick
                                // mode.
                                if (Math.Abs(c.ContourArea()) < 5000)
                                {
                                    Cv.DrawContours(processImage, c, CvColor.White, CvColor.White, 1, nDrawColor);
                                }
                            }
                        }
                        if (m_bprocess)
                        {
                            processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                        }
                    }
                }
                // A fixed erosion of size 2 (a 5×5 element) before the hole fill.
                kernelSize = 2;
                Erosion(processImage, processImage, kernelSize);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }

                Cv.Not(processImage, processImage);
                //Hole fill
                FillHolesImage(processImage);

                Cv.Not(processImage, processImage);

                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }
                // Unlike pipeline 2 there is no −1, so the default user_shrinklevel of 1 already
                // dilates by 5 (an 11×11 element).
                kernelSize = (user_shrinklevel) * 5;
                Dilation(processImage, processImage, kernelSize);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }
                // Border frame as in pipeline 2. No closing follows it here.
                Cv.DrawRect(processImage, new CvRect(0, 0, m_ImageSize.Width - 1, m_ImageSize.Height - 1), new CvScalar(255, 255, 255), 2);
                if (m_bprocess)
                {
                    processImage.SaveImage(testPath + string.Format("{0}.jpg", nCounter++));
                }
                double oldCircle2 = 0;

                int nsize1 = 35000;
                int nSize2 = 2600000;
                if (m_bQuickMode)
                {
                    nsize1 /= 4;
                    nSize2 /= 4;
                }
                using (CvMemStorage storage = new CvMemStorage(0))
                {
                    CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                    Cv.FindContours(processImage, storage, out lines, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple, new CvPoint(0, 0));

                    int min_size = 100;
                    int max_size = 10000000;
                    using (CvContourScanner scanner = new CvContourScanner(processImage, storage, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple))
                    {
                        foreach (CvSeq<CvPoint> c in scanner)
                        {
                            area = Math.Abs(c.ContourArea());
                            if (area < min_size || area > max_size)
                                continue;

                            circumference = Cv.ArcLength(c, CvSlice.WholeSeq, 1);
                            double epsilon = 0.1 * circumference;
                            double circle3 = 0;
                            double circularity2 = 0;

                            circle3 = (Math.PI * 4) * ((area) / (circumference * circumference));

                            rc = Cv.BoundingRect(c);
                            circularity2 = rc.Width / (double)rc.Height;

                            radius1 = Math.Sqrt(area / Math.PI);
                            
                            CvSeq<CvPoint> approx = Cv.ApproxPoly(c, CvContour.SizeOf, storage, ApproxPolyMethod.DP, epsilon, true);
                            circumference = Cv.ArcLength(approx);

                            Cv.MinEnclosingCircle(approx, out CirclePoint, out radius2);
                            double cirecleArea = radius2 * radius2 * Math.PI;
                            double circlevalue = (double)area / cirecleArea;
                            double volume = (4.0 / 3.0) * Math.PI * radius1 * radius1 * radius1;
                            SingleSpheroidInfo info = new SingleSpheroidInfo();
                            info.m_Index = m_List.Count;
                            info.m_Area = area;
                            info.m_Perimeter = circumference;
                            info.m_Circularity = circle3;
                            info.m_Rect = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
                            info.m_Calrect = circularity2;
                            info.m_Center = new PointF(CirclePoint.X, CirclePoint.Y);
                            info.m_Radius = radius1;
                            info.m_Calarea = circlevalue;
                            info.m_Volume = volume;
                            info.m_Points = new List<Point>();
                            foreach (CvPoint pt in c.ToArray())
                                info.m_Points.Add(new Point(pt.X, pt.Y));

                            {
                                if (area >= nsize1 && area < nSize2)
                                {
                                    if (circle3 >= user_circularity && circlevalue >= 0.35)
                                    {
                                        info.m_Index = m_List.Count;
                                        m_List.Add(info.m_Index, info);
                                        if (count > 0)
                                        {
                                            if (m_List.ContainsKey(m_SelectedIndex) && oldCircle2 < circle3 &&
                                                m_List[m_SelectedIndex].m_Area < area)
                                            {
                                                m_SelectedIndex = info.m_Index;
                                                oldCircle2 = circle3;
                                            }

                                        }
                                        else
                                        {
                                            m_SelectedIndex = info.m_Index;
                                            oldCircle2 = circle3;
                                        }
                                        count++;
                                    }
                                    else
                                    {
                                        info.m_Index = m_FailList.Count;
                                        m_FailList.Add(info.m_Index, info);
                                    }
                                }
                            }
                        }
                    }
                } // end contours
            }   // end using

            return count;
        }

        /// <summary>
        /// Zeroes every buffer pixel whose mask byte is 0, then measures every nonzero region's
        /// contour with area at least 1. It returns them keyed from 0 in the order found. The
        /// caller's buffer is changed in place and both arrays must hold at least Width·Height
        /// bytes.
        /// </summary>
        public static Dictionary<int, SingleSpheroidInfo> ProcessCount(byte[] buffer, byte[] mask, Size imageSize)
        {
            Dictionary<int, SingleSpheroidInfo> dic = new Dictionary<int, SingleSpheroidInfo>();
            double area = 0;
            double circumference = 0;
            double circle = 0;
            double circularity = 0;

            CvRect rc;

            CvPoint2D32f CirclePoint;
            double radius1 = 0;
            float radius2 = 0;

            // This writes into the caller's array, so the masked result can be seen outside the
            // method.
            for (int y = 0; y < imageSize.Height; y++)
                for (int x = 0; x < imageSize.Width; x++)
                    if (mask[y * imageSize.Width + x] == 0)
                        buffer[y * imageSize.Width + x] = 0;

            using (IplImage src = Cv.CreateImage(new CvSize(imageSize.Width, imageSize.Height), BitDepth.U8, 1))
            {
                // The copy is flat: Width·Height bytes go straight to the image data.
                Marshal.Copy(buffer, 0, src.ImageData, imageSize.Width * imageSize.Height);

                using (CvMemStorage storage = new CvMemStorage(0))
                {
                    CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                    Cv.FindContours(src, storage, out lines, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple, new CvPoint(0, 0));

                    // Any contour with area from 1 up to 10000000 is recorded, with no shape
                    // tests.
                    int min_size = 1;
                    int max_size = 10000000;
                    
                    using (CvContourScanner scanner = new CvContourScanner(src, storage, CvContour.SizeOf, ContourRetrieval.List, ContourChain.ApproxSimple))
                    {
                        foreach (CvSeq<CvPoint> c in scanner)
                        {
                            area = Math.Abs(c.ContourArea());
                            if (area < min_size || area > max_size)
                                continue;

                            circumference = Cv.ArcLength(c, CvSlice.WholeSeq, 1);
                            double epsilon = 0.1 * circumference;
                            
                            circle = (Math.PI * 4) * ((area) / (circumference * circumference));

                            rc = Cv.BoundingRect(c);
                            circularity = rc.Width / (double)rc.Height;

                            radius1 = Math.Sqrt(area / Math.PI);

                            {
                                CvSeq<CvPoint> approx = Cv.ApproxPoly(c, CvContour.SizeOf, storage, ApproxPolyMethod.DP, epsilon, true);
                                circumference = Cv.ArcLength(approx);

                                Cv.MinEnclosingCircle(approx, out CirclePoint, out radius2);
                                double cirecleArea = radius2 * radius2 * Math.PI;
                                double circlevalue = (double)area / cirecleArea;
                                double volume = (4.0 / 3.0) * Math.PI * radius1 * radius1 * radius1;

                                SingleSpheroidInfo info = new SingleSpheroidInfo();
                                info.m_Area = area;
                                info.m_Perimeter = circumference;
                                info.m_Circularity = circle;
                                info.m_Calrect = circularity;
                                info.m_Center = new PointF(CirclePoint.X, CirclePoint.Y);
                                info.m_Radius = radius1;
                                info.m_Calarea = circlevalue;
                                info.m_Volume = volume;
                                info.m_Rect = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);

                                info.m_Points = new List<Point>();
                                foreach (CvPoint pt in c.ToArray())
                                    info.m_Points.Add(new Point(pt.X, pt.Y));

                                // Keys are consecutive from 0 because each one is the count before
                                // the insert.
                                info.m_Index = dic.Count;
                                dic.Add(info.m_Index, info);
                            }
                        }
                    }
                } // end contours
            }

            return dic;
        }

        /// <summary>
        /// Builds two 256-bin histograms: one from processImg that leaves out 255-valued pixels,
        /// and one from origImg over all pixels. It takes the larger of the two thresholds from the
        /// chosen method. ratio is the count of pixels at or below the threshold divided by the
        /// count above it.
        /// </summary>
        void SetThresholdLevel(byte[] processImg, byte[] origImg, out int nThreshold, out double ratio, int nType)
        {
            int[] nTemp = new int[256];
            int[] nOrigTemp = new int[256];

            for (int i = 0; i < m_ImageSize.Width * m_ImageSize.Height; i++)
            {
                // Pixels that are already 255 are left out of the first histogram, so saturation
                // does not become a peak.
                if (processImg[i] != 255)
                    nTemp[processImg[i]]++;

                nOrigTemp[origImg[i]]++;
            }

            int nMintThreshold;
            int nIsoThreshold;
            if (nType == 0)
            {
                nMintThreshold = MinThres(nTemp);
                nIsoThreshold = MinThres(nOrigTemp);
            }
            else
            {
                nMintThreshold = IsoDataThres(nTemp);
                nIsoThreshold = IsoDataThres(nOrigTemp);
            }

            // The higher of the two thresholds wins. -1 results only when both methods fail.
            if (nMintThreshold > nIsoThreshold)
                nThreshold = nMintThreshold;
            else
                nThreshold = nIsoThreshold;

            int nBkCount = 0;
            int nFGCount = 0;

            for (int i = 0; i < m_ImageSize.Width * m_ImageSize.Height; i++)
            {
                if (processImg[i] > nThreshold)
                    nFGCount++;
                else
                    nBkCount++;
            }

            // Floating-point division: no pixels above the threshold gives positive infinity and
            // not an exception.
            ratio = (double)(nBkCount) / ((double)nFGCount);
        }

        // Fill Holes Img 내부 공간 채우기
        void FillHolesImage(IplImage processImg)
        {
            // Finds the outer contours and holes (two-level retrieval) and draws each one filled
            // white with max level 1. Every white region ends up solid, and black holes inside it
            // become white.
            using (CvMemStorage storage = new CvMemStorage())
            {
                CvSeq<CvPoint> lines = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);

                Cv.FindContours(processImg, storage, out lines, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple, new CvPoint(0, 0));

                using (CvContourScanner scanner = new CvContourScanner(processImg, storage, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple))
                {
                    foreach (CvSeq<CvPoint> c in scanner)
                    {
                        int nDrawColor = -1;
                        Cv.DrawContours(processImg, c, CvColor.White, CvColor.White, 1, nDrawColor);
                    }
                }
            }
        }

        //Dilation 확대
        void Dilation(IplImage processImg, IplImage outImg, int kernelSize)
        {
            // Element size is 2·k + 1 with its center as anchor, so k = 0 is 1×1 (no change) and k
            // = 3 is 7×7.
            IplConvKernel el = Cv.CreateStructuringElementEx(2 * kernelSize + 1, 2 * kernelSize + 1, kernelSize, kernelSize, ElementShape.Ellipse);
            Cv.Dilate(processImg, outImg, el);
        }

        //Erosion 축소  
        void Erosion(IplImage processImg, IplImage outImg, int kernelSize)
        {
            // Same element rule as Dilation: size 2·k + 1, ellipse, anchored at the center.
            IplConvKernel el = Cv.CreateStructuringElementEx(2 * kernelSize + 1, 2 * kernelSize + 1, kernelSize, kernelSize, ElementShape.Ellipse);
            Cv.Erode(processImg, outImg, el);
        }

        /// <summary>
        /// Smooths the histogram with a 3-bin average until it has exactly two peaks. It then
        /// returns the first bin that is lower than its left neighbor and not higher than its right
        /// one. It returns -1 if no valley is found, or if 10000 passes are not enough.
        /// </summary>
        static int MinThres(int[] pData)
        {
            int i;
            int nCount = 0;
            int nThreshold = -1;

            double[] nDistText = new double[256];

            for (i = 0; i < 256; i++)
                nDistText[i] = (double)pData[i];


            //반복
            double[] dDistTemp = new double[256];
            // Loops while the histogram does not have exactly two strict local peaks. Each pass
            // flattens it further.
            while (!bimodalTest(nDistText) == true)
            {
                for (i = 1; i < 255; i++)
                    dDistTemp[i] = (double)(nDistText[i - 1] + nDistText[i] + nDistText[i + 1]) / 3.0;

                // The two end bins average only two values but still divide by 3, so each pass
                // lowers the ends.
                dDistTemp[0] = (double)(nDistText[0] + nDistText[1]) / 3;
                dDistTemp[255] = (double)(nDistText[254] + nDistText[255]) / 3;

                for (i = 0; i < 256; i++)
                    nDistText[i] = dDistTemp[i];

                nCount++;
                // A cap on passes, in case smoothing never produces exactly two peaks.
                if (nCount > 10000)
                {
                    nThreshold = -1;
                    return nThreshold;

                }
            }

            // The first dip found, scanning up from bin 1, is the threshold. It normally lies
            // between the two peaks.
            for (i = 1; i < 255; i++)
            {
                if (nDistText[i - 1] > nDistText[i] && nDistText[i + 1] >= nDistText[i])
                {
                    nThreshold = i;
                    break;
                }
            }
            return nThreshold;
        }

        /// <summary>
        /// True only when exactly two of bins 1–254 are strict local peaks, higher than both
        /// neighbors. Flat-topped peaks are not counted. A third peak returns false at once.
        /// </summary>
        static bool bimodalTest(double[] y)
        {
            int i;
            int len = 256;
            bool retVal = false;
            int nPoint = 0;

            for (i = 1; i < len - 1; i++)
            {
                // Strict comparisons on both sides, so two equal neighboring values at the top do
                // not count as a peak.
                if (y[i - 1] < y[i] && y[i + 1] < y[i])
                {
                    nPoint++;
                    if (nPoint > 2)
                        return false;
                }
            }

            // Fewer than two peaks (zero or one) also gives false.
            if (nPoint == 2)
                retVal = true;
            return retVal;
        }

        /// <summary>
        /// Iterative mean threshold. Starting just after the first nonzero bin above 0, it raises
        /// the candidate t until t equals the rounded average of the mean below t and the mean
        /// above t. It returns -1 once t passes 254.
        /// </summary>
        static int IsoDataThres(int[] pData)
        {
            int i;
            int nNum;
            int nCount;
            int nRound = 0;

            // Bin 0 is skipped when looking for the start. With 100 pixels at 50 and 100 at 200,
            // the search starts at 51.
            for (i = 1; i < 256; i++)
            {
                if (pData[i] > 0)
                {
                    nRound = i + 1;
                    break;
                }
            }
            do
            {
                nNum = 0;
                nCount = 0;
                // Sum and weighted sum for bins 0 to t − 1. The mean below is later taken with
                // integer division.
                for (i = 0; i < nRound; i++)
                {
                    nCount += pData[i];
                    nNum += pData[i] * i;
                }


                double nNumTemp = 0.0;
                int nCount2 = 0;
                // The bin at t itself is in neither group, because the upper sum starts at t + 1.
                for (i = (nRound + 1); i < 256; i++)
                {
                    nCount2 += pData[i];
                    nNumTemp += (double)pData[i] * (double)i;
                }

                // The stop test is made only when both sides have pixels. Otherwise t just moves
                // up.
                if (nCount > 0 && nCount2 > 0)
                {
                    nNum = nNum / nCount;
                    nNumTemp = nNumTemp / nCount2;


                    // In the example, the means stay 50 and 200 with an average of 125, so the
                    // loop stops when t reaches 125 and returns it.
                    if (nRound == (int)Math.Round((double)(nNum + nNumTemp) / 2.0))
                        break;
                }
                nRound++;

                // No balance point was found below 255, so -1 is returned. The caller treats it as
                // the lowest threshold unless the other histogram gives a higher one.
                if (nRound > 254)
                    return -1;


            } while (true);

            return nRound;
        }
    }
}
