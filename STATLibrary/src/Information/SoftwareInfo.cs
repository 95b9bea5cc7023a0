/*
 * Holds shared UI styling (font family and colours), a seconds-to-clock formatter, a fixed
 * absolute file path and the option-parameter extension; the same file also defines
 * IMAGEFORMATSTRING, the public extension mapper.
 */
using System.Drawing;

namespace Information
{
    public static class SoftwareInfo
    {
        public const string FONTFMILYNAME = "Segoe UI";

        public static Color FONTCOLOR = Color.FromArgb(055, 181, 074);
        /// <summary>
        /// Splits seconds by truncation: 3725.4 gives 1 hour, 2 minutes and 5.4 seconds, shown as
        /// "001:02:05" because the 00 format rounds the fractional seconds.
        /// </summary>
        public static string TimeToString(double ntime)
        {
            double nHour = 0;
            double nMins = 0;
            double nSecs = 0;
            nHour = (int)(ntime / 3600);
            nMins = (int)((ntime - (nHour * 3600)) / 60);
            nSecs = (double)(ntime % 60);

            return string.Format("{0:000}:{1:00}:{2:00}", nHour, nMins, nSecs);
        }

        /// <summary>
        /// These colour fields are static but not readonly, so an assignment anywhere changes them
        /// for every later reader.
        /// </summary>
        public static Color DRALAREN_GREEN1 = Color.FromArgb(055, 137, 055);
        public static Color DRALAREN_GREEN2 = Color.FromArgb(108, 180, 066);
        public static Color DRALAREN_GREEN3 = Color.FromArgb(158, 208, 130);

        public static Color DRALAREN_BLUE1 = Color.FromArgb(000, 085, 166);
        public static Color DRALAREN_BLUE2 = Color.FromArgb(000, 161, 222);
        public static Color DRALAREN_BLUE3 = Color.FromArgb(154, 190, 225);

        public static Color DRALAREN_GRAY1 = Color.FromArgb(234, 234, 234);
        public static Color DRALAREN_GRAY2 = Color.FromArgb(210, 213, 216);

        // The main program's names of the same greens and blue.
        public static Color PKI_GREEN1 = DRALAREN_GREEN1;
        /// <summary>
        /// Color is a struct, so each PKI_ field holds a copy taken at type initialisation, and
        /// reassigning a DRALAREN_ field later does not change it; static initialisers run in
        /// textual order, so these lines must stay below the fields they copy.
        /// </summary>
        public static Color PKI_GREEN2 = DRALAREN_GREEN2;
        public static Color PKI_GREEN3 = DRALAREN_GREEN3;
        public static Color PKI_BLUE2 = DRALAREN_BLUE2;
        public static Color PKI_GRAY2 = DRALAREN_GRAY2;


        public const string AWSInfo = @"D:\MuviCyte\AWS.inf";
        public const string OPTIONPARAMEXTENSION = ".osl";

    }
    public static class IMAGEFORMATSTRING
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
        // The main program's name for the text written to PROJECTINFO.XML; GetImageFormat reads it back.
        public static string GetImageFormatInformationString(IMAGEFORMAT format)
        {
            return GetImageFormatString(format);
        }
        /// <summary>
        /// Inverse of GetImageFormatString: an exact, case-sensitive match with JPEG for unknown
        /// text, so a round trip holds for the four listed formats.
        /// </summary>
        public static IMAGEFORMAT GetImageFormat(string format)
        {
            if (format == JPEG) return IMAGEFORMAT.JPEG;
            else if (format == TIFF) return IMAGEFORMAT.TIFF;
            else if (format == BMP) return IMAGEFORMAT.BMP;
            else if (format == PNG) return IMAGEFORMAT.PNG;
            return IMAGEFORMAT.JPEG;
        }
    }
}
