using System;
using System.Runtime.InteropServices;
using OpenCvSharp;

namespace BitmapHandler
{
    public static partial class Handler
    {
        /// <summary>Roberts cross edges of an 8-bit single-channel image: |I(x,y) - I(x+1,y+1)| +
        /// |I(x+1,y) - I(x,y+1)|, clipped at 255, in a new image of the same size (the last row
        /// and column stay 0). The caller disposes it.</summary>
        public static IplImage RobertsEdgeDetection(IplImage source)
        {
            int w = source.Width, h = source.Height;
            byte[] pixels = new byte[source.ImageSize];
            Marshal.Copy(source.ImageData, pixels, 0, pixels.Length);
            byte[] edges = new byte[pixels.Length];
            for (int y = 0; y < h - 1; y++)
                for (int x = 0; x < w - 1; x++)
                {
                    int i = y * w + x;
                    int value = Math.Abs(pixels[i] - pixels[i + w + 1]) + Math.Abs(pixels[i + 1] - pixels[i + w]);
                    edges[i] = (byte)Math.Min(255, value);
                }
            IplImage result = new IplImage(new CvSize(w, h), BitDepth.U8, 1);
            Marshal.Copy(edges, 0, result.ImageData, edges.Length);
            return result;
        }

        /// <summary>Copies a packed 8-bit buffer (Width × NChannels bytes a row, no padding) into an
        /// image, row by row, so the image's own row padding (WidthStep) is kept out.</summary>
        public static void CopyRowsIn(byte[] source, IplImage image)
        {
            int rowBytes = image.Width * image.NChannels;
            for (int y = 0; y < image.Height; y++)
                Marshal.Copy(source, y * rowBytes, new IntPtr(image.ImageData.ToInt64() + (long)y * image.WidthStep), rowBytes);
        }

        /// <summary>Copies an 8-bit image's rows into a packed buffer (Width × NChannels bytes a row),
        /// leaving the image's row padding out.</summary>
        public static void CopyRowsOut(IplImage image, byte[] target)
        {
            int rowBytes = image.Width * image.NChannels;
            for (int y = 0; y < image.Height; y++)
                Marshal.Copy(new IntPtr(image.ImageData.ToInt64() + (long)y * image.WidthStep), target, y * rowBytes, rowBytes);
        }
    }
}
