/*
 * Names the folders, files, channel letters and number formats from which storage paths are built.
 * Folder and file constants begin with a backslash, so they can be appended straight onto a root
 * path, and GetChannelDirectory picks the sub-folder for one CHANNEL.
 */
namespace Information
{
    public static class SYSTEMPATH
    {
        public const string POSITIONSTRING = "Position";
        /// <summary>
        /// Numeric format strings for ToString: 7.ToString(SYSTEMPATH.IMAGEFORMAT) gives "00007"
        /// and 3.ToString(SYSTEMPATH.WELLFORMAT) gives "03", so numbers come out fixed-width and
        /// zero-padded.
        /// </summary>
        public const string IMAGEFORMAT = "00000";
        public const string POSITIONFORMAT = "00000";
        public const string WELLFORMAT = "00";
        public const string DIRECTORYTOKEN = @"\";
        public const string BLANKTOKEN = " ";
        public const string UNDERLINE = @"_";

        public const string IMAGEFOLDER = @"\IMAGE";
        public const string SCANFOLDER = @"\SCAN";
        public const string STITCHTEMPFOLDER = @"\STITCHTEMP";
        public const string TIMELAPSEFOLDER = @"\TIMELAPSE";

        public const string SYSTEMFOLDER = @"\SYSTEM";
        public const string MAPFOLDER = @"\MAP";
        public const string LOGFOLDER = @"\LOG";
        public const string CAMERALOGFOLDER = @"\CAMERALOG";
        public const string OPTIONPARAMFOLDER = @"\OPTIONPARAM";
        public const string FULIDIGMPARAMFOLDER = @"\FLUIDIGMPARAM";
        public const string LABELFOLDER = @"\LABEL";
        public const string RECORDFOLDER = @"\RECORD";

        public const string MANAGEFOLDER = @"\MANAGE";
        public const string USERINFOPATH = @"\USERINFO";
        public const string TIMELAPSEPOINTFOLDER = @"\POINT";
        public const string TIMELINEIMAGES = @"\TIMELINEIMAGES";

        public const string PROJECTINFOPATH = @"\PROJECTINFO.XML";
        public const string SYSTEMINFOPATH = @"\SYSTEMINFO.XML";
        public const string PLATEINFOPATH = @"\PLATEINFO.XML";
        public const string MAPINFOPATH = @"\MAPINFO.XML";
        public const string LANGUAGEINFOPATH = @"\LANGUAGEINFO.XML";
        /// <summary>
        /// Unlike the XML files above, the label file uses the .osl extension, the same text as
        /// SoftwareInfo.OPTIONPARAMEXTENSION.
        /// </summary>
        public const string LABELINFOPATH = @"\LABELINFO.osl";

        public const string BRIGHTFOLDER = @"\BRIGHT";
        public const string GFPFOLDER = @"\GFP";
        public const string RFPFOLDER = @"\RFP";
        public const string DAPIFOLDER = @"\DAPI";
        public const string MERGEFOLDER = @"\MERGE";

        public const string BRIGHT = "B";
        public const string GFP = "G";
        public const string RFP = "R";
        public const string DAPI = "D";
        public const string STICHIIMAGE = @"STITCH";
        /// <summary>
        /// Ends with an underscore rather than a complete folder name, so it only forms a full name
        /// once more text is appended to it.
        /// </summary>
        public const string STACKFOLDER = @"\STACK_";
        public const string TIMELINEIMAGE = @"TIMELINE";
        public const string TIMELINEPOSITIONIMAGE = @"POSITION";

        public const string FLUIDIGM_ALLIMAGES = @"\AllImages";

        public const string CELLCOUNTING = @"CELLCOUNTING";

        /// <summary>
        /// Returns the folder constant for BRIGHT, GFP, RFP or DAPI and an empty string for any
        /// other value, so root plus the result falls back to the root folder itself; MERGEFOLDER
        /// is never returned.
        /// </summary>
        public static string GetChannelDirectory(CHANNEL channel)
        {
            if (channel == CHANNEL.BRIGHT) return BRIGHTFOLDER;
            else if (channel == CHANNEL.GFP) return GFPFOLDER;
            else if (channel == CHANNEL.RFP) return RFPFOLDER;
            else if (channel == CHANNEL.DAPI) return DAPIFOLDER;
            else return "";
        }
        
    }
}
