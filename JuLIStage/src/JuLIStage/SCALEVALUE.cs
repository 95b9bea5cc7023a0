/*
 * Holds image view scaling state: control size, view resolution, zoom, scan range, a slope
 * starting at -1, and new and old mouse positions.
 */
using System.Drawing;

namespace JuLIStage
{
    /// <summary>
    /// 영상 Scale 관련 정보
    /// </summary>
    public class SCALEVALUE
    {
        public Size m_ControlSize = Size.Empty;
        public Size m_ViewResolution = Size.Empty;
        public double m_ZoomLevel;
        public int m_ScanRange;
        public double m_Slope = -1;



        public Point m_MouseNewPoint = Point.Empty;
        public Point m_MouseOldPoint = Point.Empty;
    }
}
