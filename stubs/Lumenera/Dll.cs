// Stand-in for Lumenera.USB.dll, the static P/Invoke class of the LuCam camera SDK's .NET API.
// It holds only the types and calls the program makes, written from those calls. There is no
// device behind it: the one camera it reports is Camera (Camera.cs), which keeps the properties it
// is given and computes its frames.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Lumenera.USB
{
    public static class dll
    {
        public enum LucamProperty
        {
            PROP_EXPOSURE,
            PROP_GAIN,
            PROP_GAMMA,
            PROP_CONTRAST,
            PROP_SATURATION,
            PROP_GAIN_AUTO,
            PROP_BLACK_REF_OFFSET,
            PROP_COLOR_MODE,
            PROP_EXPOSURE_GAIN_AUTO_WEIGHT_SUBJECT_LUMA,
            PROP_EXPOSURE_GAIN_AUTO_WEIGHT_BACKGROUND_LUMA,
            PROP_EXPOSURE_GAIN_AUTO_WEIGHT_RANGE,
            PROP_EXPOSURE_GAIN_AUTO_WEIGHT_TRIM,
            EXPOSURE = PROP_EXPOSURE,
            GAIN = PROP_GAIN,
        }

        [Flags]
        public enum LucamPropertyFlag
        {
            PFLAG_None = 0,
        }

        public enum LucamPixelFormat
        {
            PF_8,
            PF_16,
            PF_24,
            LUCAM_PF_16 = PF_16,
        }

        public enum LucamShutterType
        {
            GLOBAL,
            LUCAM_SHUTTER_TYPE_GLOBAL = GLOBAL,
        }

        public enum LucamDemosaicMethod
        {
            HIGHER_QUALITY,
            Adaptive,
            LUCAM_DM_HIGHER_QUALITY = HIGHER_QUALITY,
        }

        public enum LucamCorrectionMatrix
        {
            CM_NONE,
            FLUORESCENT,
            sRGB,
            LUCAM_CM_FLUORESCENT = FLUORESCENT,
        }

        public enum LucamStreamMode
        {
            STOP_STREAMING,
            START_DISPLAY,
        }

        public struct LucamVersion
        {
            public uint SerialNumber;
        }

        public struct LucamFrameFormat
        {
            public int X;
            public int Y;
            public int Width;
            public int Height;
            public LucamPixelFormat PixelFormat;
            public int SubSampleX;
            public int SubSampleY;
            public int BinningX;
            public int BinningY;
            public int FlagsX;
            public int FlagsY;
        }

        public struct LucamImageFormat
        {
            public int Width;
            public int Height;
            public LucamPixelFormat PixelFormat;
        }

        public struct LucamSnapshot
        {
            public float Exposure;
            public float Gain;
            public float GainRed;
            public float GainBlue;
            public float GainGrn1;
            public float GainGrn2;
            public float ExposureDelay;
            public float StrobeDelay;
            public int StrobeFlags;
            public float Timeout;
            public bool UseHwTrigger;
            public bool BufferLastFrame;
            public LucamShutterType ShutterType;
            public LucamFrameFormat Format;
        }

        public struct LucamConversion
        {
            public LucamDemosaicMethod DemosaicMethod;
            public LucamCorrectionMatrix CorrectionMatrix;

            public LucamConversion(LucamDemosaicMethod demosaicMethod, LucamCorrectionMatrix correctionMatrix)
            {
                DemosaicMethod = demosaicMethod;
                CorrectionMatrix = correctionMatrix;
            }
        }

        /// <summary>Called for every streamed frame with RGB24 data of dataLength bytes.</summary>
        public delegate void LucamRgbPreviewCallback(IntPtr context, IntPtr data, int dataLength, uint unused);

        public delegate void LucamStreamingCallback(IntPtr context, IntPtr data, int dataLength);

        public static int LucamNumCameras()
        {
            // This always reports one camera, where the SDK counts the cameras actually attached.
            return 1;
        }

        /// <summary>Opens camera 1 (the index is 1-based); any other index gives IntPtr.Zero.</summary>
        public static IntPtr LucamCameraOpen(int index)
        {
            return index == 1 ? Camera.Open() : IntPtr.Zero;
        }

        public static bool LucamCameraClose(IntPtr hCamera)
        {
            return Camera.Close(hCamera);
        }

        public static int LucamGetLastError()
        {
            // This is always 0, so a failed call leaves no error code to read; the SDK reports the
            // cause of the last failure.
            return 0;
        }

        public static int LucamGetLastErrorForCamera(IntPtr hCamera)
        {
            // This is likewise fixed at 0 for any handle.
            return 0;
        }

        public static bool LucamPropertyRange(IntPtr hCamera, LucamProperty property, out float min, out float max, out float defaultValue, out LucamPropertyFlag flags)
        {
            flags = LucamPropertyFlag.PFLAG_None;
            Camera.Range r = Camera.RangeOf(property);
            min = r.Min;
            max = r.Max;
            defaultValue = r.Default;
            return Camera.Get(hCamera) != null;
        }

        public static bool LucamSetProperty(IntPtr hCamera, LucamProperty property, float value, LucamPropertyFlag flags)
        {
            Camera cam = Camera.Get(hCamera);
            if (cam == null) return false;
            cam.SetProperty(property, value);
            return true;
        }

        public static bool LucamGetProperty(IntPtr hCamera, LucamProperty property, out float value, out LucamPropertyFlag flags)
        {
            flags = LucamPropertyFlag.PFLAG_None;
            Camera cam = Camera.Get(hCamera);
            value = cam == null ? 0f : cam.GetProperty(property);
            return cam != null;
        }

        public static bool LucamGetTruePixelDepth(IntPtr hCamera, out int pixelDepth)
        {
            // This is fixed at 8 bits, where the SDK reports the sensor's own bit depth.
            pixelDepth = 8;
            return Camera.Get(hCamera) != null;
        }

        public static int LucamAddRgbPreviewCallback(IntPtr hCamera, LucamRgbPreviewCallback callback, IntPtr context, LucamPixelFormat pixelFormat)
        {
            Camera cam = Camera.Get(hCamera);
            return cam == null ? -1 : cam.AddCallback(callback, context);
        }

        public static bool LucamRemoveRgbPreviewCallback(IntPtr hCamera, int callbackId)
        {
            Camera cam = Camera.Get(hCamera);
            return cam != null && cam.RemoveCallback(callbackId);
        }

        /// <summary>START_DISPLAY starts the stream that feeds the preview callbacks (nothing is drawn
        /// into the window); STOP_STREAMING stops it.</summary>
        public static bool LucamStreamVideoControl(IntPtr hCamera, LucamStreamMode mode, IntPtr hWnd)
        {
            Camera cam = Camera.Get(hCamera);
            if (cam == null) return false;
            if (mode == LucamStreamMode.START_DISPLAY) cam.StartStream();
            else cam.StopStream();
            return true;
        }

        /// <summary>Fills pFrames with numFrames 8-bit frames taken with the current exposure and gain.</summary>
        public static bool LucamTakeVideo(IntPtr hCamera, int numFrames, byte[] pFrames)
        {
            Camera cam = Camera.Get(hCamera);
            if (cam == null || pFrames == null) return false;
            int size = Camera.Width * Camera.Height;
            for (int i = 0; i < numFrames && (i + 1) * size <= pFrames.Length; i++)
            {
                cam.Render(pFrames, i * size, 1, cam.GetProperty(LucamProperty.PROP_EXPOSURE), cam.GetProperty(LucamProperty.PROP_GAIN), 8);
            }
            return pFrames.Length >= size;
        }

        /// <summary>One frame with the snapshot's exposure and gain, 8-bit or 16-bit (little-endian).</summary>
        public static bool LucamTakeSnapshot(IntPtr hCamera, ref LucamSnapshot settings, byte[] pData)
        {
            Camera cam = Camera.Get(hCamera);
            int bytes = settings.Format.PixelFormat == LucamPixelFormat.PF_16 ? 2 : 1;
            if (cam == null || pData == null || pData.Length < Camera.Width * Camera.Height * bytes) return false;
            cam.Render(pData, 0, 1, settings.Exposure, settings.Gain, bytes * 8);
            return true;
        }

        /// <summary>Turns an 8-bit (or 16-bit) frame into RGB24 with equal channels.</summary>
        public static bool LucamConvertFrameToRgb24(IntPtr hCamera, byte[] pDest, byte[] pSrc, int width, int height, LucamPixelFormat pixelFormat, ref LucamConversion conversion)
        {
            // The conversion's demosaic method and correction matrix are never read, whereas the
            // SDK demosaics colour sensor data and applies the matrix. Here a 16-bit pixel keeps
            // only its high byte.
            if (Camera.Get(hCamera) == null || pDest == null || pSrc == null) return false;
            int step = pixelFormat == LucamPixelFormat.PF_16 ? 2 : 1;
            int n = width * height;
            if (pSrc.Length < n * step || pDest.Length < n * 3) return false;
            for (int i = 0; i < n; i++)
            {
                byte v = pSrc[i * step + step - 1];
                pDest[3 * i] = pDest[3 * i + 1] = pDest[3 * i + 2] = v;
            }
            return true;
        }

        /// <summary>Writes the frame as an uncompressed grey TIFF (8 or 16 bits per pixel).</summary>
        public static bool LucamSaveImageEx(IntPtr hCamera, int width, int height, LucamPixelFormat pixelFormat, byte[] pData, string fileName)
        {
            int bits = pixelFormat == LucamPixelFormat.PF_16 ? 16 : 8;
            int size = width * height * bits / 8;
            if (Camera.Get(hCamera) == null || pData == null || pData.Length < size) return false;
            // The output is always TIFF whatever the file name's extension, which the SDK uses to
            // choose the image format.
            using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
            {
                short[] tags = { 256, 257, 258, 259, 262, 273, 277, 278, 279 };
                int[] values = { width, height, bits, 1, 1, 8 + 2 + 9 * 12 + 4, 1, height, size };
                w.Write(new byte[] { 0x49, 0x49, 42, 0 });
                w.Write(8);
                w.Write((short)tags.Length);
                for (int i = 0; i < tags.Length; i++)
                {
                    w.Write(tags[i]);
                    w.Write((short)(tags[i] == 258 || tags[i] == 259 || tags[i] == 262 || tags[i] == 277 ? 3 : 4));
                    w.Write(1);
                    w.Write(values[i]);
                }
                w.Write(0);
                w.Write(pData, 0, size);
            }
            return true;
        }

        /// <summary>Moves the exposure so that the mean intensity of the area comes near target.</summary>
        public static bool LucamOneShotAutoExposure(IntPtr hCamera, int target, int startX, int startY, int width, int height)
        {
            Camera cam = Camera.Get(hCamera);
            if (cam == null) return false;
            cam.AutoExposure(target, startX, startY, width, height);
            return true;
        }

        /// <summary>Mean (intensity and average), median, max and min of the area of a frame in the
        /// given format (RGB24 frames are read as their luminance).</summary>
        public static bool LucamGetImageIntensity(IntPtr hCamera, IntPtr pImage, ref LucamImageFormat format, int startX, int startY, int width, int height, out float intensity, out float average, out float median, out float max, out float min)
        {
            int bpp = format.PixelFormat == LucamPixelFormat.PF_24 ? 3 : format.PixelFormat == LucamPixelFormat.PF_16 ? 2 : 1;
            byte[] data = new byte[format.Width * format.Height * bpp];
            if (pImage != IntPtr.Zero) Marshal.Copy(pImage, data, 0, data.Length);
            Camera.Intensity(data, format.Width, bpp, startX, startY, width, height, out average, out median, out max, out min);
            intensity = average;
            return Camera.Get(hCamera) != null && pImage != IntPtr.Zero;
        }
    }
}
