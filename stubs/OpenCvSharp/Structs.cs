// Stand-in for the value types of the OpenCvSharp 2.x C API (CvSize, CvPoint, CvPoint2D32f, CvRect, CvScalar,
// CvColor, CvSlice): only the members the project uses.
using System.Runtime.InteropServices;

namespace OpenCvSharp
{
    public struct CvSize
    {
        public int Width, Height;
        public CvSize(int width, int height) { Width = width; Height = height; }
    }

    public struct CvPoint
    {
        public int X, Y;
        public static readonly CvPoint Empty = new CvPoint();
        public CvPoint(int x, int y) { X = x; Y = y; }
    }

    public struct CvPoint2D32f
    {
        public float X, Y;
        public CvPoint2D32f(double x, double y) { X = (float)x; Y = (float)y; }
    }

    public struct CvRect
    {
        public int X, Y, Width, Height;
        public CvRect(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
        public CvSize Size => new CvSize(Width, Height);
    }

    public struct CvScalar
    {
        public double Val0, Val1, Val2, Val3;
        public CvScalar(double val0, double val1 = 0, double val2 = 0, double val3 = 0) { Val0 = val0; Val1 = val1; Val2 = val2; Val3 = val3; }
        public static CvScalar ScalarAll(double val) => new CvScalar(val, val, val, val);
    }

    /// <summary>An RGB colour laid out R, G, B in memory (a LUT of CvColor is read as 3-channel data in that order);
    /// as a CvScalar it is (B, G, R), the channel order of the images.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CvColor
    {
        public byte R, G, B;
        public CvColor(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public static CvColor White => new CvColor(255, 255, 255);
        public static implicit operator CvScalar(CvColor c) => new CvScalar(c.B, c.G, c.R);
    }

    public struct CvSlice
    {
        public int StartIndex, EndIndex;
        public static readonly CvSlice WholeSeq = new CvSlice { StartIndex = 0, EndIndex = 0x3fffffff };
    }
}
