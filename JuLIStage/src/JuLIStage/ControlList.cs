/*
 * An owner-drawn ListBox that paints FOLDERLISTINFO.PATH items, removing file extensions. When the
 * selected item's text is wider than its row, it scrolls that text sideways, driven by a WinForms
 * timer that repaints only the selected row. A right-click on a row, when Tag is DATA and SubTag
 * is ITEM, selects that row and opens a popup holding a picture. Hovering over the popup swaps its
 * image by vertical half, and releasing the mouse reports that half's index through
 * m_ComboBoxSelectIndexChange. The constructor sets up drawing and the timer, but
 * ControlInitialize must run before any popup or mouse handler, because it builds the images,
 * picture box and popup window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public class ControlList : ListBox
    {
        /// <summary>
        /// Replaced by a freshly configured PictureBox in ControlInitialize; the instance created
        /// here is never shown.
        /// </summary>
        private PictureBox m_DropItem = new PictureBox();
        public DelegateComboBoxSelectIndexChange m_ComboBoxSelectIndexChange;
        public Color m_colorBack;
        public Color m_colorText;
        public Color m_colorBorder;
        /// <summary>
        /// Stays -1 until the first release on the popup, then holds the index of the popup half
        /// that was clicked.
        /// </summary>
        public int m_nPopupValue = -1;
        public bool m_bPicker;
        /// <summary>
        /// Horizontal scroll offset in pixels for an overflowing selected item; each paint adds 10,
        /// and it returns to 0 once it passes the text width plus 10.
        /// </summary>
        public int m_MoveXpoint;
        /// <summary>
        /// True only while OnDrawItem runs; the timer tick skips invalidation while it is set.
        /// </summary>
        public bool m_bRedrawItem;
        /// <summary>
        /// X is fixed at 2 and Y holds the measured text height; RefreshRegion uses them as the top
        /// offset and height of the strip it invalidates.
        /// </summary>
        private PointF m_RectPoint;

        //Add for Vertical Scroll Bar
        private bool mShowScroll;

        /// <summary>
        /// Tells the timer tick whether to re-arm itself for another scroll step.
        /// </summary>
        public bool m_bRefreshThread = false;
        private System.Windows.Forms.Timer m_RefreshTimer;
        private Bitmap[] m_DropImages;

        private PopupWindow m_popupWnd;
        /// <summary>
        /// Half the popup picture's height (45 / 2 = 22.5 px), used to turn a mouse Y into a popup
        /// row index.
        /// </summary>
        private float m_Interval;

        public delegate void DelegateComboBoxSelectIndexChange(Global.VIEWMODE tag, Global.DATATAG subtag, double value);

        /// <summary>
        /// A drop-down that hosts one PictureBox with no padding or margin, locked by its minimum
        /// and maximum sizes to one pixel wider and taller than the content.
        /// </summary>
        public class PopupWindow : ToolStripDropDown
        {
            private PictureBox m_Content;
            public PopupWindow(PictureBox content)
            {
                this.AutoSize = false;
                this.DoubleBuffered = true;
                this.ResizeRedraw = true;
                this.m_Content = content;

                ToolStripControlHost host = new ToolStripControlHost(content);
                host.Padding = host.Margin = Padding.Empty;
                this.Margin = this.Padding = Padding.Empty;
                // The drop-down takes the content's previous minimum size before the content's own
                // minimum is pinned to its current size.
                this.MinimumSize = content.MinimumSize;
                content.MinimumSize = content.Size;
                // For the 81x45 picture this gives an 82x46 popup and content limit.
                this.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
                content.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
                this.Size = new Size(content.Size.Width + 1, content.Size.Height + 1);
                content.Location = Point.Empty;
                Items.Add(host);


            }
            private void PopupWindow_MouseUp(object sender, MouseEventArgs e)
            {
            }

            private void PopupWindow_MouseMove(object sender, MouseEventArgs e)
            {
            }

            protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
            {  
            }
        }
        public ControlList()
        {
            InitializeComponent();
            // Fixed owner drawing gives every row the same ItemHeight, which the right-click row
            // math and RefreshRegion depend on.
            DrawMode = DrawMode.OwnerDrawFixed;

            m_colorText = Color.FromArgb(0, 0, 0);
            m_colorBack = Color.FromArgb(255, 255, 255);
            m_colorBorder = Color.FromArgb(0, 0, 0);

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            MouseUp += ControlList_MouseUp;
        }

        public void ControlInitialize(object main)
        {
            m_main = main;

            m_DropImages = new Bitmap[2];
            m_DropImages[0] = Properties.Resources.data_folderlist_popup2;
            m_DropImages[1] = Properties.Resources.data_folderlist_popup3;

            m_DropItem = new PictureBox();
            m_DropItem.Size = new System.Drawing.Size(81, 45);
            m_DropItem.BackgroundImage = Properties.Resources.data_folderlist_popup1;

            // With a 45 px picture, Y values 0 to 22 map to index 0 and 23 to 44 map to index 1.
            m_Interval = m_DropItem.Height / 2f;
            m_DropItem.MouseUp += m_DropItem_MouseUp;
            m_DropItem.MouseMove += m_DropItem_MouseMove;
            m_DropItem.MouseLeave += m_DropItem_MouseLeave;
            m_popupWnd = new PopupWindow(m_DropItem); 
        }

        /// <summary>
        /// Clears the window's vertical scroll style bit (WS_VSCROLL) unless ShowScrollbar is on.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!mShowScroll)
                    cp.Style &= ~0x200000;

                return cp;
            }
        }

        /// <summary>
        /// Vertial scroll bar visible
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowScrollbar
        {
            get { return mShowScroll; }
            set
            {
                if (value == mShowScroll)
                    return;
                mShowScroll = value;
                // Window styles are read only when the handle is created, so the handle is rebuilt
                // for CreateParams to apply the new setting.
                if (Handle != IntPtr.Zero)
                    RecreateHandle();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An empty list, or index -1 when nothing is there to draw, falls back to the default
            // drawing.
            if (this.Items.Count == 0 || e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }

            m_bRedrawItem = true;

            FOLDERLISTINFO.PATH st =
                (FOLDERLISTINFO.PATH)Items[e.Index];

            // The row is painted into an off-screen bitmap first, then copied to the screen in one
            // call, which avoids flicker; the finally block disposes the bitmap.
            Bitmap img = new Bitmap(e.Bounds.Width, e.Bounds.Height);

            try
            {
                using (Graphics gdest = Graphics.FromImage(img))
                {
                    // Records the current selection state on the item before choosing brushes.
                    st.m_bSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                    using (System.Drawing.Brush balckBrush = st.m_bSelected ? new SolidBrush(Global.SoftwareInfo.PKI_GREEN1) : new SolidBrush(m_colorBack))
                    using (Pen borderPen = st.m_bSelected ? new Pen(Color.FromArgb(0, 112, 178), 0.5f) : new Pen(Color.FromArgb(0, 0, 0), 0.5f))
                    using (System.Drawing.SolidBrush myBrush1 = st.m_bSelected ? new System.Drawing.SolidBrush(Color.FromArgb(255, 255, 255)) : new System.Drawing.SolidBrush(Color.FromArgb(255, 0, 0, 0)))
                    using (System.Drawing.SolidBrush myBrush2 = new System.Drawing.SolidBrush(Color.FromArgb(255, 0, 0, 0)))
                    using (SolidBrush sBrush1 = new SolidBrush(Color.Red))
                    using (SolidBrush sBrush2 = new SolidBrush(Color.Blue))
                    using (Pen p = new Pen(m_colorBorder, 2))
                    using (Pen border = new Pen(Global.SoftwareInfo.PKI_GREEN1, 0.5f))
                    {
                        // Draw the selection and background rectangle.
                        Rectangle rect = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);

                        if (st.m_bSelected)
                        {
                            gdest.FillRectangle(balckBrush, rect);

                            gdest.DrawRectangle(border, rect);
                            gdest.DrawLine(borderPen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right, rect.Bottom - 1));
                            e.DrawFocusRectangle();


                            string text = st.m_Name;
                            // Files show their name without the extension: "report.txt" is shown
                            // as "report", and ".bashrc" becomes an empty string because the dot
                            // is at index 0.
                            if (st.m_Type == FOLDERLISTINFO.FILETYPE.FILE)
                            {
                                int index = st.m_Name.LastIndexOf('.');
                                if (index >= 0)
                                    text = st.m_Name.Remove(index, st.m_Name.Length - index);
                            }

                            SizeF szMostLeft = gdest.MeasureString(text, Font);
                            float TextMostLeft = szMostLeft.Width + 10f;



                            // These values are saved so RefreshRegion can later invalidate just
                            // the text strip of this row.
                            m_RectPoint.X = 2;
                            m_RectPoint.Y = szMostLeft.Height;
                            // Draw the text


                            if (TextMostLeft > e.Bounds.Width + 10) //For Scrolling
                            {
                                if (Math.Abs(m_MoveXpoint) > TextMostLeft)
                                    m_MoveXpoint = 0;

                                // Two copies are drawn TextMostLeft + 10 apart so the text wraps
                                // like a marquee. With m_MoveXpoint 30 and TextMostLeft 260, the
                                // copies start at x = -20 and x = 250.
                                gdest.DrawString(
                                    text, this.Font, myBrush1,
                                    10 - m_MoveXpoint, (rect.Height - szMostLeft.Height) / 2);

                                gdest.DrawString(
                                    text, this.Font, myBrush1,
                                    10 - m_MoveXpoint + TextMostLeft + 10, (rect.Height - szMostLeft.Height) / 2);

                                // Advances the offset for the next paint and arms the timer, whose
                                // tick invalidates this row again.
                                m_MoveXpoint += 10;
                                m_bRefreshThread = true;
                                m_RefreshTimer.Enabled = true;
                            }
                            else
                            {
                                // Stops the tick from re-arming; any tick already pending still
                                // fires once.
                                m_bRefreshThread = false;
                                gdest.DrawString(
                                    text, this.Font, myBrush1,
                                    10, (rect.Height - szMostLeft.Height) / 2);
                            }
                                
                        }
                        else
                        {
                            // Unselected rows: directories use myBrush1 (black when unselected),
                            // files lose their extension, strings are drawn as they are, and any
                            // other type gets only the background and bottom line.
                            gdest.FillRectangle(balckBrush, rect);
                            gdest.DrawLine(borderPen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right, rect.Bottom - 1));



                            string text = st.m_Name;
                            // The full name is measured even for files, but only its height is
                            // used, to centre the text vertically.
                            SizeF sz = gdest.MeasureString(st.m_Name, this.Font);
                            if (st.m_Type == FOLDERLISTINFO.FILETYPE.DIRECTORY)
                            {
                                gdest.DrawString(
                                   st.m_Name, this.Font, myBrush1,
                                   10, (rect.Height - sz.Height) / 2);
                            }
                            else if (st.m_Type == FOLDERLISTINFO.FILETYPE.FILE)
                            {
                                int index = st.m_Name.LastIndexOf('.');
                                if (index >= 0)
                                    text = st.m_Name.Remove(index, st.m_Name.Length - index);
                                gdest.DrawString(
                                    text, this.Font, myBrush2,
                                    10, (rect.Height - sz.Height) / 2);
                               

                            }
                            else if (st.m_Type == FOLDERLISTINFO.FILETYPE.STRING)
                            {
                                gdest.DrawString(
                                    st.m_Name, this.Font, myBrush2,
                                    10, (rect.Height - sz.Height) / 2);

                            }
                            
                        }

                    }
                }
                e.Graphics.DrawImageUnscaled(img, e.Bounds.X, e.Bounds.Y);
            }
            finally
            {
                if (img != null)
                {
                    ((IDisposable)img).Dispose();
                }
            }

            m_bRedrawItem = false;
        }

        private void m_DropItem_MouseLeave(object sender, EventArgs e)
        {
            if (m_popupWnd.Visible)
                m_popupWnd.Hide();
        }

        private void m_DropItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Chooses the popup half from the release point. For example, Y = 30 gives 30 / 22.5 =
            // 1.
            int temp = (int)(e.Location.Y / m_Interval);
            m_nPopupValue = temp;

            // Tag and SubTag must hold VIEWMODE and DATATAG values for these casts to succeed.
            if (m_ComboBoxSelectIndexChange != null)
                m_ComboBoxSelectIndexChange((Global.VIEWMODE)Tag, (Global.DATATAG)SubTag, m_nPopupValue);

            if (m_popupWnd.Visible)
                m_popupWnd.Hide();
        }

        private void m_DropItem_MouseMove(object sender, MouseEventArgs e)
        {
            int val = (int)(e.Location.Y / m_Interval);
            // Guards against a Y on the bottom edge (Y = 45 gives 2), which would run past the two
            // images.
            if (val >= m_DropImages.Length)
                return;

            m_DropItem.BackgroundImage = m_DropImages[val];
        }



        private void ControlList_MouseUp(object sender, MouseEventArgs e)
        {

            // The casts run only after the right-button check, so left clicks never touch Tag or
            // SubTag.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && (Global.VIEWMODE)Tag == Global.VIEWMODE.DATA && (Global.DATATAG)SubTag == Global.DATATAG.ITEM)
            {
                // A second right-click while the popup is open only closes it.
                if (m_popupWnd.Visible)
                {
                    m_popupWnd.Hide();
                    return;
                }

                // Finds the row under the cursor. For example, with ItemHeight 20 and Y = 45 this
                // gives 2, and with TopIndex 5 the row is item 7.
                int temp = e.Location.Y / ItemHeight;

                if (Items.Count <= 0)
                    return;

                if (TopIndex + temp >= Items.Count)
                    return;

                if (SelectedIndex != TopIndex + temp)
                    SelectedIndex = TopIndex + temp;

                // Bounds is in parent coordinates, so it is converted to screen coordinates
                // through the parent before the click offset is added.
                Rectangle r = Bounds;
                r = Parent.RectangleToScreen(r);

                Point pp = new Point(r.Left + e.X, r.Top + e.Y);
                m_popupWnd.Show(pp);

            }
        }

        public object SubTag { get; set; }

        private void iList_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the list stops the scroll loop on the next tick.
            if (!Visible)
            {
                m_bRefreshThread = false;
            }
        }
        /// <summary>
        /// The timer is disabled first so ticks do not stack up. It is re-armed only while
        /// scrolling is still needed and the list is visible. Its interval is the WinForms default,
        /// since InitializeComponent does not set one.
        /// </summary>
        private void m_RefreshTimer_Tick(object sender, EventArgs e)
        {
            m_RefreshTimer.Enabled = false;

            if(!m_bRedrawItem)
                RefreshRegion();

            if (m_bRefreshThread && Visible)
            {
                m_RefreshTimer.Enabled = true;
            }
        }
        /// <summary>
        /// Disables the timer and clears the flag, so even a tick already queued will not re-arm
        /// it.
        /// </summary>
        public void StopRefreshTimer()
        {
            m_RefreshTimer.Enabled = false;
            m_bRefreshThread = false;
        }

        object m_main;
        /// <summary>
        /// Repaints only the selected row's text strip. For example, with SelectedIndex 7, TopIndex
        /// 5, ItemHeight 20 and a text height of 15.2, the strip is y = 42, height 15. A selection
        /// above the top row, or none at all (-1), gives a negative index and nothing is
        /// invalidated.
        /// </summary>
        public void RefreshRegion()
        {


            int Index = SelectedIndex - TopIndex;

            if (Index >= 0)
            {
                // Invoke runs the invalidation on the thread that owns the handle, which requires
                // the handle to exist.
                Invoke(new MethodInvoker(() =>
                {
                    Rectangle rect = new Rectangle(0, Index * ItemHeight + (int)m_RectPoint.X, Width, (int)(m_RectPoint.Y + 0.5));
                    this.Invalidate(rect, false);


                }));
            }
        }


     
        protected override void Dispose(bool disposing)
        {
            // The components container owns the refresh timer, so disposing it also releases the
            // timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The timer is created inside the components container and wired to its tick handler here,
        /// together with the VisibleChanged handler that stops scrolling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.m_RefreshTimer.Tick += new System.EventHandler(this.m_RefreshTimer_Tick);
            this.SuspendLayout();
            // 
            // iList
            // 
            this.VisibleChanged += new System.EventHandler(this.iList_VisibleChanged);
            this.ResumeLayout(false);

        }
    }
}
