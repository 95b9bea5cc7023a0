/*
 * Plain holder for view zoom and mouse-drag state, shared through public fields. m_Slope starts at
 * -1.
 */
using System.Drawing;

namespace JuLIStage
{
     public class C_SCALEVALUE
     {
          public Size m_ControlSize = Size.Empty;

          public Point m_MouseNewPoint = Point.Empty;
          public Point m_MouseOldPoint = Point.Empty;

          public Size m_ViewResolution = Size.Empty;

          public double m_Slope = -1;
          public double m_ZoomLevel;

          public int m_ScanRange;
     }
}
