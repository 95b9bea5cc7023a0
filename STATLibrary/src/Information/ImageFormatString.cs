/*
 * Converts between IMAGEFORMAT values and upper-case file extensions inside this assembly, using
 * the same mapping as the public IMAGEFORMATSTRING.
 */
using System.Drawing.Imaging;
namespace Information
{
    static internal class ImageFormatString
    {
        private const string JPEG = ".JPG";
        private const string TIFF = ".TIFF";
        private const string BMP = ".BMP";
        private const string PNG = ".PNG";
        public static string GetImageFormatString(IMAGEFORMAT format)
        {
            if (format == IMAGEFORMAT.JPEG) return JPEG;
            else if (format == IMAGEFORMAT.TIFF) return TIFF;
            else if (format == IMAGEFORMAT.BMP) return BMP;
            else if (format == IMAGEFORMAT.PNG) return PNG;
            return JPEG;

             
        }
        public static IMAGEFORMAT GetImageFormat(string format)
        {
            // Matching is exact and case-sensitive, so any other text, such as ".png" or ".TIF",
            // yields JPEG, the same fallback GetImageFormatString uses for unlisted formats.
            if (format == JPEG) return IMAGEFORMAT.JPEG;
            else if (format == TIFF) return IMAGEFORMAT.TIFF;
            else if (format == BMP) return IMAGEFORMAT.BMP;
            else if (format == PNG) return IMAGEFORMAT.PNG;
        return IMAGEFORMAT.JPEG;
        }
    }
}
