/*
 * A borderless WinForms editor that shows a merged map image and lets the user add, select, drag,
 * delete and clear rectangular positions drawn over it. The owner, cast to FormMain, supplies the
 * view resolution used as the unit for position coordinates and the named memory points drawn as
 * arrow markers on the background. Map data arrives through the initialize delegate, which stores
 * clones of MAPINFO and PREVIEWINFO and can trigger a redraw. The merged channels and markers go
 * into the PictureBox background, while the zoom area and position rectangles are redrawn
 * separately as its foreground image. Positions are stored in view-resolution units and are scaled
 * by SubMapResolution / m_PositionSize each time they are drawn or hit-tested.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using OpenCvSharp;

namespace JuLIStage
{
    public class FormMapPositionEditor : Form
    {
        /// <summary>
        /// One editable position. m_Position is in the same units as m_PositionSize, not in map
        /// pixels. m_bSelected marks the entry chosen by the last click, which is drawn in a
        /// different green and moved by drags.
        /// </summary>
        public class PositionInfo
        {
            public bool m_bSelected;
            public PointF m_Position = PointF.Empty;
        }
        public delegate void DelegateMapNaviSelectedMove(int nMovedX, int nMovedY, bool bMove);
        public delegate void DelegateMapNaviViewMove(int nMovedX, int nMovedY);
        public delegate void DelegateNaviClose();
        /// <summary>
        /// The signature matches MapInfoInitialization, so the constructor can hook that private
        /// method to the public field and the owner can call it.
        /// </summary>
        public delegate void DelegateNaviInitialize(MAPINFO mapInfo, PREVIEWINFO snapImageInfo, bool bDraw = false, bool bAreaDraw = false);
        public delegate void DelegateNaviMinimize();

        /// <summary>
        /// Must be assigned by the owner before Cancel is released, because btnClose_MouseUp
        /// invokes it directly.
        /// </summary>
        public DelegateNaviClose m_delegateNaviClose;
        public DelegateNaviMinimize m_delegateNaviMinimize;
        public DelegateNaviInitialize m_delegateNaviInitialize;
        private Global.DELEGATE m_Delegate;
        private MAPINFO m_MapInfo = new MAPINFO();
        private PREVIEWINFO m_SnapImageInfo = new PREVIEWINFO();
        /// <summary>
        /// Per-channel brightness and contrast passed to ImageMerge, one entry for each of the four
        /// map images. The constructor replaces these arrays with brightness 100 and contrast 0 for
        /// every channel.
        /// </summary>
        public byte[] m_SnapImageBrightness = new byte[4];
        public double[] m_SnapImageContrast = new double[4];
        private bool m_bMainMouseDown;
        private bool m_bMinimize;
        /// <summary>
        /// True only while a drag that started on a position rectangle is in progress;
        /// picView_MouseMove does nothing while it is false.
        /// </summary>
        private bool m_bViewMouseDown;
        private bool m_bMapContains;
        private bool m_bViewContains;
        /// <summary>
        /// Captured from picView in the constructor and used to convert mouse coordinates into
        /// map-pixel coordinates.
        /// </summary>
        private Size m_ViewSize = Size.Empty;
        public List<PositionInfo> m_PositionList = new List<PositionInfo>();
        /// <summary>
        /// Set on Load from the owner's view resolution. Every position ratio divides by it, so it
        /// must be non-zero before positions are drawn or hit-tested.
        /// </summary>
        private SizeF m_PositionSize = SizeF.Empty;
        private Point m_MouseDownPointOld = Point.Empty;
        private Point m_MouseDownPointNew = Point.Empty;
        /// <summary>
        /// The previous and current mouse points during a drag. Old is reset after every move, so
        /// each MouseMove applies only the delta since the previous event.
        /// </summary>
        private Point m_ViewDownPointOld = Point.Empty;
        private Point m_ViewDownPointNew = Point.Empty;
        public DelegateMapNaviViewMove m_delegateMapNaviViewMove;
        public DelegateMapNaviSelectedMove m_delegateMapNaviSelectedMove;

        private System.ComponentModel.IContainer components;
        private PictureBox picView;
        private ControlButton btnClose;
        private Label label1;
        private ControlButton btnPositionAdd;
        private ControlButton btnApply;
        private ControlButton btnPositionDelete;
        private ControlButton btnClear;
        private Panel panel1;

        /// <summary>
        /// InitializeComponent must run first, because picView.Size is read here and
        /// ApplyLanguagePack writes to controls it creates.
        /// </summary>
        public FormMapPositionEditor(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();
            Owner = owner;
            m_Delegate = _delegate;
            ClassFunctions.ChangeButtonStyle(this);
            m_delegateNaviMinimize += new DelegateNaviMinimize(MapNaviMinimize);
            m_delegateNaviInitialize += new DelegateNaviInitialize(MapInfoInitialization);
            m_SnapImageBrightness = new byte[] { 100, 100, 100, 100 };
            m_SnapImageContrast = new double[4];
            m_ViewSize = picView.Size;
            ApplyLanguagePack();
        }
        private void ApplyLanguagePack()
        {
            btnClose.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CANCEL);
            label1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_POSITIONEDITOR);
            btnPositionAdd.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_ADD);
            btnApply.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_APPLY);
            btnPositionDelete.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_DELETE);
            btnClear.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
        }
        private void FormMapNavigator_Load(object sender, EventArgs e)
        {
            // The cast throws if the owner is not a FormMain; the same cast is repeated in the
            // drawing methods.
            FormMain main = (FormMain)Owner;

            Location = new Point(0, 0);
            // One position unit equals one view-resolution pixel, so a position whose coordinates
            // equal ViewResolution lies one full view away from the scan origin.
            m_PositionSize = new SizeF(main.m_MagnificationInfo.ViewResolution.Width, main.m_MagnificationInfo.ViewResolution.Height);
            BackgroundImageDraw(true, true);
        }
        /// <summary>
        /// Drops the references to the four map images and disposes the PictureBox image. When
        /// called off the UI thread, it marshals the PictureBox part through Invoke. It assumes
        /// MapImage has at least four entries.
        /// </summary>
        public void MapInfoUninitialization()
        {
            for (int i = 0; i < 4; i++)
            {
                m_MapInfo.MapImage[i] = null;
            }
            if (picView.InvokeRequired)
            {
                picView.Invoke(new MethodInvoker(delegate
                {
                    if (picView.Image != null)
                    {
                        picView.Image.Dispose();
                    }
                    picView.Image = null;
                }));
            }
            else
            {
                if (picView.Image != null)
                {
                    picView.Image.Dispose();
                }
                picView.Image = null;
            }
        }
        private void MapInfoInitialization(MAPINFO mapInfo, PREVIEWINFO snapImageInfo, bool bDraw = false, bool bAreaDraw = false)
        {
            // Stores the results of Clone, so this form holds its own objects rather than the
            // caller's references.
            m_MapInfo = mapInfo.Clone() as MAPINFO;
            m_SnapImageInfo = snapImageInfo.Clone() as PREVIEWINFO;
            if (bDraw || bAreaDraw)
            {
                BackgroundImageDraw(bDraw, bAreaDraw);
            }
        }
        /// <summary>
        /// When bDraw is set, merges the channels into a 24bpp buffer, converts it to a Bitmap,
        /// draws markers for named memory points inside the scan rectangle, and sets the result as
        /// the PictureBox background. When bDrawArea is set, it then redraws the overlay. A null
        /// map or a null merge buffer returns early and also skips the overlay.
        /// </summary>
        private void BackgroundImageDraw(bool bDraw, bool bDrawArea = false)
        {
            if (m_MapInfo == null)
            {
                return;
            }
            if (bDraw)
            {
                byte[] buffer = ClassFunctions.ImageMerge(m_MapInfo.MapResolution, 1, m_MapInfo.MapImage, m_SnapImageBrightness, m_SnapImageContrast, m_MapInfo.Channel);
                if (buffer == null)
                {
                    return;
                }
                Bitmap bmp = null;
                ClassFunctions.BytesToBitmapFor24bppRgb(buffer, m_MapInfo.MapResolution, out bmp, false);
                if (bmp != null)
                {
                    FormMain main = (FormMain)Owner;
                    if (main.m_MemoryPoint.Count > 0)
                    {
                        // The scan rectangle in plate coordinates is the view resolution times the
                        // scan range, centred on MapLoadPoint. Example: a view of 1000x800 with a
                        // 3x3 range gives 3000x2400, so a load point at (5000,5000) gives x
                        // 3500..6500 and y 3800..6200.
                        SizeF scanSize = new SizeF(m_MapInfo.ViewResolution.Width * m_MapInfo.ScanRangeX, m_MapInfo.ViewResolution.Height * m_MapInfo.ScanRangeY);
                        PLATEPOINT map = m_MapInfo.MapLoadPoint;
                        Rectangle rect = new Rectangle(map.X - (int)(scanSize.Width / 2f), map.Y - (int)(scanSize.Height / 2f), (int)scanSize.Width, (int)scanSize.Height);

                        // Plate units per map pixel, excluding the DumpSize border on each side of
                        // the map. Example: a scan width of 3000 and a map width of 1600 with a
                        // dump of 100 give 3000 / 1400, about 2.14.
                        double dbRatioX = scanSize.Width / (m_MapInfo.MapResolution.Width - (m_MapInfo.DumpSize.Width * 2f));
                        double dbRatioY = scanSize.Height / (m_MapInfo.MapResolution.Height - (m_MapInfo.DumpSize.Height * 2f));
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            using (SolidBrush bgBrush = new SolidBrush(Color.FromArgb(150, 102, 102, 102)))
                            {
                                using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(51, 255, 51)))
                                {
                                    using (Font font = new Font("Segoe UI", 32))
                                    {
                                        using (Pen marker_pen = new Pen(Color.FromArgb(51, 255, 51), 3.0f))
                                        {
                                            using (GraphicsPath arrow = new GraphicsPath())
                                            {
                                                // We need to start with a line that ends at the correct location.
                                                arrow.AddLine(0, 0, -10, -10);
                                                arrow.AddLine(0, 0, 10, -10);
                                                using (CustomLineCap cap = new CustomLineCap(null, arrow))
                                                {
                                                    cap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                    marker_pen.CustomEndCap = cap;

                                                    foreach (PLATEPOINT pos in main.m_MemoryPoint)
                                                    {
                                                        if (pos.m_Name != null)
                                                        {
                                                            Point position = new Point(pos.X, pos.Y);
                                                            if (rect.Contains(position))
                                                            {
                                                                // The containment test uses X and Y, while the
                                                                // offset uses AbsX and AbsY. The offset is divided
                                                                // by the ratio to get map pixels and placed relative
                                                                // to the image centre. Y is subtracted, so a larger
                                                                // AbsY moves the marker up. Example: an AbsX offset
                                                                // of 214 at a ratio of 2.14 lands 100 px right of
                                                                // centre.
                                                                double dbPointX = pos.AbsX - map.AbsX;
                                                                double dbPointY = pos.AbsY - map.AbsY;

                                                                dbPointX = dbPointX / dbRatioX;
                                                                dbPointY = dbPointY / dbRatioY;
                                                                dbPointX = m_MapInfo.MapResolution.Width / 2.0f + dbPointX;
                                                                dbPointY = m_MapInfo.MapResolution.Height / 2.0f - dbPointY;

                                                                // A 65-pixel vertical stem ending at the point. The
                                                                // custom end cap built from the two arrow lines
                                                                // draws the arrowhead at the point itself.
                                                                g.DrawLine(marker_pen, new Point((int)dbPointX, (int)dbPointY - 65), new Point((int)dbPointX, (int)dbPointY));

                                                                SizeF textSize = g.MeasureString(pos.m_Name, font);
                                                                // The label background is centred horizontally and
                                                                // sits 60 px above the point. Its height is trimmed
                                                                // by 5 px so it does not overlap the stem.
                                                                g.FillRectangle(bgBrush, (int)(dbPointX - (textSize.Width / 2.0f)), (int)(dbPointY - 60 - textSize.Height), textSize.Width, textSize.Height - 5);
                                                                g.DrawString(pos.m_Name, font, textBrush, new Point((int)(dbPointX - (textSize.Width / 2.0f)), (int)(dbPointY - 60 - textSize.Height)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // bmp is disposed immediately after this hand-off, so ChangePictureBoxBgImage
                    // must not keep a reference to it.
                    ClassFunctions.ChangePictureBoxBgImage(picView, bmp);
                    bmp.Dispose();
                    bmp = null;
                }
            }
            if (bDrawArea)
            {
                ShowedAreaImageDraw(bDrawArea);
            }
        }
        /// <summary>
        /// Builds a transparent overlay the size of the map. When the zoom level is not 1, it
        /// shades the snap-image area, brighter while m_bViewContains is set. It then fills
        /// unselected positions, and on top of them the selected ones. A new bitmap is handed to
        /// ChangePictureBoxImage on every call and is not disposed here.
        /// </summary>
        private void ShowedAreaImageDraw(bool bDrawArea)
        {
            FormMain main = (FormMain)Owner;
            Bitmap bitmap = new Bitmap(m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height);
            using (Graphics graphic = Graphics.FromImage(bitmap))
            {
                graphic.SmoothingMode = SmoothingMode.AntiAlias;
                if (m_SnapImageInfo.ZoomLevel != 1)
                {
                    using (SolidBrush viewBackgBrush = new SolidBrush(m_bViewContains ? Color.FromArgb(125, 255, 255, 255) : Color.FromArgb(50, 255, 255, 255)))
                    {
                        graphic.FillRectangle(viewBackgBrush, m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height);
                    }
                }
                if (m_PositionList.Count > 0)
                {
                    // Map pixels per position unit. Example: a SubMapResolution width of 200 with
                    // a view width of 1000 gives 0.2. Position X 1500 then maps to 300 px, and
                    // adding a dump of 100 and subtracting the half-width of 100 puts the
                    // rectangle's left edge at 300.
                    float fRatioX = m_MapInfo.SubMapResolution.Width / m_PositionSize.Width;
                    float fRatioY = m_MapInfo.SubMapResolution.Height / m_PositionSize.Height;
                    foreach (PositionInfo pos in m_PositionList)
                    {
                        if (!pos.m_bSelected)
                        {
                            PointF pointf = new PointF(m_MapInfo.DumpSize.Width + (pos.m_Position.X * fRatioX) - (m_MapInfo.SubMapResolution.Width / 2.0f), m_MapInfo.DumpSize.Height + (pos.m_Position.Y * fRatioY) - (m_MapInfo.SubMapResolution.Height / 2.0f));
                            RectangleF rect = new RectangleF(pointf, m_MapInfo.SubMapResolution);
                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN3)))
                            {
                                graphic.FillRectangle(brush, rect);
                            }
                        }
                    }
                    // Selected positions are drawn in a second pass, so they stay on top of
                    // overlapping unselected ones.
                    foreach (PositionInfo pos in m_PositionList)
                    {
                        if (pos.m_bSelected)
                        {
                            PointF pointf = new PointF(m_MapInfo.DumpSize.Width + (pos.m_Position.X * fRatioX) - (m_MapInfo.SubMapResolution.Width / 2.0f), m_MapInfo.DumpSize.Height + (pos.m_Position.Y * fRatioY) - (m_MapInfo.SubMapResolution.Height / 2.0f));
                            RectangleF rect = new RectangleF(pointf, m_MapInfo.SubMapResolution);
                            if (main.m_TimelapseInfo.m_bScan)
                            {
                                // During a timelapse scan, shades the footprint of m_nScanX by
                                // m_nScanY sub-map tiles centred on the position. Example: with
                                // nScanX 3 and a tile width of 200, it is 600 wide and starts 300
                                // left of the centre.
                                RectangleF rect1 = new RectangleF(rect.X + (rect.Width / 2) - m_MapInfo.SubMapResolution.Width * main.m_TimelapseInfo.m_nScanX / 2, rect.Y + (rect.Height / 2) - (m_MapInfo.SubMapResolution.Height * main.m_TimelapseInfo.m_nScanY / 2), m_MapInfo.SubMapResolution.Width * main.m_TimelapseInfo.m_nScanX, m_MapInfo.SubMapResolution.Height * main.m_TimelapseInfo.m_nScanY);
                                using (SolidBrush brush1 = new SolidBrush(Color.FromArgb(35, 255, 255, 255)))
                                {
                                    graphic.FillRectangle(brush1, rect1);
                                }
                            }
                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                            {
                                graphic.FillRectangle(brush, rect);
                            }
                        }
                    }
                }
            }
            ClassFunctions.ChangePictureBoxImage(picView, bitmap, this, true);
        }
        private void FormMapNavigator_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void FormMapNavigator_MouseMove(object sender, MouseEventArgs e)
        {

        }
        private void FormMapNavigator_MouseUp(object sender, MouseEventArgs e)
        {

        }
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void label1_MouseMove(object sender, MouseEventArgs e)
        {

        }
        private void label1_MouseUp(object sender, MouseEventArgs e)
        {

        }
        private void btnMinimize_MouseUp(object sender, MouseEventArgs e)
        {
            m_delegateNaviMinimize();
        }
        /// <summary>
        /// Toggles between the full and the compact size, moving the close button to fit. Both
        /// states use the same fixed screen location.
        /// </summary>
        private void MapNaviMinimize()
        {
            if (m_bMinimize)
            {
                Size = new Size(415, 345);
                btnClose.Location = new Point(373, 2);
                Location = new Point(1420, 480);
            }
            else
            {
                Size = new Size(254, 34);
                btnClose.Location = new Point(209, 2);
                Location = new Point(1420, 480);
            }
            m_bMinimize = !m_bMinimize;
        }
        /// <summary>
        /// Hit-tests the click against every position and selects at most one, then redraws so the
        /// previous highlight is cleared even when nothing was hit.
        /// </summary>
        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            m_bViewMouseDown = false;
            if (m_PositionList.Count > 0)
            {
                PointF mouseDownPointOnImage;
                m_ViewDownPointOld = m_ViewDownPointNew = e.Location;
                int nWidth = m_MapInfo.MapResolution.Width;
                // Both axes are scaled by MapResolution.Width / m_ViewSize.Width. Example: a view
                // width of 1212 and a map width of 2424 turn the click (100,50) into (200,100).
                mouseDownPointOnImage = new PointF((((float)e.Location.X) * nWidth) / m_ViewSize.Width, (((float)e.Location.Y) * nWidth) / m_ViewSize.Width);
                float fRatioX = m_MapInfo.SubMapResolution.Width / m_PositionSize.Width;
                float fRatioY = m_MapInfo.SubMapResolution.Height / m_PositionSize.Height;
                foreach (PositionInfo pos in m_PositionList)
                {
                    PointF pointf = new PointF(m_MapInfo.DumpSize.Width + (pos.m_Position.X * fRatioX) - (m_MapInfo.SubMapResolution.Width / 2.0f), m_MapInfo.DumpSize.Height + (pos.m_Position.Y * fRatioY) - (m_MapInfo.SubMapResolution.Height / 2.0f));
                    RectangleF rect = new RectangleF(pointf, m_MapInfo.SubMapResolution);
                    // Once one rectangle has matched, m_bViewMouseDown is true and every later
                    // entry is deselected. Among overlapping rectangles, the earliest in the list
                    // wins, and a click on empty space deselects all.
                    pos.m_bSelected = rect.Contains(mouseDownPointOnImage) && !m_bViewMouseDown;
                    if (pos.m_bSelected)
                    {
                        m_bViewMouseDown = true;
                    }
                }
                ShowedAreaImageDraw(false);
            }
     
        }
        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bViewMouseDown)
            {
                m_ViewDownPointNew = e.Location;
                float fWidthRatio = (float)m_MapInfo.MapResolution.Width / (float)m_ViewSize.Width;
                float fHeightRatio = (float)m_MapInfo.MapResolution.Height / (float)m_ViewSize.Height;

                // The delta is old minus new in view pixels, scaled to map pixels per axis and
                // truncated to int for each event.
                int nMovedX = (int)((m_ViewDownPointOld.X - m_ViewDownPointNew.X) * fWidthRatio);
                int nMovedY = (int)((m_ViewDownPointOld.Y - m_ViewDownPointNew.Y) * fHeightRatio);

                float fRatioX = m_MapInfo.SubMapResolution.Width / m_PositionSize.Width;
                float fRatioY = m_MapInfo.SubMapResolution.Height / m_PositionSize.Height;
                foreach (PositionInfo pos in m_PositionList)
                {
                    if (pos.m_bSelected)
                    {
                        // The delta is divided by the ratio to get position units, and it is
                        // subtracted because it was taken as old minus new. Example: a move of 10
                        // view px to the right with a width ratio of 2 gives nMovedX -20, so at a
                        // ratio of 0.2 the position's X grows by 100.
                        pos.m_Position.X -= nMovedX / fRatioX;
                        pos.m_Position.Y -= nMovedY / fRatioY;
                    }
                }
                m_ViewDownPointOld = m_ViewDownPointNew;
                ShowedAreaImageDraw(true);
            }
        }
        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            m_bViewMouseDown = false;
        }
        private void picView_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds an unselected position at the centre of the scan area in position units. Example: a
        /// view width of 1000 with a scan range of 3 gives X 1500, which the overlay scaling places
        /// at the middle of the map interior.
        /// </summary>
        private void btnPositionAdd_MouseUp(object sender, MouseEventArgs e)
        {
            PositionInfo position = new PositionInfo();
            position.m_Position = new PointF(m_PositionSize.Width * m_MapInfo.ScanRangeX / 2, m_PositionSize.Height * m_MapInfo.ScanRangeY / 2);
            position.m_bSelected = false;
            m_PositionList.Add(position);
            ShowedAreaImageDraw(false);
        }

        /// <summary>
        /// Removes the last selected entry in the list; after a mouse down, at most one entry is
        /// selected. Nothing happens when no entry is selected.
        /// </summary>
        private void btnPositionDelete_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_PositionList.Count > 0)
            {
                PositionInfo posInfo = null;
                foreach (PositionInfo pos in m_PositionList)
                {
                    if (pos.m_bSelected)
                    {
                        posInfo = pos;
                    }
                }
                if (posInfo != null)
                {
                    m_PositionList.Remove(posInfo);
                    ShowedAreaImageDraw(false);
                }
            }
        }
        private void btnClear_MouseUp(object sender, MouseEventArgs e)
        {
            m_PositionList.Clear();
            ShowedAreaImageDraw(false);
        }

        /// <summary>
        /// Only sets DialogResult to OK; the caller reads the edited positions from the public
        /// m_PositionList.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel goes through the close delegate rather than setting DialogResult.
        /// </summary>
        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            m_delegateNaviClose();
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of a borderless form hidden from the taskbar. picView's 1212x912 size
        /// becomes m_ViewSize, which sets the scale for every mouse-to-map conversion.
        /// </summary>
        private void InitializeComponent()
        {
            this.picView = new PictureBox();
            this.btnClose = new ControlButton();
            this.label1 = new Label();
            this.btnPositionAdd = new ControlButton();
            this.btnApply = new ControlButton();
            this.btnPositionDelete = new ControlButton();
            this.btnClear = new ControlButton();
            this.panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picView
            // 
            this.picView.BackColor = Color.White;
            this.picView.BackgroundImageLayout = ImageLayout.Stretch;
            this.picView.BorderStyle = BorderStyle.FixedSingle;
            this.picView.Cursor = Cursors.SizeAll;
            this.picView.Location = new Point(5, 38);
            this.picView.Name = "picView";
            this.picView.Size = new Size(1212, 912);
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            this.picView.MouseDown += new MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseLeave += new EventHandler(this.picView_MouseLeave);
            this.picView.MouseMove += new MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new MouseEventHandler(this.picView_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(0, 161, 222);
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Segoe UI", 10F);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(840, 959);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(186, 31);
            this.btnClose.SubTag = null;
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.MouseUp += new MouseEventHandler(this.btnClose_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 12.25F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(159, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Map Position Editor";
            this.label1.MouseDown += new MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new MouseEventHandler(this.label1_MouseUp);
            // 
            // btnPositionAdd
            // 
            this.btnPositionAdd.BackColor = Color.FromArgb(0, 161, 222);
            this.btnPositionAdd.FlatAppearance.BorderSize = 0;
            this.btnPositionAdd.FlatStyle = FlatStyle.Flat;
            this.btnPositionAdd.Font = new Font("Segoe UI", 10F);
            this.btnPositionAdd.ForeColor = Color.White;
            this.btnPositionAdd.Location = new Point(5, 959);
            this.btnPositionAdd.Name = "btnPositionAdd";
            this.btnPositionAdd.Size = new Size(186, 31);
            this.btnPositionAdd.SubTag = null;
            this.btnPositionAdd.TabIndex = 9;
            this.btnPositionAdd.Text = "Position Add";
            this.btnPositionAdd.UseVisualStyleBackColor = false;
            this.btnPositionAdd.MouseUp += new MouseEventHandler(this.btnPositionAdd_MouseUp);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = Color.FromArgb(0, 161, 222);
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = FlatStyle.Flat;
            this.btnApply.Font = new Font("Segoe UI", 10F);
            this.btnApply.ForeColor = Color.White;
            this.btnApply.Location = new Point(1030, 959);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(186, 31);
            this.btnApply.SubTag = null;
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += new MouseEventHandler(this.btnApply_MouseUp);
            // 
            // btnPositionDelete
            // 
            this.btnPositionDelete.BackColor = Color.FromArgb(0, 161, 222);
            this.btnPositionDelete.FlatAppearance.BorderSize = 0;
            this.btnPositionDelete.FlatStyle = FlatStyle.Flat;
            this.btnPositionDelete.Font = new Font("Segoe UI", 10F);
            this.btnPositionDelete.ForeColor = Color.White;
            this.btnPositionDelete.Location = new Point(195, 959);
            this.btnPositionDelete.Name = "btnPositionDelete";
            this.btnPositionDelete.Size = new Size(186, 31);
            this.btnPositionDelete.SubTag = null;
            this.btnPositionDelete.TabIndex = 11;
            this.btnPositionDelete.Text = "Position Delete";
            this.btnPositionDelete.UseVisualStyleBackColor = false;
            this.btnPositionDelete.MouseUp += new MouseEventHandler(this.btnPositionDelete_MouseUp);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = Color.FromArgb(0, 161, 222);
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Font = new Font("Segoe UI", 10F);
            this.btnClear.ForeColor = Color.White;
            this.btnClear.Location = new Point(385, 959);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(186, 31);
            this.btnClear.SubTag = null;
            this.btnClear.TabIndex = 12;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.MouseUp += new MouseEventHandler(this.btnClear_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(234, 234, 234);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.picView);
            this.panel1.Controls.Add(this.btnPositionDelete);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnApply);
            this.panel1.Controls.Add(this.btnPositionAdd);
            this.panel1.Location = new Point(349, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1222, 1000);
            this.panel1.TabIndex = 13;
            this.panel1.Tag = "P1";
            // 
            // FormMapPositionEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(234, 234, 234);
            this.ClientSize = new Size(1920, 1068);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormMapPositionEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormMapNavigator";
            this.Load += new EventHandler(this.FormMapNavigator_Load);
            this.MouseDown += new MouseEventHandler(this.FormMapNavigator_MouseDown);
            this.MouseMove += new MouseEventHandler(this.FormMapNavigator_MouseMove);
            this.MouseUp += new MouseEventHandler(this.FormMapNavigator_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
