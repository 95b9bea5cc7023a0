/*
 * Shared constants and enums for imaging hardware, image display, view modes, control tags,
 * channels, stage motion, vessels and camera connection. Many enums give one value several alias
 * names, so a switch can use only one name per value, and ToString on that value may return any of
 * them. Implicit numbering continues from the previous member, aliases included, which is why
 * members placed after an alias are given explicit values.
 */
namespace Information
{
    /// <summary>
    /// These are const fields, so their values are copied into each assembly that reads them at
    /// compile time; changing one needs those assemblies rebuilt.
    /// </summary>
    static public class HardwareInfo
    {
        /// <summary>
        /// Equals CHANNEL.NONE and CHANNEL.MAX, which sit just above the four imaging channels
        /// BRIGHT to DAPI (0 to 3).
        /// </summary>
        public const int  MAXCHANNEL = 4;
        public const float MOTORSPEED  = 0.00015544f;
    }

    public static class ImageDisplay
    {
        /// <summary>
        /// Brightness spans 1 to 200 with default 100.
        /// </summary>
        public const int MaximumBrightness = 200;
        public const int MinimumBrightness = 1;
        public const int DefaultBrightness = 100;

        /// <summary>
        /// Contrast spans -100 to 100, with its default of 0 at the midpoint.
        /// </summary>
        public const int MaximumContrast = 100;
        public const int MinimumContrast = -100;
        public const int DefaultContrast = 0;
    }

    //해당 뷰모드를 정의한다.
    public enum VIEWMODE : byte
    {
        /// <summary>
        /// Main modes run from 0 (PREVIEW) to 11 (CELLCOUNT), stored as a byte.
        /// </summary>
        PREVIEW = 0,
        OPTION,
        DATA,
        SYSTEM,
        AWS,
        TIMELAPSE,
        DATACONFLUENCE,
        DATACOUNT,
        ADMINSYSTEM,
        OPTIONPARAM,
        EDITOPTIONPOINTS,
        CELLCOUNT,

        // Other names of the main mode the main program sets (PREVIEW), and tags of its own.
        MAIN = PREVIEW,
        CONTROL = PREVIEW,
        AUTO = PREVIEW,
        LIVEIMAGEVIEW = PREVIEW,
        DEFAULT = PREVIEW,
        MANUAL = PREVIEW,
        LIVE = PREVIEW,
        PATTERN = PREVIEW,
        WORKTABLE = PREVIEW,
        /// <summary>
        /// Set to CELLCOUNT + 1 = 12 because an implicit value would follow WORKTABLE (PREVIEW, 0)
        /// and collide with OPTION at 1; the tags after it run from 13 to 17.
        /// </summary>
        RECORDMODE = CELLCOUNT + 1,
        PREVIEWLABEL,
        TIMELAPSELABEL,
        PLATE,
        MAP,
        MERGE
    };

    public enum AWS : byte
    {
        LIST = 0
    }

    public enum SLIDERTAG : int
    {
        /// <summary>
        /// Every member after NONE is numbered implicitly, so inserting one shifts the value of
        /// every later tag.
        /// </summary>
        NONE = 0,
        MAINEXPOSURE,
        MAINGAIN,
        MAINPOWER,
        MAINCONTRAST,
        MAINGAMMA,
        MAINDPHASE,

	/// <summary>
	/// Each block of four follows the CHANNEL order (BRIGHT 0, GFP 1, RFP 2, DAPI 3) and starts at
	/// 7, 11, 15 or 19; for example, MAINBRIGHTBIRGHTNESS + (int)CHANNEL.RFP = 7 + 2 = 9, which is
	/// MAINRFPBIRGHTNESS.
	/// </summary>
	MAINBRIGHTBIRGHTNESS,		
	MAINGFPBIRGHTNESS,		
	MAINRFPBIRGHTNESS,		
	MAINDAPIBIRGHTNESS,
	MAINBRIGHTCONTRAST,		
	MAINGFPCONTRAST,			
	MAINRFPCONTRAST,			
	MAINDAPICONTRAST,
	DATABRIGHTBIRGHTNESS,
	DATAGFPBIRGHTNESS,		
	DATARFPBIRGHTNESS,		
	DATADAPIBIRGHTNESS,
	DATABRIGHTCONTRAST,		
	DATAGFPCONTRAST,		
	DATARFPCONTRAST,		
	DATADAPICONTRAST,
	DATASENSITIVITY,			
	DATABACKGROUNDLEVEL,
	
	/// <summary>
	/// The focus tags take the values 25 to 27.
	/// </summary>
	MAINFOCUS,				//개별 Focus 추가
	SUBFOCUS1,        
	SUBFOCUS2,				//델타 Scan
	
	SENSITIVITY,
	BACKGROUNDLEVEL,
	
	FLEVEL,
	CONFLUENCEIMAGELIST,
	CONFLUENCEVALUELIST,
	COUNTVALUELIST,
	BRIGHTNESS,			//밝기	
	CONTRAST,			//대조비 
	/// <summary>
	/// The spheroid tags run from 36 to 41.
	/// </summary>
	SPHEROID_SENSITIVITY,
	SPHEROID_BACKGROUND_LEVEL1,
	SPHEROID_BACKGROUND_LEVEL2,
	SPHEROID_SHRINK,
	SPHEROID_CONTRAST,
	SPHEROID_SMOOTH

    };

    public enum COMBOBOXTAG : int
    {
        OPTIONSCANCOMBOX = 0,
        OPTIONSCANCOMBOY,
        OPTIONAFCOMBO,
        OPTIONAMAPCOMBOX,
        OPTIONAMAPCOMBOY,
        /// <summary>
        /// An alias that shares the value 2 with OPTIONAFCOMBO.
        /// </summary>
        OPTIONAFINTERVAL = OPTIONAFCOMBO,
        /// <summary>
        /// Given OPTIONAMAPCOMBOY + 1 = 5 explicitly; left implicit it would be 3, after the alias,
        /// and would equal OPTIONAMAPCOMBOX. The members after it run from 6 to 11.
        /// </summary>
        OPTIONAFALLINTERVAL = OPTIONAMAPCOMBOY + 1,
        OPTIONSCANCOMBOX10,
        OPTIONSCANCOMBOY10,
        OPTIONAMAPCOMBOX10,
        OPTIONAMAPCOMBOY10,
        OPTIONREALMOVIEMINCOMBOX,
        OPTIONREALMOVIESECCOMBOX
    };

    public enum NUMPADTAG : int
    {
        OPTIONINTERVAL = 0,
        OPTIONCYCLE,
        TIMELAPSECYCLE,
        OPTIONTIMEINTERVAL = OPTIONINTERVAL,
        /// <summary>
        /// Set to TIMELAPSECYCLE + 1 = 3, since an implicit value after the alias would be 1 and
        /// would equal OPTIONCYCLE.
        /// </summary>
        UNKNOWN = TIMELAPSECYCLE + 1
    };

    //칼라채널을 구분한다.
    public enum CHANNEL : int
    {
        BRIGHT = 0,
        GFP,
        RFP,
        DAPI,
        /// <summary>
        /// ALL is 5.
        /// </summary>
        NONE,
        ALL,

        // Other names of the four imaging channels used by the main program.
        BF = BRIGHT,
        PHASECONTRAST = BRIGHT,
        FIRST = BRIGHT,
        FITC = GFP,
        GREEN = GFP,
        TRITC = RFP,
        Texas = RFP,
        RED = RFP,
        BLUE = DAPI,
        Cy5 = DAPI,
        CH3 = DAPI,
        FOUR = DAPI,
        /// <summary>
        /// MAX and FL4 are not a fifth channel: both equal NONE (4).
        /// </summary>
        MAX = NONE,
        FL4 = NONE
    };

    /// <summary>
    /// Each member is a single bit equal to 1 &lt;&lt; (int)CHANNEL for the same channel (RFP: 1
    /// &lt;&lt; 2 = 4), so channels combine with bitwise OR, for example GFP | DAPI = 10. Without a
    /// Flags attribute, ToString prints such a combination as a plain number.
    /// </summary>
    public enum TIMELAPSECHANNEL : byte 
    {
        NONE    = 0 ,
        BRIGHT  = 1 ,
        GFP     = 2 ,
        RFP     = 4 ,
        DAPI    = 8    
    }

    //스캔상태를 정의한다.
    public enum SCANSTAT : byte
    {
        /// <summary>
        /// The values are set explicitly and are not contiguous; default(SCANSTAT) is 0, which
        /// names no member and is not STATNONE.
        /// </summary>
        STAT0           = 1,
        STAT1           = 2,
        STATBOTH        = 10,
        STATBASETEMP    = 11,
        STATMODITEMP    = 12,
        STATBASETEMP2   = 21,
        STATMODITEMP2   = 22,
        STATNONE        = 100
    }

    public enum CAMERATYPEMODE : byte
    {
        MH15 = 0,
        H674,
        LT365
    }

    //필터스톡 방향
    public enum FILTERSTOKE_DIRECTION : byte
    {

        /// <summary>
        /// The values are explicit and unordered; default(FILTERSTOKE_DIRECTION) is 0, which names
        /// no member.
        /// </summary>
        GFP_RFP  = 33,
        GFP_DAPI = 35,
        DAPI_GFP = 50,
        RFP_GFP  = 18 ,
    
    }

    public enum CAMERASETTINGTAG : int
    {
        NONE = 0,
        /// <summary>
        /// Each DOWN is odd and its UP follows at DOWN + 1, and the pairs follow SLIDERTAG
        /// MAINEXPOSURE to MAINDPHASE; for example, GAINDOWN 3 gives (3 + 1) / 2 = 2, which is
        /// MAINGAIN.
        /// </summary>
        EXPOSUREDOWN,
        EXPOSUREUP,
        GAINDOWN,
        GAINUP,
        POWERDOWN,
        POWERUP,
        CONTRASTDOWN,
        CONTRASTUP,
        GAMMADOWN,
        GAMMAUP,
        DPHASEDOWN,
        DPHASEUP
    }

    //파일타입을 정의한다.
    public enum IMAGEFORMAT : int
    {
        /// <summary>
        /// The formats are numbered 0 to 4, and JPG below shares 0 with JPEG.
        /// </summary>
        JPEG = 0,
        TIFF,
        BMP,
        PNG,
        SEMITIFF,
        JPG = JPEG
    }

    public enum DATATAG : byte
    {
        FOLDER = 0,
        IMAGE,
        MOVIESLIDER,
        FULLMOVIESLIDER,
        ITEM = IMAGE
    }

    public enum DATASUBMENUMODE : byte
    {
        EDIT = 0,
        CONFLUENCE,
        MOVIEMAKE
    }

    //프로젝트 모드
    public enum PROJECTMODE : byte
    {
        IMAGE = 0,
        SCAN,
        TIMELAPSE,
        SNAP = IMAGE
    }

    //윌상태
    public enum WELLSTATUS : int
    {

        /// <summary>
        /// NOTUSED is 0, so it is the default of an unset WELLSTATUS field or array element.
        /// </summary>
        NOTUSED = 0,
        USED,
        PROGRESS,
        COMPLETE,
        SELECT,
        NONE = NOTUSED
    }

    //스캔방향
    public enum STAGE_DIRECTION : byte
    {
        /// <summary>
        /// There are only two values, 0 for plus and 1 for minus, each with alias names.
        /// </summary>
        P = 0,
        M,
        PLUS = P,
        FORWARD = P,
        MINUS = M,
        BACKWARD = M
    }

    //축의 방향
    public enum STAGE_AXIS : byte
    {
        X = 0,
        Y,
        Z,
        STAGE_X = X,
        X_AXIS = X,
        STAGE_Y = Y,
        Y_AXIS = Y,
        STAGE_Z = Z
    }

    //하드웨어상의 MOTOR방향
    public enum MOTORDIRECTION : int
    {
        /// <summary>
        /// Because None is -1, default(MOTORDIRECTION) is 0, which is UpLeft and not None.
        /// </summary>
        None = -1,
        /// <summary>
        /// The nine pad directions form a 3 by 3 grid in row-major order, where the value is row *
        /// 3 + column: Center is 1 * 3 + 1 = 4 and DownRight is 2 * 3 + 2 = 8.
        /// </summary>
        UpLeft = 0,
        Up,
        UpRight,

        Left,
        Center,
        Right,

        DownLeft,
        Down,
        DownRight,

        /// <summary>
        /// The focus pairs take 9 to 14, with each Up directly followed by its Down; the Sub
        /// members below take 15 to 20.
        /// </summary>
        FocusUp1 = 9,		// 대물렌즈초점 UP
        FocusDown1,		 	// 대물렌즈초점 Down
        FocusUp2,			// 보정렌즈초점 UP
        FocusDown2,			// 보정렌즈초점 Down
        FocusUp3,			// 가상렌즈초점 UP
        FocusDown3,			// 가상렌즈초점 Down

        SubLeft = 15,
        SubRight,
        SubDown,
        SubUp,
        SubFocusUp1,		// 보정렌즈초점 UP
        SubFocusDown1		// 보정렌즈초점 Down
        ,

        // The joystick and Z buttons of the main program store these; StagePulseComplete repeats
        // the move by the same axis, direction and step.
        MOVE_Y_MINUS = Up,
        /// <summary>
        /// These aliases add no values: Y minus shares 1 with Up, Y plus 7 with Down, X minus 3
        /// with Left, X plus 5 with Right, and the Z names reuse 11 to 14.
        /// </summary>
        MOVE_Y_PLUS = Down,
        MOVE_X_MINUS = Left,
        MOVE_X_PLUS = Right,
        Z_UP_MID = FocusUp2,
        Z_DN_MID = FocusDown2,
        Z_UP_MIN = FocusUp3,
        Z_DN_MIN = FocusDown3
    }

    //비젼의 ZSTACK 측정방향
    public enum ZSTACK_METHOD : int
    {
        UPDOWN = 0,
        UP,
        DOWN,
        BOTH = UPDOWN,
        UPNDOWN = UPDOWN,
        BOTTOM_TOP = UP
    }

    //배율 계산
    public enum MAGNIFICATION : byte
    {
        /// <summary>
        /// The values are positions 0 to 2, not magnification factors, and X04, _4X and X5 all
        /// equal X4 (0).
        /// </summary>
        X4 = 0,
        X10,
        X20,
        X04 = X4,
        _4X = X4,
        X5 = X4
    }

    //Overay Sub메뉴 모드
    public enum SUBMENUMODE : byte
    {
        QUICK = 0,
        PREVIEW,
        OVERRAY
    }

    //컬러채널 정의
    public enum COLORCHANNEL : int
    {
        /// <summary>
        /// Numbered blue, green, red from 0, the byte order of common 24-bit bitmap pixels.
        /// </summary>
        B = 0,
        G,
        R
    }

    //정의된 필터타입
    public enum FILTERTYPE : byte
    {
        NONE = 0,
        LAPLACE,
        SOBEL,
        CANNY,
        FFT
    }

    //웰판 타입
    public enum VESSELTYPE : byte
    {
        /// <summary>
        /// Numbered implicitly from 0 to 18, so a value is not a well count (WELL96 is 6);
        /// UNDEFINED shares 0 with NONE.
        /// </summary>
        NONE = 0,
        WELL6,
        WELL8,
        WELL12,
        WELL24,
        WELL48,
        WELL96,
        WELL384,
        SLIDER,
        CCHIP,
        FLUIDIGM,
        FLUIDIGM_HT,
        GLASS,
        DISH100,
        DISH60,
        DISH35,
        FLASK25,
        FLASK75,
        WELL96WH,
        UNDEFINED = NONE
    }

    public enum CAMERACONNECTIONTYPE : int
    {
        /// <summary>
        /// UNKNOWN is 0 and so the default; NONE is the separate value 11, and any value between
        /// the explicit members names no member.
        /// </summary>
        UNKNOWN = 0,
        NONE    = 11,
        ODD     = 22,
        EVEN    = 33,
        BOTH    = 44
    }
}
