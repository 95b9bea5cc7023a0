/*
 * Holds the shared state of the time-lapse progress panel and the views its other partial parts
 * call. The constructor needs an owner that is a FormMain, because it copies the run's layout,
 * channels, labels and cycle count from it and later steps keep reading the owner's points and run
 * info. The selected well and position are kept zero-based and matched against the points' 1-based
 * WellIndex and MoveIndex. Previews load a cycle's channel images from the project folder into
 * m_CameraSnap, then draw the m_SnapImageInfo crop of it into picView. Methods that may run on
 * worker threads marshal to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// The state, constructor and the views of the time-lapse progress panel that its other
    /// parts call: the image of the selected point and cycle, the plate and well maps, the
    /// capture-time graph and the z-stack list.
    /// </summary>
    public partial class FormProgressForTimelapse : Form
    {
        private Global.DELEGATE m_Delegate;
        private VIEWMODE m_ViewMode = VIEWMODE.THUMBNAIL;
        private VESSELINFO m_VesselInfo;
        /// <summary>
        /// One state per well, resized in the constructor to columns × rows of the vessel.
        /// </summary>
        private Global.WELLSTATUS[] m_bWellStatus = new Global.WELLSTATUS[0];
        /// <summary>
        /// The panel's own copy of the run's labels, filled in the constructor.
        /// </summary>
        private List<PLATEPOINT> m_MemoryPoint = new List<PLATEPOINT>();

        /// <summary>
        /// Crop rectangle and zoom of m_CameraSnap that CameraPreviewByBuffer scales into the
        /// viewer.
        /// </summary>
        private PREVIEWINFO m_SnapImageInfo = new PREVIEWINFO();
        /// <summary>
        /// Last RGB24 buffer shown, either from the project files or a live frame.
        /// </summary>
        private byte[] m_CameraSnap = null;
        private Size m_CameraSnapSize;
        private Size m_ViewerSize;
        private Rectangle m_NaviArea = Rectangle.Empty;
        private Size m_PreviewPlateSize;
        private Size m_PreviewWellSize;
        private Size m_ConstWellSize;
        private double m_nPicWellZoomLevel = 1;

        /// <summary>
        /// Zero-based, and -1 when nothing is selected; lookups add 1 to match the points'
        /// WellIndex and MoveIndex.
        /// </summary>
        public int m_nSelectWellIndex = -1;
        public int m_nSelectPointIndex = -1;
        /// <summary>
        /// 1-based cycle shown. It is used for the slider and for the time stamp.
        /// </summary>
        private int m_nImageSelectedIndex = 1;
        private int m_nForceImageSelectIndex = 1;
        private bool m_bForceImageSeltctIndex;
        /// <summary>
        /// 0 means the cycle's own image, and n &gt; 0 means row n of ZStackList.
        /// </summary>
        private int m_nZStackSelectIndex = 0;

        private bool m_bShowTimelapseImagesThread;
        private bool m_bShowTimelapseImagesThreadPause;
        private bool m_bShowTimelapseImagesThreadForceStop;
        private int m_nShowTimelapseImagesThreadSleep = 200;
        private int m_nShowTimelapseImagesThreadJump;
        private bool m_bTimelapseProgressTimeThread;
        private bool m_bTimelapseThreadUserContinue;

        private bool m_bAllImageLoad;
        private bool m_bAllImageRendering;
        private bool m_bStopAllImageRendering;
        private bool m_bStitchImageRendering;
        private bool m_bStopStitchImageRendering;
        private bool m_bPreviewCopy;
        private bool m_bConfluenceAdd;
        private bool m_bViewDown;
        private bool m_bScalebar;
        private bool m_bTimeStamp;

        private bool m_bPicWellDown;
        private bool m_bPicWellMove;
        private Point m_OldPicWellDown;
        private Point m_NewPicWellDown;

        private IntPtr m_NumPadHandle = IntPtr.Zero;
        private string m_cycle = "";
        private Point toolTipPlateInfoPoint;
        private Point toolTipSliderIndexPoint;

        /// <summary>
        /// Opened by FormMain.ShowProgressTimelapse once a run is set up: shows the run's first
        /// point, the plate and well maps and the run's times.
        /// </summary>
        public FormProgressForTimelapse(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();
            Owner = owner;
            m_Delegate = _delegate;
            // Throws if the owner is not a FormMain, since everything below reads its fields.
            FormMain main = (FormMain)owner;
            PROJECTINFO info = main.m_TimelapseInfo;

            m_ViewerSize = picView.Size;
            m_PreviewPlateSize = picPlate.Size;
            m_ConstWellSize = m_PreviewWellSize = picWell.Size;
            // The crop starts at the full image resolution of the run, so the whole frame fills
            // the viewer.
            m_CameraSnapSize = info.m_ImageResolution;
            m_SnapImageInfo.Width = m_CameraSnapSize.Width;
            m_SnapImageInfo.Height = m_CameraSnapSize.Height;
            m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(main.m_PlateInfo[0], main.m_StageInitPoint, main.m_PreviewVesselInfo.m_VesselInfo.VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
            // E.g. a vessel of 12 columns and 8 rows gives 96 well states.
            m_bWellStatus = new Global.WELLSTATUS[m_VesselInfo.nX * m_VesselInfo.nY];

            // Selects the first point of the run. Its 1-based indices become zero-based here, e.g.
            // WellIndex 1 becomes 0. With no points the selection stays -1.
            if (main.m_PlateMovePoint.Count > 0)
            {
                m_nSelectWellIndex = main.m_PlateMovePoint[0].WellIndex - 1;
                m_nSelectPointIndex = main.m_PlateMovePoint[0].MoveIndex - 1;
            }

            // Only the channels the run saves can be shown; the shown ones start pressed.
            ControlButton[] channels = { chkTimelapseBright, chkTimelapseGFP, chkTimelapseRFP, chkTimelapseDAPI };
            for (int n = 0; n < 4; n++)
            {
                // Also overwrites the owner's preview mode, so the channels shown afterwards are
                // exactly the saved ones.
                main.m_TimelapseStatusInfo.m_PreviewMode[n] = info.m_bChannelSave[n];
                channels[n].Enabled = info.m_bChannelSave[n];
                channels[n].SetImageLock(info.m_bChannelSave[n]);
            }

            // Columns are numbered from 1 and rows are lettered from A, e.g. 8 rows give A to H.
            for (int x = 0; x < m_VesselInfo.nX; x++) cmbFluidgmX.Items.Add((x + 1).ToString());
            for (int y = 0; y < m_VesselInfo.nY; y++) cmbFluidgmY.Items.Add(((char)('A' + y)).ToString());

            // The labels of the run, named as btnGotoLabel_MouseUp looks them up.
            foreach (PLATEPOINT label in main.m_MemoryPoint)
            {
                m_MemoryPoint.Add(label);
                // A temporary point built from the label's coordinates only to get its well name.
                PLATEPOINT plate = new PLATEPOINT(label.X, label.Y, 0, 0, m_VesselInfo, -1, null);
                // E.g. MoveIndex 12 gives "00012" after the well name and before the label name.
                string name = plate.WellString + " - " + label.MoveIndex.ToString("00000") + "_" + label.m_Name;
                LabelList.Items.Add(new FOLDERLISTINFO.PATH(label.m_Name, name, LabelList.Items.Count, FOLDERLISTINFO.FILETYPE.FILE));
            }

            // The slider runs from 1 to the cycle count, kept at least 1 so a run with 0 cycles
            // still gets a valid range.
            SliderMovie.CalcLocation(1, 1, Math.Max(1, info.m_Cycle), 1, false);
            // The movie controls are shown only for TIMELAPSE projects.
            ShowMovieControl(info.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE);

            txtTotalTime.Text = ClassFunctions.TimeToString(info.m_TotalTime);
            txtInterval.Text = ClassFunctions.TimeToString(info.m_Interval);
            txtCycle.Text = info.m_Cycle.ToString("00000");
            picPlay.Text = "| |";
            btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });

            // Draws both maps with the points; the stage position is passed only when a serial
            // connection exists.
            ChangePlateStatus(main.m_PlateMovePoint, main.m_Serial != null ? main.m_Serial.m_StagePosition : null, true, true, true);
            // The run time is tracked on a pool thread, so the constructor does not wait for it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseProgressTimeThread), null);
        }

        /// <summary>The panel shows nothing that depends on the activation state.</summary>
        public void AlertActivationStatus()
        {
        }

        /// <summary>
        /// Selects the well at the 1-based column X and row Y and its first position, and shows
        /// it.
        /// </summary>
        private void TimelapsePreview(int X, int Y)
        {
            // Coordinates outside the vessel are ignored.
            if (X < 1 || Y < 1 || X > m_VesselInfo.nX || Y > m_VesselInfo.nY) return;
            // E.g. X = 3, Y = 2 on a 12-column plate gives 1 × 12 + 2 = 14, which matches points
            // with WellIndex 15.
            int nWell = (Y - 1) * m_VesselInfo.nX + (X - 1);
            // The first point of that well in list order is taken. If the well has no point, the
            // selection is left unchanged.
            foreach (PLATEPOINT point in ((FormMain)Owner).m_PlateMovePoint)
            {
                if (point.WellIndex != nWell + 1) continue;
                m_nSelectWellIndex = nWell;
                m_nSelectPointIndex = point.MoveIndex - 1;
                // While playback runs unpaused, the playback thread draws the frames itself, so no
                // preview is started here.
                if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                    PreviewByMode(true);
                return;
            }
        }

        /// <summary>
        /// Worker: merges the shown channels' images of the selected position for cycle
        /// param[0] - 1 (the z-stack slice when one is selected) and shows them.
        /// </summary>
        private void TimelapsePreview(object param)
        {
            // param is an object array whose first item is the 1-based cycle. This cast sits
            // outside the try, so a wrong param throws to the caller.
            int nIndex = (int)((object[])param)[0];
            try
            {
                FormMain main = (FormMain)Owner;
                PROJECTINFO info = main.m_TimelapseInfo;
                PLATEPOINT point = main.m_PlateMovePoint.Find(p => p.WellIndex == m_nSelectWellIndex + 1 && p.MoveIndex == m_nSelectPointIndex + 1);
                // Nothing is drawn when no point matches or the cycle is below 1.
                if (point == null || nIndex < 1) return;
                string strFormat = Global.IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);
                // Images sit under project\well\POINT nnnnn, followed by the channel directory.
                string strPoint = info.m_ProjectPath + "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");
                byte[][] images = new byte[4][];
                bool[] shown = new bool[4];
                int nCount = 0;
                Global.CHANNEL channel = Global.CHANNEL.NONE;
                for (int n = 0; n < 4; n++)
                {
                    if (!info.m_bChannelSave[n] || !main.m_TimelapseStatusInfo.m_PreviewMode[n]) continue;
                    // Cycle 3 reads file "00002". With a z-stack range of 2 and row 1 selected it
                    // reads STACK_00002\00004, because 2 × 2 − (1 − 1) = 4.
                    string strFile = strPoint + ClassFunctions.GetChannelDirectory((Global.CHANNEL)n) + "\\"
                        + (m_nZStackSelectIndex > 0 ? "STACK_" + (nIndex - 1).ToString("00000") + "\\" + (info.m_nZStackRange * 2 - (m_nZStackSelectIndex - 1)).ToString("00000") : (nIndex - 1).ToString("00000"))
                        + strFormat;
                    // Missing files are skipped, so a cycle not yet captured just leaves that
                    // channel out.
                    if (!File.Exists(strFile)) continue;
                    ClassFunctions.GetBitmapBuffer(strFile, out images[n]);
                    shown[n] = images[n] != null;
                    // channel ends up as the last channel loaded, which is the only one when
                    // nCount is 1.
                    if (shown[n]) { nCount++; channel = (Global.CHANNEL)n; }
                }
                if (nCount == 0) return;
                // A single channel is colored alone. Two or more are merged with fixed equal
                // arguments for each channel.
                if (nCount == 1)
                {
                    ClassFunctions.SetChannelImage(ref images[(int)channel], info.m_ImageResolution, channel, false);
                    m_CameraSnap = images[(int)channel];
                }
                else
                    m_CameraSnap = ClassFunctions.ImageMerge(info.m_ImageResolution, 1, images, new byte[4] { 100, 100, 100, 100 }, new double[4] { 0, 0, 0, 0 }, shown);
                m_CameraSnapSize = info.m_ImageResolution;
                // Drawn with the current crop and zoom.
                CameraPreviewByBuffer(m_CameraSnap);
            }
            catch (Exception e)
            {
                // Failures are only logged as a stack trace; the view keeps its last image.
                m_Delegate.PrintLog("FormProgressTimelapse TimelapsePreview exception: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Shows the part of an RGB24 buffer of m_CameraSnapSize that m_SnapImageInfo selects,
        /// with the scale bar and time stamp when they are on.
        /// </summary>
        private void CameraPreviewByBuffer(byte[] buffer)
        {
            // A null buffer, or one that cannot be converted, leaves the view unchanged.
            if (buffer == null) return;
            Bitmap image;
            ClassFunctions.BytesToBitmapFor24bppRgb(buffer, m_CameraSnapSize, out image, false);
            if (image == null) return;
            Bitmap viewer = new Bitmap(m_ViewerSize.Width, m_ViewerSize.Height);
            using (image)
            using (Graphics g = Graphics.FromImage(viewer))
            {
                // The crop rectangle is stretched over the whole viewer, so zooming works by
                // shrinking the crop.
                g.DrawImage(image, new Rectangle(Point.Empty, m_ViewerSize), new Rectangle(m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height), GraphicsUnit.Pixel);
                PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;
                // No scale bar while the all-image view is on, or when the run has no
                // magnification info.
                if (m_bScalebar && !m_bAllImageLoad && info.m_MagnificationInfo != null)
                {
                    // 500, 250 or 125 µm by magnification; the stage counts 0.5 µm per unit.
                    int nScaleUnit = info.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4 ? 500 : info.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20 ? 125 : 250;
                    // E.g. 250 µm, an 800-pixel viewer and a view resolution 2000 wide: 250 / 0.5
                    // × 800 / 2000 = 200 pixels. The Math.Max keeps a zero width from dividing by
                    // zero.
                    int length = (int)(nScaleUnit / 0.5 * m_ViewerSize.Width / Math.Max(1, info.m_MagnificationInfo.ViewResolution.Width));
                    using (Pen pen = new Pen(Color.FromArgb(150, 255, 255, 102), 2.5f))
                    using (Font font = new Font("Segoe UI", 14))
                    {
                        Point pt = new Point(25, m_ViewerSize.Height - 35);
                        g.DrawLine(pen, pt, new Point(pt.X + length, pt.Y));
                        // The label divides by the zoom level, e.g. 250 at zoom 2 prints "125".
                        g.DrawString((nScaleUnit / m_SnapImageInfo.ZoomLevel).ToString("000") + " " + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER), font, pen.Brush, pt.X, pt.Y - 30);
                    }
                }
                if (m_bTimeStamp)
                {
                    // Elapsed time is (cycle − 1) × interval, e.g. cycle 3 with a 600 s interval
                    // gives 1200 s, shown with the cycle as "00003/" followed by the cycle count.
                    string text = string.Format("{0}/{1} | {2:00000}/{3:00000}", ClassFunctions.TimeToString((m_nImageSelectedIndex - 1) * info.m_Interval), ClassFunctions.TimeToString(info.m_TotalTime), m_nImageSelectedIndex, info.m_Cycle);
                    using (Font font = new Font("Segoe UI", 14))
                    {
                        SizeF size = g.MeasureString(text, font);
                        // Right-aligned 25 pixels from the edge, on a black box the size of the
                        // text so it stays readable over the image.
                        PointF pos = new PointF(m_ViewerSize.Width - size.Width - 25, m_ViewerSize.Height - 40);
                        g.FillRectangle(Brushes.Black, new RectangleF(pos, size));
                        g.DrawString(text, font, Brushes.White, pos);
                    }
                }
            }
            // bMainPreview is not used on this path; the image always goes to picView.
            CameraPreview(viewer, false);
        }

        private void CameraPreview(Bitmap viewer, bool bMainPreview)
        {
            ClassFunctions.ChangePictureBoxImage(picView, viewer, this);
        }

        /// <summary>
        /// FormMain hands over a live frame of the camera once a second while it records a real
        /// movie; it is shown whole.
        /// </summary>
        public void CameraPreviewForRealmovie(byte[] buffer, Size size, bool bMainPreview)
        {
            // Ignored while playback runs, so live frames do not overwrite the frames being
            // played.
            if (buffer == null || m_bShowTimelapseImagesThread) return;
            // Copied, so the caller can reuse its buffer after this returns.
            m_CameraSnap = (byte[])buffer.Clone();
            m_CameraSnapSize = size;
            // Resets the crop to the whole frame at zoom 1, because live frames can differ in size
            // from the run's images.
            m_SnapImageInfo.ZoomLevel = 1;
            m_SnapImageInfo.X = m_SnapImageInfo.Y = 0;
            m_SnapImageInfo.Width = size.Width;
            m_SnapImageInfo.Height = size.Height;
            CameraPreviewByBuffer(m_CameraSnap);
        }

        /// <summary>
        /// Redraws the plate map (well states and the selected well) and the well map (the
        /// positions of the selected well) from the run's points.
        /// </summary>
        public void ChangePlateStatus(List<PLATEPOINT> points, PLATEPOINT current, bool bPlate, bool bWell, bool bDrawPoint, bool bMainPreview = false)
        {
            // Callers on worker threads block here until the UI thread has redrawn the maps.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ChangePlateStatus(points, current, bPlate, bWell, bDrawPoint, bMainPreview)));
                return;
            }
            if (bPlate)
            {
                // If the background cannot be drawn, a blank bitmap of the same size is used, so
                // the well states are still drawn.
                Bitmap plate = ClassFunctions.DrawPlateBackgroundImage(m_VesselInfo, m_PreviewPlateSize) ?? new Bitmap(m_PreviewPlateSize.Width, m_PreviewPlateSize.Height);
                using (Graphics g = Graphics.FromImage(plate))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    PlateCompleteDraw(g, m_VesselInfo);
                }
                ClassFunctions.ChangePictureBoxImage(picPlate, plate, this);
            }
            // The well map is redrawn on its own, so bPlate and bWell choose which views change.
            if (bWell)
                WellViewDraw(m_VesselInfo, bDrawPoint, false, bMainPreview);
        }

        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag on the well map that started with a press on it.
            m_bPicWellDown = false;
        }

        /// <summary>Moves the movie slider and shows cycle nIndex (1-based) of the selected position.</summary>
        private void ImageListSelectIndex(int nIndex)
        {
            // Cycles outside the slider's range are ignored and leave the selection unchanged.
            if (nIndex < SliderMovie.MinValue || nIndex > SliderMovie.MaxValue) return;
            m_nImageSelectedIndex = nIndex;
            // Only the slider move is marshalled to the UI thread; the image is loaded on the
            // calling thread.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => SliderMovie.MoveToValue(nIndex)));
            else
                SliderMovie.MoveToValue(nIndex);
            // The all-image view redraws every position for that cycle; otherwise only the
            // selected one is drawn.
            if (m_bAllImageLoad)
                DrawAllImageLoad(new object[] { nIndex, true, true });
            else
                TimelapsePreview(new object[] { nIndex, false });
        }

        private void ShowMovieControl(bool bShow)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowMovieControl(bShow)));
                return;
            }
            // All movie controls are shown or hidden together.
            foreach (Control control in new Control[] { SliderMovie, btnRewind, btnSlowPlay, btnPlay, btnStop, btnFastPlay, btnForward })
                control.Visible = bShow;
        }

        /// <summary>Graph of the selected position: capture time (hours since the start) per cycle.</summary>
        private void GraphDrawThread(object param)
        {
            PLATEPOINT point = ((FormMain)Owner).m_PlateMovePoint.Find(p => p.WellIndex == m_nSelectWellIndex + 1 && p.MoveIndex == m_nSelectPointIndex + 1);
            // With no selected point the graph is drawn with axes only.
            DrawCaptureGraph(point == null ? new List<PLATEPOINT>() : new List<PLATEPOINT> { point });
        }

        /// <summary>The same graph for every position of the run.</summary>
        private void DrawAllGraphThread(object param)
        {
            DrawCaptureGraph(((FormMain)Owner).m_PlateMovePoint);
        }

        private void DrawCaptureGraph(List<PLATEPOINT> points)
        {
            FormMain main = (FormMain)Owner;
            // Kept at least 1 cycle and 1 hour so the scale never divides by zero, e.g. 7200 s
            // gives 2 hours.
            int nCycle = Math.Max(1, main.m_TimelapseInfo.m_Cycle);
            double dHours = Math.Max(1.0, main.m_TimelapseInfo.m_TotalTime / 3600.0);
            Bitmap viewer = new Bitmap(m_ViewerSize.Width, m_ViewerSize.Height);
            using (Graphics g = Graphics.FromImage(viewer))
            using (Pen axis = new Pen(Color.Gray))
            {
                g.Clear(Color.White);
                // Plot margins are 50 px on the left, 20 on top, 20 on the right and 50 at the
                // bottom.
                Rectangle area = new Rectangle(50, 20, m_ViewerSize.Width - 70, m_ViewerSize.Height - 70);
                g.DrawRectangle(axis, area);
                foreach (PLATEPOINT point in points)
                {
                    for (int i = 0; i < point.ImageCaputeCompleteTime.Count; i++)
                    {
                        double hours = point.ImageCaputeCompleteTime[i].Subtract(main.m_TimelapseStatusInfo.m_EnterTime).TotalHours;
                        // Capture i is placed at (i + 1) / cycles of the width, e.g. the first of
                        // 10 at one tenth.
                        float x = area.X + area.Width * (i + 1) / (float)nCycle;
                        // Height is the share of the total hours, clamped to 0–1, e.g. 1 h of 2 h
                        // lands in the middle. Captures after the total are drawn at the top.
                        float y = area.Bottom - (float)(area.Height * Math.Min(1.0, Math.Max(0.0, hours / dHours)));
                        g.FillEllipse(Brushes.SeaGreen, x - 3, y - 3, 6, 6);
                    }
                }
            }
            CameraPreview(viewer, false);
        }

        /// <summary>
        /// Lists the z-stack of the run: row 0 is the cycle's own image, row n the slice numbered
        /// range * 2 - (n - 1).
        /// </summary>
        private void ZStackImageLoadThread(object param)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ZStackImageLoadThread(param)));
                return;
            }
            PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;
            // The handler is detached so that clearing and refilling the list starts no previews.
            ZStackList.SelectedIndexChanged -= ZStackList_SelectedIndexChanged;
            ZStackList.Items.Clear();
            // A range of n gives 2n + 1 rows, e.g. range 2 gives Default, 00004, 00003, 00002 and
            // 00001. Without a z-stack the list stays empty.
            if (info.m_bZStack)
                for (int i = 0; i < info.m_nZStackRange * 2 + 1; i++)
                    ZStackList.Items.Add(i == 0 ? "Default" : (info.m_nZStackRange * 2 - (i - 1)).ToString("00000"));
            ZStackList.SelectedIndexChanged += ZStackList_SelectedIndexChanged;
            // The selection always goes back to the cycle's own image. Because the handler is
            // attached again first, this can start a preview.
            SelectZStackList(0);
        }

        private void SelectZStackList(int nIndex)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SelectZStackList(nIndex)));
                return;
            }
            m_nZStackSelectIndex = nIndex;
            // Setting SelectedIndex raises ZStackList_SelectedIndexChanged, which redraws. With an
            // empty list only the field changes.
            if (ZStackList.Items.Count > nIndex && ZStackList.SelectedIndex != nIndex)
                ZStackList.SelectedIndex = nIndex;
        }

        private void ZStackList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is −1 while the list is cleared or nothing is selected, and that case is
            // ignored.
            if (ZStackList.SelectedIndex < 0) return;
            m_nZStackSelectIndex = ZStackList.SelectedIndex;
            if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                PreviewByMode(true);
        }
    }
}
