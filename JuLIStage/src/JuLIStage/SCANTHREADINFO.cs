/*
 * Parameter holders handed to worker routines. SCANTHREADINFO describes a scan job with its output
 * path, grid size, options, image buffer and magnification info. STAGEMOVETHREADINFO describes one
 * stage move, and TESTTHREADINFO a test run. STAGEMOVETHREADINFO's read-only properties change
 * only through its SetMoveInfo overloads, except m_bForceCheck, which callers set directly.
 */
namespace JuLIStage
{
    public class SCANTHREADINFO
    {
        public string m_Path;
        public string m_Name;
        /// <summary>
        /// -1 in the index and cycle fields means not set.
        /// </summary>
        public int m_nIndex = -1;
        public int m_nScanX;
        public int m_nScanY;
        public int m_nCycle = -1;
        public bool m_bRegulate;
        public bool m_bHideProgress;
        public bool m_bRestorePosition;
        public bool m_bCropImage;
        public bool m_bBitmapSave;
        public bool m_bAFSkip;
        public byte[] m_Image;
        public PLATEPOINT m_DefaultPoint;
        public bool[] m_bChannelSave = new bool[4];

        public VIEWRESOLUTIONBYMAGNIFICATION m_MagnificationInfo;

        /// <summary>
        /// Magnification info is built right away from the camera type and the three
        /// per-magnification sizes, so it is never null after construction.
        /// </summary>
        public SCANTHREADINFO(Global.CAMERATYPEMODE cameratype, System.Drawing.Size ScaleX04, System.Drawing.Size ScaleX10, System.Drawing.Size ScaleX20)
        {
            m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(cameratype, ScaleX04, ScaleX10, ScaleX20);
        }
    }

    public class STAGEMOVETHREADINFO
    {
        public int m_nPointIndex { get; private set; }
        public bool m_bUseSavePoint { get; private set; }
        public bool m_bUseMovePoint { get; private set; }
        public bool m_bStageHolding { get; private set; }
        public bool m_bZAxisCheck { get; private set; }
        public bool m_bHideProgress { get; private set; }
        public bool m_bCheckPosition { get; private set; }
        public bool m_bForceCheck { get; set; }
        public int m_nCheck { get; private set; }

        public STAGEMOVETHREADINFO()
        {
            m_nPointIndex = -1;
            m_bUseSavePoint = false;
            m_bUseMovePoint = false;
            m_bStageHolding = false;
            m_bZAxisCheck = false;
            m_bHideProgress = false;
            m_bCheckPosition = false;
            m_bForceCheck = false;
            m_nCheck = -1;
        }

        /// <summary>
        /// Full overload: replaces every move option except m_bForceCheck; nCheck defaults to -1.
        /// </summary>
        public void SetMoveInfo(int nPointIndex, bool bUseSavePoint, bool bUseMovePoint, bool bStageHolding, bool bZAxisCheck, bool bHideProgress, bool bCheckPosition, int nCheck = -1)
        {
            m_nPointIndex = nPointIndex;
            m_bUseSavePoint = bUseSavePoint;
            m_bUseMovePoint = bUseMovePoint;
            m_bStageHolding = bStageHolding;
            m_bZAxisCheck = bZAxisCheck;
            m_bHideProgress = bHideProgress;
            m_bCheckPosition = bCheckPosition;
            m_nCheck = nCheck;
        }

        /// <summary>
        /// Short overload: changes only the point index, the position check and the check value,
        /// keeping the other flags from earlier calls.
        /// </summary>
        public void SetMoveInfo(int nPointIndex, bool bCheckPosition, int nCheck)
        {
            m_nPointIndex = nPointIndex;
            m_bCheckPosition = bCheckPosition;
            m_nCheck = nCheck;
        }
    }

    public class TESTTHREADINFO
    {
        public int m_nImages;
        public int m_nMargin;
        public int m_nShowIndex;
    }
}
