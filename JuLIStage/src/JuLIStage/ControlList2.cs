/*
 * Draws a plain grid of text cells and turns clicks and wheel turns into row selection and
 * scrolling. Callers fill Columns and Items directly, and each row's SubItems are matched to
 * Columns by position. OnPaint draws the header band and then the rows starting at m_nTopIndex,
 * and OnMouseWheel moves that index. OnMouseDown maps the click's y back to a row using the same
 * RowsTop, ItemHeight and m_nTopIndex, so hit testing follows whatever was last scrolled into
 * view. Changes to the lists show only at the next repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// Owner-drawn list with a header of columns and rows of sub-items (the position list of
    /// FormOptionPositionEdit): a click on a row selects it and raises SelectedIndexChanged.
    /// </summary>
    public class ControlList2 : Control
    {
        /// <summary>
        /// Width is in pixels. A column of width 0 or less is skipped in both header and rows and
        /// takes no horizontal space, so later columns shift left into its place.
        /// </summary>
        public class GLColumn
        {
            public ActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
            public bool CheckBoxes { get; set; }
            public int ImageIndex { get; set; } = -1;
            public string Name { get; set; }
            public bool NumericSort { get; set; }
            public string Text { get; set; }
            public ContentAlignment TextAlignment { get; set; }
            public int Width { get; set; } = 100;
        }

        /// <summary>
        /// BackColor and ForeColor default to Color.Empty, which OnPaint treats as "use the
        /// control's own colour" for rows that are not selected.
        /// </summary>
        public class GLSubItem
        {
            public Color BackColor { get; set; }
            public Color ForeColor { get; set; }
            public string Text { get; set; } = "";
            public object Tag { get; set; }
            public HorizontalAlignment ImageAlignment { get; set; }
        }

        public class GLSubItemCollection : List<GLSubItem> { }

        /// <summary>
        /// A row draws one cell per column only as far as both lists reach. With 3 columns and 2
        /// sub-items the third cell stays blank, and sub-items past the last column are never
        /// drawn.
        /// </summary>
        public class GLItem
        {
            public Color BackColor { get; set; }
            public Color ForeColor { get; set; }
            public Color RowBorderColor { get; set; }
            public int RowBorderSize { get; set; }
            /// <summary>
            /// When true, SelectionColor and SelectedTextColor replace every cell colour of the
            /// row. OnMouseDown clears this on all other items, so clicks leave at most one row
            /// selected.
            /// </summary>
            public bool Selected { get; set; }
            public GLSubItemCollection SubItems { get; } = new GLSubItemCollection();
        }

        /// <summary>
        /// OnMouseDown passes 0 as ColumnIndex, whichever column was clicked.
        /// </summary>
        public class ClickEventArgs : EventArgs
        {
            public ClickEventArgs(int itemIndex, int columnIndex) { ItemIndex = itemIndex; ColumnIndex = columnIndex; }
            public int ItemIndex { get; }
            public int ColumnIndex { get; }
        }

        public delegate void ClickedEventHandler(object source, ClickEventArgs e);
        /// <summary>
        /// Raised after Selected and SelectedIndex are updated, and also when the row that is
        /// already selected is clicked again.
        /// </summary>
        public event ClickedEventHandler SelectedIndexChanged;

        public List<GLColumn> Columns { get; } = new List<GLColumn>();
        public List<GLItem> Items { get; } = new List<GLItem>();

        public bool AllowColumnResize { get; set; }
        public bool AllowMultiselect { get; set; }
        public Color AlternateBackground { get; set; }
        public bool AlternatingColors { get; set; }
        public bool AutoHeight { get; set; }
        public bool BackgroundStretchToFit { get; set; }
        public ListStyles ControlStyle { get; set; }
        public bool FullRowSelect { get; set; }
        public Color GridColor { get; set; } = Color.LightGray;
        public GridLines GridLines { get; set; }
        public GridLineStyles GridLineStyle { get; set; }
        public GridTypes GridTypes { get; set; }
        public Font HeaderFont { get; set; }
        public int HeaderHeight { get; set; } = 22;
        public bool HeaderVisible { get; set; } = true;
        public bool HeaderWordWrap { get; set; }
        public bool HotColumnTracking { get; set; }
        public bool HotItemTracking { get; set; }
        public Color HotTrackingColor { get; set; }
        public bool HoverEvents { get; set; }
        public int HoverTime { get; set; }
        public ImageList ImageList { get; set; }
        public int ItemHeight { get; set; } = 18;
        public bool ItemWordWrap { get; set; }
        public bool Selectable { get; set; } = true;
        /// <summary>
        /// -1 means no row has been picked. Only OnMouseDown changes it here, and it keeps its
        /// value if Items is later cleared or reordered.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;
        public Color SelectedTextColor { get; set; } = Color.White;
        public Color SelectionColor { get; set; } = Color.SteelBlue;
        public bool ShowBorder { get; set; }
        public bool ShowFocusRect { get; set; }
        public SortTypes SortType { get; set; }
        public Color SuperFlatHeaderColor { get; set; }
        public Color SuperFlatHeaderForeColor { get; set; }

        /// <summary>
        /// Index of the first row drawn below the header. Paint, wheel and click all read it, so
        /// they agree on which item sits at a given y.
        /// </summary>
        private int m_nTopIndex = 0;

        public ControlList2()
        {
            // UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, and
            // OptimizedDoubleBuffer draws off-screen first. ResizeRedraw repaints the whole
            // control on resize, so the number of drawn rows follows the new height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Y where rows start. It is 0 when the header is hidden, so the first row moves up into
        /// the header's space.
        /// </summary>
        private int RowsTop { get { return HeaderVisible ? HeaderHeight : 0; } }

        /// <summary>Selects the row under the mouse and raises SelectedIndexChanged.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicks on the header band are ignored, as are all clicks when Selectable is false.
            if (!Selectable || e.Y < RowsTop) return;
            // Example: HeaderHeight 22, ItemHeight 18, m_nTopIndex 3 and a click at y 60 give 3 +
            // (60 - 22) / 18 = 3 + 2 = 5. Math.Max stops a zero ItemHeight from dividing by zero.
            // The x position plays no part, so a click in any column selects the row.
            int nIndex = m_nTopIndex + (e.Y - RowsTop) / Math.Max(1, ItemHeight);
            // Clicks below the last row land here and change nothing.
            if (nIndex < 0 || nIndex >= Items.Count) return;
            foreach (GLItem item in Items) item.Selected = false;
            Items[nIndex].Selected = true;
            SelectedIndex = nIndex;
            Invalidate();
            SelectedIndexChanged?.Invoke(this, new ClickEventArgs(nIndex, 0));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Counts the whole rows that fit below the header, with a minimum of 1. Example:
            // Height 200, RowsTop 22 and ItemHeight 18 give 178 / 18 = 9.
            int nRows = Math.Max(1, (Height - RowsTop) / Math.Max(1, ItemHeight));
            // Each wheel event moves one row, whatever the size of Delta, and a positive Delta
            // moves toward the top. The result is clamped to 0 .. Items.Count - nRows, so with 20
            // items and 9 visible rows the top index stays within 0..11.
            m_nTopIndex = Math.Max(0, Math.Min(Math.Max(0, Items.Count - nRows), m_nTopIndex - Math.Sign(e.Delta)));
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            using (Pen gridPen = new Pen(GridColor))
            {
                int x = 0;
                if (HeaderVisible)
                {
                    using (SolidBrush headBrush = new SolidBrush(SuperFlatHeaderColor))
                    using (SolidBrush headText = new SolidBrush(SuperFlatHeaderForeColor))
                    {
                        g.FillRectangle(headBrush, 0, 0, Width, HeaderHeight);
                        foreach (GLColumn col in Columns)
                        {
                            if (col.Width <= 0) continue;
                            // A null HeaderFont falls back to the control's Font. Unlike row
                            // cells, header cells get no grid outline.
                            DrawCell(g, col.Text, HeaderFont ?? Font, headText, new Rectangle(x, 0, col.Width, HeaderHeight));
                            x += col.Width;
                        }
                    }
                }
                int y = RowsTop;
                // Stops once y reaches the control's height, so the last row may be drawn partly
                // clipped.
                for (int i = m_nTopIndex; i < Items.Count && y < Height; i++, y += ItemHeight)
                {
                    GLItem item = Items[i];
                    x = 0;
                    for (int c = 0; c < Columns.Count && c < item.SubItems.Count; c++)
                    {
                        if (Columns[c].Width <= 0) continue;
                        GLSubItem sub = item.SubItems[c];
                        Rectangle rc = new Rectangle(x, y, Columns[c].Width, ItemHeight);
                        // Selection colours win over sub-item colours, and an empty sub-item
                        // colour falls back to the control's BackColor or ForeColor.
                        using (SolidBrush back = new SolidBrush(item.Selected ? SelectionColor : (sub.BackColor.IsEmpty ? BackColor : sub.BackColor)))
                        using (SolidBrush fore = new SolidBrush(item.Selected ? SelectedTextColor : (sub.ForeColor.IsEmpty ? ForeColor : sub.ForeColor)))
                        {
                            g.FillRectangle(back, rc);
                            DrawCell(g, sub.Text, Font, fore, rc);
                        }
                        // The outline is drawn after the fill and the text, so neither covers it.
                        g.DrawRectangle(gridPen, rc);
                        x += Columns[c].Width;
                    }
                }
                // Width - 1 and Height - 1 keep the right and bottom edges of the border inside
                // the client area.
                if (ShowBorder) g.DrawRectangle(gridPen, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// Centres the text both ways in the cell and cuts it with an ellipsis when it is too long.
        /// Null text is drawn as an empty string.
        /// </summary>
        private static void DrawCell(Graphics g, string text, Font font, Brush brush, Rectangle rc)
        {
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                g.DrawString(text ?? "", font, brush, rc, sf);
        }
    }
}
