using System.Collections.Generic;
using System.Drawing;

namespace Information
{
    /// <summary>
    /// The data viewer's settings: its edition and the data folder it lists.
    /// </summary>
    public class ViewerInfo
    {
        /// <summary>
        /// STAT: growth curve, wound healing, cell counting, whole intensity and the plate map;
        /// EDIT: image and movie editing; SCRATCH and SPHEROID: the licensed scratch and spheroid
        /// analyses.
        /// </summary>
        public enum ViewerType { STAT, EDIT, SCRATCH, SPHEROID }

        public string DataPath = null;
    }

    /// <summary>
    /// The analyses FormAnalysisSelect offers.
    /// </summary>
    public class AnalysisInfo
    {
        public List<Analysis> AnalysisList = new List<Analysis>();
    }

    /// <summary>
    /// One analysis: its button and, when bSubList, the buttons of its variants.
    /// </summary>
    public class Analysis
    {
        public AnalysisButton MainBtn = null;
        public bool bSubList = false;
        public List<AnalysisButton> SubList = null;
    }

    /// <summary>
    /// A button of FormAnalysisSelect: the AnalysisType name it stands for and its normal,
    /// pressed and disabled images.
    /// </summary>
    public class AnalysisButton
    {
        public string Name = null;
        public Bitmap[] ButtonImages = null;
    }

    /// <summary>
    /// Channel numbers (NBRIGHT, GFP, RFP, DAPI) and the byte offsets of the blue, green and red
    /// values in a 24-bit pixel.
    /// </summary>
    public static class COLORVALUE
    {
        public const int NBRIGHT = 0;
        public const int GFP = 1;
        public const int RFP = 2;
        public const int DAPI = 3;

        public const int BLUE = 0;
        public const int GREEN = 1;
        public const int RED = 2;
    }
}
