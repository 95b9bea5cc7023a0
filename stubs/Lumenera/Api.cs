// Stand-in for Lumenera.USB.api, the value-returning helpers of the LuCam camera SDK's .NET API,
// with only the calls the program makes. They act on the stand-in camera (Camera.cs) and throw
// when the handle is not the open camera.
using System;

namespace Lumenera.USB
{
    public static class api
    {
        static Camera Get(IntPtr hCamera)
        {
            Camera cam = Camera.Get(hCamera);
            if (cam == null) throw new InvalidOperationException("No camera is open under this handle.");
            return cam;
        }

        public static float GetProperty(IntPtr hCamera, dll.LucamProperty property)
        {
            return Get(hCamera).GetProperty(property);
        }

        public static void SetProperty(IntPtr hCamera, dll.LucamProperty property, float value)
        {
            Get(hCamera).SetProperty(property, value);
        }

        public static dll.LucamFrameFormat GetFormat(IntPtr hCamera)
        {
            Get(hCamera);
            return new dll.LucamFrameFormat { Width = Camera.Width, Height = Camera.Height, PixelFormat = dll.LucamPixelFormat.PF_8, SubSampleX = 1, SubSampleY = 1, BinningX = 1, BinningY = 1 };
        }

        /// <summary>The format of the frames the preview callback hands out (RGB24).</summary>
        public static dll.LucamImageFormat GetImageFormat(IntPtr hCamera)
        {
            Get(hCamera);
            return new dll.LucamImageFormat { Width = Camera.Width, Height = Camera.Height, PixelFormat = dll.LucamPixelFormat.PF_24 };
        }

        public static dll.LucamVersion[] EnumCameras()
        {
            return new dll.LucamVersion[] { new dll.LucamVersion { SerialNumber = 1 } };
        }

        public static float[] GetFrameRates(IntPtr hCamera)
        {
            Get(hCamera);
            return new float[] { 15f, 10f, 5f };
        }

        public static float GetFrameRate(IntPtr hCamera)
        {
            return Get(hCamera).FrameRate;
        }

        public static void SetFrameRate(IntPtr hCamera, float frameRate)
        {
            Get(hCamera).FrameRate = frameRate;
        }

        /// <summary>Mean intensity of the area; the bytes per pixel follow from the buffer's length
        /// (1 for a raw 8-bit frame, 3 for RGB24).</summary>
        public static float GetImageIntensity(IntPtr hCamera, byte[] image, dll.LucamImageFormat format, Lumenera.Geometry.Rectangle area)
        {
            Get(hCamera);
            int bpp = Math.Max(1, image.Length / (format.Width * format.Height));
            float average, median, max, min;
            Camera.Intensity(image, format.Width, bpp, area.X, area.Y, area.Width, area.Height, out average, out median, out max, out min);
            return average;
        }
    }
}
