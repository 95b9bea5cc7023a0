using System.Drawing;

namespace JuLIStage
{
    /// <summary>
    /// Every field is set per point by the caller; being a struct, copies share the same path and
    /// channel arrays but not the scalar fields.
    /// </summary>
    public struct TIMELAPSEALLCHADDPARAM
    {//All channel add function
        public string[] m_ImagePaths; // Image save path array
        public string m_WellString; // Well string
        public bool m_bSplitChannel; // Split channel yes or not
        public Size m_ImageResolution; // Image resoluition
        public int m_nPointIndex; // Point index
        public int m_nX; // Point x position
        public int m_nY; // Point y position
        public bool[] m_bChannel; // Channel array
        public int m_nCycle; // Cycle number

    }
    /// <summary>
    /// Carries one save job for the image save thread; SnapImages and Xmlpaths are indexed
    /// together, so their lengths should match.
    /// </summary>
    public struct TIMELAPSEIMAGESAVETHREADPARAM
    {// Param for image save  thread
        public byte[][] SnapImages; // Snap images
        public int nIndex; // save index
        public string[] Xmlpaths; //save xml path
        public CONFLUENCEVALUEPARAM ConfluenceValueParam; // Confluence value param
        public bool FindPositionPath;// Find position path yes or not
    }
    /// <summary>
    /// A struct, so passing it copies m_ScanInfo too, and later changes by the receiver do not
    /// reach the sender.
    /// </summary>
    public struct TIMELAPSESCANIMAGESAVEPARAM
    {
        public SCANTHREADINFO m_ScanInfo;
        public int m_nImageIndex;
        public string m_StitchPath;
        public string m_ImagePath;

        public Global.CHANNEL m_Channel;
        public int m_nPointIndex;
        public bool m_bAllImageSave;
        public int m_nX;
        public int m_nY;
    }
}
