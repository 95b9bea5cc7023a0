using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JuLIStage
{
    // Index of the four images ImageMerge and GetContrastLevel work on (the channel order
    // BRIGHT, GFP, RFP, DAPI), named by the plane of the merged BGR image each goes to after
    // brightfield: ImageMerge's Cv.Merge takes them as Red, Blue, Green.
    public enum COLORINDEX : int
    {
        Brightfield = 0,
        Blue,
        Green,
        Red
    }

    // The members of ClassFunctions its callers use that no part of it held.
    public partial class ClassFunctions
    {
        // The image work STATLibrary holds in BitmapHandler.Handler, under the names the main program calls.
        public static void BytesToBitmapFor24bppRgb(byte[] buffer, Size size, out Bitmap bitmap, bool bRotateFlipX = false)
        {
            BitmapHandler.Handler.BytesToBitmapFor24bppRgb(buffer, size, out bitmap, bRotateFlipX);
        }

        public static void GetChannelSplit(ref byte[] buffer, Size size, Global.CHANNEL channel, bool bRotateFlipX = false)
        {
            BitmapHandler.Handler.GetChannelSplit(ref buffer, size, channel, bRotateFlipX);
        }

        public static void SetChannelSplit(ref byte[] buffer, Size size, Global.CHANNEL channel)
        {
            BitmapHandler.Handler.SetChannelSplit(ref buffer, size, channel);
        }

        public static void SetChannelImage(ref byte[] buffer, Size size, Global.CHANNEL channel, bool bRotateFlipX = false)
        {
            BitmapHandler.Handler.SetChannelImage(ref buffer, size, channel, bRotateFlipX);
        }

        public static void GetSubBitmap(byte[] source, int x, int y, int stride, ref int width, ref int height, out byte[] buffer)
        {
            BitmapHandler.Handler.GetSubBitmap(source, x, y, stride, ref width, ref height, out buffer);
        }

        public static void GetDPhaseImageDraw(ref byte[] buffer, Size size, int nStrength, Global.CHANNEL channel)
        {
            BitmapHandler.Handler.GetDPhaseImageDraw(ref buffer, size, nStrength, channel);
        }

        public static OpenCvSharp.IplImage RobertsEdgeDetection(OpenCvSharp.IplImage source)
        {
            return BitmapHandler.Handler.RobertsEdgeDetection(source);
        }

        // A copy of the area (x, y, width, height) of the bitmap.
        public static void GetSubBitmap(Bitmap source, int x, int y, int width, int height, ref Bitmap bitmap)
        {
            bitmap = source.Clone(Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(Point.Empty, source.Size)), source.PixelFormat);
        }

        // Saves a 24bpp buffer in the given format (path without extension); false when it could not be written.
        public static bool ImageSave(byte[] buffer, Size size, string path, bool bRotateFlipX, Global.IMAGEFORMAT format)
        {
            try
            {
                BytesToBitmapFor24bppRgb(buffer, size, out Bitmap bitmap, bRotateFlipX);
                if (bitmap == null) return false;
                using (bitmap)
                {
                    VaryQualityLevel(bitmap, format, path);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // The 8-bit images of a time-lapse (one byte a pixel), saved grey (TIFF goes through the camera's 16-bit save instead).
        public static bool ImageSave8Bit(byte[] buffer, Size size, string path, bool bRotateFlipX, Global.IMAGEFORMAT format)
        {
            SetChannelSplit(ref buffer, size, Global.CHANNEL.BRIGHT);
            return ImageSave(buffer, size, path, bRotateFlipX, format);
        }

        // A 16-bit snapshot (2 bytes a pixel, low byte first) as the 24bpp grey image the views show.
        public static void ConvertFrom16To8(byte[] source, Size size, out byte[] buffer)
        {
            int count = size.Width * size.Height;
            buffer = new byte[count * 3];
            for (int i = 0; i < count && i * 2 + 1 < source.Length; i++)
            {
                byte value = source[i * 2 + 1];
                buffer[i * 3] = buffer[i * 3 + 1] = buffer[i * 3 + 2] = value;
            }
        }

        // GetDPhaseImageDraw on a 16-bit snapshot: each pixel's difference from its 3x3 mean,
        // scaled by the strength, added to the image mean.
        public static void GetDPhaseImageDrawForTIFF(ref byte[] buffer, Size size, int nStrength, Global.CHANNEL channel)
        {
            if (buffer == null || nStrength <= 0) return;
            int[] v = new int[size.Width * size.Height];
            for (int i = 0; i < v.Length && i * 2 + 1 < buffer.Length; i++)
                v[i] = buffer[i * 2] | (buffer[i * 2 + 1] << 8);
            double[] drawn = BitmapHandler.Handler.DPhaseDraw(v, size, nStrength);
            byte[] result = new byte[buffer.Length];
            for (int i = 0; i < v.Length; i++)
            {
                int value = (int)Math.Max(0, Math.Min(65535, Math.Round(drawn[i])));
                result[i * 2] = (byte)value;
                result[i * 2 + 1] = (byte)(value >> 8);
            }
            buffer = result;
        }

        // The grey image (one byte a pixel) of a 24bpp buffer and its 256-level histogram.
        public static void GetGrayImageWithHisto(byte[] buffer, out byte[] gray, int nWidth, int nHeight, out double[] histo)
        {
            gray = new byte[nWidth * nHeight];
            histo = new double[256];
            for (int i = 0; i < gray.Length; i++)
            {
                int p = i * 3;
                gray[i] = (byte)((buffer[p] * 114 + buffer[p + 1] * 587 + buffer[p + 2] * 299) / 1000);
                histo[gray[i]]++;
            }
        }

        // White where the grey image is above the histogram's Otsu level, black elsewhere.
        public static void ApplyThreshold(byte[] gray, out byte[] result, double[] histo, int nWidth, int nHeight)
        {
            int level = BitmapHandler.Handler.Otsu(histo);
            result = new byte[nWidth * nHeight];
            for (int i = 0; i < result.Length; i++)
                result[i] = gray[i] > level ? (byte)255 : (byte)0;
        }

        // The grey sample (one byte a pixel, rate of the image size) around grid point (x, y) of an
        // nSampleSize x nSampleSize grid over the image, for RotateImage; returns its size.
        public static Size GetSampleImage(byte[] source, out byte[] sample, Size imageSize, int nSampleSize, int x, int y, float sampleRate)
        {
            int bytes = source.Length >= imageSize.Width * imageSize.Height * 3 ? 3 : 1;
            Size size = new Size(Math.Max(1, (int)(imageSize.Width * sampleRate)), Math.Max(1, (int)(imageSize.Height * sampleRate)));
            int left = Math.Max(0, Math.Min(imageSize.Width - size.Width, x * imageSize.Width / (nSampleSize + 1) - size.Width / 2));
            int top = Math.Max(0, Math.Min(imageSize.Height - size.Height, y * imageSize.Height / (nSampleSize + 1) - size.Height / 2));
            sample = new byte[size.Width * size.Height];
            for (int j = 0; j < size.Height; j++)
                for (int i = 0; i < size.Width; i++)
                {
                    int p = ((top + j) * imageSize.Width + left + i) * bytes;
                    sample[j * size.Width + i] = bytes == 3 ? (byte)((source[p] + source[p + 1] + source[p + 2]) / 3) : source[p];
                }
            return size;
        }

        /// <summary>
        /// Creates the folder and every missing parent; false when it can't be made.
        /// </summary>
        public static bool ParseFolderCreate(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes an embedded file out beside the program. A file already there is kept unless
        /// bOverwrite is set, and an empty resource writes nothing.
        /// </summary>
        public static void WriteDllFile(string path, string name, byte[] data, bool bOverwrite)
        {
            string file = Path.Combine(path, name);
            if (data == null || data.Length == 0) return;
            if (File.Exists(file) && !bOverwrite) return;
            try
            {
                File.WriteAllBytes(file, data);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// True when the video player the data tab plays movies with can be loaded.
        /// </summary>
        public static bool CheckDirectxFileExist()
        {
            return Type.GetType("Microsoft.DirectX.AudioVideoPlayback.Video, Microsoft.DirectX.AudioVideoPlayback", false) != null;
        }

        public static bool CheckForInternetConnection()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Shows the image in the picture box on the owner's thread; the old image is disposed
        /// unless bDisposeOld is false.
        /// </summary>
        public static void ChangePictureBoxImage(PictureBox pictureBox, Image image, System.Windows.Forms.Control owner, bool bDisposeOld = true)
        {
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new MethodInvoker(() => ChangePictureBoxImage(pictureBox, image, owner, bDisposeOld)));
                return;
            }
            Image old = pictureBox.Image;
            pictureBox.Image = image;
            if (bDisposeOld && old != null && !ReferenceEquals(old, image)) old.Dispose();
        }

        public static void ChangePictureBoxBgImage(PictureBox pictureBox, Image image)
        {
            if (pictureBox.InvokeRequired)
            {
                pictureBox.Invoke(new MethodInvoker(() => ChangePictureBoxBgImage(pictureBox, image)));
                return;
            }
            // A copy: the map windows dispose theirs as soon as it is handed over.
            Image old = pictureBox.BackgroundImage;
            pictureBox.BackgroundImage = new Bitmap(image);
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Gives every button on the form a flat face with no border and no focus frame.
        /// </summary>
        public static void ChangeButtonStyle(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control control in parent.Controls)
            {
                if (control is Button button)
                {
                    button.FlatStyle = FlatStyle.Flat;
                    button.FlatAppearance.BorderSize = 0;
                    button.TabStop = false;
                }
                // The switches tagged B1/B2 get their off and on faces; their handlers flip them with SetImageLock.
                else if (control is ControlButton2 toggle && (control.Tag as string == "B1" || control.Tag as string == "B2"))
                    toggle.InitImageButton(new Bitmap[] { Properties.Resources.versioncheck_off, Properties.Resources.versioncheck_on, Properties.Resources.versioncheck_off });
                ChangeButtonStyle(control);
            }
        }

        /// <summary>
        /// A picture of the window as it is drawn now.
        /// </summary>
        public static Image CaptureWindow(IntPtr handle)
        {
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(handle);
            Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        // Another name of ChangeOpacity.
        public static Image SetImageOpacity(Image image, float opacity)
        {
            return ChangeOpacity(image, opacity);
        }
    }
}
