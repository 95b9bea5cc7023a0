/*
 * Keeps two parallel point lists for one well: m_WellMousePoint in on-screen drawing coordinates
 * and m_WellPoint in well coordinates, paired by MoveIndex. The constructor and
 * ChangeViewResolution derive the drawing origin m_MouseLoad and both centers from C_VESSELINFO.
 * AddPoint and EditPoint convert a screen point into well coordinates by subtracting m_MouseLoad
 * and dividing by the draw scales. DeletePoint removes a pair and renumbers both lists 1..n, so
 * positions and MoveIndex values stay aligned for EditPoint and SetSelectedClear.
 */
using JuLIStage.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public class C_WELLPOINTINFO
    {        
        public List<C_PLATEPOINT> m_WellPoint = new List<C_PLATEPOINT>();
        public List<C_PLATEPOINT> m_WellMousePoint = new List<C_PLATEPOINT>();
        public Point m_WellCenter;        
        public PointF m_MouseCenter;
        public int m_nX;
        public int m_nY;
        public Point m_WellLoad;
        public Point m_MouseLoad;
        public int m_nCenterX;
        public int m_nCenterY;
        public double m_ViewResolutionWidth;
        public double m_ViewResolutionHeight;

        /// <summary>
        /// Both centers are offset on X and Y by the X radius (RadiusX and DrawWellRadiusX).
        /// </summary>
        public C_WELLPOINTINFO(Size ViewResolution, C_VESSELINFO dishinfo)
        {
            m_ViewResolutionWidth = ViewResolution.Width * dishinfo.DrawWellHorizonScale;
            m_ViewResolutionHeight = ViewResolution.Height* dishinfo.DrawWellVerticalScale;
            m_WellLoad = new Point(0, 0);
            m_WellCenter = new Point(m_WellLoad.X + dishinfo.RadiusX, m_WellLoad.Y + dishinfo.RadiusX);
            m_MouseLoad = new Point((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace));
            m_MouseCenter = new Point((int)(m_MouseLoad.X + dishinfo.DrawWellRadiusX), (int)(m_MouseLoad.Y + dishinfo.DrawWellRadiusX));

            // Creates MoveIndex 1 at the center in both lists.
            InitializeDefaultPoint(dishinfo);//Well 내 Default 점 생성
        }

        public void ChangeViewResolution(Size ViewResolution, C_VESSELINFO dishinfo, float RateX, float RateY)
        {
            m_ViewResolutionWidth = ViewResolution.Width * dishinfo.DrawWellHorizonScale;
            m_ViewResolutionHeight = ViewResolution.Height * dishinfo.DrawWellVerticalScale;
            m_WellLoad = new Point(0, 0);
            m_WellCenter = new Point(m_WellLoad.X + dishinfo.RadiusX, m_WellLoad.Y + dishinfo.RadiusX);
            m_MouseLoad = new Point((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace));
            m_MouseCenter = new Point((int)(m_MouseLoad.X + dishinfo.DrawWellRadiusX), (int)(m_MouseLoad.Y + dishinfo.DrawWellRadiusX));
            // Only screen points are rescaled, truncated to int, e.g. X 200 with RateX 1.5 becomes
            // 300; well points keep their well coordinates.
            foreach (C_PLATEPOINT p in m_WellMousePoint)
            {
                p.X = (int)(p.X * RateX);
                p.Y = (int)(p.Y * RateY);                
            }
        }

        public void InitializeDefaultPoint(C_VESSELINFO dishinfo)
        {
            m_WellPoint.Clear();
            //Well 원점 Default 생성
            m_WellPoint.Add(new C_PLATEPOINT(m_WellCenter.X, m_WellCenter.Y, 0, 1, true, dishinfo));
            m_WellMousePoint.Clear();
            //Well Mouse 원점 생성
            m_WellMousePoint.Add(new C_PLATEPOINT((int)m_MouseCenter.X, (int)m_MouseCenter.Y, 0, 1, true, dishinfo));

        }
        public void InitializePoint()
        {
            m_WellPoint.Clear();
            m_WellMousePoint.Clear();
        }

        public int AddPoint(Size ViewResolution, C_VESSELINFO dishinfo, Point point, bool bContain)
        {

            // The next MoveIndex is count+1, so an intact list is numbered 1..n.
            int index = m_WellMousePoint.Count + 1;

            //Mouse Point 점 생성
            C_PLATEPOINT MousePoint = new C_PLATEPOINT(point.X, point.Y, 0, index, true, dishinfo);
            MousePoint.bContain = bContain;
            m_WellMousePoint.Add(MousePoint);

            //실제 Well 좌표 변환을 위해 상태 변화
            Point WellPoint = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);//Global Zoom Pos - 시작점 (- X, - Y)

            //Well 실제 좌표 점 생성
            C_PLATEPOINT Point = new C_PLATEPOINT((int)(WellPoint.X / dishinfo.DrawWellHorizonScale), (int)(WellPoint.Y / dishinfo.DrawWellVerticalScale), 0, index, true, dishinfo);
            m_WellPoint.Add(Point);

           
            // Returns -1 on this path; the return value carries no status.
            return -1;
        }
        public int AddPoint(Size ViewResolution, C_VESSELINFO dishinfo, Point point)
        {
            return AddPoint(ViewResolution, dishinfo, point, false);
        }

        public int EditPoint(C_PLATEPOINT editpoint, Size ViewResolution, C_VESSELINFO dishinfo, Point point)
        {
            editpoint.X = point.X;
            editpoint.Y = point.Y;
           
            //Well 실제 좌표 수정
            C_PLATEPOINT WellPoint = m_WellPoint[editpoint.MoveIndex - 1];
            //실제 Well 좌표 변환을 위해 상태 변화
            Point NewWellPoint = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);//Global Zoom Pos - 시작점 (- X, - Y)
            WellPoint.X = (int)(NewWellPoint.X / dishinfo.DrawWellHorizonScale);
            WellPoint.Y = (int)(NewWellPoint.Y / dishinfo.DrawWellVerticalScale);

            return 0;
        }

        /// <summary>
        /// Returns -1 without removing anything when no well point has the same MoveIndex;
        /// otherwise removes both and renumbers, e.g. 1,2,3 with 2 deleted becomes 1,2.
        /// </summary>
        public int DeletePoint(C_PLATEPOINT point)
        {
            int index = GetWellPointIndexFromMousePointIndex(point.MoveIndex);
            if (index < 0)
                return -1;

            m_WellPoint.RemoveAt(index);
            m_WellMousePoint.Remove(point);

            int i = 1;
            foreach (C_PLATEPOINT mousepoint in m_WellMousePoint)
            {
                // The partner is looked up by the old MoveIndex before the new number is assigned.
                index = GetWellPointIndexFromMousePointIndex(mousepoint.MoveIndex);
                mousepoint.MoveIndex = i;
                if (index < 0)
                    return -1;
                m_WellPoint[index].MoveIndex = i;
                i++;
            }

            return 1;
        }
        /// <summary>
        /// Clears every flag in both lists, then selects the entry at row-major grid position
        /// m_nX*m_nCenterY+m_nCenterX, e.g. m_nX 3 and center (1,1) gives 4; both lists need that
        /// many entries.
        /// </summary>
        public void SetSelectedClear(bool bCenterSelect)
        {
            foreach (C_PLATEPOINT p in m_WellPoint)
                p.bSelected = false;
            foreach (C_PLATEPOINT p in m_WellMousePoint)
                p.bSelected = false;

            m_WellPoint[m_nX * m_nCenterY + m_nCenterX].bSelected = true;
            m_WellMousePoint[m_nX * m_nCenterY + m_nCenterX].bSelected = true;
        }

        /// <summary>
        /// Counts selections in the well list only.
        /// </summary>
        public int GetSelectedCount()
        {
            int selectedcount = 0;
            foreach (C_PLATEPOINT p in m_WellPoint)
            {
                if (p.bSelected)
                    selectedcount++;
            }
            return selectedcount;
        }
        /// <summary>
        /// Linear search returning the list position, not the MoveIndex, or -1 when absent.
        /// </summary>
        public int GetWellPointIndexFromMousePointIndex(int nindex)
        {
            for (int i = 0; i < m_WellPoint.Count; i++)
            {
                if (m_WellPoint[i].MoveIndex == nindex)
                    return i;
            }
            return -1;
        }
    }
}
