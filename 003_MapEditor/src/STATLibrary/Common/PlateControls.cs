using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Draw;
using Vessel;

namespace STATLibrary.Control
{
    /// <summary>
    /// Draws the wells of a project's vessel as an nX by nY grid (row-major, well index 1 at the
    /// top left): wells that hold points filled, the marked ones highlighted.
    /// </summary>
    internal static class PlateGrid
    {
        public static Rectangle Cell(ComponentInfo info, Size size, int wellIndex)
        {
            int nX = System.Math.Max(1, info.m_VesselInfo.nX), nY = System.Math.Max(1, info.m_VesselInfo.nY);
            int w = (size.Width - 1) / nX, h = (size.Height - 1) / nY;
            return new Rectangle(((wellIndex - 1) % nX) * w, ((wellIndex - 1) / nX) * h, w, h);
        }

        public static int WellAt(ComponentInfo info, Size size, Point location)
        {
            int nX = System.Math.Max(1, info.m_VesselInfo.nX), nY = System.Math.Max(1, info.m_VesselInfo.nY);
            int col = location.X * nX / System.Math.Max(1, size.Width), row = location.Y * nY / System.Math.Max(1, size.Height);
            if (col < 0 || col >= nX || row < 0 || row >= nY) return -1;
            return row * nX + col + 1;
        }

        public static Bitmap Draw(ComponentInfo info, Size size, List<PlateInfo.Point> points, HashSet<int> marked)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                if (info == null || info.m_VesselInfo == null) return bitmap;
                HashSet<int> used = new HashSet<int>();
                if (points != null) foreach (PlateInfo.Point p in points) used.Add(p.WellIndex);
                for (int well = 1; well <= info.m_VesselInfo.nX * info.m_VesselInfo.nY; well++)
                {
                    Rectangle cell = Cell(info, size, well);
                    cell.Inflate(-1, -1);
                    if (marked.Contains(well)) g.FillEllipse(Brushes.LimeGreen, cell);
                    else if (used.Contains(well)) g.FillEllipse(Brushes.SteelBlue, cell);
                    g.DrawEllipse(Pens.Gray, cell);
                }
            }
            return bitmap;
        }

        public static void Show(PictureBox box, Bitmap bitmap)
        {
            Image old = box.Image;
            box.Image = bitmap;
            if (old != null) old.Dispose();
        }
    }

    /// <summary>
    /// The plate picker: shows the wells of the project and selects the well clicked (its first
    /// point becomes the selected point of the project).
    /// </summary>
    public partial class ControlPlate
    {
        private ComponentInfo m_Info = null;

        public ControlPlate()
        {
            this.MouseDown += (s, e) =>
            {
                if (m_Info == null || m_Info.projectManager == null) return;
                int well = PlateGrid.WellAt(m_Info, Size, e.Location);
                if (well > 0) SelectWell(well);
            };
        }

        public void Draw(ComponentInfo info)
        {
            m_Info = info;
            if (info == null || info.projectManager == null) return;
            PlateGrid.Show(this, PlateGrid.Draw(info, Size, info.projectManager.PlatePointList, new HashSet<int> { info.GetSelectedWellIndex() }));
        }

        /// <summary>
        /// Selects the first point of the well (1-based row-major index) when the well holds one.
        /// </summary>
        public void SelectWell(int wellIndex)
        {
            if (m_Info == null || m_Info.projectManager == null) return;
            List<PlateInfo.Point> points = m_Info.projectManager.PlatePointList;
            if (!points.Exists(p => p.WellIndex == wellIndex)) return;
            bool bFirst = true;
            foreach (PlateInfo.Point p in points)
            {
                p.bSelected = bFirst && p.WellIndex == wellIndex;
                if (p.bSelected) { bFirst = false; m_Info.m_nSelectWellIndex = p.WellIndex; m_Info.m_nSelectPointIndex = p.MoveIndex; }
            }
            Draw(m_Info);
        }
    }

    /// <summary>
    /// The point picker of the selected well: one mark per point of the well, in list order;
    /// the point clicked becomes the selected point.
    /// </summary>
    public class ControlWell : PictureBox
    {
        private ComponentInfo m_Info = null;

        public ControlWell()
        {
            this.MouseDown += (s, e) =>
            {
                List<PlateInfo.Point> points = PointsOfWell();
                if (points.Count == 0) return;
                int index = System.Math.Min(points.Count - 1, e.X * points.Count / System.Math.Max(1, Width));
                foreach (PlateInfo.Point p in m_Info.projectManager.PlatePointList) p.bSelected = p == points[index];
                m_Info.m_nSelectPointIndex = points[index].MoveIndex;
                Draw(m_Info);
            };
        }

        private List<PlateInfo.Point> PointsOfWell()
        {
            List<PlateInfo.Point> points = new List<PlateInfo.Point>();
            if (m_Info == null || m_Info.projectManager == null) return points;
            int well = m_Info.GetSelectedWellIndex();
            foreach (PlateInfo.Point p in m_Info.projectManager.PlatePointList) if (p.WellIndex == well) points.Add(p);
            return points;
        }

        public void Draw(ComponentInfo info)
        {
            m_Info = info;
            List<PlateInfo.Point> points = PointsOfWell();
            Bitmap bitmap = new Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.DrawEllipse(Pens.Gray, 1, 1, Width - 3, Height - 3);
                for (int i = 0; i < points.Count; i++)
                {
                    Rectangle mark = new Rectangle(i * Width / points.Count + 2, Height / 2 - 6, 12, 12);
                    g.FillRectangle(points[i].bSelected ? Brushes.LimeGreen : Brushes.SteelBlue, mark);
                }
            }
            PlateGrid.Show(this, bitmap);
        }
    }

    /// <summary>
    /// The well chooser of an analysis run over the plate: a click on a well marks or unmarks
    /// (bSelected) all its points of the export list.
    /// </summary>
    public class ControlExportPlate : PictureBox
    {
        private ComponentInfo m_Info = null;
        private List<PlateInfo.Point> m_Points = null;

        public ControlExportPlate()
        {
            this.MouseDown += (s, e) =>
            {
                if (m_Info == null || m_Points == null) return;
                int well = PlateGrid.WellAt(m_Info, Size, e.Location);
                List<PlateInfo.Point> inWell = m_Points.FindAll(p => p.WellIndex == well);
                if (inWell.Count == 0) return;
                bool bSelect = !inWell[0].bSelected;
                foreach (PlateInfo.Point p in inWell) p.bSelected = bSelect;
                PlateViewDraw();
            };
        }

        public void DrawControl(ComponentInfo info, List<PlateInfo.Point> points)
        {
            m_Info = info;
            m_Points = points;
            PlateViewDraw();
        }

        public void PlateViewDraw()
        {
            if (m_Info == null || m_Points == null) return;
            HashSet<int> marked = new HashSet<int>();
            foreach (PlateInfo.Point p in m_Points) if (p.bSelected) marked.Add(p.WellIndex);
            PlateGrid.Show(this, PlateGrid.Draw(m_Info, Size, m_Points, marked));
        }
    }
}
