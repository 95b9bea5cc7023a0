using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Information;
using Vessel;

namespace BitmapHandler
{
    /// <summary>
    /// The all-wells overview of the data viewer (FormMain.DrawAllImageLoad): a background with
    /// one cell per well position, the overview image drawn into the cells that hold a well,
    /// and the current point framed.
    /// </summary>
    public static partial class Handler
    {
        /// <summary>
        /// A dark background with the well cells of the vessel (points with bContain) outlined.
        /// </summary>
        public static byte[] DrawAllImageBackground(VesselInfo vessel, Project.ProjectInfo project, Size size, List<PlateInfo.Point> defaultPoints)
        {
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.FromArgb(32, 32, 32));
                    if (defaultPoints != null)
                        for (int i = 0; i < defaultPoints.Count; i++)
                            if (defaultPoints[i].bContain)
                                g.DrawRectangle(Pens.DimGray, Cell(vessel, size, i));
                }
                byte[] buffer;
                GetBitmapBuffer(bitmap, out buffer);
                return buffer;
            }
        }

        /// <summary>
        /// The overview image (merge, of the same size) copied into the well cells of the
        /// background, with the cell of the point moveIndex framed when bCurrent.
        /// </summary>
        public static byte[] DrawAllImageMerge(VesselInfo vessel, Project.ProjectInfo project, Size size, byte[] background, byte[] merge, List<PlateInfo.Point> defaultPoints, List<PlateInfo.Point> platePoints, bool bCurrent, int moveIndex, bool[] previewMode, int cycle)
        {
            if (background == null || merge == null || background.Length != merge.Length) return null;
            byte[] result = background.Clone() as byte[];
            int stride = size.Width * 3;
            Rectangle current = Rectangle.Empty;
            for (int i = 0; defaultPoints != null && i < defaultPoints.Count; i++)
            {
                if (!defaultPoints[i].bContain) continue;
                Rectangle cell = Rectangle.Intersect(Cell(vessel, size, i), new Rectangle(Point.Empty, size));
                for (int y = cell.Top; y < cell.Bottom; y++)
                    System.Array.Copy(merge, y * stride + cell.Left * 3, result, y * stride + cell.Left * 3, cell.Width * 3);
            }
            if (bCurrent && platePoints != null)
                foreach (PlateInfo.Point p in platePoints)
                    if (p.MoveIndex == moveIndex) current = Cell(vessel, size, p.WellIndex - 1);
            if (current != Rectangle.Empty)
            {
                Bitmap bitmap;
                BytesToBitmapFor24bppRgb(result, size, out bitmap);
                using (bitmap)
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    using (Pen pen = new Pen(Color.Yellow, 2f))
                        g.DrawRectangle(pen, current);
                    GetBitmapBuffer(bitmap, out result);
                }
            }
            return result;
        }

        /// <summary>
        /// The cell of the well with 0-based row-major index in an nX by nY grid over size.
        /// </summary>
        private static Rectangle Cell(VesselInfo vessel, Size size, int index)
        {
            int nX = System.Math.Max(1, vessel.nX), nY = System.Math.Max(1, vessel.nY);
            int w = size.Width / nX, h = size.Height / nY;
            return new Rectangle((index % nX) * w, (index / nX) * h, w, h);
        }

        /// <summary>
        /// The image of the file, resized to size.
        /// </summary>
        public static void GetResizeImage(string path, out Bitmap bitmap, Size size)
        {
            bitmap = null;
            if (!System.IO.File.Exists(path)) return;
            using (Bitmap source = new Bitmap(path))
            {
                bitmap = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(source, new Rectangle(Point.Empty, size));
                }
            }
        }
    }
}
