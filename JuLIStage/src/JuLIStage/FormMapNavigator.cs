/*
 * Shows a borderless, draggable map navigator window: a merged map image, with overlays for the
 * region shown in the preview, the selected scan area and named memory points. Drags on that image
 * become movement requests sent back to the owner. The owner pushes new state through
 * m_delegateNaviInitialize. That stores copies of MAPINFO and PREVIEWINFO and calls
 * BackgroundImageDraw, which builds the background and then calls ShowedAreaImageDraw for the
 * overlay. Mouse handlers on picView decide whether a press hit the preview rectangle or the
 * selected area, convert pixel deltas from view space to map space, and call
 * m_delegateMapNaviViewMove or m_delegateMapNaviSelectedMove. The owner must be a FormMain,
 * because drawing, dragging and refresh cast Owner to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO.Ports;

namespace JuLIStage
{
    public class FormMapNavigator : Form
    {
        public delegate void DelegateNaviClose();
        public delegate void DelegateNaviMinimize();
        /// <summary>
        /// bDraw rebuilds the merged background image and bAreaDraw adds the selected-area outline
        /// to the overlay; setting either one triggers a redraw.
        /// </summary>
        public delegate void DelegateNaviInitialize(MAPINFO mapInfo, PREVIEWINFO snapImageInfo, bool bDraw = false, bool bAreaDraw = false);

        /// <summary>
        /// btnClose_MouseUp invokes this without a null check, so the owner has to assign it before
        /// the close button can be used.
        /// </summary>
        public DelegateNaviClose m_delegateNaviClose = null;	// 그림창 종료시 호출 Delegate

        public DelegateNaviMinimize m_delegateNaviMinimize;   // 맵네비창 최소화시 호출되는 Delegate
        public DelegateNaviInitialize m_delegateNaviInitialize;   // 맵네비 초기화시 호출되는 Delegate

        Global.DELEGATE m_Delegate; 
        /// <summary>
        /// Set by the form, label1 and panel1 press handlers and read by their move handlers to
        /// tell a window drag from a plain hover.
        /// </summary>
        bool m_bMainMouseDown = false;
        bool m_bMinimize = false;   // 최소화 상태인지 아닌지의 여부를 담은 변수

        /// <summary>
        /// Set on a picView press only when it lands in the preview rectangle or the selected area,
        /// so moves elsewhere do nothing.
        /// </summary>
        bool m_bViewMouseDown;
        /// <summary>
        /// m_bMapContains and m_bViewContains are never both true, because a press inside the
        /// preview rectangle takes precedence; they also choose the highlight colours in
        /// ShowedAreaImageDraw.
        /// </summary>
        bool m_bMapContains;
        bool m_bViewContains;
        /// <summary>
        /// Deltas are in map pixels and computed as old minus new position, so dragging right gives
        /// a negative X.
        /// </summary>
        public delegate void DelegateMapNaviViewMove(int nMovedX, int nMovedY);
        public DelegateMapNaviViewMove m_delegateMapNaviViewMove;
        /// <summary>
        /// bMove is false for each incremental drag step and true only for the final call made on
        /// mouse release.
        /// </summary>
        public delegate void DelegateMapNaviSelectedMove(int nMovedX, int nMovedY, bool bMove);
        public DelegateMapNaviSelectedMove m_delegateMapNaviSelectedMove;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picView;
        private ControlButton2 btnMinimize;
        private ControlButton2 btnClose;
        private System.Windows.Forms.Label label1;
        private ControlButton btnRefresh;
        private System.Windows.Forms.Panel panel1;
        
        MAPINFO m_MapInfo = new MAPINFO();
        PREVIEWINFO m_SnapImageInfo = new PREVIEWINFO();

        public byte[] m_SnapImageBrightness = new byte[4];	// 미리보기창 Channel별 밝기 
        public double[] m_SnapImageContrast = new double[4];	// 미리보기창 Channel별 대조비

        /// <summary>
        /// Taken from picView once in the constructor; every view-to-map scaling in the picView
        /// handlers divides by this size, not by picView's current size.
        /// </summary>
        Size m_ViewSize = Size.Empty;
        Point m_MouseDownPointOld = Point.Empty;
        Point m_MouseDownPointNew = Point.Empty;

        /// <summary>
        /// Positions inside picView in control pixels; Old is advanced after each move so deltas
        /// stay incremental.
        /// </summary>
        Point m_ViewDownPointOld = Point.Empty;
        Point m_ViewDownPointNew = Point.Empty;

        public FormMapNavigator(Form owner,Global.DELEGATE _delegate)
        {
            InitializeComponent();

            this.Owner = owner;

            m_Delegate = _delegate;
            ClassFunctions.ChangeButtonStyle(this);

			btnMinimize.InitImageButton(new Bitmap[3] { Properties.Resources.__누르기전__34x34_,
															Properties.Resources.__누른후__34x34_,
															Properties.Resources.__누르기전__34x34_});
            btnClose.InitImageButton(new Bitmap[3] { Properties.Resources.x_누르기전__34x34_,
														Properties.Resources.x_누른후__34x34_,
														Properties.Resources.x_누르기전__34x34_});

            // Using += appends these handlers, so the owner can trigger minimize and
            // reinitialization by invoking the public delegates.
            m_delegateNaviMinimize += MapNaviMinimize;
            m_delegateNaviInitialize += MapInfoInitialization;

            // Every channel starts at brightness 100 and contrast 0, and these arrays are passed
            // to ImageMerge for each background build.
            m_SnapImageBrightness = new byte[] { 100, 100, 100, 100 };
            m_SnapImageContrast = new double[] { 0, 0, 0, 0 };

            m_ViewSize = picView.Size;

            ApplyLanguagePack();
        }

        void ApplyLanguagePack()
        {
            label1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_NAVIGATION);
        }

        private void FormMapNavigator_Load(object sender, EventArgs e)
        {
            // Draws with the MAPINFO and PREVIEWINFO created at field initialization, because the
            // owner may not have sent real state yet.
            BackgroundImageDraw(true, true);
        }

        /// <summary>
        /// 맵 네비게이션 창 동작을 초기화 메서드
        /// </summary>
        public void MapInfoUninitialization()
        {
            // Drops all four channel images. Invoke moves the disposal onto the UI thread when
            // this is called from a worker thread. Only picView.Image is disposed here; the
            // background image is left as it is.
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
            // Keeps the results of Clone rather than the caller's objects; if Clone returns
            // another type, the as-cast yields null and BackgroundImageDraw returns early.
            m_MapInfo = mapInfo.Clone() as MAPINFO;
            m_SnapImageInfo = snapImageInfo.Clone() as PREVIEWINFO;

            // The single | evaluates both flags. With both false the new state is only stored, and
            // the display changes at the next draw.
            if (bDraw | bAreaDraw)
            {
                BackgroundImageDraw(bDraw, bAreaDraw);
            }
        }

        private void BackgroundImageDraw(bool bDraw, bool bDrawArea = false)
        {
            if (m_MapInfo == null)
            {
                return;
            }

            if (bDraw)
            {
                // Merges the channel images at MapResolution using the per-channel brightness and
                // contrast; if it returns null, the old background stays.
                byte[] _merge = ClassFunctions.ImageMerge(m_MapInfo.MapResolution, 1, m_MapInfo.MapImage, m_SnapImageBrightness, m_SnapImageContrast, m_MapInfo.Channel);

                Bitmap _printImage = null;

                if (_merge != null)
                {
                    ClassFunctions.BytesToBitmapFor24bppRgb(_merge, m_MapInfo.MapResolution, out _printImage, false);
                }


                if (_printImage != null)
                {
                    ClassFunctions.ChangePictureBoxBgImage(picView, _printImage);
                    // The local bitmap is disposed right after it is passed to
                    // ChangePictureBoxBgImage.
                    _printImage.Dispose();
                    _printImage = null;
                }
            }

            // The overlay is rebuilt even when bDraw is false, so area-only updates skip the
            // costly merge.
            ShowedAreaImageDraw(bDrawArea);
        }

        private void ShowedAreaImageDraw(bool bDrawArea)
        {
            // Throws InvalidCastException if the owner is not a FormMain.
            FormMain _Owner = (FormMain)Owner;

            // Overlay coordinates are map pixels, the same space as SelectedArea and PREVIEWINFO.
            Bitmap _printImage = new Bitmap(m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height);

            using (Graphics gra = Graphics.FromImage(_printImage))
            {
                gra.SmoothingMode = SmoothingMode.AntiAlias;

                // 확대했을 경우
                if (m_SnapImageInfo.ZoomLevel != 1)
                {
                    // The preview rectangle is drawn only when ZoomLevel is not 1; alpha 225 marks
                    // it while it is being dragged and alpha 80 otherwise.
                    using (SolidBrush _b = new SolidBrush(m_bViewContains ? Color.FromArgb(225, 255, 255, 255) : Color.FromArgb(80, 255, 255, 255)))
                    {
                        gra.FillRectangle(_b, m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height);
                    }
                    using (Pen _p = new Pen(Color.DarkGray, (float)4.5))
                    {
                        gra.DrawRectangle(_p, m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height);
                    }
                }

                if (bDrawArea)
                {
                    // Width-10 outline that uses PKI_GREEN1 while the selected area is being
                    // dragged and PKI_GREEN2 otherwise.
                    using (Pen _p = new Pen(m_bMapContains ? Global.SoftwareInfo.PKI_GREEN1 : Global.SoftwareInfo.PKI_GREEN2, 10))
                    {
                        gra.DrawRectangle(_p, (float)m_MapInfo.SelectedArea.X, (float)m_MapInfo.SelectedArea.Y,
                                              (float)m_MapInfo.SelectedArea.Width, (float)m_MapInfo.SelectedArea.Height);
                    }
                }
                if (_Owner.m_MemoryPoint.Count > 0)
                {
                    // The scan extent is ViewResolution times the scan range in each axis, centred
                    // on MapLoadPoint; only points whose X,Y fall inside it get a flag.
                    SizeF _scanSize = new SizeF((float)(m_MapInfo.ViewResolution.Width * m_MapInfo.ScanRangeX),
                                                (float)(m_MapInfo.ViewResolution.Height * m_MapInfo.ScanRangeY));
                    
                    PLATEPOINT _loadPoint = m_MapInfo.MapLoadPoint;
                    Rectangle _mapScanRect = new Rectangle(
                        _loadPoint.X - (int)(_scanSize.Width / 2),
                        _loadPoint.Y - (int)(_scanSize.Height / 2),
                        (int)_scanSize.Width,
                        (int)_scanSize.Height);

                    // 맵 네비 영역에서 측정 단위 크기
                    double _naviCellPerByPixel = (double)_scanSize.Width / (m_MapInfo.MapResolution.Width - (m_MapInfo.DumpSize.Width * 2f));
                    double _naviCellPerVrtPixel = (double)_scanSize.Height / (m_MapInfo.MapResolution.Height - (m_MapInfo.DumpSize.Height * 2f));

                    using (SolidBrush _brush = new SolidBrush(Color.FromArgb(150, 102, 102, 102))) // 반투명 회색
                    using (SolidBrush _textbrush = new SolidBrush(Color.FromArgb(51, 255, 51))) // 초록색
                    using (Font _font = new Font("Segoe UI", 32f))
                    using (Pen _flag = new Pen(Color.FromArgb(51, 255, 51), 3f)) // 초록색
                    using (GraphicsPath _capPath = new GraphicsPath())
                    {
                        // Two short strokes from the origin form an arrowhead that becomes the
                        // flag pen's end cap, so each flag points down at its plate position.
                        _capPath.AddLine(0, 0, -10, -10);
                        _capPath.AddLine(0, 0, 10, -10);
                        using (CustomLineCap _cap = new CustomLineCap(null, _capPath))
                        {
                            _cap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                            _flag.CustomEndCap = _cap;
                            
                            foreach (PLATEPOINT _point in _Owner.m_MemoryPoint)
                            {
                                // Points with no name get no flag or label.
                                if(_point.m_Name == null)
                                {
                                    continue;
                                }

                                Point _pt = new Point(_point.X, _point.Y);

                                if (_mapScanRect.Contains(_pt))
                                {
                                    // The offset from the load point in absolute units becomes
                                    // pixels from the map centre. E.g. diffX 50 at 5 units per
                                    // pixel is 10 pixels, which puts the point at 510 on a
                                    // 1000-wide map. Y is subtracted so a larger AbsY lands higher
                                    // on the bitmap.
                                    double _diffX = _point.AbsX - _loadPoint.AbsX;
                                    double _diffY = _point.AbsY - _loadPoint.AbsY;
                                    _diffX /= _naviCellPerByPixel;
                                    _diffY /= _naviCellPerVrtPixel;
                                    _diffX = m_MapInfo.MapResolution.Width / 2.0 + _diffX;
                                    _diffY = m_MapInfo.MapResolution.Height / 2.0 - _diffY;

                                    // The flag line runs from 65 px above the point down to the
                                    // point, where the arrow cap ends.
                                    gra.DrawLine(_flag, new Point((int)_diffX, (int)_diffY - 65), new Point((int)_diffX, (int)_diffY));

                                    SizeF _textSize = gra.MeasureString(_point.m_Name, _font);
                                    // The grey label box sits centred 60 px above the point, and
                                    // its height is trimmed by 5 px.
                                    gra.FillRectangle(_brush,
                                        (float)(int)(_diffX - (_textSize.Width / 2f)),
                                        (float)(int)(_diffY - 60 - _textSize.Height),
                                        _textSize.Width,
                                        _textSize.Height - 5);

                                    gra.DrawString(_point.m_Name, _font, _textbrush, new Point((int)(_diffX - (_textSize.Width / 2f)), (int)(_diffY - 60 - _textSize.Height)));
                                }
                            }
                        }
                    }
                }
                
            }

            // The overlay bitmap is passed on and not disposed here.
            ClassFunctions.ChangePictureBoxImage(this.picView, _printImage, this, true);
        }


        private void FormMapNavigator_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the press position in client coordinates; the move handler shifts the window
            // by how far the cursor has moved from it.
            m_MouseDownPointNew = m_MouseDownPointOld = e.Location;
            m_bMainMouseDown = true;
        }

        private void FormMapNavigator_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_bMainMouseDown)
            {
                return;
            }

            m_MouseDownPointNew = e.Location;

            // E.g. pressed at (10,10) and now at (15,12), the window moves by (5,2); the anchor is
            // not updated because client coordinates travel with the window.
            Location = new Point(this.Location.X - (m_MouseDownPointOld.X - m_MouseDownPointNew.X),
                                 this.Location.Y - (m_MouseDownPointOld.Y - m_MouseDownPointNew.Y));

            ((FormMain)Owner).Update();
        }

        private void FormMapNavigator_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMainMouseDown = false;
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            m_MouseDownPointNew = m_MouseDownPointOld = e.Location;
            m_bMainMouseDown = true;
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_bMainMouseDown)
            {
                return;
            }

            m_MouseDownPointNew = e.Location;

            Location = new Point(this.Location.X - (m_MouseDownPointOld.X - m_MouseDownPointNew.X),
                                 this.Location.Y - (m_MouseDownPointOld.Y - m_MouseDownPointNew.Y));

            ((FormMain)Owner).Update();
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMainMouseDown = false;
        }

        private void btnMinimize_MouseUp(object sender, MouseEventArgs e)
        {
            // The same handler both collapses and restores, depending on m_bMinimize.
            m_delegateNaviMinimize();
        }

        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            m_delegateNaviClose();
        }
        
        /// <summary>
        /// 맵 네비 창 최소화를 처리하는 메서드
        /// </summary>
        private void MapNaviMinimize()
        {
            if (m_bMinimize)
            {
                // Switches between full height 347 and the 37-pixel title strip, and puts the
                // window back at (1003,16) in both states.
                Size = new Size(415, 347);
                btnMinimize.Location = new Point(343, 2);
                btnClose.Location = new Point(377, 2);
                Location = new Point(1003, 16);
            }
            else
            {
                Size = new Size(415, 37);
                btnMinimize.Location = new Point(343, 2);
                btnClose.Location = new Point(377, 2);
                Location = new Point(1003, 16);
            }
            m_bMinimize = !m_bMinimize;
        }

        #region 맵 네비 그림창 마우스 처리 (그림창 자동 이동)
        /// <summary>
        /// 미리보기 창의 그림을 클릭한 경우 그림 창 자동 이동 (좌우 클릭)
        /// </summary>
        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_bViewMouseDown)
            {
                return;
            }

            // Map pixels per view pixel. E.g. a 1632×1228 map in the 408×307 view gives 4, so a
            // click at (100,50) maps to (400,200).
            float _widthRatio = (float)m_MapInfo.MapResolution.Width / (float)m_ViewSize.Width;
            float _heightRatio = (float)m_MapInfo.MapResolution.Height / (float)m_ViewSize.Height;

            Point _correctLocation = new Point((int)(e.X * _widthRatio), (int)(e.Y * _heightRatio));

            Rectangle _snapImageRect = new Rectangle(m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height);

            // The preview rectangle counts only when ZoomLevel is not 1, matching when
            // ShowedAreaImageDraw draws it.
            m_bViewContains = _snapImageRect.Contains(_correctLocation) && (m_SnapImageInfo.ZoomLevel != 1);
            m_bMapContains = m_MapInfo.SelectedArea.Contains(_correctLocation) && !m_bViewContains;

            m_bViewMouseDown = m_bMapContains || m_bViewContains;

            m_ViewDownPointOld = m_ViewDownPointNew = e.Location;
        }

        /// <summary>
        /// 미리보기 창의 그림을 마우스 버튼을 클릭한 상태에서 이동하는 경우, 그림 창 자동 이동 (마우스 이동)
        /// </summary>
        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bViewMouseDown)
            {
                m_ViewDownPointNew = e.Location;

                float _widthRatio = (float)m_MapInfo.MapResolution.Width / (float)m_ViewSize.Width;
                float _heightRatio = (float)m_MapInfo.MapResolution.Height / (float)m_ViewSize.Height;

                // Old minus new, scaled to map pixels. E.g. a move from (100,50) to (110,50) at
                // ratio 4 gives _SmovedX = −40.
                int _SmovedX = (int)((m_ViewDownPointOld.X - m_ViewDownPointNew.X) * _widthRatio);
                int _SmovedY = (int)((m_ViewDownPointOld.Y - m_ViewDownPointNew.Y) * _heightRatio);

                if (m_bViewContains)
                {
                    m_delegateMapNaviViewMove(_SmovedX, _SmovedY);
                }
                else if (m_bMapContains)
                {
                    m_delegateMapNaviSelectedMove(_SmovedX, _SmovedY, false);
                }

                // Advancing the anchor makes the next move report only the distance since this
                // one.
                m_ViewDownPointOld = m_ViewDownPointNew;
            }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Anchors on the form's Location instead of the mouse position.
            m_MouseDownPointNew = m_MouseDownPointOld = this.Location;
            m_bMainMouseDown = true;
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_bMainMouseDown)
            {
                return;
            }

            m_MouseDownPointNew = this.Location;

            Location = new Point(this.Location.X - (m_MouseDownPointOld.X - m_MouseDownPointNew.X),
                                 this.Location.Y - (m_MouseDownPointOld.Y - m_MouseDownPointNew.Y));

            ((FormMain)Owner).Update();
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMainMouseDown = false;
        }

        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a selected-area drag gets a final call with bMove true, carrying the delta
            // since the last move; a preview drag ends without a callback.
            if (m_bMapContains)
            {
                m_ViewDownPointNew = e.Location;

                float _widthRatio = (float)m_MapInfo.MapResolution.Width / (float )m_ViewSize.Width;
                float _heightRatio = (float)m_MapInfo.MapResolution.Height / (float)m_ViewSize.Height;

                int _SmovedX = (int)((m_ViewDownPointOld.X - m_ViewDownPointNew.X) * _widthRatio);
                int _SmovedY = (int)((m_ViewDownPointOld.Y - m_ViewDownPointNew.Y) * _heightRatio);
             
                m_delegateMapNaviSelectedMove(_SmovedX, _SmovedY, true);
            }

            // Flags are cleared before the redraw, so the overlay goes back to its idle colours.
            m_bViewMouseDown = false;
            m_bMapContains = false;
            m_bViewContains = false;

            ShowedAreaImageDraw(true);
        }

        private void picView_MouseLeave(object sender, EventArgs e)
        {
            // Leaving picView mid-drag ends the drag without the bMove true call that a release
            // would send.
            if (m_bViewMouseDown)
            {
                ShowedAreaImageDraw(true);
            }
            m_bViewMouseDown = false;
            m_bMapContains = false;
            m_bViewContains = false;
        }

        #endregion

        private void btnRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            FormMain formMain = Owner as FormMain;
            // Refresh asks the owner to render the map image again.
            formMain.MapImageRenderingThread();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel1 is docked to fill and added last, so it sits behind the other
        /// controls. label1 starts hidden, and picView is 408×307, which the constructor stores as
        /// m_ViewSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.picView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRefresh = new ControlButton();
            this.btnMinimize = new ControlButton2();
            this.btnClose = new ControlButton2();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // picView
            // 
            this.picView.BackColor = System.Drawing.Color.White;
            this.picView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picView.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.picView.Location = new System.Drawing.Point(3, 37);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(408, 307);
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            this.picView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseLeave += new System.EventHandler(this.picView_MouseLeave);
            this.picView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picView_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(87, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Map Navigation";
            this.label1.Visible = false;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.White;
            this.btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Location = new System.Drawing.Point(4, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(65, 29);
            this.btnRefresh.SubTag = null;
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRefresh_MouseUp);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimize.BackColor = System.Drawing.Color.White;
            this.btnMinimize.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnMinimize.ForeColor = System.Drawing.Color.Black;
            this.btnMinimize.Location = new System.Drawing.Point(343, 3);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(34, 34);
            this.btnMinimize.SubTag = null;
            this.btnMinimize.TabIndex = 7;
            this.btnMinimize.TabStop = false;
            this.btnMinimize.Text = "─";
            this.btnMinimize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMinimize_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(377, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 34);
            this.btnClose.SubTag = null;
            this.btnClose.TabIndex = 6;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "X";
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 345);
            this.panel1.TabIndex = 10;
            this.panel1.Tag = "P1";
            // 
            // FormMapNavigator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.ClientSize = new System.Drawing.Size(415, 347);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMapNavigator";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormMapNavigator";
            this.Load += new System.EventHandler(this.FormMapNavigator_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMapNavigator_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMapNavigator_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMapNavigator_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
