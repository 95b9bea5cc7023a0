// Stand-in for OpenCvSharp 2.x IplImage: an image whose pixels lie in one unmanaged buffer laid out like the C
// IplImage (interleaved channels, rows padded to 4 bytes), at ImageData, ImageSize bytes long. The work is done
// by OpenCvSharp4 on a Mat header over that same buffer, so callers that copy in and out through ImageData see
// every result.
extern alias Cv4;
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using X = Cv4::OpenCvSharp;

namespace OpenCvSharp
{
    public class IplImage : IDisposable
    {
        static readonly ConcurrentDictionary<IntPtr, WeakReference<IplImage>> live = new ConcurrentDictionary<IntPtr, WeakReference<IplImage>>();
        IntPtr data;
        X.Mat mat;
        IntPtr key;
        readonly int step;

        static IplImage() { Native.Load(); }

        public IplImage(int width, int height, BitDepth depth, int channels)
        {
            Width = width; Height = height; Depth = depth; NChannels = channels;
            step = (width * channels * (depth == BitDepth.F32 ? 4 : 1) + 3) & ~3;
            ImageSize = step * height;
            data = Marshal.AllocHGlobal(Math.Max(ImageSize, 1));
            GC.AddMemoryPressure(Math.Max(ImageSize, 1));
            using (var all = X.Mat.FromPixelData(1, Math.Max(ImageSize, 1), X.MatType.CV_8UC1, data)) all.SetTo(0);
            Register();
        }

        public IplImage(CvSize size, BitDepth depth, int channels) : this(size.Width, size.Height, depth, channels) { }

        public IntPtr ImageData => data;
        public int ImageSize { get; }
        /// <summary>The handle that CvInvoke calls take to find this image again.</summary>
        public IntPtr CvPtr => Mat.CvPtr;
        public int Width { get; }
        public int Height { get; }
        public BitDepth Depth { get; }
        public int NChannels { get; }
        public int WidthStep => step;
        public CvSize Size => new CvSize(Width, Height);

        internal X.MatType Type => X.MatType.MakeType(Depth == BitDepth.F32 ? X.MatType.CV_32F : X.MatType.CV_8U, NChannels);

        internal X.Mat Mat
        {
            get
            {
                if (mat == null) throw new ObjectDisposedException(nameof(IplImage));
                return mat;
            }
        }

        void Register()
        {
            mat = X.Mat.FromPixelData(Height, Width, Type, data, step);
            key = mat.CvPtr;
            live[key] = new WeakReference<IplImage>(this);
        }

        /// <summary>Called after a call wrote into this image: an OpenCV call that found this image of the wrong size or
        /// type would have moved its Mat to new memory; the C API fails such a call, and so does this.</summary>
        internal void Check()
        {
            if (mat.Data == data) return;
            live.TryRemove(key, out _);
            mat.Dispose();
            Register();
            throw new ArgumentException("OpenCV: the destination image has the wrong size, depth or number of channels");
        }

        internal static IplImage FromPtr(IntPtr cvPtr)
        {
            if (live.TryGetValue(cvPtr, out WeakReference<IplImage> r) && r.TryGetTarget(out IplImage img)) return img;
            throw new ArgumentException("no live IplImage has this CvPtr", nameof(cvPtr));
        }

        public IplImage Clone()
        {
            var copy = new IplImage(Width, Height, Depth, NChannels);
            Mat.CopyTo(copy.Mat);
            copy.Check();
            return copy;
        }

        public void SaveImage(string fileName) => X.Cv2.ImWrite(Native.PathOf(fileName), Mat);

        /// <summary>The image encoded in memory in the format the extension names (".png", ".jpg", ...).</summary>
        public byte[] ToBytes(string ext) => Mat.ToBytes(ext);

        public CvScalar Sum()
        {
            X.Scalar s = X.Cv2.Sum(Mat);
            return new CvScalar(s.Val0, s.Val1, s.Val2, s.Val3);
        }

        public void MinMaxLoc(out double minVal, out double maxVal) => Cv.MinMaxLoc(this, out minVal, out maxVal);

        public void Not(IplImage dst) => Cv.Not(this, dst);
        public void Zero() => Mat.SetTo(0);

        public void Line(CvPoint pt1, CvPoint pt2, CvScalar color, int thickness = 1) =>
            X.Cv2.Line(Mat, Cv.P(pt1), Cv.P(pt2), Cv.S(color), thickness);

        public void Circle(CvPoint center, int radius, CvScalar color, int thickness = 1) =>
            X.Cv2.Circle(Mat, Cv.P(center), radius, Cv.S(color), thickness);

        /// <summary>Per-pixel saturated difference, as a new image.</summary>
        public static IplImage operator -(IplImage a, IplImage b)
        {
            var dst = new IplImage(a.Width, a.Height, a.Depth, a.NChannels);
            X.Cv2.Subtract(a.Mat, b.Mat, dst.Mat);
            dst.Check();
            return dst;
        }

        /// <summary>Per-pixel saturated sum, as a new image.</summary>
        public static IplImage operator +(IplImage a, IplImage b)
        {
            var dst = new IplImage(a.Width, a.Height, a.Depth, a.NChannels);
            X.Cv2.Add(a.Mat, b.Mat, dst.Mat);
            dst.Check();
            return dst;
        }

        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        ~IplImage() { Release(); }

        void Release()
        {
            lock (live)
            {
                if (mat == null) return;
                live.TryRemove(key, out _);
                mat.Dispose();
                mat = null;
                Marshal.FreeHGlobal(data);
                GC.RemoveMemoryPressure(Math.Max(ImageSize, 1));
                data = IntPtr.Zero;
            }
        }
    }
}
