/*
 * Handles the option panel's timelapse start and cancel buttons, single-image capture from the
 * camera, joystick jogging of the stage, updates to the stage zero point and scale, and opening
 * the map navigator. Timelapse start checks the settings, estimates the disk space needed,
 * collects the selected plate points, builds the move list and closes the option form with OK. The
 * capture button queues one of several worker routines on the ThreadPool and then shows the
 * progress dialog. Each capture worker calls HideProgress on every path it takes. m_TimelapseInfo
 * is shared across these steps, and m_SnapImages and m_SnapImages16Bit hold one slot for each
 * value of m_PreviewMode.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using System.Management;

using OpenCvSharp;
using Lumenera.USB;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        #region ### [CaptureTool] ###

        #region ## [MouseEvent] ##
        /// <summary>
        /// Does anything only in OPTION view mode. Holding exactly Shift+Control runs a preset: a
        /// FLASK25 vessel, the single default point 52, one cycle, a scan grid worked out from the
        /// view resolution, and autofocus forced on. Otherwise it checks the user's settings and
        /// uses the selected option points. Both paths then fill m_TimelapseInfo, rebuild
        /// m_PlateMovePoint and close the option form with OK.
        /// </summary>
        private void btnTimelapseStart_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared before any check runs, so it is already null even when the method returns
            // early.
            m_CameraSnap = null;

            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                List<PLATEPOINT> TimelapsePoint = new List<PLATEPOINT>();
                // The test is an equality, so Shift+Control with Alt also held does not match and
                // takes the normal path.
                bool bShiftControl = Control.ModifierKeys == (Keys.Shift | Keys.Control);
             
                if (bShiftControl)
                {
                    SelectWellPlate(Global.VESSELTYPE.FLASK25);

                    m_TimelapseInfo.m_Cycle = 1;
                    m_TimelapseInfo.m_Interval = 1;
                    // With one cycle the total time is the move time truncated to an int.
                    m_TimelapseInfo.m_TotalTime = (int)m_TimelapseInfo.m_MoveTime * m_TimelapseInfo.m_Cycle;

                    PLATEPOINT tempPoint = m_PlateDefaultPoint[52].Clone() as PLATEPOINT;
                    tempPoint.bSelected = true;
                    m_PlateOptionPoint.Clear();
                    // The option points are replaced by this one point, which is also the only
                    // timelapse point.
                    m_PlateOptionPoint.Add(tempPoint);
                    TimelapsePoint.Add(tempPoint);
                }
                else
                {
                    // Image count estimate: every option point, selected or not, times the cycles.
                    // For example, 4 points and 3 cycles give 12.
                    int nSelectedWell = m_PlateOptionPoint.Count * m_TimelapseInfo.m_Cycle;

                    // The bright channel always counts, and each enabled fluorescence channel adds
                    // one, so the factor runs from 1 to 4.
                    int nChannelCount = 1;
                    if (m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.FITC])
                        nChannelCount++;
                    if (m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.TRITC])
                        nChannelCount++;
                    if (m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.DAPI])
                        nChannelCount++;
                    // These flags are read before they are overwritten from the option buttons
                    // further down, so the estimate uses their earlier state.
                    nSelectedWell *= nChannelCount;

                    // A 3x2 scan multiplies the count by 6. A Z stack multiplies it by the range
                    // times 3.
                    if (m_TimelapseInfo.m_bScan)
                        nSelectedWell *= m_TimelapseInfo.m_nScanX * m_TimelapseInfo.m_nScanY;
                    if (m_TimelapseInfo.m_bZStack)
                        nSelectedWell *= m_TimelapseInfo.m_nZStackRange * 3;

                    // 1500 applies to any format not listed below. The free space is divided by
                    // 1024 before the comparison, so these figures are compared as kilobytes per
                    // image.
                    double imageSizeMb = 1500;
                    if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.BMP)
                        imageSizeMb = 11100;
                    else if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.PNG)
                        imageSizeMb = 3000;
                    else if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                        imageSizeMb = 5600;
                    else if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.SEMITIFF)
                        imageSizeMb = 11100;
                       
                    // Example: 12 images in PNG need 12 * 3000 = 36000, so the drive must report
                    // more than 36000 KB free.
                    double expectedDiskSpace = nSelectedWell * imageSizeMb;

                    DirectoryInfo directoryFile = new DirectoryInfo(m_databasepath);
                    DriveInfo[] GetDriveInfo = DriveInfo.GetDrives();

                    int n;
                    // Finds the drive whose name matches the root of the database path and which
                    // is ready. If none matches, the space check is skipped and the start goes
                    // ahead.
                    for (n = 0; n < GetDriveInfo.Length; n++)
                    {
                        if (GetDriveInfo[n].Name == directoryFile.Root.Name && GetDriveInfo[n].IsReady)
                            break;
                    }
                    if (n < GetDriveInfo.Length)
                    {
                        if ((GetDriveInfo[n].TotalFreeSpace / 1024F) < expectedDiskSpace)
                        {
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_DISKERROR01), false, true, false);
                            return;
                        }
                    }

                    // A zero cycle count has already given an image count of 0, so the disk check
                    // above passed. It is rejected here.
                    if (m_TimelapseInfo.m_Cycle == 0)
                    {
                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CYCLE_ERROR02), false, true, false);
                        return;
                    }

                    if (m_TimelapseInfo.m_Interval == 0)
                    {
                        // A zero interval is raised to 1 rather than rejected.
                        m_TimelapseInfo.m_Interval = 1;
                    }

                    // Only multi-cycle runs check that the interval covers the move time. If the
                    // user confirms with OK, the total time is set from the move time instead.
                    if (m_TimelapseInfo.m_Cycle > 1)
                    {
                        if (m_TimelapseInfo.m_Interval < m_TimelapseInfo.m_MoveTime)
                        {
                            if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INTERVAL_ERROR01), false, true, true) == DialogResult.Cancel)
                            {
                                return;
                            }
                            m_TimelapseInfo.m_TotalTime = (int)m_TimelapseInfo.m_MoveTime * m_TimelapseInfo.m_Cycle;
                        }
                    }

                    // Only selected option points become timelapse points.
                    foreach (PLATEPOINT selected in m_PlateOptionPoint)
                    {
                        if (selected.bSelected)
                        {
                            TimelapsePoint.Add(selected);
                        }
                    }
                }

                // A blank project name ends the method silently. On the preset path, the option
                // points and timelapse settings have already been changed by then.
                if (string.IsNullOrWhiteSpace(txtName.Text))
                    return;
                m_TimelapseInfo.m_ProjectPath = m_databasepath + "\\TIMELAPSE\\" + txtName.Text;
                // The TIMELAPSE parent folder is created before the project path is checked.
                ClassFunctions.CreateDirectory(m_databasepath + "\\TIMELAPSE", false);
                DirectoryInfo projectPath = new DirectoryInfo(m_TimelapseInfo.m_ProjectPath);
                // Unless m_bOverWrittenCheckPass is set, an existing project folder triggers a
                // prompt. OK deletes the folder and everything in it; Cancel stops the start.
                if (!m_bOverWrittenCheckPass && projectPath.Exists)
                {
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_OVERWRITE), false, true, true) == DialogResult.OK)
                    {
                        projectPath.Delete(true);
                    }
                    else
                        return;
                }                
                // DirectoryInfo.Name is the last segment of the path, which here is the text of
                // txtName.
                m_TimelapseInfo.m_ProjectName = projectPath.Name;

                for (int i = 0; i < 4; i++)
                {
                    // The save flags for the four channels are taken from the lock state of the
                    // four option buttons.
                    m_TimelapseInfo.m_bChannelSave[i] = m_OptionButton[i].m_bLock;
                }

                m_TimelapseInfo.m_bZaxisCheck = false;
                if (bShiftControl)
                {
                    m_TimelapseInfo.m_bScan = true;
                    // Integer division and then minus 2. For example, a view width of 5000 gives
                    // 230000 / 5000 = 46, so the scan is 44 columns wide.
                    int x = 230000 / m_MagnificationInfo.ViewResolution.Width;
                    int y = 150000 / m_MagnificationInfo.ViewResolution.Height;
                    m_TimelapseInfo.m_nScanX = x - 2;
                    m_TimelapseInfo.m_nScanY = y - 2;
                }
                else
                {
                    // Two combo boxes give the units and the tens. Indexes 3 and 1 give a scan
                    // range of 13.
                    m_TimelapseInfo.m_nScanX = cmbScanRangeX.SelectedIndex;
                    m_TimelapseInfo.m_nScanX += (cmbScanRangeX10.SelectedIndex * 10);
                    m_TimelapseInfo.m_nScanY = cmbScanRangeY.SelectedIndex;
                    m_TimelapseInfo.m_nScanY += (cmbScanRangeY10.SelectedIndex * 10);
                }

                double totalTime = 0;
                // Clear is called on the existing list, so m_PlateMovePoint must be non-null when
                // this method runs. The list from CalculateMovePoint then replaces it.
                m_PlateMovePoint.Clear();
                m_PlateMovePoint = null;
                m_PlateMovePoint = CalculateMovePoint(TimelapsePoint, out totalTime);

                foreach (PLATEPOINT plateInfo in m_PlateMovePoint)
                {
                    // Clears the capture completion times kept on every move point, so the new run
                    // starts without any.
                    plateInfo.ImageCaputeCompleteTime.Clear();
                }
                
                // No reachable move points means there is nothing to capture, so the start stops
                // with an alert.
                if(m_PlateMovePoint.Count < 1)
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_ERROR01), false, true, false);
                    return;
                }

                // Sets the project mode and turns off the options this start path does not offer.
                m_TimelapseInfo.m_ProjectMode = Global.PROJECTMODE.TIMELAPSE;

                m_TimelapseInfo.m_bConfluence = false;
                m_TimelapseInfo.m_bCropImage = false;
                m_TimelapseInfo.m_bBitmapSave = false;
                m_TimelapseInfo.m_bEncoding = false;

                m_TimelapseInfo.m_VesselType = m_PreviewVesselInfo.m_VesselInfo.VesselType;

                // The preset path forces autofocus on and manual focus off. Otherwise both come
                // from the check buttons.
                if (bShiftControl)
                {
                    m_TimelapseInfo.m_bManualFocus = false;
                    m_TimelapseInfo.m_bAutoFocus = true;
                }
                else
                {
                    m_TimelapseInfo.m_bManualFocus = chkManualFocus.m_bLock;
                    m_TimelapseInfo.m_bAutoFocus = chkAutoFocus.m_bLock;
                }

                m_TimelapseInfo.m_bAllPositionAF = chkAllPositionsAF.m_bLock;
                m_TimelapseInfo.m_bChannelFocus = chkChannelAF.m_bLock;

                // Extended-range and quick AF count only when all-positions AF is also locked.
                m_TimelapseInfo.m_bExtendedRangeAF = chkAllPositionsAF.m_bLock && chkExtendedAF.m_bLock;
                m_TimelapseInfo.m_bQuickModeAF = chkAllPositionsAF.m_bLock && chkQuickAF.m_bLock;

                m_TimelapseInfo.m_bZaxisCheck = false;
                m_TimelapseInfo.m_bEachMove = false;
                m_TimelapseInfo.m_bPaternMatch = false;                

                // Wound calibration is taken from its check button only while scratch mode is
                // enabled.
                if (m_bScratchModeEnable)
                    m_TimelapseInfo.m_bWoundCalibration = chkWoundCalibration.m_bLock;
                else
                    m_TimelapseInfo.m_bWoundCalibration = false;

                for (int i = 0; i < 4; i++)
                {
                    // Each of the four channels is reset to brightness 100 and contrast 0 before
                    // the option form closes.
                    m_SnapImageBrightness[i] = 100;
                    m_SnapImageContrast[i] = 0;
                }

                // Closes the option form with OK. This is the only path in this method that
                // finishes the start.
                FormOptionClose(DialogResult.OK);
            }
        }
        /// <summary>
        /// Leaves the option view for preview without saving any timelapse settings.
        /// </summary>
        private void btnTimelapseCancel_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                ChangeMainMode(Global.VIEWMODE.PREVIEW, false);
            }
        }
        /// <summary>
        /// Capture Button
        /// </summary>
        private void btnCapture_MouseUp(object sender, MouseEventArgs e)
        {
            // Works in the preview, record and option views. It first hides the floating panels
            // and unlocks the overlay button.
            if (m_ViewMode == Global.VIEWMODE.PREVIEW || m_ViewMode == Global.VIEWMODE.RECORDMODE || m_ViewMode == Global.VIEWMODE.OPTION)
            {
                panVesselType.Visible = panMapmode.Visible = panRealMovie.Visible = panAFManualSet.Visible = panOverRay.Visible = false;
                if (btnOverRay.m_bLock)
                    btnOverRay.SetImageLock(false);

                // Shift alone asks for a TIFF file and saves a 16-bit snapshot to it. If the
                // dialog is cancelled, nothing is captured.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    m_bProcessKeyDown = false;
                    string fileName = null;
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.DefaultExt = "tif";
                        saveFileDialog.Filter = "Tiff (*.tiff)" + "|" + "*.tiff";
                        saveFileDialog.FilterIndex = 0;
                        saveFileDialog.RestoreDirectory = true;
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            fileName = saveFileDialog.FileName;
                        }                        
                    }

                    if (fileName == null)
                        return;
                    
                    // The worker is queued before the progress dialog is shown. The worker hides
                    // the dialog when it finishes, whether or not it succeeds.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CaptureThread16BitToSave), fileName);
                    ShowDialogProgress();
                }
                else
                {
                    // When a map is loaded, the map buttons are unlocked and m_bMapContains is
                    // cleared. MapmodeCaptureThread then moves to the map point and captures the
                    // bright channel.
                    if (m_bMapMode)
                    {
                        if (m_bMapContains)
                        {
                            if (btnLoadMap.m_bLock)
                                btnLoadMap.SetImageLock(false);
                            if (btnLoadMap2.m_bLock)
                                btnLoadMap2.SetImageLock(false);

                            m_bMapContains = false;
                            ThreadPool.QueueUserWorkItem(new WaitCallback(MapmodeCaptureThread), null);
                            ShowDialogProgress();                            
                        }
                        else
                        {
                            // If the preview is not running, the click only starts the camera, and
                            // a later click does the capture.
                            if (!m_bCameraPreview)
                                SetCameraPlay(true);
                            else
                            {                
                                m_bDisplaySize = false;

                                // The capture button is locked here on the UI thread before the
                                // worker starts. The worker locks it again when the capture
                                // succeeds.
                                btnCapture.SetImageLock(true);

                                ThreadPool.QueueUserWorkItem(new WaitCallback(CaptureThread16Bit), null);
                                ShowDialogProgress();
                            }
                        }
                    }
                    else
                    {
                        if (!m_bCameraPreview)
                            SetCameraPlay(true);
                        else
                        {
                            m_bDisplaySize = false;

                            btnCapture.SetImageLock(true);

                            ThreadPool.QueueUserWorkItem(new WaitCallback(CaptureThread16Bit), null);
                            ShowDialogProgress();
                        }
                    }
                }
            }
        }
        private void btnSave_MouseUp(object sender, MouseEventArgs e)
        {            
        }
        #endregion

        #region ## [CaptureMethod] ##
        /// <summary>
        /// Runs entirely on one worker thread. It moves the map to the point, switches the preview
        /// to the bright channel, and then calls CaptureThread directly rather than queueing it.
        /// </summary>
        private void MapmodeCaptureThread(object objects)
        {
            MoveMapToPoint(new object[] { true, false });
            m_bMapModeCapture = false;
            ChangePreviewMode(Global.CHANNEL.BRIGHT, true, false);
            CaptureThread(null);
        }
        /// <summary>
        /// 8-bit capture through SnapCameraBuffer into the m_SnapImages slot for the current
        /// preview mode. On success it applies the optional pseudo-color pass, resets the view and
        /// shows the overlay preview.
        /// </summary>
        private void CaptureThread(object objects)
        {
            SetCameraPause(false);

            // The slot is cleared before the snap, which assigns it again through the out
            // parameter.
            m_SnapImages[(int)m_PreviewMode] = null;
            if (SnapCameraBuffer(m_PreviewMode, m_CameraSetInfo.CameraValue(m_PreviewMode), false, out m_SnapImages[(int)m_PreviewMode], false, true, false, false, false))
            {
                if (m_bPseudoColor)
                {
                    // Both images are 3-channel 8-bit at camera resolution. The snap array must
                    // hold at least ImageSize bytes, because both copies use that length.
                    using (IplImage ColorimageDescription = new IplImage(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, BitDepth.U8, 3))
                    using (IplImage ColorConversion = new IplImage(ColorimageDescription.Size, BitDepth.U8, 3))
                    {
                        Marshal.Copy(m_SnapImages[(int)m_PreviewMode], 0, ColorimageDescription.ImageData, ColorimageDescription.ImageSize);
                        ClassFunctions.ConvertToPseudoColor(ColorimageDescription, ColorConversion, lutData, m_PreviewMode);
                        // The LUT result is copied back into the same array, so the slot then
                        // holds the pseudo-color image.
                        Marshal.Copy(ColorConversion.ImageData, m_SnapImages[(int)m_PreviewMode], 0, ColorConversion.ImageSize);
                    }
                }

                // The overlay channel controls are enabled and locked only for plain grayscale
                // images.
                if (!m_bPseudoColor)
                {
                    SetOverRayChannelControlEnable(m_PreviewMode, true);
                    SetOverRayChannelControlLock(m_PreviewMode, true);
                }

                // Resets zoom to 1 and the pan offset to the origin, so the new image is shown
                // whole.
                m_SnapImageInfo.ZoomLevel = 1;
                m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;
                m_bMapModeCapture = false;
                OverRayImagePreview(true);
                btnCapture.SetImageLock(true);
                btnLoadMap.SetImageLock(false);
                btnLoadMap2.SetImageLock(false);
                HideProgress(false);
            }
            else
            {
                HideProgress(false);
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);
            }
        }
        /// <summary>
        /// Takes a 16-bit snapshot directly through the Lucam API. It flips the rows into
        /// m_SnapImages16Bit, optionally applies the DPHASE processing, and derives the 8-bit
        /// display image in m_SnapImages. If the camera status check fails or the handle is zero,
        /// it alerts instead.
        /// </summary>
        private void CaptureThread16Bit(object objects)
        {
            SetCameraPause(false);            

            if (CameraStatusCheck())
            {
                if (m_Camera.m_hLT365 != IntPtr.Zero)
                {
                    // The current frame format is read so the snapshot keeps the same region,
                    // offset, binning and flags. Only the pixel format is changed to 16 bits.
                    dll.LucamFrameFormat currentFormat = api.GetFormat(m_Camera.m_hLT365);

                    CAMERASETVALUE pCameraSetValue = m_CameraSetInfo.CameraValue(m_PreviewMode);
                    // Exposure and gain come from the per-channel settings and are converted
                    // through m_Camera. All color gains are 1, and the hardware trigger is off.
                    dll.LucamSnapshot pSnapshotSettings = new dll.LucamSnapshot()
                    {
                        Exposure = m_Camera.ExposureTimeValue((ulong)pCameraSetValue.EXPOSURE),
                        Gain = m_Camera.GainValue((ushort)pCameraSetValue.GAIN),
                        ExposureDelay = 0,
                        ShutterType = dll.LucamShutterType.LUCAM_SHUTTER_TYPE_GLOBAL,
                        StrobeDelay = 0,
                        StrobeFlags = 0,
                        Timeout = 5000,
                        UseHwTrigger = false,
                        GainBlue = 1,
                        GainGrn1 = 1,
                        GainGrn2 = 1,
                        GainRed = 1,
                        BufferLastFrame = false,
                        Format = new dll.LucamFrameFormat()
                        {
                            PixelFormat = dll.LucamPixelFormat.LUCAM_PF_16,
                            BinningX = currentFormat.BinningX,
                            BinningY = currentFormat.BinningY,
                            FlagsX = currentFormat.FlagsX,
                            FlagsY = currentFormat.FlagsY,
                            Height = currentFormat.Height,
                            Width = currentFormat.Width,
                            X = currentFormat.X,
                            Y = currentFormat.Y
                        }
                    };

                    dll.LucamConversion conversion = new dll.LucamConversion(dll.LucamDemosaicMethod.LUCAM_DM_HIGHER_QUALITY, dll.LucamCorrectionMatrix.LUCAM_CM_FLUORESCENT);

                    float exposure = pSnapshotSettings.Exposure;

                    DateTime start = DateTime.Now;
                    try
                    {
                        // Two bytes per pixel: 1392x1040 gives 2,895,360 bytes. The size comes
                        // from CAMERA.CameraResolution, not from the frame format, so the two must
                        // agree.
                        int nSize = CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height * 2;

                        byte[] Snap = new byte[nSize];
                        if(Lumenera.USB.dll.LucamTakeSnapshot(m_Camera.m_hLT365, ref pSnapshotSettings, Snap))
                        { 
                            DateTime end = DateTime.Now;
                            m_SnapImages16Bit[(int)m_PreviewMode] = new byte[nSize];
                            // Copies row i to row Height-1-i, which flips the image vertically.
                            // With Height 1040, row 0 goes to offset 1039 * Width * 2.
                            for (int i = 0; i < CAMERA.CameraResolution.Height; i++)
                            {
                                Array.Copy(Snap, i * CAMERA.CameraResolution.Width * 2, m_SnapImages16Bit[(int)m_PreviewMode], (CAMERA.CameraResolution.Height - (i + 1)) * CAMERA.CameraResolution.Width * 2, CAMERA.CameraResolution.Width * 2);
                            }

                            Snap = null;

                            // A nonzero DPHASE setting processes the 16-bit buffer in place before
                            // the 8-bit image is derived from it.
                            if (m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE != 0)
                            {
                                ClassFunctions.GetDPhaseImageDrawForTIFF(ref m_SnapImages16Bit[(int)m_PreviewMode], CAMERA.CameraResolution, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE, m_PreviewMode);
                            }

                            // The 16-bit data stays in m_SnapImages16Bit, and the 8-bit conversion
                            // fills the display slot.
                            ClassFunctions.ConvertFrom16To8(m_SnapImages16Bit[(int)m_PreviewMode], CAMERA.CameraResolution, out m_SnapImages[(int)m_PreviewMode]);
                            if (m_bPseudoColor)
                            {
                                using (IplImage ColorimageDescription = new IplImage(new CvSize(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height), BitDepth.U8, 3))
                                using (IplImage ColorConversion = new IplImage(ColorimageDescription.Size, BitDepth.U8, 3))
                                {
                                    Marshal.Copy(m_SnapImages[(int)m_PreviewMode], 0, ColorimageDescription.ImageData, ColorimageDescription.ImageSize);
                                    ClassFunctions.ConvertToPseudoColor(ColorimageDescription, ColorConversion, lutData, m_PreviewMode);
                                    Marshal.Copy(ColorConversion.ImageData, m_SnapImages[(int)m_PreviewMode], 0, ColorConversion.ImageSize);
                                }
                            }

                            if (!m_bPseudoColor)
                            {
                                SetOverRayChannelControlEnable(m_PreviewMode, true);
                                SetOverRayChannelControlLock(m_PreviewMode, true);
                            }

                            m_SnapImageInfo.ZoomLevel = 1;
                            m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;
                            m_bMapModeCapture = false;
                            OverRayImagePreview(true);
                            btnCapture.SetImageLock(true);
                            btnLoadMap.SetImageLock(false);
                            btnLoadMap2.SetImageLock(false);
                            HideProgress(false);
                        }
                        else
                        {
                            HideProgress(false);
                            PrintLog("Image capture function failed in CaptureThread().");
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);
                        }
                    }
                    catch
                    {
                        // Any exception during the snapshot or the conversions ends here, with the
                        // progress hidden and the same failure alert.
                        HideProgress(false);
                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);
                    }
                }
                else
                {
                    HideProgress(false);
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);
                }
            }
            else
            {
                HideProgress(false);
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);
            }
        }
        /// <summary>
        /// Takes the same 16-bit snapshot and does the same vertical flip, but into a local buffer,
        /// which LucamSaveImageEx writes to the chosen file. Neither snap slot is changed.
        /// Exceptions are swallowed and leave bSaved false, which leads to the failure alert.
        /// </summary>
        private void CaptureThread16BitToSave(object objects)
        {
            string fileName = objects as string;
            bool bSaved = false;

            SetCameraPause(false);

            if (CameraStatusCheck())
            {
                if (m_Camera.m_hLT365 != IntPtr.Zero)
                {
                    dll.LucamFrameFormat currentFormat = api.GetFormat(m_Camera.m_hLT365);

                    CAMERASETVALUE pCameraSetValue = m_CameraSetInfo.CameraValue(m_PreviewMode);
                    dll.LucamSnapshot pSnapshotSettings = new dll.LucamSnapshot()
                    {
                        Exposure = m_Camera.ExposureTimeValue((ulong)pCameraSetValue.EXPOSURE),
                        Gain = m_Camera.GainValue((ushort)pCameraSetValue.GAIN),
                        ExposureDelay = 0,
                        ShutterType = dll.LucamShutterType.LUCAM_SHUTTER_TYPE_GLOBAL,
                        StrobeDelay = 0,
                        StrobeFlags = 0,
                        Timeout = 5000,
                        UseHwTrigger = false,
                        GainBlue = 1,
                        GainGrn1 = 1,
                        GainGrn2 = 1,
                        GainRed = 1,
                        BufferLastFrame = false,
                        Format = new dll.LucamFrameFormat()
                        {
                            PixelFormat = dll.LucamPixelFormat.LUCAM_PF_16,
                            BinningX = currentFormat.BinningX,
                            BinningY = currentFormat.BinningY,
                            FlagsX = currentFormat.FlagsX,
                            FlagsY = currentFormat.FlagsY,
                            Height = currentFormat.Height,
                            Width = currentFormat.Width,
                            X = currentFormat.X,
                            Y = currentFormat.Y
                        }
                    };

                    dll.LucamConversion conversion = new dll.LucamConversion(dll.LucamDemosaicMethod.LUCAM_DM_HIGHER_QUALITY, dll.LucamCorrectionMatrix.LUCAM_CM_FLUORESCENT);

                    float exposure = pSnapshotSettings.Exposure;

                    DateTime start = DateTime.Now;

                    try
                    {
                        int nSize = CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height * 2;

                        byte[] Snap = new byte[nSize];

                        if (Lumenera.USB.dll.LucamTakeSnapshot(m_Camera.m_hLT365, ref pSnapshotSettings, Snap))
                        {
                            DateTime end = DateTime.Now;

                            // The buffer is local despite its field-style name, so the saved image
                            // does not replace the stored 16-bit snap.
                            byte[] m_SnapImages16BitSave = new byte[nSize];

                            for (int i = 0; i < CAMERA.CameraResolution.Height; i++)
                            {
                                Array.Copy(Snap, i * CAMERA.CameraResolution.Width * 2, m_SnapImages16BitSave, (CAMERA.CameraResolution.Height - (i + 1)) * CAMERA.CameraResolution.Width * 2, CAMERA.CameraResolution.Width * 2);
                            }

                            bSaved = Lumenera.USB.dll.LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, dll.LucamPixelFormat.LUCAM_PF_16, m_SnapImages16BitSave, fileName);
                        }
                    }
                    catch
                    {           
                    }               

                }
            }

            // Whatever the outcome, the camera callback is turned back on and the preview resumes
            // before the progress is hidden.
            if (m_Camera != null)
                m_Camera.m_bCallback = true;

            SetCameraPlay(true);
            HideProgress(false);
            if (!bSaved)
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL), false, true, false);

        }
        /// <summary>
        /// Expects an object array of a PLATEPOINT and two bools in that order. Any other shape
        /// makes the casts throw. When the move finishes, it closes both the progress dialog and
        /// any alert, the alert with OK.
        /// </summary>
        private void UserMoveThread(object objects)
        {
            object[] Arguments = (object[])objects;
            StageMove((PLATEPOINT)Arguments[0], (bool)Arguments[1], (bool)Arguments[2], false);

            HideProgress(false);
            HideAlertMessage(false, DialogResult.OK);
        }
        #endregion

        #endregion

        #region ### [Joystick] ###

        #region ## [MouseEvent] ##
        /// <summary>
        /// Releasing a joystick button stops the stage and clears both the current and last
        /// direction.
        /// </summary>
        private void btnJoyStick_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.StageMoveStopRequest();
            m_MotorDirection = m_LastMotorDirection = Global.MOTORDIRECTION.None;
        }
        /// <summary>
        /// Starts the camera preview, stops any move still in progress, and then moves one axis at
        /// JOYSTIC_STEP. Up moves Y plus, down Y minus, left X plus and right X minus.
        /// </summary>
        private void btnJoyStick_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            if (m_LastMotorDirection != Global.MOTORDIRECTION.None)
                m_Serial.StageMoveStopRequest();

            int motorSpeed = JOYSTIC_STEP;
            if (sender.Equals(btnJoyStickUp))
            {
                StageSingleMove(Global.STAGE_AXIS.Y_AXIS, Global.STAGE_DIRECTION.PLUS, motorSpeed, true, false, false, false);
                m_MotorDirection = m_LastMotorDirection = Global.MOTORDIRECTION.MOVE_Y_PLUS;
            }
            else if (sender.Equals(btnJoyStickDown))
            {
                StageSingleMove(Global.STAGE_AXIS.Y_AXIS, Global.STAGE_DIRECTION.MINUS, motorSpeed, true, false, false, false);
                m_MotorDirection = m_LastMotorDirection = Global.MOTORDIRECTION.MOVE_Y_MINUS;
            }
            else if (sender.Equals(btnJoyStickLeft))
            {
                StageSingleMove(Global.STAGE_AXIS.X_AXIS, Global.STAGE_DIRECTION.PLUS, motorSpeed, true, false, false, false);
                m_MotorDirection = m_LastMotorDirection = Global.MOTORDIRECTION.MOVE_X_PLUS;
            }
            else if (sender.Equals(btnJoyStickRight))
            {
                StageSingleMove(Global.STAGE_AXIS.X_AXIS, Global.STAGE_DIRECTION.MINUS, motorSpeed, true, false, false, false);
                m_MotorDirection = m_LastMotorDirection = Global.MOTORDIRECTION.MOVE_X_MINUS;
            }

        }
        /// <summary>
        /// X_DETAIL and Y_DETAIL update one coordinate of the zero point, save it and recompute the
        /// vessel points. ZERO stores only the Z value and returns without saving. Any other axis
        /// value changes nothing but still saves and recomputes.
        /// </summary>
        private void ReadStageZeroPoint(SERIAL.STAGE axis, int point)
        {
            if (axis == SERIAL.STAGE.X_DETAIL)
            {
                m_StageInitPoint.X = point;
            }
            else if (axis == SERIAL.STAGE.Y_DETAIL)
            {
                m_StageInitPoint.Y = point;
            }
            else if (axis == SERIAL.STAGE.ZERO)
            {
                m_StageInitZ = point;
                return;
            }

            m_SystemXml.SetSystemZeroPoint(m_StageInitPoint);
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);
        }
        /// <summary>
        /// Each scale is stored both in its field and in m_MagnificationInfo. The view resolution
        /// is reset after all three are set, and the scales are then saved to the system XML.
        /// </summary>
        public void SetStageScale(Size ScaleX04, Size ScaleX10, Size ScaleX20)
        {
            m_MagnificationInfo.ScaleX04 = m_ScaleX04 = ScaleX04;
            m_MagnificationInfo.ScaleX10 = m_ScaleX10 = ScaleX10;
            m_MagnificationInfo.ScaleX20 = m_ScaleX20 = ScaleX20;
            m_MagnificationInfo.ResetViewResolution();
            m_SystemXml.SetSystemScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }
        #endregion

        #endregion

        #region ### [Mapmode] ###
        #region ## [MapCreator] ##
        /// <summary>
        /// Marshals itself to the UI thread with a synchronous Invoke. If a navigator handle is
        /// already stored, the existing form is reinitialized with true, true. Otherwise a
        /// navigator is created, wired to this form's progress, alert, caption and log methods,
        /// embedded as a child control, shown, and its handle stored.
        /// </summary>
        private void MapNaviOpen()
        {
            if(InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    MapNaviOpen();
                }));
                return;
            }

            if (m_MapNaviHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null if the handle no longer maps to a control in
                // this process. In that case nothing is reinitialized.
                FormMapNavigator mapNaviForm = Control.FromHandle(m_MapNaviHandle) as FormMapNavigator;
                if (mapNaviForm != null)
                {
                    mapNaviForm.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, true, true);
                }
            }
            else
            {
                Global.DELEGATE d = new Global.DELEGATE();
                d.ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(ShowProgressMessage);
                d.ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel);
                d.ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle);
                d.ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage);
                d.ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep);
                d.HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(HideProgressMessage);
                d.ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(ShowAlertMessage);
                d.HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(HideAlertMessage);
                d.ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(ShowDialogProgress);
                d.HideProgress = new Global.DELEGATE.DelegateHideProgress(HideProgress);
                d.GetCaption = new Global.DELEGATE.DelegateGetCaption(GetCaption);
                d.PrintLog = new Global.DELEGATE.DelegatePrintLog(PrintLog);
                FormMapNavigator mapNaviForm = new FormMapNavigator(this, d);
                // The close callback is assigned, while the minimize and move callbacks are added
                // to.
                mapNaviForm.m_delegateNaviClose = new FormMapNavigator.DelegateNaviClose(MapNaviClose);
                mapNaviForm.m_delegateNaviMinimize += new FormMapNavigator.DelegateNaviMinimize(MapNaviMinimize);
                mapNaviForm.m_delegateMapNaviViewMove += new FormMapNavigator.DelegateMapNaviViewMove(MapNaviViewMove);
                mapNaviForm.m_delegateMapNaviSelectedMove += new FormMapNavigator.DelegateMapNaviSelectedMove(MapNaviSelectedMove);

                // First initialization passes false, false, unlike the true, true used when
                // reopening.
                mapNaviForm.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, false, false);

                // Point.Empty means no location has been stored, so the default position is used.
                if (m_LastMapNaviLocation != Point.Empty)
                    mapNaviForm.Location = m_LastMapNaviLocation;
                else
                    mapNaviForm.Location = new Point(1003, 16);

                // WinForms will not add a top-level form to a Controls collection, so TopLevel
                // must be cleared before the Add.
                mapNaviForm.TopLevel = false;
                this.Controls.Add(mapNaviForm);


                mapNaviForm.BringToFront();
                mapNaviForm.Show();
                // Read once it is a child: under Mono, TopLevel = false gives the form a new window.
                m_MapNaviHandle = mapNaviForm.Handle;


                // Once the navigator is open, btnLoadMap2 is enabled and locked.
                btnLoadMap2.SetImageEnable(true);
                if (!btnLoadMap2.m_bLock)
                    btnLoadMap2.SetImageLock(true);
            }
        }
        #endregion
        #endregion
    }
}
