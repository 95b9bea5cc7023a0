/*
 * Drives the label-list panel and the map view. Stored stage positions in m_MemoryPoint are
 * matched by name against the FOLDERLISTINFO.PATH items in LabelList, either to move the stage
 * there or to append them to m_PlateOptionPoint. MapImageRenderingThread queues MapImageRendering
 * on the thread pool; the worker rebuilds the visible part of a captured map from per-tile,
 * per-channel JPEG files and keeps polling the shared m_bMapImageRendering flag so it can stop
 * early. The file also runs a background clock that marshals its label updates onto the UI thread,
 * and it handles serial error and log callbacks.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using OpenCvSharp;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Linq;

using JuLIStage.Properties;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Toggles the label-list panel. Only when the panel is about to open does it close the
        /// vessel-type and map-mode panels and pick a height: 430 in the worktable view, 500 in
        /// every other view.
        /// </summary>
        private void btnLabelList_MouseUp(object sender, MouseEventArgs e)
        {
            if(panLabelList.Visible == false)
            {
                if(btnVesselType.m_bLock)
                {
                    // The other panel's own MouseUp handler is called with null sender and event
                    // arguments, so that handler must not read either of them.
                    btnVesselType_MouseUp(null, null);
                }
                if(btnMapMode.m_bLock)
                {
                    btnMapMode_MouseUp(null, null);
                }
                if (m_ViewMode == Global.VIEWMODE.WORKTABLE)
                    panLabelList.Size = new Size(275, 430);
                else
                    panLabelList.Size = new Size(275, 500);
            }

            // This toggle runs on both paths, so the block above only prepares the panel for
            // opening.
            panLabelList.Visible = !panLabelList.Visible;

            btnLabelList.SetImageLock(panLabelList.Visible);
            // Guide lines are shown only while the panel is visible and the guide button is
            // locked. Closing the panel forces m_bGuideLine off but leaves the button's lock
            // alone, so reopening the panel brings the previous guide state back.
            m_bGuideLine =  panLabelList.Visible == true ? btnGuideLine.m_bLock : false;
        }

        /// <summary>
        /// Moves the stage to the stored point whose m_Name equals the selected item's m_FullPath.
        /// Only the first match is used, because the method returns as soon as one point has been
        /// handled.
        /// </summary>
        private void btnGotoLabel_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MemoryPoint.Count < 0)
            {
                return;
            }

            // No selection means there is nothing to go to.
            if (LabelList.SelectedIndex < 0)
            {
                return;
            }

            if(LabelList.Items.Count > 0)
            {
                string strName = ((FOLDERLISTINFO.PATH)LabelList.Items[LabelList.SelectedIndex]).m_FullPath;
                foreach (PLATEPOINT label in m_MemoryPoint)
                {
                    if (label.m_Name.Equals(strName))
                    {
                        // The move is relative: current stage position minus stored point, per
                        // axis. For example, stage X 1000 and label X 400 give a move X of 600.
                        // The sign convention belongs to UserMoveThread and StageMove.
                        PLATEPOINT MovePoint = new PLATEPOINT(m_Serial.m_StagePosition.X - label.X, m_Serial.m_StagePosition.Y - label.Y, m_Serial.m_StagePosition.Z - label.Z, 0, m_PreviewVesselInfo.m_VesselInfo);

                        // Moves estimated above 3 run on a thread-pool worker while the UI shows a
                        // message. Shorter moves go through StageMove directly on this thread.
                        int moveTiem = GetMoveTime(MovePoint.X, MovePoint.Y);
                        if (moveTiem > 3)
                        {
                            // A clone is queued because MovePoint itself is changed below. If the
                            // same instance were queued, the worker could see X and Y already
                            // zeroed.
                            ThreadPool.QueueUserWorkItem(UserMoveThread, new object[] { MovePoint.Clone(), true, false });
                            if(m_bAutoComportConnect == false)
                            {
                                // Without automatic COM-port connection, these three view modes
                                // show an alert-style message instead of the progress dialog.
                                if(m_ViewMode == Global.VIEWMODE.WORKTABLE || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                                {
                                    if(m_bMoveStopShow)
                                    {
                                        // The cancellable variant is used only when
                                        // m_bMoveStopShow is set. A Cancel result asks the stage
                                        // to stop moving.
                                        DialogResult result = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVEPROGRESS), false, false, true, false, false, false);
                                        if(result == System.Windows.Forms.DialogResult.Cancel)
                                        {
                                            m_Serial.StageMoveStopRequest();
                                        }
                                    }
                                    else
                                    {
                                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVEPROGRESS), false, false, false, false, false, false);
                                    }
                                }
                                else
                                {
                                    ShowDialogProgress();
                                }
                            }
                            else
                            {
                                ShowDialogProgress();
                            }
                        }
                        else
                        {
                            StageMove(MovePoint, false);
                        }
                        // Any non-zero Z is sent as a separate queued move with X and Y cleared,
                        // so the focus axis moves in its own request after the XY move has been
                        // issued.
                        if(Math.Abs(MovePoint.Z) > 0)
                        {
                            MovePoint.X = 0;
                            MovePoint.Y = 0;
                            ThreadPool.QueueUserWorkItem(UserMoveThread, new object[] { MovePoint, true, true });
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A double-click reuses the go-to handler, which does not read its arguments.
        /// </summary>
        private void LabelList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnGotoLabel_MouseUp(null, null);
        }

        private void LabelList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selects a LabelList entry by index, but only when Tag is Global.VIEWMODE.PREVIEWLABEL.
        /// Tag must be a boxed Global.VIEWMODE; any other boxed type makes the unboxing cast throw.
        /// </summary>
        public void SetAdjustValue(object Tag, object SubTag, int value, bool bAdjust)
        {
            if ((Global.VIEWMODE)Tag == Global.VIEWMODE.PREVIEWLABEL)
            {
                // An index outside 0..Count-1, or an empty list, is ignored rather than raising an
                // exception from SelectedIndex.
                if (LabelList.Items.Count <= value || value < 0 || LabelList.Items.Count == 0)
                    return;

                LabelList.SelectedIndex = value;
                LabelList.Refresh();
            }
        }

        public void SetAdjustValueMove(object Tag, int value)
        {
        }

        /// <summary>
        /// Flips the guide button's lock and makes m_bGuideLine follow it directly, even while the
        /// label panel is closed.
        /// </summary>
        private void btnGuideLine_MouseUp(object sender, MouseEventArgs e)
        {
            btnGuideLine.SetImageLock(!btnGuideLine.m_bLock);
            m_bGuideLine = btnGuideLine.m_bLock;
        }

        private void showToolStripMenuItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the window as maximized from the menu.
            WindowState = FormWindowState.Maximized;
        }

        private void closeToolStripMenuItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Closing from the menu goes through the same path as the close button.
            btnClose_MouseUp(null, null);
        }

        /// <summary>
        /// Appends a fresh copy of every selected label's stored point to m_PlateOptionPoint, then
        /// redraws the plate and recalculates move time. Entries are appended without checking what
        /// m_PlateOptionPoint already holds.
        /// </summary>
        private void btnSetToPosition_MouseUp(object sender, MouseEventArgs e)
        {
            ListBox.SelectedObjectCollection selectObject = LabelList.SelectedItems;
            if (selectObject.Count > 0)
            {
                // Counts the points accepted under whole-well scanning, so rejected ones can be
                // reported afterwards.
                int hit = 0;
                foreach (object obj in selectObject)
                {
                    FOLDERLISTINFO.PATH path = obj as FOLDERLISTINFO.PATH;

                    PLATEPOINT selectPoint = null;
                    foreach (PLATEPOINT memory in m_MemoryPoint)
                    {
                        if (memory.m_Name.Equals(path.m_FullPath))
                        {
                            // Only the coordinates are taken from the stored point. The vessel
                            // info comes from the current preview vessel, not from the stored
                            // entry.
                            selectPoint = new PLATEPOINT(memory.X, memory.Y, memory.Z, 0, m_PreviewVesselInfo.m_VesselInfo);
                            break;
                        }
                    }

                    if (selectPoint != null)
                    {
                        selectPoint.bSelected = true;
                        // The new point is flagged as selected and does not use the camera setting
                        // values.
                        selectPoint.m_bUseCameraSetValue = false;
                        if (m_TimelapseInfo.m_bScan && m_bWholeWell)
                        {
                            // In scan mode with whole-well selection, a point is accepted only
                            // when some default plate point has exactly the same X and Y.
                            if (m_PlateDefaultPoint.Where(pp => pp.X == selectPoint.X && pp.Y == selectPoint.Y).ToList().Count > 0)
                            {
                                m_PlateOptionPoint.Add(selectPoint);
                                hit++;
                            }
                        }
                        else
                        {
                            m_PlateOptionPoint.Add(selectPoint);
                        }
                    }
                }
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                CalculateMoveTime();
                // Example: 3 items selected and 2 matched, so hit is 2 and ALERT2 reports the
                // rejection. A selected item with no stored point also counts as not hit here.
                // Outside whole-well scanning hit stays 0, but the first two conditions
                // short-circuit and ALERT3 is shown.
                if(m_TimelapseInfo.m_bScan && m_bWholeWell && selectObject.Count != hit)
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_WHOLEWELL_ALERT2), false, true, false, false, false, false);
                }
                else
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_WHOLEWELL_ALERT3), false, true, false, false, false, false);
                }
            }
            // The selection is cleared whether or not anything was added.
            LabelList.SelectedIndex = -1;
        }

        /// <summary>
        /// Same as the selected-items version, but applied to every stored point. An empty
        /// m_MemoryPoint adds nothing and shows no message.
        /// </summary>
        private void btnSetToAllPosition_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MemoryPoint.Count > 0)
            {
                int hit = 0;
                foreach (PLATEPOINT memory in m_MemoryPoint)
                {
                    PLATEPOINT selectPoint = new PLATEPOINT(memory.X, memory.Y, memory.Z, 0, m_PreviewVesselInfo.m_VesselInfo);
                    selectPoint.bSelected = true;
                    selectPoint.m_bUseCameraSetValue = false;
                    if (m_TimelapseInfo.m_bScan && m_bWholeWell)
                    {
                        if (m_PlateDefaultPoint.Where(pp => pp.X == selectPoint.X && pp.Y == selectPoint.Y).ToList().Count > 0)
                        {
                            m_PlateOptionPoint.Add(selectPoint);
                            hit++;
                        }
                    }
                    else
                    {
                        m_PlateOptionPoint.Add(selectPoint);
                    }
                }
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                CalculateMoveTime();
                // The comparison is against the number of stored points, because every stored
                // point was offered. ALERT4 is the success message for this variant.
                if (m_TimelapseInfo.m_bScan && m_bWholeWell && m_MemoryPoint.Count != hit)
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_WHOLEWELL_ALERT2), false, true, false, false, false, false);
                }
                else
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_WHOLEWELL_ALERT4), false, true, false, false, false, false);
                }
            }
        }

        public void SetViewControlImage()
        {
            Bitmap bmp = Properties.Resources.desk_background2;
            ClassFunctions.ChangePictureBoxImage(picView, bmp, this);
        }

        /// <summary>
        /// Sets the shared flag before queuing the worker, then shows the progress message. Once
        /// ShowProgressMessage returns, the flag is cleared; the worker checks it before every row
        /// and tile and stops at its next check.
        /// </summary>
        public void MapImageRenderingThread()
        {
            m_bMapImageRendering = true;
            ThreadPool.QueueUserWorkItem(MapImageRendering, null);

            DialogResult result = ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_REFRESH), false, false, false, true, false, 0, 0, false);

            m_bMapImageRendering = false;
        }

        /// <summary>
        /// Rebuilds the region m_SnapImageInfo selects, at camera resolution, from saved map tiles,
        /// then pushes a scaled copy to picView after each drawn tile so the view fills in step by
        /// step.
        /// </summary>
        private void MapImageRendering(object param)
        {
            if (m_bMapModeCapture)
            {
                // Pixel size of the full tile grid. For example, 10 columns of 1000-pixel-wide
                // camera frames give a world width of 10000.
                Size worldSize = new Size(m_MapInfo.ScanRangeX * m_MapInfo.CameraResolution.Width, m_MapInfo.ScanRangeY * m_MapInfo.CameraResolution.Height);

                Size mapResolution = m_MapInfo.MapResolution;
                double subMapResolutionW = m_MapInfo.SubMapResolution.Width;
                double subMapResolutionH = m_MapInfo.SubMapResolution.Height;
                double moveX = m_MapInfo.DumpSize.Width;
                double moveY = m_MapInfo.DumpSize.Height;

                // World pixels per sub-map pixel. With a world width of 10000, SubMapResolution
                // width 200 and ScanRangeX 10, this gives 10000 / (200 × 10) = 5.
                double widthDivide = (double)worldSize.Width / (double)(subMapResolutionW * m_MapInfo.ScanRangeX);
                double heightDivide = (double)worldSize.Height / (double)(subMapResolutionH * m_MapInfo.ScanRangeY);

                // The visible rectangle in world pixels, after removing the DumpSize offset. Snap
                // X 300 with offset 100 gives (300 − 100) × 5 = 1000; snap width 40 gives 200.
                RectangleF perCentrage = new RectangleF(
                    (float)((m_SnapImageInfo.X - moveX) * widthDivide),
                    (float)((m_SnapImageInfo.Y - moveY) * heightDivide),
                    (float)(m_SnapImageInfo.Width * widthDivide),
                    (float)(m_SnapImageInfo.Height * heightDivide));

                // Range of tile columns and rows touched, inclusive. From the example, start_x =
                // 1000/1000 = 1 and end_x = (1000 + 200)/1000 = 1, so only column 1 is read.
                int start_x = (int)(perCentrage.X / m_MapInfo.CameraResolution.Width);
                int start_y = (int)(perCentrage.Y / m_MapInfo.CameraResolution.Height);
                int end_x = (int)((perCentrage.X + perCentrage.Width) / m_MapInfo.CameraResolution.Width);
                int end_y = (int)((perCentrage.Y + perCentrage.Height) / m_MapInfo.CameraResolution.Height);

                string directory = m_softwarepath + @"\" + "MAP" + @"\" +
                                ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + @"\" +
                                m_MapInfo.WellIndex;
                Size mapResolution2 = new Size(m_MapInfo.CameraResolution.Width, m_MapInfo.CameraResolution.Height);
                // These values are now reused as world pixels per output pixel. The output canvas
                // is one camera frame, so 200/1000 = 0.2, and xSplit = 1000/0.2 = 5000. World X
                // 1000 then maps to 1000/0.2 − 5000 = 0, and world X 1200 maps to 1000, the right
                // edge.
                widthDivide = (perCentrage.Width) / mapResolution2.Width;
                heightDivide = (perCentrage.Height) / mapResolution2.Height;
                double xSplit = perCentrage.X / widthDivide;
                double ySplit = perCentrage.Y / heightDivide;

                // One decoded buffer per channel index 0 to 3. It is filled below for every
                // enabled channel whose tile file exists.
                byte[][] DestImage = new byte[4][];
                for (int i = 0; i < 4; i++)
                    DestImage[i] = null;

                using (Bitmap snapImage = new Bitmap(mapResolution2.Width, mapResolution2.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(snapImage))
                    {
                        graphics.CompositingQuality = CompositingQuality.HighQuality;
                        graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                        Bitmap snapbackbmp = null;

                        // The current camera snap, cropped to m_SnapImageInfo and stretched over
                        // the whole canvas, forms the background wherever no tile is drawn.
                        ClassFunctions.BytesToBitmapFor24bppRgb(m_CameraSnap, m_CameraSnapSize, out snapbackbmp);

                        if (snapbackbmp != null)
                        {
                            graphics.DrawImage(snapbackbmp, new Rectangle(0, 0, m_MapInfo.CameraResolution.Width, m_MapInfo.CameraResolution.Height),
                            new Rectangle((int)m_SnapImageInfo.X, (int)m_SnapImageInfo.Y, (int)m_SnapImageInfo.Width, (int)m_SnapImageInfo.Height), GraphicsUnit.Pixel);
                            snapbackbmp.Dispose();
                            snapbackbmp = null;
                        }

                        // The end bounds are inclusive. Rows and columns outside the scan grid are
                        // skipped, so a rectangle partly outside the map still renders its inside
                        // part. The inner break only leaves the column loop, and the row check
                        // stops the rest.
                        for (int y = start_y; y < end_y + 1; y++)
                        {
                            if (m_bMapImageRendering == false || ProgessMessageCancel())
                                break;
                            if (y >= 0 && y < m_MapInfo.ScanRangeY)
                            {
                                for (int x = start_x; x < end_x + 1; x++)
                                {
                                    if (m_bMapImageRendering == false || ProgessMessageCancel())
                                        break;
                                    if (x >= 0 && x < m_MapInfo.ScanRangeX)
                                    {
                                        // Gives up the time slice briefly between tiles.
                                        Thread.Sleep(1);

                                        int ImageFileCount = 0;
                                        Global.CHANNEL useChannel = Global.CHANNEL.NONE;
                                        for (int i = 0; i <= 3; i++)
                                        {
                                            if (m_MapInfo.Channel[i])
                                            {
                                                string subdirectory = directory + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i) + @"\";
                                                if (Directory.Exists(subdirectory))
                                                {
                                                    // Tiles are numbered from 1 in serpentine order.
                                                    // Even rows run left to right and odd rows right to
                                                    // left. With ScanRangeX 10, y=0,x=3 gives 4 and
                                                    // y=1,x=3 gives 10 + (10 − 3) = 17, which becomes
                                                    // file name 00017 with the JPEG extension.
                                                    int imageIndex = (int)(y * m_MapInfo.ScanRangeX + (x + 1));

                                                    if (y % 2 != 0)
                                                        imageIndex = (int)(y * m_MapInfo.ScanRangeX + (m_MapInfo.ScanRangeX - x));

                                                    string filename = subdirectory + imageIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(Global.IMAGEFORMAT.JPEG);
                                                    if (File.Exists(filename))
                                                    {
                                                        // Reading the bytes first means the Bitmap is built
                                                        // from memory and does not keep the tile file open,
                                                        // which GDI+ does when a Bitmap is built from a
                                                        // path.
                                                        using (Bitmap source = new Bitmap(new MemoryStream(File.ReadAllBytes(filename))))
                                                        {
                                                            ClassFunctions.GetBitmapBuffer(source, out DestImage[i]);
                                                        }
                                                        ImageFileCount++;
                                                        // When exactly one file is found, useChannel names
                                                        // the channel it came from.
                                                        useChannel = (Global.CHANNEL)i;
                                                    }
                                                }
                                            }
                                        }
                                        if (ImageFileCount > 0)
                                        {
                                            byte[] bmpFormatData = null;
                                            if (ImageFileCount == 1 && useChannel != Global.CHANNEL.NONE)
                                            {
                                                int useImageIndex = (int)useChannel;
                                                bmpFormatData = DestImage[useImageIndex].Clone() as byte[];
                                                // Brightness 100 and contrast 0 mean no change.
                                                // Otherwise the brightness offset passed on is value
                                                // − 100, so 120 becomes +20.
                                                if (m_SnapImageBrightness[useImageIndex] != 100 || m_SnapImageContrast[useImageIndex] != 0)
                                                {
                                                    // Channel 0 is adjusted as it is. Any other channel
                                                    // is routed through the BRIGHT layout before the
                                                    // adjustment and returned to its own channel
                                                    // afterwards.
                                                    if (useImageIndex != 0)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref bmpFormatData, m_MapInfo.CameraResolution, (Global.CHANNEL)useImageIndex);
                                                        ClassFunctions.SetChannelSplit(ref bmpFormatData, m_MapInfo.CameraResolution, Global.CHANNEL.BRIGHT);
                                                    }
                                                    ClassFunctions.SetContrastAndBrightness(ref bmpFormatData, m_MapInfo.CameraResolution.Width, m_MapInfo.CameraResolution.Height,
                                                        m_SnapImageBrightness[useImageIndex] - 100, (int)(m_SnapImageContrast[useImageIndex]));
                                                    if (useImageIndex != 0)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref bmpFormatData, m_MapInfo.CameraResolution, (Global.CHANNEL)useImageIndex);
                                                        ClassFunctions.SetChannelSplit(ref bmpFormatData, m_MapInfo.CameraResolution, (Global.CHANNEL)useImageIndex);
                                                    }
                                                }
                                                else
                                                {
                                                    ClassFunctions.SetChannelImage(ref bmpFormatData, m_MapInfo.CameraResolution, (Global.CHANNEL)useImageIndex);
                                                }
                                            }
                                            else
                                            {
                                                // Two or more channels are merged into one image
                                                // using each channel's brightness and contrast.
                                                bmpFormatData = ClassFunctions.ImageMerge(m_MapInfo.CameraResolution, 1, DestImage, m_SnapImageBrightness, m_SnapImageContrast, m_MapInfo.Channel);
                                            }
                                            // The tile's extent in world pixels, which is clipped
                                            // to the visible rectangle.
                                            RectangleF RectView = new RectangleF((float)(x * m_MapInfo.CameraResolution.Width), (float)(y * m_MapInfo.CameraResolution.Height), (float)m_MapInfo.CameraResolution.Width, (float)m_MapInfo.CameraResolution.Height);
                                            RectangleF RectIntersect = RectangleF.Intersect(RectView, perCentrage);

                                            if (RectIntersect != RectangleF.Empty && bmpFormatData != null)
                                            {
                                                // Destination rectangle in canvas pixels, using the
                                                // second scale. The extra 1 on width and height
                                                // covers rounding gaps between neighbouring tiles.
                                                Rectangle rect = new Rectangle((int)((RectIntersect.X) / widthDivide - xSplit), (int)((RectIntersect.Y) / heightDivide - ySplit), (int)((RectIntersect.Width) / widthDivide + 1), (int)((RectIntersect.Height) / heightDivide + 1));

                                                // The source rectangle is made tile-local. In the
                                                // example, tile 1 starts at 1000, so intersect X
                                                // 1000 becomes 0 and 200 tile pixels stretch across
                                                // the canvas.
                                                RectIntersect.X = RectIntersect.X - RectView.X;
                                                RectIntersect.Y = RectIntersect.Y - RectView.Y;
                                                if (bmpFormatData != null)
                                                {
                                                    Bitmap tile = null;

                                                    ClassFunctions.BytesToBitmapFor24bppRgb(bmpFormatData, mapResolution2, out tile);

                                                    bmpFormatData = null;

                                                    if (tile != null)
                                                    {

                                                        graphics.DrawImage(tile, rect, (int)RectIntersect.X, (int)RectIntersect.Y,
                                                                            (int)RectIntersect.Width, (int)RectIntersect.Height, GraphicsUnit.Pixel);

                                                        tile.Dispose();
                                                        tile = null;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With no overlap this tile is skipped, including
                                                // the view refresh below.
                                                continue;
                                            }
                                        }
                                        if (snapImage != null)
                                        {
                                            // After each tile, the canvas so far is scaled to the
                                            // picture box size and shown.
                                            Bitmap resizeImage = new Bitmap(snapImage, m_ViewPictureSize);

                                            using (Graphics g = Graphics.FromImage(resizeImage))
                                            {
                                                g.SmoothingMode = SmoothingMode.HighQuality;
                                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                //Cell View
                                                if (m_SnapImageInfo.ZoomLevel != 1)
                                                {
                                                    using (SolidBrush backMapBrush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.PKI_GREEN2)))
                                                    {
                                                        g.FillRectangle(backMapBrush,
                                                            m_NaviArea.X,
                                                            m_NaviArea.Y,
                                                            m_NaviArea.Width,
                                                            m_NaviArea.Height);
                                                    }
                                                    using (SolidBrush SnapImageInfoBrush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.PKI_GREEN1)))
                                                    {
                                                        g.FillRectangle(SnapImageInfoBrush,
                                                            m_NaviArea.X + (float)((m_SnapImageInfo.X * m_NaviArea.Width) / (float)m_CameraSnapSize.Width),
                                                            m_NaviArea.Y + (float)((m_SnapImageInfo.Y * m_NaviArea.Height) / (float)m_CameraSnapSize.Height),
                                                            (float)((m_SnapImageInfo.Width * m_NaviArea.Width) / m_CameraSnapSize.Width),
                                                            (float)((m_SnapImageInfo.Height * m_NaviArea.Height) / m_CameraSnapSize.Height));
                                                    }
                                                }

                                                if (m_bDisplaySize)
                                                {
                                                    double viewHeightScale = (double)m_MapInfo.ViewResolution.Width / m_ViewPictureSize.Width;
                                                    double viewWidthScale = (double)m_MapInfo.ViewResolution.Height / m_ViewPictureSize.Height;

                                                    // Squared distance between the two mouse points,
                                                    // scaled by viewHeightScale to view resolution. Zero
                                                    // means no measurement line is drawn.
                                                    double Distance = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * viewHeightScale), 2) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * viewHeightScale), 2);
                                                    if (Distance > 0)
                                                    {
                                                        // Example: a 100-pixel span at scale 1 gives √10000
                                                        // × 0.5 = 50. A camera/sub-map width ratio of
                                                        // 1000/200 = 5 makes it 250, and zoom 2 gives 125.00
                                                        // micrometres.
                                                        Distance = Math.Pow(Distance, 0.5) * 0.5;
                                                        double mmSizeW = (double)m_MapInfo.CameraResolution.Width / m_MapInfo.SubMapResolution.Width;                                                        

                                                        Distance = Distance * mmSizeW;

                                                        // With the "####.00" format, values below 1 print
                                                        // without a leading zero, such as ".50".
                                                        string strDistance = (Distance / m_SnapImageInfo.ZoomLevel).ToString("####.00 ") + GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);

                                                        Point drawStartPoint = new Point(m_MouseNewPoint.X, m_MouseNewPoint.Y);
                                                        Point drawEndPoint = new Point(m_MouseOldPoint.X, m_MouseOldPoint.Y);

                                                        // The label sits at the midpoint of the two mouse
                                                        // points.
                                                        Point textPoint = new Point(Math.Min(drawStartPoint.X, drawEndPoint.X) + (Math.Abs(drawStartPoint.X - drawEndPoint.X) / 2), Math.Min(drawStartPoint.Y, drawEndPoint.Y) + (Math.Abs(drawStartPoint.Y - drawEndPoint.Y) / 2));

                                                        using (GraphicsPath hPath = new GraphicsPath())
                                                        {
                                                            // Custom caps are laid out with the line running
                                                            // along the y axis, so this 20-unit x segment draws
                                                            // a perpendicular tick at each end, like a dimension
                                                            // line.
                                                            hPath.AddLine(new PointF(-10, 0), new PointF(+10, 0));
                                                            using (CustomLineCap lineCap = new CustomLineCap(null, hPath))
                                                            {
                                                                lineCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                                                using (Pen myLinePen = new System.Drawing.Pen(Color.Red, 2.5f))
                                                                {
                                                                    myLinePen.CustomStartCap = lineCap;
                                                                    myLinePen.CustomEndCap = lineCap;
                                                                    g.DrawLine(myLinePen, drawStartPoint, drawEndPoint);
                                                                }
                                                            }
                                                        }
                                                        
                                                        g.DrawString(strDistance, new System.Drawing.Font("Segoe UI", 14F), System.Drawing.Brushes.Red, textPoint);
                                                    }
                                                }
                                            }

                                            ClassFunctions.ChangePictureBoxImage(picView, resizeImage, this, false);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // This runs whether or not capture mode was active, so the caller's progress message
            // is hidden and the flag cleared even when nothing was rendered.
            HideProgressMessage(false);
            m_bMapImageRendering = false;
        }

        private void chkSaveProtocol_MouseUp(object sender, MouseEventArgs e)
        {
            chkSaveProtocol.SetImageLock(!chkSaveProtocol.m_bLock);
        }

        public void SetWndProcStart(bool bWndProcStart)
        {
            m_bWndProcStart = bWndProcStart;
        }

        /// <summary>
        /// Clock loop that wakes every 500 ms and refreshes the label only when the second has
        /// changed, so the display can lag by up to half a second. It runs until
        /// m_bDisplayCurrentTimeThread is cleared elsewhere and idles while m_bDisplayTime is
        /// false.
        /// </summary>
        private void DisplayCurrentTimeThread(object _object)
        {
            m_bDisplayCurrentTimeThread = true;

            DateTime currentTime = DateTime.Now;

            while (m_bDisplayCurrentTimeThread)
            {
                Thread.Sleep(500);
                if(m_bDisplayTime)
                {
                    if(currentTime.Second != DateTime.Now.Second)
                    {
                        currentTime = DateTime.Now;
                        DisplayCurrentTime();
                    }
                }
            }

            m_bDisplayCurrentTimeThread = false;
        }

        private void DisplayCurrentTime()
        {
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread. The re-entrant call then takes the direct path
                // below.
                this.Invoke((MethodInvoker)delegate ()
                {
                    DisplayCurrentTime();
                });

                return;
            }

            // A 12-hour clock with an AM/PM marker, formatted with the en-US culture so the marker
            // text does not depend on the machine locale.
            lblCurrentTime.Text = DateTime.Now.ToString(@"yyyy-MM-dd tt hh:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            // Forces an immediate repaint instead of waiting for the message loop.
            lblCurrentTime.Update();
        }

        public void DisplayCurrentTimeVisibleChange(bool bDisplayTime)
        {
            m_bDisplayTime = bDisplayTime;
            // Visible is set only when it would change.
            if (m_bDisplayTime != lblCurrentTime.Visible)
            {
                lblCurrentTime.Visible = m_bDisplayTime;
            }
        }

        private void OccurSerialError(string msg)
        {
            PrintLog(string.Format("## OccurSerialError ## \r\n{0}", msg));
            // Outside a timelapse run a serial error is only logged. During one, it also raises
            // m_bSerialConnectFail for the timelapse code to act on.
            if (m_bTimelapseThread)
            {
                m_bSerialConnectFail = true;
            }
        }

        private void OccurSerialLog(string msg)
        {
            PrintLog(msg);
        }

        private void btnWoundCalibration_MouseUp(object sender, MouseEventArgs e)
        {
            bool bShow = true;
            // The calibration runs on a thread-pool worker with its show flag set to true, while
            // the progress dialog is shown here.
            ThreadPool.QueueUserWorkItem(WoundCalibrationThread, bShow);
            ShowDialogProgress();
        }
    }
}
