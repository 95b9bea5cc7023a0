/*
 * Draws a plate picture and a well picture for WinForms picture boxes, and turns clicks on them
 * into point selection. PlateViewLayout maps a 1-based well index to a cell of an (nX+1)×(nY+1)
 * grid and back, and ControlPlate and ControlExportPlate both render through it. Each control
 * keeps the ComponentInfo from its last draw call, and its click handler does nothing until that
 * call has happened. Selection lives in the points' bSelected flags: handlers change them in
 * place, redraw, and dispose the Image they replace.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Draw;
using Vessel;

namespace STATLibrary.Control
{
    /// <summary>
    /// Grid layout shared by the plate pictures: well n (1-based WellIndex, row-major over nX
    /// columns) sits in column (n-1) % nX and row (n-1) / nX, with one header row and column.
    /// </summary>
    internal static class PlateViewLayout
    {
        public static Rectangle WellRect(int wellIndex, int nX, int nY, Size size)
        {
            // Integer division leaves any leftover pixels unused; e.g. width 130 with nX 12 gives
            // w = 10.
            int w = size.Width / (nX + 1), h = size.Height / (nY + 1);
            // The +1 skips the header row and column. Example: well 14 with nX 12 gives column 13
            // % 12 + 1 = 2 and row 13 / 12 + 1 = 2, so the cell starts at (2w, 2h).
            return new Rectangle(((wellIndex - 1) % nX + 1) * w, ((wellIndex - 1) / nX + 1) * h, w, h);
        }

        public static int WellAt(System.Drawing.Point p, int nX, int nY, Size size)
        {
            int w = size.Width / (nX + 1), h = size.Height / (nY + 1);
            // A client area too small for the grid makes w or h zero, which would divide by zero
            // below.
            if (w <= 0 || h <= 0) return -1;
            // Subtracting 1 removes the header, so clicks on a header cell give -1 and are
            // rejected. Clicks in the leftover margin give col >= nX and are rejected as well.
            int col = p.X / w - 1, row = p.Y / h - 1;
            if (col < 0 || row < 0 || col >= nX || row >= nY) return -1;
            // Inverse of WellRect: row 1, col 1 with nX 12 gives 14.
            return row * nX + col + 1;
        }

        /// <summary>Draws each well of the list: filled where a point of it is selected.</summary>
        public static Bitmap DrawWells(List<PlateInfo.Point> points, int nX, int nY, Size size, Color selected)
        {
            // Bitmap rejects a zero size, so a collapsed control still gets a 1×1 image.
            Bitmap bmp = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Segoe UI", 7f))
            {
                g.Clear(Color.White);
                // The column numbers are placed at the x of the first-row cells, and the row
                // letters from 'A' at the y of each row's first well.
                for (int i = 0; i < nX; i++)
                    g.DrawString((i + 1).ToString(), font, Brushes.Gray, WellRect(i + 1, nX, nY, size).X, 0);
                for (int j = 0; j < nY; j++)
                    g.DrawString(((char)('A' + j)).ToString(), font, Brushes.Gray, 0, WellRect(j * nX + 1, nX, nY, size).Y);
                HashSet<int> drawn = new HashSet<int>();
                if (points != null)
                    foreach (PlateInfo.Point p in points)
                    {
                        // Indices outside 1..nX*nY would map to cells beyond the grid, so those
                        // points are skipped.
                        if (p.WellIndex <= 0 || p.WellIndex > nX * nY) continue;
                        Rectangle r = WellRect(p.WellIndex, nX, nY, size);
                        r.Inflate(-2, -2);
                        if (p.bSelected)
                            using (SolidBrush b = new SolidBrush(selected)) g.FillEllipse(b, r);
                        // A well can hold several points. Every selected point fills it, but the
                        // HashSet limits it to one outline.
                        if (drawn.Add(p.WellIndex))
                            g.DrawEllipse(Pens.DimGray, r);
                    }
            }
            return bmp;
        }
    }

    /// <summary>The plate picture: shows the project's wells and selects a well by a click.</summary>
    public partial class ControlPlate
    {
        /// <summary>
        /// Set by Draw. Until then, clicks are ignored.
        /// </summary>
        private ComponentInfo m_Info = null;

        public void Draw(ComponentInfo info)
        {
            m_Info = info;
            // The info is stored before the check, so a later Draw or SelectWell sees it even when
            // drawing is skipped here.
            if (info == null || info.projectManager == null || info.m_VesselInfo == null) return;
            Image old = Image;
            Image = PlateViewLayout.DrawWells(info.projectManager.PlatePointList, info.m_VesselInfo.nX, info.m_VesselInfo.nY, ClientSize, Color.FromArgb(31, 179, 122));
            if (old != null) old.Dispose();
        }

        /// <summary>Makes the first point of well nWellIndex (1-based WellIndex) the one selected point.</summary>
        public void SelectWell(int nWellIndex)
        {
            if (m_Info == null || m_Info.projectManager == null) return;
            List<PlateInfo.Point> points = m_Info.projectManager.PlatePointList;
            // Nothing changes when no point carries this index.
            int nPointIndex = points.FindIndex(p => p.WellIndex == nWellIndex);
            if (nPointIndex < 0) return;
            // Leaves exactly one selected point in the whole plate list.
            for (int i = 0; i < points.Count; i++)
                points[i].bSelected = i == nPointIndex;
            Draw(m_Info);
        }

        /// <summary>A click on a well selects its first point, then the form's MouseUp runs.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_Info != null && m_Info.projectManager != null && m_Info.m_VesselInfo != null)
            {
                SelectWell(PlateViewLayout.WellAt(e.Location, m_Info.m_VesselInfo.nX, m_Info.m_VesselInfo.nY, ClientSize));
            }
            // The base call runs after the selection and redraw, so MouseUp subscribers see the
            // new state.
            base.OnMouseUp(e);
        }
    }

    /// <summary>The well picture: the points of the selected well in a row; a click selects one.</summary>
    public class ControlWell : PictureBox
    {
        private ComponentInfo m_Info = null;

        private List<PlateInfo.Point> WellPoints()
        {
            List<PlateInfo.Point> list = new List<PlateInfo.Point>();
            // Callers must have checked m_Info and projectManager, because both are dereferenced
            // here. The list keeps the plate list's order.
            int well = m_Info.GetSelectedWellIndex();
            foreach (PlateInfo.Point p in m_Info.projectManager.PlatePointList)
                if (p.WellIndex == well) list.Add(p);
            return list;
        }

        public void Draw(ComponentInfo info)
        {
            m_Info = info;
            if (info == null || info.projectManager == null) return;
            List<PlateInfo.Point> points = WellPoints();
            Bitmap bmp = new Bitmap(System.Math.Max(1, ClientSize.Width), System.Math.Max(1, ClientSize.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int i = 0; i < points.Count; i++)
                {
                    // Multiplying before dividing spreads the strips evenly: a width of 100 with 3
                    // points gives x = 0, 33, 66, each 33 wide.
                    Rectangle r = new Rectangle(i * bmp.Width / points.Count, 0, bmp.Width / points.Count, bmp.Height);
                    r.Inflate(-3, -3);
                    if (points[i].bSelected) g.FillRectangle(Brushes.MediumSeaGreen, r);
                    g.DrawRectangle(Pens.DimGray, r);
                }
            }
            Image old = Image;
            Image = bmp;
            if (old != null) old.Dispose();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_Info != null && m_Info.projectManager != null)
            {
                List<PlateInfo.Point> points = WellPoints();
                if (points.Count > 0 && ClientSize.Width > 0)
                {
                    // Example: X 70, width 100, 3 points gives 210 / 100 = 2. The clamp keeps edge
                    // or negative X within 0..Count-1.
                    int n = System.Math.Min(points.Count - 1, System.Math.Max(0, e.X * points.Count / ClientSize.Width));
                    // Clears the flag on every point of the plate, not just this well, so one
                    // point stays selected overall.
                    foreach (PlateInfo.Point p in m_Info.projectManager.PlatePointList) p.bSelected = false;
                    points[n].bSelected = true;
                    Draw(m_Info);
                }
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>The export plate: a click on a well toggles all its points in the export list.</summary>
    public class ControlExportPlate : PictureBox
    {
        private ComponentInfo m_Info = null;
        /// <summary>
        /// The caller's list, whose points have their bSelected flags changed in place by clicks.
        /// </summary>
        private List<PlateInfo.Point> m_Points = null;

        public void DrawControl(ComponentInfo info, List<PlateInfo.Point> exportPoints)
        {
            m_Info = info;
            m_Points = exportPoints;
            PlateViewDraw();
        }

        public void PlateViewDraw()
        {
            if (m_Info == null || m_Info.m_VesselInfo == null) return;
            Image old = Image;
            Image = PlateViewLayout.DrawWells(m_Points, m_Info.m_VesselInfo.nX, m_Info.m_VesselInfo.nY, ClientSize, Color.FromArgb(31, 179, 122));
            if (old != null) old.Dispose();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_Points != null && m_Info != null && m_Info.m_VesselInfo != null)
            {
                int well = PlateViewLayout.WellAt(e.Location, m_Info.m_VesselInfo.nX, m_Info.m_VesselInfo.nY, ClientSize);
                List<PlateInfo.Point> inWell = m_Points.FindAll(p => p.WellIndex == well);
                // If any point in the well is unselected, all of them are selected; otherwise all
                // are cleared. An empty well, or a click off the grid, changes nothing but still
                // redraws.
                bool select = inWell.Exists(p => !p.bSelected);
                foreach (PlateInfo.Point p in inWell) p.bSelected = select;
                PlateViewDraw();
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>The list control whose column-click event FormDataView's raw-data handler takes.</summary>
    public class ControlList2 : ListView
    {
        public class ClickEventArgs : System.EventArgs
        {
            public int Column;
        }
    }
}
