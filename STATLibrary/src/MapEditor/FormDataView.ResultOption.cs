/*
 * Declares private helper types nested in FormDataView. ResultOption is a set of switches for
 * which measurements and marks are shown or printed, together with the unit chosen for confluence,
 * wound area and closure speed. RawDataType picks a statistic, and SaveMarkImageProcessParam pairs
 * per-channel flags with a save path. The types only hold data and share no state.
 */
using System.Windows.Forms;
using static MapEditor.PlateMap;

namespace MapEditor
{
	public partial class FormDataView : System.Windows.Forms.Form
	{
        private class ResultOption
        {
            /// <summary>
            /// Explicit values keep each member's integer fixed if the enum is cast to or from int.
            /// </summary>
            public enum ConfluenceTypeType
            {
                PERCENT = 0,
                uM2 = 1,
                MM2 = 2
            };

            /// <summary>
            /// Values 0 to 2 are per hour and 3 to 5 per minute, with the area unit repeating in
            /// the same order as ConfluenceTypeType. For example, SPEED_CLOSURE_MIN_uM2 is 4: 4 / 3
            /// = 1 gives minutes, and 4 % 3 = 1 matches uM2.
            /// </summary>
            public enum WoundClosureType
            {
                SPEED_CLOSURE_HOUR = 0,
                SPEED_CLOSURE_HOUR_uM2 = 1,
                SPEED_CLOSURE_HOUR_MM2 = 2,
                SPEED_CLOSURE_MIN = 3,
                SPEED_CLOSURE_MIN_uM2 = 4,
                SPEED_CLOSURE_MIN_MM2 = 5
            };

            public bool m_bPerimeterMark = false;
            public bool m_bAreaMark = false;
            public bool m_bDiameter = false;
            public bool m_bPerimeter = false;
            public bool m_bArea = false;
            public bool m_bVolumn = false;
            public bool m_bIntensity = false;
            public bool m_bCircularity = false;
            public bool m_bDiameter_um = false;
            public bool m_bPerimeter_um = false;
            public bool m_bArea_um = false;
            public bool m_bVolumn_um = false;
            public bool m_bInitialWoundLine = false;
            public bool m_bInitialWoundAreaMark = false;
            public bool m_bWoundAreaMark = false;
            public bool m_bWoundConfluenceMark = false;
            public bool m_bCellConfluenceMark = false;
            public bool m_bCellConfluence = false;
            public bool m_bWoundConfluence = false;
            public bool m_bWoundArea = false;
            public bool m_bSpeedofWoundClosure = false;
            public bool m_bRelativeWoundDensity = false;
            public bool m_bWoundWidth = false;

            public ConfluenceTypeType m_CellConfluenceType = ConfluenceTypeType.PERCENT;
            public ConfluenceTypeType m_WoundConfluenceType = ConfluenceTypeType.PERCENT;
            /// <summary>
            /// Wound area reuses ConfluenceTypeType, so its unit comes from the same PERCENT, uM2
            /// and MM2 set.
            /// </summary>
            public ConfluenceTypeType m_WoundAreaType = ConfluenceTypeType.PERCENT;
            public WoundClosureType m_SpeedofWoundClosureType = WoundClosureType.SPEED_CLOSURE_HOUR;

            public bool m_bScaleBar = false;

            public bool m_bPrintResult = false;

            /// <summary>
            /// Overrides the field initializers: all 25 flags become true, so a new instance starts
            /// with everything enabled. Units stay at PERCENT and SPEED_CLOSURE_HOUR. A default
            /// changed only in an initializer has no effect here.
            /// </summary>
            public ResultOption()
            {
                m_bScaleBar = true;
                m_bPrintResult = true;
                m_bPerimeterMark = true;
                m_bAreaMark = true;
                m_bDiameter = true;
                m_bPerimeter = true;
                m_bArea = true;
                m_bVolumn = true;
                m_bIntensity = true;
                m_bCircularity = true;
                m_bDiameter_um = true;
                m_bPerimeter_um = true;
                m_bArea_um = true;
                m_bVolumn_um = true;
                m_bInitialWoundLine = true;
                m_bInitialWoundAreaMark = true;
                m_bWoundAreaMark = true;
                m_bWoundConfluenceMark = true;
                m_bCellConfluenceMark = true;
                m_bCellConfluence = true;
                m_bWoundConfluence = true;
                m_bWoundArea = true;
                m_bSpeedofWoundClosure = true;
                m_bRelativeWoundDensity = true;
                m_bWoundWidth = true;

                m_CellConfluenceType = ConfluenceTypeType.PERCENT;
                m_WoundConfluenceType = ConfluenceTypeType.PERCENT;
                m_WoundAreaType = ConfluenceTypeType.PERCENT;
                m_SpeedofWoundClosureType = WoundClosureType.SPEED_CLOSURE_HOUR;
            }
        }


        /// <summary>
        /// Explicit values 0 to 3 fix each statistic's integer.
        /// </summary>
        private enum RawDataType
        {
            Mean = 0,
            Median = 1,
            Error = 2,
            Deviation = 3
        };

        private class SaveMarkImageProcessParam
        {
            public bool[] bChannel = null;
            public string SavePath = null;

            public SaveMarkImageProcessParam(string _path)
            {
                // A fresh bool[4] starts with every channel false, and only indexes 0 to 3 are
                // valid. SavePath is stored as given, with no check for null.
                bChannel = new bool[4];
                SavePath = _path;
            }
        }
	}
}
