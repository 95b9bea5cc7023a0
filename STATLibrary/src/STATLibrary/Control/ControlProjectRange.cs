/*
 * Shows a horizontal strip of m_nRange equal-width cells in a PictureBox and lets the user mark a
 * span of cells by dragging. It keeps two bitmap layers. BackgroundImage, drawn by DrawBackGround,
 * shows each cell's activation color, a bottom bar and tick lines; Image, drawn by DrawImage,
 * shows the current value cell and the marked cells. A drag builds a live span
 * (m_SPoint..m_EPoint) that mouse up stores in m_Points, and SetDrawArea turns the stored spans
 * and the live span into m_bDrawArea. SetApply then writes the marked cells into their
 * ActivatedStatus entries and clears the marks.
 */
#region Reference

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Information;
#endregion

namespace STATLibrary.Control
{
    public class ControlProjectRange : PictureBox
    {
        #region Variables

        #region PUBLIC

        /// <summary>
        /// Per-cell state: an activated flag and four channel flags. Clone copies the channel array
        /// so the copy does not share it, but the two-argument constructor keeps the caller's
        /// array.
        /// </summary>
        [Serializable]
        public class ActivatedStatus
        {
            public bool m_bActivated = false;
            public bool[] m_bChannel = new bool[4];

            public ActivatedStatus()
            {
                m_bActivated = false;
                m_bChannel = new bool[4];
            }

            public ActivatedStatus(bool bActivated, bool[] bChannel)
            {
                m_bActivated = bActivated;
                m_bChannel = bChannel;
            }

            public ActivatedStatus(bool bActivated)
            {
                m_bActivated = bActivated;
                m_bChannel = new bool[4];
            }

            public object Clone()
            {
                ActivatedStatus ret = (ActivatedStatus)this.MemberwiseClone();
                if (m_bChannel != null) ret.m_bChannel = (bool[])m_bChannel.Clone();
                return ret;
            }
        }
        /// <summary>
        /// Number of cells; SetRange allocates every per-cell array with this length.
        /// </summary>
        public int m_nRange = 10;
        /// <summary>
        /// One entry per cell; DrawBackGround paints entries whose m_bActivated is false in the
        /// inactive color.
        /// </summary>
        public ActivatedStatus[] m_bStatus = null;
        /// <summary>
        /// Per-cell values shown in the tooltip when m_bShowDetailValue is set.
        /// </summary>
        public ImageEditValue[] m_ImageEditValues = null;
        /// <summary>
        /// Cells currently marked and waiting for SetApply.
        /// </summary>
        public bool[] m_bDrawArea = null;
        /// <summary>
        /// Cells that were marked at the last SetApply; SetClear and SetAllUnSelect reset them.
        /// </summary>
        public bool[] m_bSelecedArea = null;

        /// <summary>
        /// Swaps the green and red colors for activated and non-activated cells, and flips which
        /// cells show tooltip details.
        /// </summary>
        public bool m_bInvert = false;
        /// <summary>
        /// When set, SetApply(bool, bool[]) also replaces the channel flags of each applied cell.
        /// </summary>
        public bool m_bDrawChannel = false;
        #endregion


        #region PRIVATE

        /// <summary>
        /// Pixel width of one cell (control width divided by m_nRange); the mouse handlers divide x
        /// by it to find a cell.
        /// </summary>
        double m_SubWidth = 0d;
        /// <summary>
        /// Live drag span as inclusive cell indexes; at -1, before any press, SetDrawArea treats
        /// the span as empty.
        /// </summary>
        int m_SPoint = -1;
        int m_EPoint = -1;

        /// <summary>
        /// Cell that DrawImage highlights as the current value.
        /// </summary>
        public int m_Value = 0;
        Size m_Size = new Size(1, 1);

        public bool m_bShowDetailValue = false;
        /// <summary>
        /// True while there are marks that SetApply may commit; mouse down and SetDrawAllArea set
        /// it, and applying or redrawing the range clears it.
        /// </summary>
        public bool m_bApply = false;
        #endregion

        #region MOUSE STATUS
        private bool m_bMouseDown = false;
        /// <summary>
        /// True when the drag has moved left of its anchor; then m_SPoint moves and m_EPoint holds
        /// the anchor.
        /// </summary>
        private bool m_bLeft = false;
        /// <summary>
        /// Stored spans, with X as the first cell and Y as the last cell, both inclusive.
        /// </summary>
        List<Point> m_Points = new List<Point>();
        #endregion

        #endregion

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        ToolTip toolTip;

        #region Custruction and life cycle

        public ControlProjectRange()
        {
            InitializeComponent();

            // Add any constructor code after InitializeComponent call

            toolTip = new ToolTip(components);
            this.Cursor = Cursors.VSplit;

            // Runs while m_Size is still its 1x1 initial value, so m_SubWidth is right only after
            // the first SizeChanged calls SetDrawRange.
            SetRange(0, m_nRange);

            this.MouseDown += new MouseEventHandler(ControlProjectRange_MouseDown);
            this.MouseMove += new MouseEventHandler(ControlProjectRange_MouseMove);
            this.MouseUp += new MouseEventHandler(ControlProjectRange_MouseUp);
            this.MouseHover += new EventHandler(ControlProjectRange_MouseHover);
            this.MouseLeave += new EventHandler(ControlProjectRange_MouseLeave);

            m_Size = this.Size;
            SizeChanged += new EventHandler(ControlProjectRange_SizeChanged);
        }

        /// <summary>
        /// Skips zero-sized layouts, because the draw methods cannot create a Bitmap with zero
        /// width or height.
        /// </summary>
        void ControlProjectRange_SizeChanged(object sender, EventArgs e)
        {
            m_Size = this.Size;
            if (m_Size.Width == 0 || m_Size.Height == 0) return;

            SetDrawRange();
        }
        /// <summary>
        /// Moves the value marker. A value equal to the current one, below 0 or above m_nRange is
        /// ignored; bRefresh forces an immediate paint.
        /// </summary>
        public void SetValue(int nValue, bool bRefresh = false)
        {
            if (m_Value == nValue || nValue < 0 || m_nRange < nValue) return;
            m_Value = nValue;
            DrawImage();
            if (bRefresh) Update();
        }

        /// <summary>
        /// Reallocates every per-cell array, which resets all statuses, edit values and marks;
        /// SetClear then fills them with fresh activated entries. Example: a width of 500 and
        /// nrange of 100 give 5 px per cell.
        /// </summary>
        public void SetRange(int nValue, int nrange)
        {
            m_nRange = nrange;
            m_Value = nValue;
            m_bStatus = new ActivatedStatus[m_nRange];
            m_ImageEditValues = new ImageEditValue[m_nRange];
            m_bDrawArea = new bool[m_nRange];
            m_bSelecedArea = new bool[m_nRange];

            m_SubWidth = (double)m_Size.Width / (double)nrange;
            SetClear();
        }
        /// <summary>
        /// Like SetRange, but copies the first m_nRange references from bActivated, which must hold
        /// at least that many entries. The status objects are shared with the caller, not copied,
        /// and edit values stay null, which the tooltip code checks for.
        /// </summary>
        public void SetRange(int nValue, int nrange, ActivatedStatus[] bActivated)
        {
            m_nRange = nrange;
            m_Value = nValue;
            m_bStatus = new ActivatedStatus[m_nRange];
            m_ImageEditValues = new ImageEditValue[m_nRange];
            m_bDrawArea = new bool[m_nRange];
            m_bSelecedArea = new bool[m_nRange];
            Array.Copy(bActivated, m_bStatus, m_nRange);

            m_SubWidth = (double)m_Size.Width / (double)nrange;
            SetClearImage();
        }
        /// <summary>
        /// Makes every cell activated, creating any missing objects, and drops all marks.
        /// </summary>
        public void SetClear()
        {
            for (int i = 0; i < m_nRange; i++)
            {
                if (m_bStatus[i] == null) m_bStatus[i] = new ActivatedStatus();
                if (m_ImageEditValues[i] == null) m_ImageEditValues[i] = new ImageEditValue();

                m_bStatus[i].m_bActivated = true;
                m_bDrawArea[i] = false;
                m_bSelecedArea[i] = false;

            }
            SetClearImage();
        }

        /// <summary>
        /// Clears only the selected flags; activation and pending marks are kept.
        /// </summary>
        public void SetAllUnSelect()
        {
            for (int i = 0; i < m_nRange; i++)
            {
                if (m_bStatus[i] == null) m_bStatus[i] = new ActivatedStatus();
                if (m_ImageEditValues[i] == null) m_ImageEditValues[i] = new ImageEditValue();

                m_bSelecedArea[i] = false;
            }
        }

        /// <summary>
        /// Drops the stored spans and redraws both layers without touching the per-cell flags.
        /// </summary>
        public void SetClearImage()
        {
            m_Points.Clear();
            DrawBackGround();
            DrawImage();
            m_bApply = false;
        }
        /// <summary>
        /// Commits the marked cells: each cell's selected flag takes its marked flag, each marked
        /// cell's activation becomes bActivate, and its mark is cleared. Returns how many cells
        /// changed, or 0 when nothing is pending. Example: a marked span of 3..5 returns 3.
        /// </summary>
        public int SetApply(bool bActivate)
        {
            if (m_bApply == false) return 0;

            int count = 0;
            for (int i = 0; i < m_nRange; i++)
            {
                m_bSelecedArea[i] = m_bDrawArea[i];
                if (m_bDrawArea[i] == false) continue;
                count++;

                m_bDrawArea[i] = false;
                m_bStatus[i].m_bActivated = bActivate;


            }

            m_Points.Clear();
            DrawBackGround();
            DrawImage();
            m_bApply = false;

            return count;
        }

        /// <summary>
        /// Does the same commit as SetApply(bool) without returning a count, and can also set the
        /// channel flags.
        /// </summary>
        public void SetApply(bool bActivate, bool[] bChannel)
        {
            if (m_bApply == false) return;

            for (int i = 0; i < m_nRange; i++)
            {
                m_bSelecedArea[i] = m_bDrawArea[i];
                if (m_bDrawArea[i] == false) continue;

                m_bDrawArea[i] = false;

                m_bStatus[i].m_bActivated = bActivate;
                // Every applied cell receives the same bChannel array instance, so later edits to
                // that array show in all of them.
                if (m_bDrawChannel) m_bStatus[i].m_bChannel = bChannel;
            }

            m_Points.Clear();
            DrawBackGround();
            DrawImage();
            m_bApply = false;
        }

        /// <summary>
        /// Marks or unmarks all cells at once and stores the full span; when unmarking, the stored
        /// spans are dropped. m_bApply is set either way.
        /// </summary>
        public void SetDrawAllArea(bool bSelected = true)
        {
            m_SPoint = 0;
            m_EPoint = m_nRange - 1;

            m_Points.Add(new Point(m_SPoint, m_EPoint));

            for (int i = 0; i < m_nRange; i++)
            {
                m_bDrawArea[i] = bSelected;
            }
            if (bSelected == false) m_Points.Clear();
            DrawImage();
            m_bApply = true;
        }

        /// <summary>
        /// Rebuilds m_bDrawArea from scratch as the union of all stored spans plus the live span,
        /// each inclusive. Passing false therefore leaves every cell unmarked.
        /// </summary>
        public void SetDrawArea(bool bSelected = true)
        {
            for (int i = 0; i < m_nRange; i++) m_bDrawArea[i] = false;

            foreach (Point p in m_Points)
            {
                for (int i = p.X; i <= p.Y; i++) m_bDrawArea[i] = bSelected;
            }

            //Control
            for (int i = 0; i < m_nRange; i++)
            {
                if (i >= m_SPoint && i <= m_EPoint) m_bDrawArea[i] = bSelected;
            }


            DrawImage();
        }

        public void SetDrawRange()
        {
            m_SubWidth = (double)m_Size.Width / (double)m_nRange;
            DrawBackGround();
            DrawImage();
            m_bApply = false;
        }
        public void DrawBackGround()
        {
            Size FSize = new Size(m_Size.Width, m_Size.Height);
            Bitmap bmp = new Bitmap(FSize.Width, FSize.Height);

            int nDrawTimefragment = 10;
            int AreaHeight = 7;
            int AreaHeight2 = 4;

            // Tick spacing is every cell up to 10 cells, every 5th cell up to 50, and every 10th
            // beyond that. Example: 30 cells get lines at cells 0, 5, ..., 25.
            if (m_nRange <= nDrawTimefragment) nDrawTimefragment = 1;
            else if (m_nRange <= 50) nDrawTimefragment = 5;

            using (Graphics screen = Graphics.FromImage(bmp))
            {
                // The top area takes the activated color (green, or red when inverted);
                // non-activated cells are painted over below in the opposite color.
                using (SolidBrush sbrusbottom = new SolidBrush(m_bInvert == true ? Color.FromArgb(200, 255, 0, 0) : Color.FromArgb(200, 0, 255, 0)))
                {
                    screen.FillRectangle(sbrusbottom, new Rectangle(0, 0, FSize.Width, FSize.Height - AreaHeight));
                }

                // Bottom bar of 7 px, dark, with a lighter 4 px strip along its bottom edge.
                using (SolidBrush sbrusbottom = new SolidBrush(Color.FromArgb(29, 29, 29)))
                using (SolidBrush sbrusbottom2 = new SolidBrush(Color.FromArgb(180, 180, 180)))
                {
                    screen.FillRectangle(sbrusbottom, new RectangleF(0, (FSize.Height - AreaHeight), FSize.Width, AreaHeight));
                    screen.FillRectangle(sbrusbottom2, new RectangleF(0, (FSize.Height - AreaHeight2), FSize.Width, AreaHeight2));
                }

                using (SolidBrush sbrunotActivated = new SolidBrush(m_bInvert == false ? Color.FromArgb(200, 255, 0, 0) : Color.FromArgb(200, 0, 255, 0)))
                using (SolidBrush sbrbottom = new SolidBrush(Color.FromArgb(29, 29, 29)))
                using (Pen p = new Pen(Color.FromArgb(150, 0, 0, 0), 0.1f))
                {
                    for (int i = 0; i < m_nRange; i++)
                    {
                        double startx = m_SubWidth * i;
                        double endx = m_SubWidth * (i + 1);

                        if (m_bStatus[i] != null && m_bStatus[i].m_bActivated == false)
                        {
                            screen.FillRectangle(sbrunotActivated, new RectangleF((float)startx, 0, (float)m_SubWidth, FSize.Height - AreaHeight));
                        }
                        if (i % nDrawTimefragment == 0) screen.DrawLine(p, (float)startx, 0, (float)startx, FSize.Height);

                    }
                }
            }

            // BackgroundImage sits under Image, so the marks from DrawImage appear on top.
            this.BackgroundImage = bmp;
        }

        /// <summary>
        /// Draws the overlay on a transparent bitmap: a dark cell at m_Value and a translucent
        /// white cell for each marked cell.
        /// </summary>
        public void DrawImage()
        {
            Size FSize = new Size(m_Size.Width, m_Size.Height);
            Bitmap bmp = new Bitmap(FSize.Width, FSize.Height);

            using (Graphics screen = Graphics.FromImage(bmp))
            using (SolidBrush sbrdraw = new SolidBrush(Color.FromArgb(150, 255, 255, 255)))
            using (SolidBrush sbrdraw2 = new SolidBrush(Color.FromArgb(29, 29, 29)))
            {
                float valuex = (float)(m_SubWidth * m_Value);
                screen.CompositingQuality = CompositingQuality.HighQuality;
                screen.InterpolationMode = InterpolationMode.HighQualityBilinear;
                screen.SmoothingMode = SmoothingMode.HighQuality;
                screen.PixelOffsetMode = PixelOffsetMode.HighQuality;

                screen.FillRectangle(sbrdraw2, new RectangleF((float)valuex, 0, (float)m_SubWidth, FSize.Height));

                for (int i = 0; i < m_nRange; i++)
                {
                    if (m_bDrawArea[i] == false) continue;

                    double startx = m_SubWidth * i;
                    double endx = m_SubWidth * (i + 1);

                    screen.FillRectangle(sbrdraw, new RectangleF((float)startx, 0, (float)m_SubWidth, FSize.Height));
                }
            }

            // Disposes the previous overlay before replacing it, because DrawImage runs on every
            // drag step.
            if (this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }

            Image = bmp;
        }


        #endregion

        #region Mouse Events

        /// <summary>
        /// Starts a new live span on the pressed cell and ignores presses outside the cells.
        /// Example: with 5 px cells, x = 237 gives cell 47.
        /// </summary>
        void ControlProjectRange_MouseDown(object sender, MouseEventArgs e)
        {
            int nIndex = (int)(e.Location.X / m_SubWidth);
            if (nIndex < 0 || nIndex >= m_bDrawArea.Length) return;

            m_bMouseDown = true;
            m_EPoint = m_SPoint = nIndex;
            m_bLeft = false;
            SetDrawArea(true);

            m_bApply = true;
        }

        void ControlProjectRange_MouseMove(object sender, MouseEventArgs e)
        {
            int nIndex = (int)(e.Location.X / m_SubWidth);
            if (nIndex < 0 || nIndex >= m_bDrawArea.Length) return;

            // The tooltip starts with the 1-based cell number in five digits; index 46 shows
            // 00047.
            string tooltip = (nIndex + 1).ToString("00000");
            if (m_bShowDetailValue)
            {
                // Details appear only for cells whose activation differs from m_bInvert, and only
                // for channels flagged in m_bUsedValue.
                if (m_bStatus[nIndex] != null && m_bStatus[nIndex].m_bActivated != m_bInvert)
                {
                    ImageEditValue imageeditvalue = m_ImageEditValues[nIndex];

                    if (imageeditvalue != null)
                    {
                        if (imageeditvalue.m_bUsedValue[0] == true) tooltip += Environment.NewLine + string.Format("B- Bg Correction:{0} | B:{1} | C:{2}", imageeditvalue.m_bBgCorrection == true ? "O" : "X", imageeditvalue.m_Brightness[0], imageeditvalue.m_Contrast[0]);
                        if (imageeditvalue.m_bUsedValue[1] == true)
                        {
                            tooltip += Environment.NewLine;
                            if (imageeditvalue.m_bAutoAdjust[1] == true) tooltip += string.Format("G- Auto Adjust");
                            else tooltip += string.Format("G- B:{0} | C:{1}", imageeditvalue.m_Brightness[1], imageeditvalue.m_Contrast[1]);
                        }
                        if (imageeditvalue.m_bUsedValue[2] == true)
                        {
                            tooltip += Environment.NewLine;
                            if (imageeditvalue.m_bAutoAdjust[2] == true) tooltip += string.Format("R- Auto Adjust");
                            else tooltip += string.Format("R- B:{0} | C:{1}", imageeditvalue.m_Brightness[2], imageeditvalue.m_Contrast[2]);
                        }
                        if (imageeditvalue.m_bUsedValue[3] == true)
                        {
                            tooltip += Environment.NewLine;
                            if (imageeditvalue.m_bAutoAdjust[3] == true) tooltip += string.Format("D- Auto Adjust");
                            else tooltip += string.Format("D- B:{0} | C:{1}", imageeditvalue.m_Brightness[3], imageeditvalue.m_Contrast[3]);
                        }
                    }
                }
            }

            // Returns when the tooltip text is unchanged, so the drag handling below runs only
            // when the pointer reaches a cell with different tooltip text.
            if (toolTip.GetToolTip(this).Equals(tooltip) == true) return;
            toolTip.SetToolTip(this, tooltip);

            if (m_bMouseDown == false) return;

            // Extends the span while keeping the pressed cell as the anchor. Example: press at 10
            // and move to 7, and the anchor 10 becomes m_EPoint for a span of 7..10. Move to 12,
            // and the anchor returns to m_SPoint for 10..12. Move back to 11, and the moving end
            // follows, giving 10..11.
            if (nIndex < m_SPoint && nIndex < m_EPoint)
            {
                if (m_bLeft == false) m_EPoint = m_SPoint;
                m_bLeft = true;
                m_SPoint = nIndex;
            }
            else if (nIndex >= m_SPoint && nIndex <= m_EPoint)
            {
                if (m_bLeft) m_SPoint = nIndex;
                else m_EPoint = nIndex;
            }
            else if (nIndex > m_SPoint && nIndex > m_EPoint)
            {
                if (m_bLeft == true) m_SPoint = m_EPoint;
                m_bLeft = false;
                m_EPoint = nIndex;
            }
            SetDrawArea(true);
        }
        /// <summary>
        /// Widens the live span to the release cell and stores it. With the left button the spans
        /// are marked; with any other button every cell is unmarked and all stored spans are
        /// dropped. A release outside the cells ends the drag without storing anything.
        /// </summary>
        void ControlProjectRange_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDown = false;

            int nIndex = (int)(e.Location.X / m_SubWidth);
            if (nIndex < 0 || nIndex >= m_bDrawArea.Length) return;

            //End Point 점검
            if (nIndex < m_SPoint) m_SPoint = nIndex;
            if (nIndex > m_EPoint) m_EPoint = nIndex;

            //Data Save
            m_Points.Add(new Point(m_SPoint, m_EPoint));

            SetDrawArea(e.Button == MouseButtons.Left ? true : false);

            if (e.Button != MouseButtons.Left) m_Points.Clear();
        }

        /// <summary>
        /// Ends the drag so that coming back in without a press does not extend the span.
        /// </summary>
        void ControlProjectRange_MouseLeave(object sender, EventArgs e)
        {
            m_bMouseDown = false;
        }

        void ControlProjectRange_MouseHover(object sender, EventArgs e)
        {

        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases both layer bitmaps. Because it is declared with new, it hides
        /// Component.Dispose() and runs only when called through a ControlProjectRange reference.
        /// </summary>
        public new void Dispose()
        {
            if (BackgroundImage != null) BackgroundImage.Dispose();
            BackgroundImage = null;

            if (Image != null) Image.Dispose();
            Image = null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion

    }
}
