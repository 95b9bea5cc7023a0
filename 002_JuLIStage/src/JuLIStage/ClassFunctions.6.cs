using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace JuLIStage
{
    // Index of the four images ImageMerge and GetContrastLevel work on.
    public enum COLORINDEX : int
    {
        Brightfield = 0,
        Green,
        Red,
        Blue
    }

    // The members of ClassFunctions its callers use that no part of it held.
    public partial class ClassFunctions
    {
        // The image work part 003 holds in BitmapHandler.Handler, under the names the main program calls.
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

        // A copy of the area (x, y, width, height) of the bitmap.
        public static void GetSubBitmap(Bitmap source, int x, int y, int width, int height, ref Bitmap bitmap)
        {
            bitmap = source.Clone(Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(Point.Empty, source.Size)), source.PixelFormat);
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
            Image old = pictureBox.BackgroundImage;
            pictureBox.BackgroundImage = image;
            if (old != null && !ReferenceEquals(old, image)) old.Dispose();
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

        /// <summary>
        /// A copy of the image with its alpha scaled by opacity (0 clear .. 1 as it is).
        /// </summary>
        public static Image SetImageOpacity(Image image, float opacity)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix { Matrix33 = opacity };
                attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return bitmap;
        }
    }
}
