/*
 * Keeps the sampling points of one well in two parallel lists: m_WellMousePoint in drawing
 * coordinates and m_WellPoint in well coordinates. The two lists are paired through MoveIndex,
 * which EditPoint treats as list position plus one. The constructor and ChangeViewResolution
 * derive the drawing origin and centre from the vessel info. AddPoint and EditPoint convert a
 * drawing position to well coordinates by subtracting m_MouseLoad and dividing by the draw scales.
 * DeletePoint removes a pair and renumbers the rest so the indices stay contiguous.
 */
using System.Collections.Generic;
using System.Drawing;

namespace JuLIStage
{
    public class WELLPOINTINFO
    {
        public Point m_WellCenter;
        public PointF m_MouseCenter;

        public int m_nX = 0;
        public int m_nY = 0;

        public Point m_WellLoad;
        public Point m_MouseLoad;

        public int m_nCenterX = 0;
        public int m_nCenterY = 0;

        public double m_ViewResolutionWidth; 
        public double m_ViewResolutionHeight; 

        public List<PLATEPOINT> m_WellPoint = new List<PLATEPOINT>();
        public List<PLATEPOINT> m_WellMousePoint = new List<PLATEPOINT>();

        public WELLPOINTINFO(Size ViewResolution, VESSELINFO dishinfo)
        {
            // Example: a 1000-pixel view width with a horizontal draw scale of 0.5 gives 500.
            m_ViewResolutionWidth = ViewResolution.Width * dishinfo.DrawWellHorizonScale;
            m_ViewResolutionHeight = ViewResolution.Height * dishinfo.DrawWellVerticalScale;

            m_WellLoad = new Point(0, 0);
            // Both coordinates of the well centre are offset by RadiusX.
            m_WellCenter = new Point(m_WellLoad.X + dishinfo.RadiusX, m_WellLoad.Y + dishinfo.RadiusX);
            m_MouseLoad = new Point((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace));
            // The centre is truncated to whole pixels before it is stored in the PointF.
            m_MouseCenter = new PointF((int)(m_MouseLoad.X + dishinfo.DrawWellRadiusX), (int)(m_MouseLoad.Y + dishinfo.DrawWellRadiusX));
        
            InitializeDefaultPoint(dishinfo);
        }

        public void ChangeViewResolution(Size ViewResolution, VESSELINFO dishinfo, float RateX, float RateY)
        {
            m_ViewResolutionWidth = ViewResolution.Width * dishinfo.DrawWellHorizonScale;
            m_ViewResolutionHeight = ViewResolution.Height * dishinfo.DrawWellVerticalScale;

            m_WellLoad = new Point(0, 0);
            m_WellCenter = new Point(m_WellLoad.X + dishinfo.RadiusX, m_WellLoad.Y + dishinfo.RadiusX);
            m_MouseLoad = new Point((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace));
            m_MouseCenter = new PointF((int)(m_MouseLoad.X + dishinfo.DrawWellRadiusX), (int)(m_MouseLoad.Y + dishinfo.DrawWellRadiusX));

            // Only drawing points are rescaled, with truncation: X 200 with RateX 1.5 becomes 300;
            // well points stay as they are.
            foreach (PLATEPOINT mpoint in m_WellMousePoint)
            {
                mpoint.X = (int)(mpoint.X * RateX);
                mpoint.Y = (int)(mpoint.Y * RateY);
            }
        }

        public void InitializeDefaultPoint(VESSELINFO dishinfo)
        {
            m_WellPoint.Clear();
            // Both lists are reset to a single centre point, each created with index argument 1.
            m_WellPoint.Add(new PLATEPOINT(m_WellCenter.X, m_WellCenter.Y, 0, 1, true, dishinfo));//center
            
            m_WellMousePoint.Clear();
            m_WellMousePoint.Add(new PLATEPOINT((int)m_MouseCenter.X, (int)m_MouseCenter.Y, 0, 1, true, dishinfo));//center
        }

        public void InitializePoint()
        {
            m_WellPoint.Clear();
            m_WellMousePoint.Clear();
        }
        public int AddPoint(Size ViewResolution, VESSELINFO dishinfo, Point point, bool bContain)
        {  
            // The next index is one past the current count, so three points give 4; the same value
            // is passed to both new points.
            int nIndex = m_WellMousePoint.Count + 1;
            PLATEPOINT newmousepoint = new PLATEPOINT(point.X, point.Y, 0, nIndex, true, dishinfo);
            newmousepoint.bContain = bContain;
            m_WellMousePoint.Add(newmousepoint);
            
            // mousepoint to wellpoint
            Point newPoint = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);

            PLATEPOINT newpoint = new PLATEPOINT((int)(newPoint.X / dishinfo.DrawWellHorizonScale), (int)(newPoint.Y / dishinfo.DrawWellVerticalScale), 0, nIndex, true, dishinfo);
            m_WellPoint.Add(newpoint);

            return -1; 
        }

        public int AddPoint(Size ViewResolution, VESSELINFO dishinfo, Point point)
        {
            return AddPoint(ViewResolution, dishinfo, point, false);
        }

        public int EditPoint(PLATEPOINT editpoint, Size ViewResolution, VESSELINFO dishinfo, Point point)
        {
            editpoint.X = point.X;
            editpoint.Y = point.Y;

            // Looks up the paired well point at position MoveIndex - 1, which needs the lists to
            // stay in step; an index of 0 or one past the end throws.
            var wellpoint = m_WellPoint[editpoint.MoveIndex - 1];

            // mousepoint to wellpoint
            Point newPoint = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);

            wellpoint.X = (int)(newPoint.X / dishinfo.DrawWellHorizonScale);
            wellpoint.Y = (int)(newPoint.Y / dishinfo.DrawWellVerticalScale);
            
            return 0;
        }

        public int DeletePoint(PLATEPOINT point)
        {
            int nWellIndex = GetWellPointIndexFromMousePointIndex(point.MoveIndex);
            // Nothing is removed when no well point carries this point's index.
            if (nWellIndex < 0)
                return -1;

            m_WellPoint.RemoveAt(nWellIndex);
            m_WellMousePoint.Remove(point);

            // Renumbers in list order and copies each new index to the matching well point: after
            // deleting 1 from 1, 2, 3, point 2 becomes 1 and point 3 becomes 2. Lookups still find
            // the right entry because each new index is no larger than any old index still
            // waiting.
            var nIndex = 1;
            foreach (var mousepoint in m_WellMousePoint)
            {
                nWellIndex = GetWellPointIndexFromMousePointIndex(mousepoint.MoveIndex);
                mousepoint.MoveIndex = nIndex;
                if (nWellIndex < 0)
                    return -1;

                m_WellPoint[nWellIndex].MoveIndex = nIndex;
                nIndex++;
            }

            return 1;
        }

        public void SetSelectedClear(bool bCenterSelect)
        {
            foreach (PLATEPOINT wellpoint in m_WellPoint)
                wellpoint.bSelected = false;
            foreach (PLATEPOINT mpoint in m_WellMousePoint)
                mpoint.bSelected = false;
            // Reselects the entry at m_nX * m_nCenterY + m_nCenterX in both lists, read as a
            // row-major position. With both centre fields at 0 that is entry 0, so the lists must
            // not be empty.
            m_WellPoint[m_nX * m_nCenterY + m_nCenterX].bSelected = true;
            m_WellMousePoint[m_nX * m_nCenterY + m_nCenterX].bSelected = true;
        }

        public int GetSelectedCount()
        {
            int nCount = 0;
            // Counts selected entries in m_WellPoint only.
            foreach (PLATEPOINT wellpoint in m_WellPoint)
                if (wellpoint.bSelected) nCount++;
            return nCount;
        }

        public int GetWellPointIndexFromMousePointIndex(int nindex)
        {
            
            // Linear search that returns the first position whose MoveIndex matches, or -1.
            for(int i = 0; i < m_WellPoint.Count; i++)
            {
                if (m_WellPoint[i].MoveIndex == nindex)
                    return i;
            }

            return -1;
        }
    }
}
