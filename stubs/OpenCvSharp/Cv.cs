// Stand-in for OpenCvSharp 2.x `Cv` (the static C-API functions) and `CvInvoke.cvThreshold`: only the calls the
// project makes, each handed on to the matching OpenCvSharp4 `Cv2` call on the images' own pixel buffers, with the
// C API's choices (replicated borders for Sobel, Smooth, Dilate and Erode; CvtColor to as many channels as dst has).
extern alias Cv4;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using X = Cv4::OpenCvSharp;

namespace OpenCvSharp
{
    /// <summary>
    /// Each wrapper writes into the buffer that dst already holds and takes the output size, depth
    /// or channel count from dst where the call needs one; every call that fills an image then runs
    /// Check on it.
    /// </summary>
    public static class Cv
    {
        static Cv() { Native.Load(); }

        internal static X.Point P(CvPoint p) => new X.Point(p.X, p.Y);
        internal static X.Scalar S(CvScalar s) => new X.Scalar(s.Val0, s.Val1, s.Val2, s.Val3);

        /// <summary>Input of a call that may write into the same image: median filtering must not read what it has
        /// already written, so it reads a copy.</summary>
        static X.Mat In(IplImage src, IplImage dst) => ReferenceEquals(src, dst) ? src.Mat.Clone() : src.Mat;

        public static CvSize Size(int width, int height) => new CvSize(width, height);
        public static CvSize GetSize(IplImage image) => image.Size;
        public static CvPoint2D32f Point2D32f(double x, double y) => new CvPoint2D32f(x, y);
        public static int Round(double value) => (int)Math.Round(value);

        public static IplImage CreateImage(CvSize size, BitDepth depth, int channels) => new IplImage(size, depth, channels);
        public static void ReleaseImage(IplImage image) => image?.Dispose();
        public static void SaveImage(string fileName, IplImage image) => image.SaveImage(fileName);

        public static void Copy(IplImage src, IplImage dst) { src.Mat.CopyTo(dst.Mat); dst.Check(); }
        public static void Not(IplImage src, IplImage dst) { X.Cv2.BitwiseNot(src.Mat, dst.Mat); dst.Check(); }
        public static int CountNonZero(IplImage image) => X.Cv2.CountNonZero(image.Mat);

        public static void CvtColor(IplImage src, IplImage dst, ColorConversion code)
        {
            X.Cv2.CvtColor(src.Mat, dst.Mat, (X.ColorConversionCodes)code, dst.NChannels);
            dst.Check();
        }

        public static void Smooth(IplImage src, IplImage dst, SmoothType smoothType, int size1 = 3, int size2 = 0)
        {
            if (smoothType == SmoothType.Median)
                X.Cv2.MedianBlur(In(src, dst), dst.Mat, size1);
            else
                X.Cv2.GaussianBlur(src.Mat, dst.Mat, new X.Size(size1, size2 == 0 ? size1 : size2), 0, 0, X.BorderTypes.Replicate);
            dst.Check();
        }

        public static void Resize(IplImage src, IplImage dst, Interpolation interpolation = Interpolation.Linear)
        {
            X.Cv2.Resize(src.Mat, dst.Mat, dst.Mat.Size(), 0, 0, (X.InterpolationFlags)interpolation);
            dst.Check();
        }

        public static void Flip(IplImage src, IplImage dst, FlipMode flipMode)
        {
            X.Cv2.Flip(src.Mat, dst.Mat, (X.FlipMode)flipMode);
            dst.Check();
        }

        public static void EqualizeHist(IplImage src, IplImage dst) { X.Cv2.EqualizeHist(src.Mat, dst.Mat); dst.Check(); }

        public static void Sobel(IplImage src, IplImage dst, int xorder, int yorder, ApertureSize apertureSize = ApertureSize.Size3)
        {
            X.Cv2.Sobel(src.Mat, dst.Mat, dst.Mat.Depth(), xorder, yorder, (int)apertureSize, 1, 0, X.BorderTypes.Replicate);
            dst.Check();
        }

        public static void ConvertScaleAbs(IplImage src, IplImage dst, double scale = 1, double shift = 0)
        {
            X.Cv2.ConvertScaleAbs(src.Mat, dst.Mat, scale, shift);
            dst.Check();
        }

        public static void AddWeighted(IplImage src1, double alpha, IplImage src2, double beta, double gamma, IplImage dst)
        {
            X.Cv2.AddWeighted(src1.Mat, alpha, src2.Mat, beta, gamma, dst.Mat, dst.Mat.Depth());
            dst.Check();
        }

        public static void MinMaxLoc(IplImage image, out double minVal, out double maxVal) =>
            X.Cv2.MinMaxLoc(image.Mat, out minVal, out maxVal);

        public static void MinMaxLoc(IplImage image, out double minVal, out double maxVal, out CvPoint minLoc, out CvPoint maxLoc)
        {
            X.Cv2.MinMaxLoc(image.Mat, out minVal, out maxVal, out X.Point min, out X.Point max);
            minLoc = new CvPoint(min.X, min.Y);
            maxLoc = new CvPoint(max.X, max.Y);
        }

        public static void MatchTemplate(IplImage image, IplImage templ, IplImage result, MatchTemplateMethod method)
        {
            X.Cv2.MatchTemplate(image.Mat, templ.Mat, result.Mat, (X.TemplateMatchModes)method);
            result.Check();
        }

        public static double Threshold(IplImage src, IplImage dst, double threshold, double maxValue, ThresholdType thresholdType)
        {
            double t = X.Cv2.Threshold(src.Mat, dst.Mat, threshold, maxValue, (X.ThresholdTypes)thresholdType);
            dst.Check();
            return t;
        }

        public static void AdaptiveThreshold(IplImage src, IplImage dst, double maxValue, AdaptiveThresholdType adaptiveMethod,
            ThresholdType thresholdType, int blockSize, double param1)
        {
            X.Cv2.AdaptiveThreshold(src.Mat, dst.Mat, maxValue, (X.AdaptiveThresholdTypes)adaptiveMethod, (X.ThresholdTypes)thresholdType, blockSize, param1);
            dst.Check();
        }

        public static IplConvKernel CreateStructuringElementEx(int cols, int rows, int anchorX, int anchorY, ElementShape shape) =>
            new IplConvKernel(cols, rows, anchorX, anchorY, shape);

        public static void Dilate(IplImage src, IplImage dst, IplConvKernel element)
        {
            X.Cv2.Dilate(src.Mat, dst.Mat, element.Mat, element.Anchor, 1, X.BorderTypes.Replicate);
            dst.Check();
        }

        public static void Erode(IplImage src, IplImage dst, IplConvKernel element)
        {
            X.Cv2.Erode(src.Mat, dst.Mat, element.Mat, element.Anchor, 1, X.BorderTypes.Replicate);
            dst.Check();
        }

        /// <summary>Copies the given channels of src into the single-channel images that are not null.</summary>
        public static void Split(IplImage src, IplImage dst0, IplImage dst1, IplImage dst2, IplImage dst3)
        {
            var dsts = new[] { dst0, dst1, dst2, dst3 };
            int[] idx = Enumerable.Range(0, 4).Where(i => dsts[i] != null).ToArray();
            X.Cv2.MixChannels(new[] { src.Mat }, idx.Select(i => dsts[i].Mat).ToArray(), idx.SelectMany((i, j) => new[] { i, j }).ToArray());
            foreach (int i in idx) dsts[i].Check();
        }

        /// <summary>Fills the channels of dst from the single-channel images that are not null; the others stay as
        /// they are.</summary>
        public static void Merge(IplImage src0, IplImage src1, IplImage src2, IplImage src3, IplImage dst)
        {
            var srcs = new[] { src0, src1, src2, src3 };
            int[] idx = Enumerable.Range(0, 4).Where(i => srcs[i] != null).ToArray();
            X.Cv2.MixChannels(idx.Select(i => srcs[i].Mat).ToArray(), new[] { dst.Mat }, idx.SelectMany((i, j) => new[] { j, i }).ToArray());
            dst.Check();
        }

        public static void LUT(IplImage src, IplImage dst, CvMat lut)
        {
            X.Cv2.LUT(src.Mat, lut.Mat, dst.Mat);
            dst.Check();
        }

        /// <summary>
        /// Unlike cvCreateMatHeader, which allocates no data and waits for cvSetData, this stub
        /// allocates a zero-filled matrix of the full size at once.
        /// </summary>
        public static CvMat CreateMatHeader(int rows, int cols, MatrixType type) => new CvMat(rows, cols, type);

        /// <summary>
        /// cvSetData points the matrix at the caller's array, so later changes to the array show in
        /// the matrix, and step sets the row stride; this stub copies the bytes once, at most as
        /// many as the matrix holds, and ignores step.
        /// </summary>
        public static void SetData(CvMat mat, Array data, int step) => mat.CopyFrom(data);

        public static CvMat GetRotationMatrix2D(CvPoint2D32f center, double angle, double scale) =>
            new CvMat(X.Cv2.GetRotationMatrix2D(new X.Point2f(center.X, center.Y), angle, scale));

        /// <summary>Without the C API's fill-outliers flag, pixels that map from outside src keep dst's values.</summary>
        public static void WarpAffine(IplImage src, IplImage dst, CvMat mapMatrix, Interpolation flags, CvScalar fillVal)
        {
            X.Cv2.WarpAffine(src.Mat, dst.Mat, mapMatrix.Mat, dst.Mat.Size(), (X.InterpolationFlags)flags, X.BorderTypes.Transparent, S(fillVal));
            dst.Check();
        }

        public static void FFT(IplImage src, IplImage dst, DFTFlag flags)
        {
            X.Cv2.Dft(src.Mat, dst.Mat, (X.DftFlags)flags);
            dst.Check();
        }

        public static void DrawRect(IplImage img, CvRect rect, CvScalar color, int thickness = 1) =>
            X.Cv2.Rectangle(img.Mat, new X.Point(rect.X, rect.Y), new X.Point(rect.X + rect.Width, rect.Y + rect.Height), S(color), thickness);

        /// <summary>Finds the contours of the non-zero pixels; firstContour is the first one (null if none). The image
        /// is left as it is.</summary>
        public static int FindContours(IplImage image, CvMemStorage storage, out CvSeq<CvPoint> firstContour, int headerSize,
            ContourRetrieval mode, ContourChain method, CvPoint offset)
        {
            CvSeq<CvPoint>[] all = CvContourScanner.Find(image, mode, method, offset);
            firstContour = all.FirstOrDefault();
            return all.Length;
        }

        /// <summary>Draws one contour (the scanned contours stand alone, so no level is followed), in holeColor if it
        /// is a hole; thickness -1 fills it.</summary>
        public static void DrawContours(IplImage img, CvSeq<CvPoint> contour, CvScalar externalColor, CvScalar holeColor,
            int maxLevel, int thickness = 1, LineType lineType = LineType.Link8, CvPoint offset = default)
        {
            X.Cv2.DrawContours(img.Mat, new[] { contour.Points }, 0, S(contour.IsHole ? holeColor : externalColor), thickness,
                (X.LineTypes)lineType, null, int.MaxValue, P(offset));
        }

        public static double ArcLength(CvSeq<CvPoint> curve) => ArcLength(curve, CvSlice.WholeSeq, -1);

        /// <summary>isClosed -1 takes the closed flag of the sequence (set for contours).</summary>
        public static double ArcLength(CvSeq<CvPoint> curve, CvSlice slice, int isClosed) =>
            X.Cv2.ArcLength(curve.Points, isClosed > 0 || (isClosed < 0 && curve.Closed));

        public static CvRect BoundingRect(CvSeq<CvPoint> points) => points.BoundingRect();

        public static CvSeq<CvPoint> ApproxPoly(CvSeq<CvPoint> src, int headerSize, CvMemStorage storage, ApproxPolyMethod method,
            double parameter, bool parameter2) =>
            new CvSeq<CvPoint>(X.Cv2.ApproxPolyDP(src.Points, parameter, src.Closed), src.Closed, src.IsHole);

        public static bool MinEnclosingCircle(CvSeq<CvPoint> points, out CvPoint2D32f center, out float radius)
        {
            X.Cv2.MinEnclosingCircle(points.Points, out X.Point2f c, out radius);
            center = new CvPoint2D32f(c.X, c.Y);
            return points.Points.Length > 0;
        }
    }

    public static class CvInvoke
    {
        /// <summary>The images are passed by their CvPtr.</summary>
        public static double cvThreshold(IntPtr src, IntPtr dst, double threshold, double maxValue, ThresholdType thresholdType) =>
            Cv.Threshold(IplImage.FromPtr(src), IplImage.FromPtr(dst), threshold, maxValue, thresholdType);
    }

    /// <summary>Stand-in for the 2.x structuring element of Dilate/Erode.</summary>
    public class IplConvKernel
    {
        internal readonly X.Mat Mat;
        internal readonly X.Point Anchor;

        static IplConvKernel() { Native.Load(); }

        internal IplConvKernel(int cols, int rows, int anchorX, int anchorY, ElementShape shape)
        {
            Mat = X.Cv2.GetStructuringElement((X.MorphShapes)shape, new X.Size(cols, rows), new X.Point(anchorX, anchorY));
            Anchor = new X.Point(anchorX, anchorY);
        }
    }

    /// <summary>Stand-in for the 2.x CvMat, as far as the project uses it: LUT tables and the affine matrix.</summary>
    public class CvMat : IDisposable
    {
        internal X.Mat Mat;

        static CvMat() { Native.Load(); }

        internal CvMat(X.Mat mat) { Mat = mat; }
        internal CvMat(int rows, int cols, MatrixType type) { Mat = new X.Mat(rows, cols, (X.MatType)(int)type, X.Scalar.All(0)); }

        public CvMat(int rows, int cols, MatrixType type, Array elements) : this(rows, cols, type) { CopyFrom(elements); }

        /// <summary>Copies the array's bytes, as laid out in memory, into the matrix.</summary>
        internal void CopyFrom(Array elements)
        {
            GCHandle h = GCHandle.Alloc(elements, GCHandleType.Pinned);
            try
            {
                long n = Math.Min((long)Marshal.SizeOf(elements.GetType().GetElementType()) * elements.Length, Mat.Total() * Mat.ElemSize());
                unsafe { Buffer.MemoryCopy((void*)h.AddrOfPinnedObject(), (void*)Mat.Data, n, n); }
            }
            finally { h.Free(); }
        }

        public void Dispose() => Mat.Dispose();
    }
}
