using System.Collections.Generic;

namespace JuLIStage
{
    /// <summary>
    /// Folder and file constants begin with a backslash so they can be appended straight to a root
    /// path, for example root + IMAGEFOLDER + SCANFOLDER.
    /// </summary>
    public static class SYSTEMPATH
    {
        //Standard path
        public const string POSITIONSTRING = "Position"; // Position data folder name

        //Digit
        public const string IMAGEFORMAT = "00000"; //Image file number length
        /// <summary>
        /// Used as a numeric format string, so 7 gives "00007" and values above 99999 print with
        /// more digits.
        /// </summary>
        public const string POSITIONFORMAT = "00000"; //Position file number length
        /// <summary>
        /// Two-digit well number, so well 3 gives "03".
        /// </summary>
        public const string WELLFORMAT = "00"; //Well file number length

        //Token
        public const string DIRECTORYTOKEN = "\\"; //Directory token
        /// <summary>
        /// Name parts are joined with these tokens; changing one renames new files and breaks
        /// lookups of files already saved.
        /// </summary>
        public const string BLANKTOKEN = " "; //Blank token
        public const string UNDERLINE = "_"; //Underline

        //Capture directory structure
        public const string IMAGEFOLDER = "\\IMAGE"; //Image folder name
        public const string SCANFOLDER = "\\SCAN"; // Scan folder name
        public const string STITCHTEMPFOLDER = "\\STITCHTEMP"; // stitch temp folder name
        public const string TIMELAPSEFOLDER = "\\TIMELAPSE"; // Timelapse folder name
        public const string SYSTEMFOLDER = "\\SYSTEM"; // System info folder name
        public const string MAPFOLDER = "\\MAP";// well map folder
        public const string LOGFOLDER = "\\LOG";// Log folder
        public const string CAMERALOGFOLDER = "\\CAMERALOG"; //Camera log folder
        public const string CAMERATESTLOGFOLDER = "\\CAMERATESTLOG"; //Camera test log folder
        public const string OPTIONPARAMFOLDER = "\\OPTIONPARAM"; // Option param folder
        /// <summary>
        /// The constant name and the folder string differ in spelling; code refers to the name,
        /// while disk holds the string.
        /// </summary>
        public const string FULIDIGMPARAMFOLDER = "\\FLUIDIGMPARAM"; // Pelmemex parameteter folder
        public const string LOGDATABASEFILE = "\\Log.db"; // Log data base file
        public const string LABELFOLDER = "\\LABEL"; // Label folder
        public const string RECORDFOLDER = "\\RECORD"; // Record folder
        public const string MANAGEFOLDER = "\\MANAGE"; // Manage folder
        public const string USERINFOPATH = "\\USERINFO"; // UserInfo folder

        public const string TIMELAPSEPOINTFOLDER = "\\POINT"; // Timelapse positionfolder

        public const string TIMELINEIMAGES = "\\TIMELINEIMAGES";

        //File path
        public const string PROJECTINFOPATH = "\\PROJECTINFO.XML"; // Project info file
        public const string SYSTEMINFOPATH = "\\SYSTEMINFO.XML"; // System info file
        public const string PLATEINFOPATH = "\\PLATEINFO.XML"; // Plate info file
        public const string MAPINFOPATH = "\\MAPINFO.XML"; // Map info file
        public const string DEVICEINFOPATH = "\\DEVICEINFO.XML"; // Device info file
        public const string DEVICEUVINFOPATH = "\\DEVICEUVINFO.XML"; // Device UV info file
        public const string LANGUAGEINFOPATH = "\\LANGUAGEINFO.XML"; // Language info file
        public const string LABELINFOPATH = "\\LABELINFO.osl"; // Label info file

        //Channel
        public const string BRIGHTFOLDER = "\\BRIGHT"; // Bright image folder
        /// <summary>
        /// Channel folder and letter pairs go together, for example GFPFOLDER with GFP, so change
        /// both at once.
        /// </summary>
        public const string GFPFOLDER = "\\GFP"; // GFP image folder
        public const string RFPFOLDER = "\\RFP"; // RFP image folder
        public const string DAPIFOLDER = "\\DAPI"; // DAPI image folder
        public const string MERGEFOLDER = "\\MERGE"; // Merge image folder
        public const string BRIGHT = "B"; // Bright string
        public const string GFP = "G"; // GFP string
        public const string RFP = "R"; // RFP string
        public const string DAPI = "D"; // DAPI string

        //Path
        public const string STICHIIMAGE = "STITCH"; // Stich image
        /// <summary>
        /// Has no closing part, so a stack number is appended directly, for example "\\STACK_" + 3
        /// gives "\\STACK_3".
        /// </summary>
        public const string STACKFOLDER = "\\STACK_"; // Stack folder
        public const string TIMELINEIMAGE = "TIMELINE"; // Timeline img
        public const string TIMELINEPOSITIONIMAGE = "POSITION"; // Position img

        /// <summary>
        /// Mixed case, unlike the other folders; on Windows folder names ignore case anyway.
        /// </summary>
        public const string PELMEMEX_ALLIMAGES = "\\AllImages"; // AllImages folder
    }
}
