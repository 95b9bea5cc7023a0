// Stand-in for OpenCvSharp 2.x BitmapConverter.ToIplImage (OpenCvSharp.Extensions; the project also calls it as
// OpenCvSharp.BitmapConverter): copies a Bitmap's pixels into a new IplImage.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public class BitmapConverter
    {
        protected BitmapConverter() { }

        /// <summary>24-bit bitmaps give 3 channels (BGR), 32-bit ones 4 (BGRA), 8-bit indexed ones 1.</summary>
        public static IplImage ToIplImage(Bitmap src)
        {
            int channels;
            switch (src.PixelFormat)
            {
                case PixelFormat.Format24bppRgb: channels = 3; break;
                case PixelFormat.Format32bppArgb: case PixelFormat.Format32bppPArgb: case PixelFormat.Format32bppRgb: channels = 4; break;
                case PixelFormat.Format8bppIndexed: channels = 1; break;
                default: throw new NotSupportedException("BitmapConverter: pixel format " + src.PixelFormat);
            }
            var img = new IplImage(src.Width, src.Height, BitDepth.U8, channels);
            BitmapData bd = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, src.PixelFormat);
            try
            {
                int rowBytes = src.Width * channels, dstStep = img.ImageSize / Math.Max(src.Height, 1);
                byte[] row = new byte[rowBytes];
                for (int y = 0; y < src.Height; y++)
                {
                    Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, rowBytes);
                    Marshal.Copy(row, 0, img.ImageData + y * dstStep, rowBytes);
                }
            }
            finally { src.UnlockBits(bd); }
            return img;
        }
    }
}

namespace OpenCvSharp
{
    /// <summary>The same converter under the name some project files use.</summary>
    public class BitmapConverter : Extensions.BitmapConverter
    {
        protected BitmapConverter() { }
    }
}
