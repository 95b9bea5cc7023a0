/*
 * Builds preview tiles and exports saved image data. It also handles mouse input on the zoomed
 * preview and on the export plate map. StitchImageSubRendering runs on a worker thread and paints
 * one scan tile into a shared 24-bit RGB destination buffer: it reads the tile for each channel,
 * merges or adjusts the channels, crops the tile to the visible rectangle, scales it and copies it
 * row by row. The export panel keeps its own list of plate points, whose bSelected flags are set
 * by clicking a well or dragging a gate rectangle. btnApply_MouseUp then checks the selection,
 * picks a target folder and queues SaveAsExportRealData (AVI copy) or SaveAsExportData (per-image
 * copy through ImageCopy) on the thread pool, reporting through m_Delegate's progress dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Xml.Linq;
using JuLIStage.Properties;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        #region ::: FUNCTIONS
        /// <summary>
        /// Worker entry for one tile (nX, nY) of a scan. It waits for bStitchImageSubRendering,
        /// loads that tile for every channel that is both saved and shown in preview, and turns it
        /// into one RGB buffer. It then copies the part that overlaps FullRect into DstImage and
        /// sets DisplaySubImage[dx] when something was drawn. It returns early whenever m_bViewDown
        /// or m_bStopImageRendering is set.
        /// </summary>
        private void StitchImageSubRendering(object objects)
        {
            // The caller must pack the twelve slots in exactly this order and with exactly these
            // boxed types, because unboxing an int as a double, or the reverse, throws
            // InvalidCastException.
            object[] inputs = (object[])objects;
            RectangleF FullRect = (RectangleF)inputs[0];
            byte[] DstImage = (byte[])inputs[1];
            string SrcPath = (string)inputs[2];
            int nX = (int)inputs[3];
            int nY = (int)inputs[4];
            double ZoomX = (double)inputs[5];
            double ZoomY = (double)inputs[6];
            double gabX = (double)inputs[7];
            double gabY = (double)inputs[8];
            bool[] DisplaySubImage = (bool[])inputs[9];
            int dx = (int)inputs[10];
            bool bScanDisplay = (bool)inputs[11];

            // Polls about once a millisecond until bStitchImageSubRendering turns true. If the
            // view is pressed or rendering is stopped while waiting, the method returns without
            // touching DstImage.
            while (true)
            {
                Thread.Sleep(1);
                if (bStitchImageSubRendering == false)
                {
                    if (m_bViewDown == false && m_bStopImageRendering == false)
                    {
                        continue;
                    }
                    else return;
                }
                else break;
            }

            Size subSize = new Size(m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height);
            // nNotNull counts the channels whose tile file was found and read. nIndex keeps the
            // last such channel, which is the only one when nNotNull is 1. buffers is indexed by
            // channel number 0..3.
            int nNotNull = 0;
            Global.CHANNEL nIndex = Global.CHANNEL.NONE;
            byte[][] buffers = new byte[4][];

            #region :::: [ 각 채널별 상세 이미지 위치 ] ::::
            // The abort flags are checked again for each channel, so a drag or stop during file
            // loading ends the loop with whatever was loaded so far.
            for (int i = 0; i <= 3; i++)
            {
                if (m_bViewDown || m_bStopImageRendering)
                {
                    break;
                }
                if (m_ProjecteInfo.m_bChannelSave[i] == false)
                    continue;
                if (m_PreviewMode[i] == false)
                    continue;

                // Source layout is SrcPath + channel directory + "\SCAN nnnnn\". The scan number
                // is the selected index plus one, so index 0 reads "SCAN 00001".
                string SrcChPath = SrcPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i) + "\\";
                string SrcSubPath = SrcChPath + "SCAN " + (m_nImageSelectedIndex + 1).ToString("00000") + "\\";
                if (Directory.Exists(SrcSubPath))
                {
                    // Tiles are numbered row by row from 1. For example, with m_nScanX = 3, tile
                    // nX = 1, nY = 2 gives 2 * 3 + 1 + 1 = 8, so the file is "00008" plus the
                    // format extension.
                    int findex = (nY * m_ProjecteInfo.m_nScanX + nX + 1);
                    string ImagePath = SrcSubPath + findex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                    if (File.Exists(ImagePath))
                    {
                        // The whole file is read into a MemoryStream first, so the Bitmap is built
                        // from bytes in memory rather than opened on the file path.
                        using (Bitmap myBitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(ImagePath))))
                        {

                            ClassFunctions.GetBitmapBuffer(myBitmap, out buffers[i]);
                        }
                        nNotNull++;
                        nIndex = (Global.CHANNEL)i;
                    }
                }
            }

            #endregion

            #region :::: [ 상세 이미지 개수가 0 보다 큰 경우 ] :::: 
            if (nNotNull > 0)
            {
                byte[] SubImage = null;

                // With exactly one channel, the adjustment is done on a copy of its buffer. With
                // two or more channels, ImageMerge combines them instead.
                if (nNotNull == 1 && nIndex != Global.CHANNEL.NONE)
                {
                    SubImage = buffers[(int)nIndex].Clone() as byte[];
                    // Brightness 100 and contrast 0 count as "no change". Brightness is passed as
                    // an offset from 100, so a setting of 120 becomes +20.
                    if (m_SnapImageBrightness[(int)nIndex] != 100 || m_SnapImageContrast[(int)nIndex] != 0)
                    {
                        // For channels other than BRIGHT, the buffer is passed through
                        // GetChannelSplit and SetChannelSplit with CHANNEL.BRIGHT before the
                        // adjustment, and back with its own channel after it.
                        // SetContrastAndBrightness therefore always works on the BRIGHT form.
                        if (nIndex != Global.CHANNEL.BRIGHT)
                        {
                            ClassFunctions.GetChannelSplit(ref SubImage, m_ProjecteInfo.m_ImageResolution, nIndex, false);
                            ClassFunctions.SetChannelSplit(ref SubImage, m_ProjecteInfo.m_ImageResolution, Global.CHANNEL.BRIGHT);
                        }
                        ClassFunctions.SetContrastAndBrightness(ref SubImage, m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height, (m_SnapImageBrightness[(int)nIndex] - 100), ((int)m_SnapImageContrast[(int)nIndex]));
                        if (nIndex != Global.CHANNEL.BRIGHT)
                        {
                            ClassFunctions.GetChannelSplit(ref SubImage, m_ProjecteInfo.m_ImageResolution, nIndex, false);
                            ClassFunctions.SetChannelSplit(ref SubImage, m_ProjecteInfo.m_ImageResolution, nIndex);
                        }
                    }
                    else
                    {
                        // With neutral settings, only SetChannelImage is applied for the channel,
                        // including BRIGHT.
                        ClassFunctions.SetChannelImage(ref SubImage, m_ProjecteInfo.m_ImageResolution, nIndex, false);
                    }
                }
                else
                {
                    SubImage = ClassFunctions.ImageMerge(m_ProjecteInfo.m_ImageResolution, 1, buffers, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);
                }

                // This is the tile's place in the full stitched pixel space, one resolution step
                // per tile index. With a width of 1000, nX = 2 starts at x = 2000.
                RectangleF SubRect = new RectangleF((nX * m_ProjecteInfo.m_ImageResolution.Width), (nY * m_ProjecteInfo.m_ImageResolution.Height), m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height);

                // Despite its name, Union holds the intersection of the tile with the visible
                // FullRect. It is Empty when they do not overlap, and then the tile is skipped.
                RectangleF Union = RectangleF.Intersect(SubRect, FullRect);
                if (SubImage != null)
                {
                    if (Union != RectangleF.Empty)
                    {
                        // Converts the overlap to destination-buffer coordinates by dividing by
                        // the zoom and subtracting the gab offset. For example, Union.X = 1500,
                        // ZoomX = 2 and gabX = 100 give x = 650. The +1 on width and height covers
                        // the part lost when truncating to int.
                        Rectangle rect = new Rectangle((int)((Union.X / ZoomX) - gabX), (int)((Union.Y / ZoomY) - gabY), (int)((Union.Width / ZoomX) + 1), (int)((Union.Height / ZoomY) + 1));

                        // Moves the overlap into the tile's own coordinates for cropping. For
                        // example, Union.X = 2100 with SubRect.X = 2000 gives 100.
                        Union.X = Union.X - SubRect.X;
                        Union.Y = Union.Y - SubRect.Y;
                        int Source_SubWidth = (int)Union.Width;
                        int Source_SubHeight = (int)Union.Height;

                        try
                        {
                            // The stride passed is Width * 3, so the buffer is handled as 24-bit
                            // RGB. The crop size goes in by ref, so the size handed to the resize
                            // is whatever GetSubBitmap leaves in Source_SubWidth and
                            // Source_SubHeight.
                            ClassFunctions.GetSubBitmap(SubImage, (int)Union.X, (int)Union.Y, (m_ProjecteInfo.m_ImageResolution.Width * 3), ref Source_SubWidth, ref Source_SubHeight, out SubImage);    //원본 이미지에서 영역만 추출
                            ClassFunctions.GetResizeImage(SubImage, new Size(Source_SubWidth, Source_SubHeight), out SubImage, rect.Size, false);     //잘라냈을때 미리보기에 나오는 AOI의 길이랑 같게 만들어 준다
                        }
                        catch { }


                        int Source = 0;
                        int Target = 0;
                        int lngBytes = 0;
                        // Copies one scaled row at a time into DstImage. The destination row
                        // stride is one tile resolution width times 3 bytes, and the abort flags
                        // are checked on every row.
                        for (int i = 0; i < rect.Size.Height; i++)
                        {
                            if (m_bViewDown || m_bStopImageRendering)
                            {
                                break;
                            }
                            try
                            {
                                Source = i * rect.Size.Width * 3;
                                Target = ((rect.Y + i) * m_ProjecteInfo.m_ImageResolution.Width * 3) + (rect.X * 3);					            //Target는 원본 이미지의 y축 * x축 * 각바이트 만큼 + 해당 Rect의 X * 3 값이 더해진다
                                lngBytes = rect.Size.Width * 3;
                                // Clips the row at the right edge. For example, rect.X = 900,
                                // width 200 and resolution width 1000 copy only (1000 - 900) * 3 =
                                // 300 bytes.
                                if (rect.X + rect.Size.Width > m_ProjecteInfo.m_ImageResolution.Width)
                                {
                                    lngBytes = (m_ProjecteInfo.m_ImageResolution.Width - rect.X) * 3;
                                }
                                // Clips again so the copy never runs past the end of DstImage.
                                // Rows that start at or beyond the end copy nothing.
                                if (DstImage.Length < Target + lngBytes)
                                    lngBytes = DstImage.Length - Target;
                                if (lngBytes > 0)
                                    Array.Copy(SubImage, Source, DstImage, Target, lngBytes);                                               //복사한다
                            }
                            catch { }                                                                                                                        //길이가 같지않아서 에러날 경우에 대한 예외처리
                        }

                        SubImage = null;

                        // Marks slot dx so the caller can tell that this tile drew at least one
                        // row range.
                        DisplaySubImage[dx] = true;           //상세이미지가 한개 이상 
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Records where a press on the preview starts. A zoom level of exactly 1.0 counts as
        /// unzoomed, and then raw control coordinates are stored. When zoomed, a press inside the
        /// navigator rectangle starts a navigator drag. A press elsewhere stores either image
        /// coordinates (left button) or raw coordinates (middle button).
        /// </summary>
        private void picViewMouseDown(PREVIEWINFO PreviewInfo, Size ControlSize, Point mouseDown)
        {
            bool bZoom = (PreviewInfo.ZoomLevel != 1.0f);
            if (m_NaviArea.Contains(mouseDown) && bZoom)
            {
                m_bNaviDown = true;
                double convertx;
                double converty;
                // This is the offset of the pointer from the navigator's left edge, scaled to
                // control pixels and negative when the pointer is right of the edge. For example,
                // NaviArea.X = 10, mouse X = 30, NaviArea.Width = 100 and control width 500 give
                // (10 - 30) / 0.2 = -100.
                convertx = ((double)m_NaviArea.X - (double)mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
                converty = ((double)m_NaviArea.Y - (double)mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);
                m_MouseOldPoint = new Point((int)convertx, (int)converty);
            }
            else if (bZoom)
            {
                if (m_MouseType == MouseButtons.Left)
                {
                    // Maps viewer pixels to preview-image pixels. With a viewer width of 800 and a
                    // preview width of 1600, mouse X = 100 becomes 200.
                    double targetX = (double)mouseDown.X / ((double)m_ViewerSize.Width / (double)PreviewInfo.Width);
                    double targetY = (double)mouseDown.Y / ((double)m_ViewerSize.Height / (double)PreviewInfo.Height);
                    m_MouseOldPoint = new Point((int)targetX, (int)targetY);
                    m_MouseNewPoint = new Point((int)targetX, (int)targetY);
                }
                else if (m_MouseType == MouseButtons.Middle)
                {
                    m_MouseOldPoint = new Point(mouseDown.X, mouseDown.Y);
                    m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
                }
            }
            else
            {
                m_MouseOldPoint = new Point(mouseDown.X, mouseDown.Y);
                m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
            }
        }

        /// <summary>
        /// Turns pointer movement on the preview into panning. Moves are ignored unless the view is
        /// pressed and no preview copy or preview image is pending, so each redraw request set here
        /// must be consumed before the next move counts.
        /// </summary>
        private void picViewMouseMove(PREVIEWINFO PreviewInfo, Size ControlSize, Point mouseDown)
        {
            bool bZoom = (PreviewInfo.ZoomLevel != 1.0f);
            if (m_bViewDown && m_bPreviewCopy == false && m_bPreviewImage == false)
            {
                // A navigator drag only pans while the pointer stays inside the navigator. Once
                // m_bNaviDown is set, moving outside the navigator does nothing.
                if (m_bNaviDown && m_NaviArea.Contains(mouseDown) && bZoom)
                {
                    double convertx = ((double)m_NaviArea.X - (double)mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
                    double converty = ((double)m_NaviArea.Y - (double)mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);
                    ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, convertx, converty);
                    // A preview copy is requested only when the timelapse thread is not running or
                    // is paused.
                    if (m_bShowTimelapseImagesThread == false || m_bShowTimelapseImagesThreadPause == true)
                    {
                        m_bPreviewCopy = true;
                    }
                }
                else if (m_bNaviDown == false)
                {
                    // Uses the same viewer-to-preview scaling as the press handler, so
                    // MoveMainPicToGab compares points in the same image coordinates for a
                    // left-button drag.
                    double converts = (double)mouseDown.X / ((double)m_ViewerSize.Width / (double)PreviewInfo.Width);
                    double convertl = (double)mouseDown.Y / ((double)m_ViewerSize.Height / (double)PreviewInfo.Height);
                    if (bZoom)
                    {
                        if (m_MouseType == MouseButtons.Left)
                        {
                            ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, converts, convertl);
                        }
                        else if (m_MouseType == MouseButtons.Middle)
                        {
                            // A middle-button drag only stores the raw pointer position as the new
                            // point.
                            m_MouseNewPoint = mouseDown;
                        }

                        if (m_bShowTimelapseImagesThread == false || m_bShowTimelapseImagesThreadPause == true)
                        {
                            m_bPreviewCopy = true;
                        }
                    }
                    else
                    {
                        if (m_bShowTimelapseImagesThread == false || m_bShowTimelapseImagesThreadPause == true)
                        {
                            m_bPreviewCopy = true;
                        }
                        m_MouseNewPoint = mouseDown;
                    }
                }
            }
        }

        /// <summary>
        /// Opens or closes the export panel. On opening, it stops playback, enables only the
        /// channel buttons whose channel was saved and locks those, and builds a separate list from
        /// each point's Clone() with bSelected cleared. It then draws the plate and points into the
        /// panel picture. The button's lock state follows the panel's visibility.
        /// </summary>
        private void btnDataExport_MouseUp(object sender, MouseEventArgs e)
        {
            if (panDataExport.Visible == false)
            {
                btnStop_MouseUp(null, null);
                for (int i = 0; i < 4; i++)
                {
                    m_btnExport[i].SetImageEnable(m_ProjecteInfo.m_bChannelSave[i]);
                    if (m_ProjecteInfo.m_bChannelSave[i])
                    {
                        m_btnExport[i].SetImageLock(m_ProjecteInfo.m_bChannelSave[i]);
                    }
                }
                // Selection made in the panel is kept on m_ExportPointInfo, which the export
                // workers read, separate from m_PointInfo.
                m_ExportPointInfo = m_PointInfo.Select(i => i.Clone() as PLATEPOINT).ToList();
                foreach (PLATEPOINT Point in m_ExportPointInfo)
                {
                    Point.bSelected = false;
                }

                Bitmap temp = new Bitmap(m_ExportPlateSize.Width, m_ExportPlateSize.Height);
                using (Graphics gc = Graphics.FromImage(temp))
                {
                    gc.Clear(Color.Transparent);
                    gc.SmoothingMode = SmoothingMode.AntiAlias;
                    ClassFunctions.PlateDraw(gc, m_ExportVesselInfo, false, Global.VIEWMODE.PREVIEW, -1);
                    PlateUserPointDraw(gc, m_ExportVesselInfo, m_ExportPointInfo);
                }
                ClassFunctions.ChangePictureBoxImage(picExportPlate, temp, this, false);
            }

            panDataExport.Visible = !panDataExport.Visible;
            if (panDataExport.Visible == true)
            {
                panDataExport.BringToFront();
            }
            btnDataExport.SetImageLock(panDataExport.Visible);
        }

        /// <summary>
        /// Keeps a copy of the current plate picture in PlateImage so each mouse move can redraw
        /// the gate on a clean background. The previous copy is disposed first. Press and current
        /// points start equal, and the move flag starts false.
        /// </summary>
        private void picExportPlate_MouseDown(object sender, MouseEventArgs e)
        {
            if (PlateImage != null)
            {
                PlateImage.Dispose();
            }
            PlateImage = null;
            PlateImage = picExportPlate.Image.Clone() as Bitmap;

            m_bPlateDown = true;
            m_bPlateMove = false;
            m_OldPlateDown = e.Location;
            m_NewPlateDown = e.Location;
        }

        /// <summary>
        /// While the button is held, it redraws the saved picture with a translucent gray gate
        /// (alpha 150) between the press point and the pointer.
        /// </summary>
        private void picExportPlate_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bPlateDown == true)
            {
                m_NewPlateDown = e.Location;
                Bitmap temp = new Bitmap(m_ExportPlateSize.Width, m_ExportPlateSize.Height);
                using (Graphics gc = Graphics.FromImage(temp))
                {
                    gc.SmoothingMode = SmoothingMode.AntiAlias;
                    gc.Clear(Color.Transparent);
                    gc.DrawImage(PlateImage, new Point(0, 0));

                    using (SolidBrush gate = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GRAY1)))
                    {
                        // Min and Abs give a positive size for any drag direction. For example,
                        // press (50, 40) and pointer (20, 60) give the rectangle (20, 40, 30, 20).
                        gc.FillRectangle(gate, new Rectangle(Math.Min(m_OldPlateDown.X, m_NewPlateDown.X), Math.Min(m_OldPlateDown.Y, m_NewPlateDown.Y), Math.Abs(m_NewPlateDown.X - m_OldPlateDown.X), Math.Abs(m_NewPlateDown.Y - m_OldPlateDown.Y)));
                    }
                }
                ClassFunctions.ChangePictureBoxImage(picExportPlate, temp, this, false);

                // A drag that ends exactly on the press point counts as no move, so it is handled
                // as a click on release.
                m_bPlateMove = !m_OldPlateDown.Equals(m_NewPlateDown);
            }
        }

        /// <summary>
        /// Finishes a plate interaction. After a drag, every point inside the gate is selected with
        /// the left button or deselected with any other button. After a click, every point of the
        /// clicked well has its selection toggled. The plate is redrawn in both cases, and the
        /// press state is cleared at the end.
        /// </summary>
        private void picExportPlate_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bPlateDown == true && m_bPlateMove == true)
            {
                RectangleF GateRect = new RectangleF(Math.Min(m_OldPlateDown.X, m_NewPlateDown.X), Math.Min(m_OldPlateDown.Y, m_NewPlateDown.Y), Math.Abs(m_NewPlateDown.X - m_OldPlateDown.X), Math.Abs(m_NewPlateDown.Y - m_OldPlateDown.Y));
                foreach (PLATEPOINT point in m_ExportPointInfo)
                {
                    // Places each point in plate-drawing pixels: the DrawPlateArea origin plus the
                    // point's absolute distance from LoadPoint times the draw scale. The same
                    // mapping must hold wherever the points are drawn, or the gate will not match
                    // what is shown.
                    double offsetX = m_ExportVesselInfo.DrawPlateArea.X + (Math.Abs(point.X - m_ExportVesselInfo.LoadPoint.X) * m_ExportVesselInfo.DrawPlateScaleX);
                    double offsetY = m_ExportVesselInfo.DrawPlateArea.Y + (Math.Abs(point.Y - m_ExportVesselInfo.LoadPoint.Y) * m_ExportVesselInfo.DrawPlateScaleY);
                    if (GateRect.Contains((float)offsetX, (float)offsetY))
                    {
                        point.bSelected = (e.Button == MouseButtons.Left);
                    }
                }
                Bitmap temp = new Bitmap(m_ExportPlateSize.Width, m_ExportPlateSize.Height);
                using (Graphics gc = Graphics.FromImage(temp))
                {
                    gc.Clear(Color.Transparent);
                    gc.SmoothingMode = SmoothingMode.AntiAlias;
                    ClassFunctions.PlateDraw(gc, m_ExportVesselInfo, false, Global.VIEWMODE.PREVIEW, -1);
                    PlateUserPointDraw(gc, m_ExportVesselInfo, m_ExportPointInfo);
                }
                ClassFunctions.ChangePictureBoxImage(picExportPlate, temp, this, false);
            }
            else
            {
                // Column is 1-based from the click X. For example, DrawPlateArea.X = 10,
                // DrawHorizonDistance = 30 and click X = 75 give (65 / 30) = 2, plus 1, so column
                // 3.
                int Column = (int)((float)(e.Location.X - m_ExportVesselInfo.DrawPlateArea.X) / m_ExportVesselInfo.DrawHorizonDistance) + 1;
                // Despite its name, Row holds a 1-based well index: the 0-based row (the +1 - 1
                // cancel out) times nX plus Column. Row 1, column 3 on a plate with nX = 12 gives
                // well 15.
                int Row = ((int)((float)(e.Location.Y - m_ExportVesselInfo.DrawPlateArea.Y) / m_ExportVesselInfo.DrawVerticalDistance) + 1 - 1) * m_ExportVesselInfo.nX + Column;
                foreach (PLATEPOINT point in m_ExportPointInfo)
                {
                    // One well can hold several points. All points whose WellIndex matches are
                    // toggled together.
                    if (point.WellIndex == Row)
                    {
                        point.bSelected = !point.bSelected;
                    }
                }

                Bitmap temp = new Bitmap(m_ExportPlateSize.Width, m_ExportPlateSize.Height);
                using (Graphics gc = Graphics.FromImage(temp))
                {
                    gc.Clear(Color.Transparent);
                    gc.SmoothingMode = SmoothingMode.AntiAlias;
                    ClassFunctions.PlateDraw(gc, m_ExportVesselInfo, false, Global.VIEWMODE.PREVIEW, -1);
                    PlateUserPointDraw(gc, m_ExportVesselInfo, m_ExportPointInfo);
                }
                ClassFunctions.ChangePictureBoxImage(picExportPlate, temp, this, false);
            }
            m_bPlateDown = false;
            m_bPlateMove = false;
        }

        /// <summary>
        /// Starts an export. It requires at least one selected point, then (only while
        /// btnDataExport is locked) counts the selected points and the channels whose button is
        /// both enabled and locked. It hides the panel, asks for a folder and queues the matching
        /// worker. The progress dialog is sized as cycles times channels, with the selected point
        /// count.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            bool bWell = false;
            foreach (PLATEPOINT point in m_ExportPointInfo)
            {
                if (point.bSelected == true)
                {
                    bWell = true;
                    break;
                }
            }
            if (bWell == false)
            {
                m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_DATA_EXPORT_SELECTWELL), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                return;
            }

            if (btnDataExport.m_bLock == true)
            {
                int nSelectCount = 0;
                foreach (PLATEPOINT point in m_ExportPointInfo)
                {
                    if (point.bSelected == true)
                    {
                        nSelectCount++;
                    }
                }
                if (nSelectCount == 0)
                {
                    m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_DATA_EXPORT_SELECTWELL), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                    return;
                }

                bool[] bChannel = new bool[4];
                int nChannelCount = 0;
                for (int i = 0; i < 4; i++)
                {
                    // A channel is exported only when its button is enabled (the channel was
                    // saved) and locked (the user picked it).
                    bChannel[i] = m_btnExport[i].Enabled && m_btnExport[i].m_bLock;
                    if (bChannel[i])
                    {
                        nChannelCount++;
                    }
                }

                if (nChannelCount == 0)
                {
                    m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_DATA_EXPORT_SELECTCHANNEL), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                    return;
                }

                btnDataExport.SetImageLock(false);
                panDataExport.Visible = false;
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string srcPath = dialog.SelectedPath;
                        // When the desktop itself is chosen, the first numbered copy folder that
                        // does not yet exist (1 to 9999) is created and used. If all 9999 exist,
                        // the desktop path is used as is.
                        if (Environment.GetFolderPath(Environment.SpecialFolder.Desktop).Equals(srcPath))
                        {
                            for (int i = 1; i < 10000; i++)
                            {
                                string srcPathTemp = srcPath + string.Format("\\MuviCyte Copy_{0}", i);

                                if (Directory.Exists(srcPathTemp) == false)
                                {
                                    srcPath = srcPathTemp;
                                    Directory.CreateDirectory(srcPath);
                                    Thread.Sleep(1);
                                    break;
                                }
                            }
                        }

                        // The payload { bChannel, srcPath } must match the order both workers
                        // unpack.
                        if (m_ProjecteInfo.m_bRealAVIRecord)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SaveAsExportRealData), new object[] { bChannel, srcPath });
                        }
                        else
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SaveAsExportData), new object[] { bChannel, srcPath });
                        }
                        m_Delegate.ShowProgressMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_DATA_EXPORT_PROGRESS), true, true, false, true, false, m_ProjecteInfo.m_Cycle * nChannelCount, nSelectCount);
                    }
                }
            }
        }
        /// <summary>
        /// Pool-thread worker that copies the per-cycle AVI files of each selected point and
        /// channel into the target folder. It keeps the layout Well\POINT nnnnn\channel
        /// directory\nnnnn.AVI and overwrites existing files. A cancel in the progress dialog
        /// breaks out of the channel, cycle and point loops in turn.
        /// </summary>
        private void SaveAsExportRealData(object objects)
        {
            object[] inputs = (object[])objects;
            bool[] bSelectedChannel = (bool[])inputs[0];
            string srcPath = (string)inputs[1];

            // With no folder row selected, the method returns before any copying.
            if (FolderList.SelectedRows.Count == 0)
            {
                return;
            }
            DirectoryInfo directory = new DirectoryInfo(srcPath);
            if (directory.Exists == false)
            {
                directory.Create();
                Thread.Sleep(250);
            }

            int nWellIndex = 0;
            int nSelect = 0;
            for (int i = 0; i < 4; i++)
            {
                if (bSelectedChannel[i])
                {
                    nSelect++;
                }
            }

            // The source root is the "Path" cell of the first selected folder row. Points are
            // addressed under it by WellString and MoveIndex padded to five digits.
            string path = FolderList.SelectedRows[0].Cells["Path"].Value.ToString();
            foreach (PLATEPOINT point in m_ExportPointInfo)
            {
                if (point.bSelected == true)
                {
                    DirectoryInfo dir = new DirectoryInfo(directory.FullName + "\\" + point.WellString);
                    if (dir.Exists == false)
                    {
                        dir.Create();
                        Thread.Sleep(100);
                    }
                    string pointpath = path;
                    pointpath += "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");
                    string dstPath = directory.FullName;
                    dstPath += "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");

                    nWellIndex++;
                    int z = 0;
                    // AVI names use the 0-based cycle number, so cycle 0 is "00000.AVI". Scan
                    // folders in SaveAsExportData are 1-based instead.
                    for (int no = 0; no < (int)m_ProjecteInfo.m_Cycle; no++)
                    {
                        bool[] bFiles = new bool[4];
                        for (int i = 0; i < 4; i++)
                        {
                            if (bSelectedChannel[i])
                            {
                                string srcFilePath = pointpath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                                string dstFilePath = dstPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                                if (Directory.Exists(srcFilePath))
                                {
                                    ClassFunctions.CreateDirectory(dstFilePath, false);
                                    if (File.Exists(srcFilePath + "\\" + no.ToString("00000") + ".AVI"))
                                    {
                                        File.Copy(srcFilePath + "\\" + no.ToString("00000") + ".AVI", dstFilePath + "\\" + no.ToString("00000") + ".AVI", true);
                                    }
                                    z++;
                                    // The step is computed from the channel index i, not from a
                                    // count of chosen channels. For example, cycle 2 with four
                                    // chosen channels and i = 1 gives step 2 * 4 + 2 = 10.
                                    m_Delegate.ChangeProgressMessageStep(nWellIndex, (no * nSelect) + i + 1, m_ProjecteInfo.m_Cycle * nSelect);
                                    if (m_Delegate.ProgessMessageCancel())
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (m_Delegate.ProgessMessageCancel())
                        {
                            break;
                        }
                    }
                    if (m_Delegate.ProgessMessageCancel())
                    {
                        break;
                    }
                }
            }
            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }
        /// <summary>
        /// Pool-thread worker that exports each selected point's images cycle by cycle, re-encoding
        /// each image through ImageCopy with the current brightness and contrast. In scan mode it
        /// copies every tile of the cycle's SCAN folder, plus STITCH when every tile succeeded.
        /// Otherwise it copies one image per channel and, when more than one channel folder exists
        /// and all of them loaded, also writes a merged image to the ALL channel directory.
        /// </summary>
        private void SaveAsExportData(object objects)
        {
            object[] inputs = (object[])objects;
            bool[] bSelectedChannel = (bool[])inputs[0];
            string srcPath = (string)inputs[1];

            if (FolderList.SelectedRows.Count == 0)
            {
                return;
            }
            DirectoryInfo directory = new DirectoryInfo(srcPath);
            if (directory.Exists == false)
            {
                directory.Create();
                Thread.Sleep(250);
            }

            string path = FolderList.SelectedRows[0].Cells["Path"].Value.ToString();

            int nWellIndex = 0;
            int nSelect = 0;
            for (int i = 0; i < 4; i++)
            {
                if (bSelectedChannel[i])
                {
                    nSelect++;
                }
            }
            foreach (PLATEPOINT point in m_ExportPointInfo)
            {
                if (point.bSelected == true)
                {
                    DirectoryInfo dir = new DirectoryInfo(directory.FullName + "\\" + point.WellString);
                    if (dir.Exists == false)
                    {
                        dir.Create();
                        Thread.Sleep(100);
                    }
                    string pointpath = path;
                    pointpath += "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");
                    string dstPath = directory.FullName;
                    dstPath += "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");

                    nWellIndex++;
                    // Resets the progress step to 0 for each new point.
                    m_Delegate.ChangeProgressMessageStep(nWellIndex, 0, m_ProjecteInfo.m_Cycle * nSelect);

                    long CopyCount = 0;
                    for (int no = 0; no < (int)m_ProjecteInfo.m_Cycle; no++)
                    {
                        bool[] bFiles = new bool[4];
                        byte[][] ReadyTiffImage = new byte[4][];

                        int z = 0;
                        bool createImage = true;

                        // nstepno counts only chosen channels, so progress moves evenly. For
                        // example, with two channels, cycle 3 and the second channel, the step is
                        // 3 * 2 + 2 = 8 of Cycle * 2.
                        int nstepno = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            if(bSelectedChannel[i])
                            {                                
                                nstepno++;
                                m_Delegate.ChangeProgressMessageStep(nWellIndex, (no * nSelect) + nstepno, m_ProjecteInfo.m_Cycle * nSelect);
                                string srcFilePath = pointpath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                                string dstFilePath = dstPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                                if (Directory.Exists(srcFilePath))
                                {
                                    ClassFunctions.CreateDirectory(dstFilePath, false);
                                    // Either the scan flag or the SCAN project mode selects the
                                    // tiled layout.
                                    if (m_ProjecteInfo.m_bScan || m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.SCAN)
                                    {
                                        int NoFolder = m_ProjecteInfo.m_Cycle;
                                        int SubImageCount = m_ProjecteInfo.m_nScanX * m_ProjecteInfo.m_nScanY;
                                        // Scan folders are numbered from 1, so cycle 0 maps to
                                        // "SCAN 00001". Tiles inside are named 00001 up to nScanX
                                        // * nScanY.
                                        srcFilePath += "\\SCAN " + (no + 1).ToString("00000") + "\\";
                                        dstFilePath += "\\SCAN " + (no + 1).ToString("00000") + "\\";
                                        if (Directory.Exists(srcFilePath))
                                        {
                                            ClassFunctions.CreateDirectory(dstFilePath, false);
                                            bool bAllExportDone = true;
                                            for(int f = 0; f < SubImageCount; f++)
                                            {                                            
                                                if (ImageCopy(srcFilePath + (((f + 1)).ToString("00000")), dstFilePath + ((f + 1).ToString("00000")), m_ProjecteInfo.m_ImageResolution, m_ProjecteInfo.m_ImageFormat, m_SnapImageBrightness, m_SnapImageContrast, (Global.CHANNEL)i) != null)
                                                {
                                                    CopyCount++;
                                                    // A cancel here only leaves the tile loop. The outer
                                                    // cancel checks end the cycle and point loops.
                                                    if (m_Delegate.ProgessMessageCancel())
                                                        break;
                                                }else
                                                {
                                                    bAllExportDone = false;
                                                }
                                            }

                                            // STITCH is copied only when every tile returned a
                                            // buffer. A missing STITCH then clears createImage,
                                            // which affects only the merge step of non-scan mode.
                                            if(bAllExportDone)
                                            {
                                                if (ImageCopy(srcFilePath + "STITCH", dstFilePath + "STITCH", m_ProjecteInfo.m_ImageResolution, m_ProjecteInfo.m_ImageFormat, m_SnapImageBrightness, m_SnapImageContrast, (Global.CHANNEL)i) == null)
                                                {
                                                    createImage = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ReadyTiffImage[i] = null;
                                        // The returned buffer is the adjusted image, kept per
                                        // channel for the merge below. bFiles marks which slots
                                        // hold data.
                                        ReadyTiffImage[i] = ImageCopy(srcFilePath + "\\" + no.ToString("00000"), dstFilePath + "\\" + no.ToString("00000"), m_ProjecteInfo.m_ImageResolution, m_ProjecteInfo.m_ImageFormat, m_SnapImageBrightness, m_SnapImageContrast, (Global.CHANNEL)i);
                                        if (ReadyTiffImage[i] != null)
                                        {
                                            bFiles[i] = (ReadyTiffImage[i] != null);
                                            CopyCount++;
                                            if (m_Delegate.ProgessMessageCancel())
                                                break;
                                        }
                                        else
                                            createImage = false;
                                    }
                                    z++;
                                }
                            }
                        }
                        if (m_ProjecteInfo.m_bScan == false && m_ProjecteInfo.m_ProjectMode != Global.PROJECTMODE.SCAN)
                        {
                            // z counts channels whose source folder existed. The merge runs only
                            // for two or more such channels, and only when none of their images
                            // failed to load.
                            if (createImage && z > 1)
                            {
                                string dstFilePath = dstPath + ClassFunctions.GetChannelDirectory(Global.CHANNEL.ALL);
                                ClassFunctions.CreateDirectory(dstFilePath, false);
                                byte[] tiffImage;
                                // ImageMerge receives the per-channel settings and the bFiles
                                // mask, and its result is saved as 24-bit RGB under the cycle
                                // number.
                                tiffImage = ClassFunctions.ImageMerge(m_ProjecteInfo.m_ImageResolution, 1, ReadyTiffImage, m_SnapImageBrightness, m_SnapImageContrast, bFiles);
                                string filePath = dstFilePath + "\\" + no.ToString("00000");
                                System.Drawing.Bitmap BitmapImage = null;
                                if (tiffImage != null)
                                {
                                    //++ 251038 ::: 바이트를 비트맵 변환 ::: 비트맵 변환은 굉장히 느리므로 MagMode 에서 최대한 비트맵 변환을 피해야...
                                    ClassFunctions.BytesToBitmapFor24bppRgb(tiffImage, m_ProjecteInfo.m_ImageResolution, out BitmapImage);
                                    if (BitmapImage != null)
                                    {
                                        //++ 251039 ::: 비트맵을 다른 경로에 저장
                                        ClassFunctions.VaryQualityLevel(BitmapImage, m_ProjecteInfo.m_ImageFormat, filePath);
                                        BitmapImage.Dispose();
                                        BitmapImage = null;
                                    }
                                }
                                tiffImage = null;
                            }
                        }
                        ReadyTiffImage = null;
                        if (m_Delegate.ProgessMessageCancel())
                        {
                            break;
                        }
                    }
                    if (m_Delegate.ProgessMessageCancel())
                    {
                        break;
                    }
                }
            }
            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }

        /// <summary>
        /// Loads srcPath plus the format extension, applies the channel's brightness and contrast,
        /// and saves the result to dstPath through VaryQualityLevel. It returns the adjusted
        /// buffer, or null when the file is missing or could not be read. Callers treat null as
        /// failure and reuse the buffer for merging.
        /// </summary>
        private byte[] ImageCopy(string srcPath, string dstPath, Size resolution, Global.IMAGEFORMAT format, byte[] brightness, double[] contrast, Global.CHANNEL nChannel)
        {
            string ImagePath = srcPath + Global.IMAGEFORMATSTRING.GetImageFormatString(format);
            if (File.Exists(ImagePath) == false)
            {
                return null;
            }

            byte[] buffer = null;
            ClassFunctions.GetBitmapBuffer(ImagePath, out buffer);
            if (buffer == null)
            {
                return null;
            }

            // Same order as the preview path: non-BRIGHT channels go to the BRIGHT form before the
            // adjustment. Afterwards they are rebuilt with SetChannelImage rather than
            // SetChannelSplit.
            if (nChannel != Global.CHANNEL.BRIGHT)
            {
                ClassFunctions.GetChannelSplit(ref buffer, resolution, nChannel, false);
                ClassFunctions.SetChannelSplit(ref buffer, resolution, Global.CHANNEL.BRIGHT);
            }
            // Brightness is stored as a byte per channel and passed as an offset from 100, so the
            // offset runs from -100 to +155. Contrast is truncated to int.
            ClassFunctions.SetContrastAndBrightness(ref buffer, resolution.Width, resolution.Height, (brightness[(int)nChannel] - 100), ((int)contrast[(int)nChannel]));
            if (nChannel != Global.CHANNEL.BRIGHT)
            {
                ClassFunctions.SetChannelImage(ref buffer, resolution, nChannel, false);
            }

            System.Drawing.Bitmap BitmapImage = null;
            ClassFunctions.BytesToBitmapFor24bppRgb(buffer, resolution, out BitmapImage);
            if (BitmapImage != null)
            {
                ClassFunctions.VaryQualityLevel(BitmapImage, format, dstPath);
                BitmapImage.Dispose();
                BitmapImage = null;
            }
            return buffer;
        }

        /// <summary>
        /// Flips the export lock of the BRIGHT button. btnApply_MouseUp reads the lock state of the
        /// m_btnExport entries as the channel choice.
        /// </summary>
        private void btnBrightExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnBrightExport.SetImageLock(!btnBrightExport.m_bLock);
        }

        private void btnGFPExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnGFPExport.SetImageLock(!btnGFPExport.m_bLock);
        }

        private void btnRFPExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnRFPExport.SetImageLock(!btnRFPExport.m_bLock);
        }

        private void btnDAPIExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnDAPIExport.SetImageLock(!btnDAPIExport.m_bLock);
        }

        /// <summary>
        /// Clears m_bPreviewShowThread when the form closes.
        /// </summary>
        private void FormData_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bPreviewShowThread = false;
        }

       

        /// <summary>
        /// Starts playback on the UI thread, marshalling through Invoke when called from another
        /// thread and passing back the inner result. When m_bVideo is false, a loaded video that is
        /// not playing is rewound to 0, played, given pause-button images and its duration timer
        /// started. With no video loaded, ReadImage(true, true) is called instead. It returns false
        /// only when m_bVideo is set. A video that is already playing is left alone and true is
        /// returned.
        /// </summary>
        public bool PlayVideo()
        {
            if (InvokeRequired)
            {
                bool res = false;
                Invoke(new MethodInvoker(() =>
                {
                    res = this.PlayVideo();
                }));
                return res;
            }
            if (m_bVideo == false)
            {
                if (m_Video != null && m_Video.Playing == false)
                {
                    m_AviPosition = 0;
                    m_Video.CurrentPosition = m_AviPosition;
                    m_Video.Play();
                    btnPlay.InitImageButton(new Bitmap[] { Resources.data_player_일시정지_누르기전, Resources.data_player_일시정지_누른후, Resources.data_player_일시정지_누른후 });
                    VideoDurationTimer.Enabled = true;
                }
                else if (m_Video == null)
                {
                    ReadImage(true, true);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion 
    }
}
