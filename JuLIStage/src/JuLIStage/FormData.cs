/*
 * Builds the preview for the selected well point of the selected folder on worker threads and
 * hands it to a polling renderer. The threaded ReadImageThread fills one byte buffer per channel
 * in m_SnapImages from snap files, stitched or tiled scan images, or time-lapse and Z-stack
 * frames, or instead starts an AVI as a DirectX Video. It then either adjusts a single channel or
 * merges all channels into m_PreviewImage and raises m_bPreviewCopy. PreviewShowThread polls that
 * flag and starts PreviewBackgroundWorker, which turns the bytes into a bitmap and draws it.
 * m_bReadThread marks a load in progress, and m_bPreviewImage marks a render in progress so a new
 * render waits.
 */
using Microsoft.DirectX.AudioVideoPlayback;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        /// <summary>
        /// Thread-pool entry point that loads the selected point's images, with m_bReadThread
        /// raised for the whole run and lowered on each exit path.
        /// </summary>
        private void ReadImageThread(object objects)
        {
            bool bThread = (bool)objects;
            // The previous video is stopped and disposed before any early return, so a failed load
            // never leaves the old clip attached to the viewer.
            StopVideo();
            if (null != m_Video)
                m_Video.Dispose();

            m_Video = null;
            m_bReadThread = true;

            // Missing project or point info ends the load quietly: the progress indicator is
            // hidden and the busy flag is cleared.
            if (null == m_ProjecteInfo || null == m_PointInfo)
            {
                m_Delegate.HideProgress(false);
                m_bReadThread = false;
                return;
            }

            if (FolderList.SelectedRows.Count == 0)
            {
                m_Delegate.HideProgress(false);
                m_bReadThread = false;
                return;
            }

            // Only the first selected folder row is used; its Path cell is the root of every file
            // path built below.
            string strPath = FolderList.SelectedRows[0].Cells["Path"].Value.ToString();
            int nWidth = m_ProjecteInfo.m_ImageResolution.Width;
            int nHeight = m_ProjecteInfo.m_ImageResolution.Height;
            string strWellNumber = ClassFunctions.GetSelectedWellString(m_VesselInfo, m_PointInfo);
            int nPointIndex = GetSelectWellPointIndex();
            if (null == strWellNumber || nPointIndex == -1)
            {
                m_Delegate.HideProgress(false);
                m_bReadThread = false;
                return;
            }

            // Point folders are named from MoveIndex padded to five digits, so MoveIndex 3 gives
            // "<folder>\<well>\POINT 00003".
            strPath = strPath + "\\" + strWellNumber + "\\POINT " + this.m_PointInfo[nPointIndex].MoveIndex.ToString("00000");
            Bitmap bmpTemp = null;
            int nImageCount = 0;
            Global.CHANNEL selectedChannel = Global.CHANNEL.NONE;
            if (m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.SNAP)
            {
                // Each channel with m_bChannelSave set gets a buffer, taken from the file "00000"
                // plus the format extension in that channel's directory, or from preview_bg
                // stretched to the image resolution if the file is absent. selectedChannel ends as
                // the last saved channel, and the single-channel path further down uses it when
                // nImageCount is 1.
                for (int nIndex = 0; nIndex < (int)Global.CHANNEL.MAX; ++nIndex)
                {
                    if (true == m_ProjecteInfo.m_bChannelSave[nIndex])
                    {
                        string strTempPath = strPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nIndex);
                        strTempPath = strTempPath + "\\00000" + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                        // Clearing the slot first means an older buffer is not kept if
                        // GetBitmapBuffer does not assign a new one.
                        if (null != m_SnapImages[nIndex])
                            m_SnapImages[nIndex] = null;
                        if (File.Exists(strTempPath))
                        {
                            ClassFunctions.GetBitmapBuffer(strTempPath, out m_SnapImages[nIndex]);
                        }
                        else
                        {
                            using (bmpTemp = new Bitmap(JuLIStage.Properties.Resources.preview_bg, nWidth, nHeight))
                            {
                                ClassFunctions.GetBitmapBuffer(bmpTemp, out m_SnapImages[nIndex]);
                            }
                        }
                            
                        ++nImageCount;
                        selectedChannel = (Global.CHANNEL)nIndex;
                    }
                }
            }
            else if (this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.SCAN)
            {
                Size newSize;
                // PreviewScanImage returns the stitch resolution as the preview size, or
                // Size.Empty if it has no project or image list, and that size replaces the camera
                // resolution for the merge.
                PreviewScanImage(this.m_ProjecteInfo.m_ProjectMode, strPath, out newSize);
                nWidth = newSize.Width;
                nHeight = newSize.Height;
                // Counted as one image, as in the time-lapse scan branch below, so it is shown.
                if (newSize != Size.Empty)
                    ++nImageCount;
            }
            else if (this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE)
            {
                double nMaxImages = 0;
                // A zero elapse time or cycle leaves the count at 0. Otherwise the elapse time is
                // cut to a whole multiple of 60 and divided by the cycle, plus one: 150 and 30
                // give (150 - 30) / 30 + 1 = 5.
                if (this.m_ProjecteInfo.m_ElapseTime != 0 && this.m_ProjecteInfo.m_Cycle != 0)
                    nMaxImages = (int)((this.m_ProjecteInfo.m_ElapseTime - (this.m_ProjecteInfo.m_ElapseTime % 60)) / this.m_ProjecteInfo.m_Cycle) + 1;
                int nCurrentTime = m_nImageSelectedIndex;
                if (this.m_ProjecteInfo.m_bScan)
                {
                    // A time-lapse of scans follows the same stitched-preview path as scan mode,
                    // using the selected time index to pick the SCAN folder.
                    Size newSize = Size.Empty;
                    PreviewScanImage(this.m_ProjecteInfo.m_ProjectMode, strPath, out newSize);
                    nWidth = newSize.Width;
                    nHeight = newSize.Height;
                    if (newSize != Size.Empty)
                        ++nImageCount;
                }
                else if (this.m_ProjecteInfo.m_bRealAVIRecord)
                {
                    // The viewer shows the placeholder background at viewer size before the clip
                    // is opened, so a failed open leaves the blank background visible.
                    ClassFunctions.ChangePictureBoxImage(picView, new Bitmap(JuLIStage.Properties.Resources.preview_bg, m_ViewerSize), this, false);
                    // If the DirectX files are missing, an alert is shown and the method returns
                    // without calling HideProgress.
                    if (false == ClassFunctions.CheckDirectxFileExist())
                    {
                        m_bReadThread = false;
                        m_Video = null;
                        m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL04), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                        return;
                    }
                    // Returns when the selected index is negative or greater than the entry count
                    // of m_ImageList[0]. The file name of the entry at that index is then joined
                    // to the BRIGHT channel directory.
                    if (m_ImageList[0].m_List.Count < m_nImageSelectedIndex || m_nImageSelectedIndex < 0)
                    {
                        m_bReadThread = false;
                        m_Video = null;
                        m_Delegate.HideProgress(false);
                        return;
                    }
                    string strTempPath = strPath + ClassFunctions.GetChannelDirectory(Global.CHANNEL.BRIGHT);
                    strTempPath = strTempPath + "\\" + m_ImageList[0].m_List[m_nImageSelectedIndex].m_Name;
                    if (!File.Exists(strTempPath))
                    {
                        m_bReadThread = false;
                        m_Video = null;
                        m_Delegate.HideProgress(false);
                        return;
                    }
                    // The Video is only created here. LoadVideo attaches it to picView, so it runs
                    // on the UI thread through Invoke and only while the form is visible.
                    m_Video = new Video(strTempPath);
                    if (Visible == true)
                    {
                        if (InvokeRequired)
                        {
                            Invoke((Delegate)(MethodInvoker)(() =>
                            {
                                LoadVideo();
                            }));
                        }
                        else
                        {
                            LoadVideo();
                        }
                    }
                }
                else
                {
                    // nStart is the Z-stack row that shows the time-lapse frame itself. It stays
                    // at m_nZStackRange unless one of the three listed methods sets it to 0, and
                    // nZStartIndex stays -1 in that case.
                    int nStart = this.m_ProjecteInfo.m_nZStackRange;
                    int nZStackImageIndex = -1;
                    int nZStartIndex = -1;
                    if (true == this.m_ProjecteInfo.m_bZStack && ZStackList.SelectedRows.Count > 0)
                        nZStackImageIndex = ZStackList.SelectedRows[0].Index;
                    if (Global.ZSTACK_METHOD.BOTTOM_TOP == this.m_ProjecteInfo.m_nZStackMethod)
                    {
                        nStart = 0;
                        // The stack file number counts down from twice the range as the selected
                        // row goes down. With range 2, row 1 gives 4 - 0 = 4 and row 3 gives 4 - 2
                        // = 2.
                        nZStartIndex = (this.m_ProjecteInfo.m_nZStackRange * 2) - (nZStackImageIndex - 1);
                    }
                    else if (Global.ZSTACK_METHOD.UP == this.m_ProjecteInfo.m_nZStackMethod)
                    {
                        nStart = 0;
                        nZStartIndex = (this.m_ProjecteInfo.m_nZStackRange * 2) - (nZStackImageIndex - 1);
                    }
                    else if (Global.ZSTACK_METHOD.DOWN == this.m_ProjecteInfo.m_nZStackMethod)
                    {
                        nStart = 0;
                        nZStartIndex = (this.m_ProjecteInfo.m_nZStackRange * 2) - (nZStackImageIndex - 1);
                    }
                    for (int nIndex = 0; nIndex < (int)Global.CHANNEL.MAX; ++nIndex)
                    {
                        if (true == this.m_ProjecteInfo.m_bChannelSave[nIndex])
                        {
                            string strTempPath = strPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nIndex);
                            // A channel is loaded only if its list has an entry at the selected
                            // time index, so channels with shorter lists add nothing to
                            // nImageCount.
                            if (null != this.m_ImageList[nIndex].m_List && this.m_ImageList[nIndex].m_List.Count > m_nImageSelectedIndex && m_nImageSelectedIndex >= 0)
                            {
                                if (true == this.m_ProjecteInfo.m_bZStack && -1 != nZStackImageIndex)
                                {
                                    // The row equal to nStart uses the time-lapse frame itself.
                                    // Any other row reads "STACK_<time>\<z>" plus the extension,
                                    // so time 5 and z 4 give "STACK_00005\00004" with the format
                                    // extension.
                                    if (nZStackImageIndex == nStart)
                                    {
                                        strTempPath = strTempPath + "\\" + m_ImageList[nIndex].m_List[m_nImageSelectedIndex].m_Name;
                                    }
                                    else
                                    {
                                        strTempPath = strTempPath + "\\STACK_" + m_nImageSelectedIndex.ToString("00000");
                                        strTempPath = strTempPath + "\\" + nZStartIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                    }
                                }
                                else
                                {
                                    strTempPath = strTempPath + "\\" + m_ImageList[nIndex].m_List[m_nImageSelectedIndex].m_Name;
                                }
                                if (null != m_SnapImages[nIndex])
                                    m_SnapImages[nIndex] = null;
                                // As in snap mode, a missing file becomes a preview_bg placeholder
                                // at the current width and height, so the channel still takes part
                                // in the merge.
                                if (File.Exists(strTempPath))
                                {
                                    ClassFunctions.GetBitmapBuffer(strTempPath, out m_SnapImages[nIndex]);
                                }
                                else
                                {
                                    using (bmpTemp = new Bitmap(JuLIStage.Properties.Resources.preview_bg, nWidth, nHeight))
                                    {
                                        ClassFunctions.GetBitmapBuffer(bmpTemp, out m_SnapImages[nIndex]);
                                    }
                                }
                                ++nImageCount;
                                selectedChannel = (Global.CHANNEL)nIndex;
                            }
                        }
                    }
                }
            }

            // AVI projects play through the Video object, so no byte preview is built for them.
            if (m_ProjecteInfo.m_bRealAVIRecord == false)
            {
                // A ratio of 1 keeps the merge and the final preview size equal to nWidth by
                // nHeight.
                int nRatio = 1;
                if (nImageCount > 0)
                {
                    m_PreImageSize = new Size(nWidth, nHeight);
                    byte[] bArray = null;
                    // One loaded channel is adjusted alone. The buffer is cloned so brightness and
                    // contrast changes never alter the cached m_SnapImages entry that later merges
                    // reuse.
                    if (nImageCount == 1 && selectedChannel != Global.CHANNEL.NONE)
                    {
                        bArray = m_SnapImages[(int)selectedChannel].Clone() as byte[];
                        // Brightness 100 and contrast 0 count as unchanged. Brightness is passed
                        // as an offset from 100, so a stored 130 becomes +30.
                        if (m_SnapImageBrightness[(int)selectedChannel] != 100 || m_SnapImageContrast[(int)selectedChannel] != 0)
                        {
                            // A non-BRIGHT channel is run through GetChannelSplit and
                            // SetChannelSplit with BRIGHT before the adjustment, and with its own
                            // channel after it.
                            if (selectedChannel != Global.CHANNEL.BRIGHT)
                            {
                                ClassFunctions.GetChannelSplit(ref bArray, m_PreImageSize, selectedChannel, false);
                                ClassFunctions.SetChannelSplit(ref bArray, m_PreImageSize, Global.CHANNEL.BRIGHT);
                            }
                            ClassFunctions.SetContrastAndBrightness(ref bArray, m_PreImageSize.Width, m_PreImageSize.Height, m_SnapImageBrightness[(int)selectedChannel] - 100, (int)m_SnapImageContrast[(int)selectedChannel]);
                            if (selectedChannel != Global.CHANNEL.BRIGHT)
                            {
                                ClassFunctions.GetChannelSplit(ref bArray, m_PreImageSize, selectedChannel, false);
                                ClassFunctions.SetChannelSplit(ref bArray, m_PreImageSize, selectedChannel);
                            }
                        }
                        else
                        {
                            ClassFunctions.SetChannelImage(ref bArray, m_PreImageSize, selectedChannel, false);
                        }
                    }
                    else
                    {
                        // Several channels, or none recorded as selected, go through ImageMerge,
                        // which applies each channel's brightness and contrast and the preview
                        // mode.
                        bArray = ClassFunctions.ImageMerge(m_PreImageSize, nRatio, m_SnapImages, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);
                    }
                    if (null != bArray)
                    {
                        m_PreImageSize = new Size(nWidth / nRatio, nHeight / nRatio);
                        m_PreviewImage = bArray;
                        bArray = null;
                        // While time-lapse playback runs unpaused, the buffer is stored but not
                        // flagged, so PreviewShowThread does not draw over the playback frames.
                        if (false == this.m_bShowTimelapseImagesThread || this.m_bShowTimelapseImagesThreadPause == true)
                        {
                            SetSnapInfo(1);
                            // Raising m_bPreviewCopy is the only hand-off to PreviewShowThread; it
                            // must come after m_PreviewImage and m_PreImageSize are both set.
                            m_bPreviewCopy = true;
                        }
                    }
                }
            }

            // The export panel and button belong to the UI thread, so this work is marshalled with
            // Invoke when the method runs on a pool thread.
            if (panDataExport.InvokeRequired)
            {
                panDataExport.Invoke((Delegate)(MethodInvoker)(() =>
                {
                    if (true == panDataExport.Visible)
                        panDataExport.Visible = false;
                    btnDataExport.SetImageLock(false);
                }));
            }
            else
            {
                if (true == panDataExport.Visible)
                    panDataExport.Visible = false;
                btnDataExport.SetImageLock(false);
            }

            // The busy flag is cleared before the progress indicator is hidden, so any code
            // waiting on the indicator sees the load as finished.
            m_bReadThread = false;
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Must run on the UI thread, because it sets picView as the video owner. The slider
        /// maximum reduces to Duration / AverageTimePerFrame, since the encoding FPS cancels out: a
        /// 10 s clip at 0.04 s per frame gives 250 positions. m_bFirstPlay and m_AviPosition are
        /// reset before PlayVideo so playback starts from the beginning, and the event handlers are
        /// attached before it.
        /// </summary>
        private void LoadVideo()
        {
            m_Video.Owner = picView;
            SliderMovie.CalcLocation(1, 1, (int)(m_Video.Duration * (double)((double)m_ProjecteInfo.m_nEncodingFPS / (m_Video.AverageTimePerFrame * (double)m_ProjecteInfo.m_nEncodingFPS))), 1, false);
            m_Video.Starting += Video_Starting;
            m_Video.Pausing += Video_Pausing;
            m_Video.Stopping += Video_Stopping;
            m_Video.Ending += Video_Ending;
            m_bFirstPlay = true;
            m_AviPosition = 0;
            PlayVideo();
            m_bVideoPause = false;
            m_bVideo = true;
        }

        private void LoadPlateImageThread(object objects)
        {
            // The drawn plate image lives only inside the using block, so a clone is stored as the
            // background; the original is disposed when the block ends.
            using (Bitmap bmpPlateBg = ClassFunctions.DrawPlateBackgroundImage(m_VesselInfo, m_PreviewPlateSize))
            {
                if (null != bmpPlateBg)
                    picPlate.BackgroundImage = bmpPlateBg.Clone() as Bitmap;
            }
            using (Bitmap bmpExportPlateBg = ClassFunctions.DrawPlateBackgroundImage(m_ExportVesselInfo, m_ExportPlateSize))
            {
                if (null != bmpExportPlateBg)
                    picExportPlate.BackgroundImage = bmpExportPlateBg.Clone() as Bitmap;
            }
            // Plate and well overlays are redrawn after both backgrounds are replaced, for the
            // current vessel and point info.
            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
        }

        /// <summary>
        /// Rebuilds the preview from the per-channel buffers already loaded, for example after
        /// brightness, contrast or preview mode change. If a load is still running, a waiter is
        /// queued and the progress dialog is shown first.
        /// </summary>
        private void ReadImageThread()
        {
            if (true == m_bReadThread)
            {
                ThreadPool.QueueUserWorkItem(ImageLoadWaitThread, null);
                m_Delegate.ShowDialogProgress();
            }

            if (null != m_SnapImages)
            {
                // This always merges, even when one channel is loaded, and it keeps the current
                // m_PreImageSize, so the buffers must still match that size.
                byte[] bufImage = ClassFunctions.ImageMerge(m_PreImageSize, 1, m_SnapImages, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);
                if (null != bufImage)
                {
                    m_PreviewImage = bufImage;
                    bufImage = null;
                    if (false == this.m_bShowTimelapseImagesThread || this.m_bShowTimelapseImagesThreadPause == true)
                    {
                        m_bPreviewCopy = true;
                    }
                }
            }
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Fills each saved channel's buffer with a scan preview at the stitch resolution. It uses
        /// a stored STITCH image when present and otherwise tiles the individual scan images onto a
        /// placeholder background.
        /// </summary>
        private void PreviewScanImage(Global.PROJECTMODE projectmode, string path, out Size newSize)
        {
            newSize = Size.Empty;
            if (null == m_ProjecteInfo || null == m_ImageList)
                return;
            m_PreImageSize.Width = FormMain.StitchResolution.Width;
            m_PreImageSize.Height = FormMain.StitchResolution.Height;
            newSize.Width = FormMain.StitchResolution.Width;
            newSize.Height = FormMain.StitchResolution.Height;
            // The first estimates simplify exactly to Width times ScanY and Height times ScanX, so
            // the test below compares ScanX with ScanY. With 1600x1200 and a 3x2 scan, 4800 > 3200
            // gives width 1600 / 3 = 533 and height 1200 * 533 / 1600 = 399.
            int newImageWidth = m_ProjecteInfo.m_ImageResolution.Height * m_ProjecteInfo.m_nScanY * m_ProjecteInfo.m_ImageResolution.Width / m_ProjecteInfo.m_ImageResolution.Height;
            int newImageHeight = m_ProjecteInfo.m_ImageResolution.Width * m_ProjecteInfo.m_nScanX * m_ProjecteInfo.m_ImageResolution.Height / m_ProjecteInfo.m_ImageResolution.Width;
            if (m_ProjecteInfo.m_ImageResolution.Width * m_ProjecteInfo.m_nScanX > newImageWidth)
            {
                newImageWidth = m_ProjecteInfo.m_ImageResolution.Width / m_ProjecteInfo.m_nScanX;
                newImageHeight = m_ProjecteInfo.m_ImageResolution.Height * newImageWidth / m_ProjecteInfo.m_ImageResolution.Width;
            }
            else
            {
                newImageHeight = m_ProjecteInfo.m_ImageResolution.Height / m_ProjecteInfo.m_nScanY;
                newImageWidth = m_ProjecteInfo.m_ImageResolution.Width * newImageHeight / m_ProjecteInfo.m_ImageResolution.Height;
            }

            // The margins are the space the tiles leave uncovered. Continuing the example,
            // margineX = 1600 - 3*533 = 1 and margineY = 1200 - 2*399 = 402. Because 1 is not
            // greater than 402 and 533 > 399, height becomes (1200 - 402) / 2 = 399 and width
            // becomes 1600 * 399 / 1200 = 532.
            int margineX = m_ProjecteInfo.m_ImageResolution.Width - (m_ProjecteInfo.m_nScanX * newImageWidth);
            int margineY = m_ProjecteInfo.m_ImageResolution.Height - (m_ProjecteInfo.m_nScanY * newImageHeight);
            if (margineX > margineY || newImageWidth <= newImageHeight)
            {
                newImageWidth = (m_ProjecteInfo.m_ImageResolution.Width - margineX) / m_ProjecteInfo.m_nScanX;
                newImageHeight = m_ProjecteInfo.m_ImageResolution.Height * newImageWidth / m_ProjecteInfo.m_ImageResolution.Width;
            }
            else
            {
                newImageHeight = (m_ProjecteInfo.m_ImageResolution.Height - margineY) / m_ProjecteInfo.m_nScanY;
                newImageWidth = m_ProjecteInfo.m_ImageResolution.Width * newImageHeight / m_ProjecteInfo.m_ImageResolution.Height;
            }
            // Tile sizes are cut down to multiples of 4, so 532 stays and 399 becomes 396.
            if (newImageWidth % 4 != 0)
                newImageWidth -= (newImageWidth % 4);
            if (newImageHeight % 4 != 0)
                newImageHeight -= (newImageHeight % 4);
            Bitmap bmpTemp = null;
            for (int nIndex = 0; nIndex < (int)Global.CHANNEL.MAX; ++nIndex)
            {
                if (null != m_SnapImages[nIndex])
                    m_SnapImages[nIndex] = null;
                if (null != m_ImageList[nIndex])
                {
                    if (m_ImageList[nIndex].m_List.Count > m_nImageSelectedIndex || m_nImageSelectedIndex >= 0)
                    {
                        if (true == this.m_ProjecteInfo.m_bChannelSave[nIndex])
                        {
                            string strTempPath;

                            // Every saved channel first gets a preview_bg2 placeholder, so a
                            // channel with no scan folder still has a buffer of preview size.
                            using (bmpTemp = new Bitmap(JuLIStage.Properties.Resources.preview_bg2, m_PreImageSize.Width, m_PreImageSize.Height))
                            {
                                ClassFunctions.GetBitmapBuffer(bmpTemp, out m_SnapImages[nIndex]);
                            }

                            // Time-lapse scans use the folder for the selected time, so index 4
                            // gives "SCAN 00005". Scan mode always reads "SCAN 00001".
                            strTempPath = path + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nIndex) + "\\SCAN " + (m_nImageSelectedIndex + 1).ToString("00000") + "\\";
                            if (projectmode == Global.PROJECTMODE.SCAN)
                            {
                                strTempPath = path + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nIndex) + "\\SCAN 00001\\";
                            }
                            if (Directory.Exists(strTempPath))
                            {
                                string previewImagePath = strTempPath + "STITCH" + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                if (File.Exists(previewImagePath))
                                {
                                    // A STITCH image in the folder is resized straight to the
                                    // preview size, and the tiles are not read.
                                    ClassFunctions.GetResizeImage(previewImagePath, out m_SnapImages[nIndex], m_PreImageSize);
                                }
                                else
                                {
                                    int nReadImageCount = m_ProjecteInfo.m_nScanX * m_ProjecteInfo.m_nScanY;

                                    using (bmpTemp = new Bitmap(JuLIStage.Properties.Resources.preview_bg2, m_PreImageSize.Width, m_PreImageSize.Height))
                                    {
                                        using (Graphics bgGraphics = Graphics.FromImage(bmpTemp))
                                        {
                                            // Tiles are numbered from 00001 in row-major order.
                                            // nScan 4 in a 3-wide scan is column 1, row 1, drawn
                                            // at (1 + 532, 402 + 396) = (533, 798) with the
                                            // example sizes. Missing tiles leave the background
                                            // showing.
                                            for (int nScan = 0; nScan < nReadImageCount; ++nScan)
                                            {
                                                string strPath = strTempPath + (nScan + 1).ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                if (File.Exists(strPath))
                                                {
                                                        int horzIndex = nScan % m_ProjecteInfo.m_nScanX;
                                                        int verIndex = nScan / m_ProjecteInfo.m_nScanX;
                                                        Bitmap bmpScanCell = null;
                                                        ClassFunctions.GetResizeImage(strPath, out bmpScanCell, new Size(newImageWidth, newImageHeight));
                                                        if (null != bmpScanCell)
                                                        {
                                                            bgGraphics.DrawImage(bmpScanCell, new Point(margineX + (newImageWidth * horzIndex), margineY + (newImageHeight * verIndex)));
                                                            if (null != bmpScanCell)
                                                                bmpScanCell.Dispose();
                                                            bmpScanCell = null;
                                                        }
                                                }
                                            }
                                            // The composed bitmap becomes the channel buffer and
                                            // is passed with the STITCH path to VaryQualityLevel.
                                            // Whenever a file exists at that path, the File.Exists
                                            // check above takes the resize branch instead of
                                            // tiling.
                                            ClassFunctions.GetBitmapBuffer(bmpTemp, out m_SnapImages[nIndex]);
                                            ClassFunctions.VaryQualityLevel(bmpTemp, m_ProjecteInfo.m_ImageFormat, previewImagePath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Polls every millisecond until m_bPreviewShowThread is cleared elsewhere. It starts a
        /// render only when a new preview is flagged and no render is running.
        /// </summary>
        private void PreviewShowThread(object param)
        {
            m_bPreviewShowThread = true;
            while (m_bPreviewShowThread)
            {
                System.Threading.Thread.Sleep(1);


                if (true == m_bPreviewCopy && false == m_bPreviewImage)
                {
                    try
                    {
                        if (false == PreviewBackgroundWorker.IsBusy)
                            PreviewBackgroundWorker.RunWorkerAsync();
                    }
                    catch (Exception e)
                    {
                        m_Delegate.PrintLog("PreviewShowThread exception: " + e.StackTrace);
                    }
                    finally
                    {
                        // The request is cleared in every case, including when the worker is
                        // already busy or RunWorkerAsync throws, so each flag set produces at most
                        // one render attempt.
                        m_bPreviewCopy = false;
                    }
                }
            }
            m_bPreviewShowThread = false;
        }

        /// <summary>
        /// Renders the current preview synchronously on the calling thread, with m_bPreviewImage
        /// raised so PreviewShowThread does not start an overlapping render.
        /// </summary>
        private void PreviewImage()
        {
            if (m_PreviewImage != null)
            {
                m_bPreviewImage = true;
                // The lock is on the current array instance. Loaders publish a new array instead
                // of writing into this one, so a render holding the lock keeps converting
                // consistent data.
                lock (m_PreviewImage)
                {
                    try
                    {
                        Bitmap bmpPreview = null;
                        ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, m_PreImageSize, out bmpPreview, false);
                        if (null != bmpPreview)
                        {
                            PreviewImageFunc(bmpPreview, true);
                            bmpPreview.Dispose();
                            bmpPreview = null;
                        }
                    }
                    catch (Exception e)
                    {
                        m_Delegate.PrintLog("PreviewImage exception: " + e.StackTrace);
                    }
                }
                m_bPreviewImage = false;
            }
        }

        /// <summary>
        /// Runs on the worker's thread. m_bStopImageRendering is cleared before drawing, and
        /// m_bPreviewImage stays raised until RunWorkerCompleted lowers it.
        /// </summary>
        private void PreviewBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            m_bPreviewImage = true;
            m_bStopImageRendering = false;
            if (null != m_PreviewImage)
            {
                lock (m_PreviewImage)
                {
                    Bitmap bmpPreview = null;
                    ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, m_PreImageSize, out bmpPreview, false);
                    if (null != bmpPreview)
                    {
                        PreviewImageFunc(bmpPreview, true);
                        bmpPreview.Dispose();
                        bmpPreview = null;
                    }
                }
            }
        }

        /// <summary>
        /// Lowering the flag here lets PreviewShowThread start the next render once the worker has
        /// finished.
        /// </summary>
        private void PreviewBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_bPreviewImage = false;
        }
    }
}
