// Stand-in for OpenCvSharp 2.x CvVideoWriter and CvCapture (movie files), handed on to OpenCvSharp4's VideoWriter
// and VideoCapture (FFmpeg inside the linux-x64 runtime).
extern alias Cv4;
using System;
using X = Cv4::OpenCvSharp;

namespace OpenCvSharp
{
    public class CvVideoWriter : IDisposable
    {
        readonly X.VideoWriter writer;

        static CvVideoWriter() { Native.Load(); }

        public CvVideoWriter(string fileName, FourCC fourcc, double fps, CvSize frameSize, bool isColor = true)
        {
            writer = new X.VideoWriter(Native.PathOf(fileName), (int)fourcc, fps, new X.Size(frameSize.Width, frameSize.Height), isColor);
        }

        public int WriteFrame(IplImage image)
        {
            writer.Write(image.Mat);
            return 1;
        }

        public void Dispose() => writer.Dispose();
    }

    public class CvCapture : IDisposable
    {
        readonly X.VideoCapture capture;

        static CvCapture() { Native.Load(); }

        public CvCapture(string fileName) { capture = new X.VideoCapture(Native.PathOf(fileName)); }

        /// <summary>The next frame as a new 8-bit image, or null at the end. Its rows come bottom-up, as the 2.x
        /// capture of AVI files on Windows gave them (image origin bottom-left), which is why the project flips each
        /// frame about the X axis before writing it on.</summary>
        public IplImage QueryFrame()
        {
            using (var frame = new X.Mat())
            {
                if (!capture.Read(frame) || frame.Empty()) return null;
                var img = new IplImage(frame.Width, frame.Height, BitDepth.U8, frame.Channels());
                X.Cv2.Flip(frame, img.Mat, X.FlipMode.X);
                img.Check();
                return img;
            }
        }

        public void Dispose() => capture.Dispose();
    }
}
