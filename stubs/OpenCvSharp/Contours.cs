// Stand-in for the contour types of OpenCvSharp 2.x (CvSeq, CvSeq<T>, CvContour, CvMemStorage, CvContourScanner):
// a sequence here is a plain list of points found by OpenCvSharp4's FindContours; the storage holds nothing.
extern alias Cv4;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using X = Cv4::OpenCvSharp;

namespace OpenCvSharp
{
    public class CvSeq
    {
        /// <summary>Header size of a plain sequence (the C struct CvSeq on 64-bit), as callers pass it on.</summary>
        public static readonly int SizeOf = 96;
    }

    public static class CvContour
    {
        /// <summary>Header size of a contour (the C struct CvContour on 64-bit), as callers pass it on.</summary>
        public static readonly int SizeOf = 136;
    }

    public class CvSeq<T> : CvSeq where T : struct
    {
        internal readonly X.Point[] Points;
        internal readonly bool Closed;
        internal readonly bool IsHole;

        /// <summary>An empty sequence (the project creates one and then has FindContours replace it).</summary>
        public CvSeq(SeqType seqFlags, int headerSize, CvMemStorage storage) : this(new X.Point[0], false, false) { }

        internal CvSeq(X.Point[] points, bool closed, bool isHole) { Points = points; Closed = closed; IsHole = isHole; }

        public T[] ToArray() => (T[])(object)Points.Select(p => new CvPoint(p.X, p.Y)).ToArray();

        /// <summary>The area enclosed by the points (not signed).</summary>
        public double ContourArea() => X.Cv2.ContourArea(Points);
        public double ContourArea(CvSlice slice) => ContourArea();

        public CvRect BoundingRect()
        {
            X.Rect r = X.Cv2.BoundingRect(Points);
            return new CvRect(r.X, r.Y, r.Width, r.Height);
        }
    }

    public class CvMemStorage : IDisposable
    {
        public CvMemStorage(int blockSize = 0) { }
        public void Dispose() { }
    }

    /// <summary>Yields the contours of an image's non-zero pixels, one sequence each; the image is left as it is.</summary>
    public class CvContourScanner : IEnumerable<CvSeq<CvPoint>>, IDisposable
    {
        readonly CvSeq<CvPoint>[] contours;

        public CvContourScanner(IplImage image, CvMemStorage storage, int headerSize, ContourRetrieval mode, ContourChain method)
        {
            contours = Find(image, mode, method, new CvPoint(0, 0));
        }

        internal static CvSeq<CvPoint>[] Find(IplImage image, ContourRetrieval mode, ContourChain method, CvPoint offset)
        {
            X.Cv2.FindContours(image.Mat, out X.Point[][] found, out X.HierarchyIndex[] hierarchy,
                (X.RetrievalModes)mode, (X.ContourApproximationModes)method, Cv.P(offset));
            return found.Select((pts, i) => new CvSeq<CvPoint>(pts, true, mode == ContourRetrieval.CComp && hierarchy[i].Parent >= 0)).ToArray();
        }

        public IEnumerator<CvSeq<CvPoint>> GetEnumerator() => ((IEnumerable<CvSeq<CvPoint>>)contours).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }
}
