/*
 * Drives the main viewer window's project selection, timelapse playback controls and mouse
 * handling on the image view. Choosing a project in FolderList runs UpdateProjectInfo, which halts
 * any running slideshow, loads the project into m_DrawComponentInfo, rebuilds the default grid of
 * plate points, redraws picPlate and picWell and enables analysis only for well-plate vessels.
 * Play, stop, fast, slow, rewind and forward share the m_bShowTimelapseImagesThread* flags with
 * the slideshow worker: while it plays they change its sleep or jump value, and while stopped or
 * paused they step m_nImageSelectedIndex directly. The picView handlers forward drags to m_Preview
 * and use m_bPreviewRefresh and m_bStopImageRendering to hold back new input while a render is
 * pending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

using Microsoft.Win32;

using BitmapHandler;
using Information;
using Draw;
using STATLibrary.Message;
using STATLibrary.Activation;
using Vessel;

namespace STATLibrary.Common
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void UpdateProjectInfo(string projectName)
        {
            // Returns early until SettingDrawCompoenetInfo has created m_DrawComponentInfo, so
            // selection changes before then do nothing.
            if (m_DrawComponentInfo == null) return;

            // Asks any slideshow to end before the project is swapped; only when one is running is
            // SlideStopThread queued on the thread pool and the progress dialog shown.
            m_bShowTimelapseImagesThreadForceStop = true;
            if (m_bShowTimelapseImagesThread)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(SlideStopThread), null);
                m_MessageClass.ShowDialogProgress();
            }

            // selectProject switches the project; the image list is reloaded only when a well is
            // selected, that is when m_nSelectWellIndex is above zero.
            m_DrawComponentInfo.selectProject(projectName);
            if (m_DrawComponentInfo.m_nSelectWellIndex > 0)
                LoadImageList();

            // m_DefaultPointInfo is created on first use and emptied on each call, then refilled
            // with one point per grid cell of the vessel, nY rows by nX columns.
            if (m_DefaultPointInfo == null) m_DefaultPointInfo = new List<PlateInfo.Point>();
            m_DefaultPointInfo.Clear();

            for (int y = 0; y < m_DrawComponentInfo.m_VesselInfo.nY; y++)
            {
                // Offsets are truncated to int after scaling; for example y = 2 with DistanceY 9.5
                // gives 19.
                int distanceY = (int)(y * m_DrawComponentInfo.m_VesselInfo.DistanceY);
                for (int x = 0; x < m_DrawComponentInfo.m_VesselInfo.nX; x++)
                {
                    int distanceX = (int)(x * m_DrawComponentInfo.m_VesselInfo.DistanceX);
                    // The point number counts row by row from 1: with nX = 12, the cell at y = 1,
                    // x = 2 gets 1*12 + 2 + 1 = 15. Coordinates are the vessel centre plus the
                    // offsets, at the vessel's ZPoint.
                    PlateInfo.Point defaultPoint = new PlateInfo.Point(m_DrawComponentInfo.m_VesselInfo.Center.X + distanceX,
                        m_DrawComponentInfo.m_VesselInfo.Center.Y + distanceY, m_DrawComponentInfo.m_VesselInfo.ZPoint,
                        y * m_DrawComponentInfo.m_VesselInfo.nX + x + 1, m_DrawComponentInfo.m_VesselInfo, -1, null);
                    defaultPoint.bContain = true;
                    defaultPoint.bSelected = true;
                    // bContain ends up as PlatePointContain's answer for this vessel type and
                    // cell, and a clone rather than defaultPoint itself is stored in the list.
                    defaultPoint.bContain = Control.ControlPlate.PlatePointContain(m_DrawComponentInfo.m_VesselInfo.VesselType, x, y);
                    m_DefaultPointInfo.Add(defaultPoint.Clone() as PlateInfo.Point);
                }
            }

            // With the project and points in place, dependent controls are updated, brightness and
            // contrast are reset through the overlay-default handler with null sender and args,
            // the detail panel is filled and both plate and well views are redrawn.
            UpdateProjectInfoRelationControls();
            btnOverrayDefault_MouseUp(null, null);
            UpdateDetailProjectInfoData();
            picPlate.Draw(m_DrawComponentInfo);
            picWell.Draw(m_DrawComponentInfo);

            // A newly chosen project always starts outside all-image mode; chkAllImage's lock is
            // synced only when it differs.
            m_bAllImageLoad = false;
            if (chkAllImage.m_bLock != m_bAllImageLoad)
                chkAllImage.SetImageLock(m_bAllImageLoad);

            // Only the listed well-plate vessel types get the Z-stack panel and a chance at
            // analysis; every other vessel type disables btnSelectAnalysis.
            switch (m_DrawComponentInfo.projectManager.ProjectInfo.m_VesselType)
            {
                case VESSELTYPE.WELL6:
                case VESSELTYPE.WELL8:
                case VESSELTYPE.WELL12:
                case VESSELTYPE.WELL24:
                case VESSELTYPE.WELL48:
                case VESSELTYPE.WELL96:
                case VESSELTYPE.WELL384:
                case VESSELTYPE.WELL96WH:
                    // panZStack is shown exactly when the project records a Z-stack; btnZStack is
                    // then enabled and locked, and is disabled otherwise.
                    if (panZStack.Visible != m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack)
                        panZStack.Visible = m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack;

                    if (panZStack.Visible) panZStack.Refresh();

                    if (panZStack.Visible)
                    {
                        btnZStack.SetImageEnable(true);
                        btnZStack.SetImageLock(panZStack.Visible);
                    }
                    else
                    {
                        btnZStack.SetImageEnable(false);
                    }

                    // Spheroid Scan Project는 분석 불가
                    if (m_ViewType == ViewerInfo.ViewerType.SPHEROID && m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                        btnSelectAnalysis.SetImageEnable(false);
                    else
                    {
                        // bScratchZone becomes true as soon as any WellIndex appears twice in
                        // PlatePointList; the List.Contains lookup makes this scan quadratic in
                        // the point count.
                        bool bScratchZone = false;

                        List<int> plateNames = new List<int>();
                        foreach (var point in m_DrawComponentInfo.projectManager.PlatePointList)
                        {
                            if (plateNames.Contains(point.WellIndex))
                            {
                                bScratchZone = true;
                                break;
                            }
                            plateNames.Add(point.WellIndex);
                        }

                        // nMaster picks the license entry to check: SCRATCHSTAT for the scratch
                        // view, SPHEROIDSTAT for the spheroid view, and -1 for any other view,
                        // which skips the check.
                        int nMaster = -1;
                        if (m_ViewType == ViewerInfo.ViewerType.SCRATCH)
                            nMaster = ClassActivation.SCRATCHSTAT;
                        else if (m_ViewType == ViewerInfo.ViewerType.SPHEROID)
                            nMaster = ClassActivation.SPHEROIDSTAT;

                        if (nMaster > -1)
                        {
                            // Analysis is enabled and the Z-stack images are loaded on the thread
                            // pool only when CheckAllMasterStatus returns at least one entry; an
                            // empty list disables the button and skips the load.
                            List<string> result = m_Dongle.CheckAllMasterStatus(nMaster, true);
                            if (result.Count > 0)
                            {
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ZStackImageLoadThread), false);
                                btnSelectAnalysis.SetImageEnable(true);
                            }
                            else
                                btnSelectAnalysis.SetImageEnable(false);
                        }
                        else
                        {
                            // Views with no license entry load the Z-stack images and enable
                            // analysis without any check.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ZStackImageLoadThread), false);
                            btnSelectAnalysis.SetImageEnable(true);
                        }
                    }
                    break;
                default:
                    btnSelectAnalysis.SetImageEnable(false);
                    break;
            }
        }

        private void UpdateStatusStrip()
        {
            // The data path is wrapped in bars for display in the first status label.
            toolStripStatusLabel1.Text = "| Data Path: " + m_ViewerInfo.DataPath + " |";
        }

        private void SettingDrawCompoenetInfo()
        {
            try
            {
                // The component info is sized from the current picPlate and picWell sizes; a
                // missing data folder raises DirectoryNotFoundException, which opens the workspace
                // finder instead of reaching UpdateForm.
                m_DrawComponentInfo = new ComponentInfo(picPlate.Size, picWell.Size);
                m_DrawComponentInfo.setWorkSpace(m_ViewerInfo.DataPath);

                // UpdateForm runs only when setWorkSpace produced a workspace.
                if (m_DrawComponentInfo.workSpace != null)
                    UpdateForm();
            }
            catch (DirectoryNotFoundException)
            {
                createFormFindWorkspace();
            }
        }

        private void BTN_SearchFolder_MouseUP(object sender, MouseEventArgs e)
        {
            createFormFindWorkspace();
        }

        private void btnPlay_MouseUp(object sender, MouseEventArgs e)
        {
            // The play button acts as a three-state toggle: not playing starts the slideshow,
            // playing pauses it, paused resumes it. Each branch swaps the button's three images
            // for normal, pressed and disabled states.
            if (!m_bShowTimelapseImagesThread)
            {
                m_bShowTimelapseImagesThread = false;
                // Jump, pause and force-stop are cleared before SlideShowImageThread is queued, so
                // no request left from a previous run carries into the new one.
                m_nShowTimelapseImagesThreadJump = 0;

                m_bShowTimelapseImagesThreadPause = false;
                m_bShowTimelapseImagesThreadForceStop = false;

                ThreadPool.QueueUserWorkItem(new WaitCallback(SlideShowImageThread), null);

                btnPlay.InitImageButton(new Bitmap[3] { Properties.Resources.data_player_일시정지_누르기전,
                                                        Properties.Resources.data_player_일시정지_누른후,
                                                        Properties.Resources.data_player_일시정지_비활성 });
            }
            else
            {
                if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
                {
                    m_bShowTimelapseImagesThreadPause = true;
                    btnPlay.InitImageButton(new Bitmap[3] { Properties.Resources.data_player_재생_누르기전,
                                                            Properties.Resources.data_player_재생_누른후,
                                                            Properties.Resources.data_player_재생_비활성 });
                }
                else if (m_bShowTimelapseImagesThread && m_bShowTimelapseImagesThreadPause)
                {
                    btnPlay.InitImageButton(new Bitmap[3] { Properties.Resources.data_player_일시정지_누르기전,
                                                            Properties.Resources.data_player_일시정지_누른후,
                                                            Properties.Resources.data_player_일시정지_비활성 });
                    m_bShowTimelapseImagesThreadPause = false;
                }
            }
        }

        private void btnStop_MouseUp(object sender, MouseEventArgs e)
        {
            // Same stop sequence as in UpdateProjectInfo: the force-stop flag is raised first, and
            // only a running slideshow gets SlideStopThread and the progress dialog.
            m_bShowTimelapseImagesThreadForceStop = true;
            if (m_bShowTimelapseImagesThread)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(SlideStopThread), null);
                m_MessageClass.ShowDialogProgress();
            }
        }

        private void btnOverrayDefault_MouseUp(object sender, MouseEventArgs e)
        {
            // Resets all four brightness entries to 100 and all four contrast entries to 0.0; the
            // image is reread only when no slideshow is playing or it is paused.
            m_SnapImageBrightness = new byte[4] { 100, 100, 100, 100 };
            m_SnapImageContrast = new double[4] { 0.0, 0.0, 0.0, 0.0 };

            if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                ReadImage(true);
        }

        private void btnMergeSave_MouseUp(object sender, MouseEventArgs e)
        {
            using (SaveFileDialog sdlg = new SaveFileDialog())
            {
                sdlg.InitialDirectory = Environment.CurrentDirectory;
                sdlg.DefaultExt = "jpg";
                sdlg.Filter = "Jpeg (*.jpg)|*.jpg|Tiff (*.tiff)|*.tiff|Bitmap (*.bmp)|*.bmp|Png (*.png)|*.png";
                sdlg.FilterIndex = 0;
                sdlg.RestoreDirectory = true;
                if (sdlg.ShowDialog(this) == DialogResult.OK)
                {
                    IMAGEFORMAT save = IMAGEFORMAT.JPEG;
                    // The format follows the text after the last dot, matched case-sensitively;
                    // any other extension such as ".JPG" or ".tif" keeps the JPEG default.
                    switch (sdlg.FileName.Substring(sdlg.FileName.LastIndexOf(".")))
                    {
                        case ".jpg": save = IMAGEFORMAT.JPEG; break;
                        case ".tiff": save = IMAGEFORMAT.TIFF; break;
                        case ".bmp": save = IMAGEFORMAT.BMP; break;
                        case ".png": save = IMAGEFORMAT.PNG; break;
                    }

                    Bitmap bitmap = null;
                    // The current preview bytes at m_PreImageSize become a 24bpp bitmap; nothing
                    // is written if that yields null, and the bitmap is disposed right after
                    // saving.
                    Handler.BytesToBitmapFor24bppRgb(m_Preview.m_PreviewImage, m_Preview.m_PreImageSize, out bitmap, false);
                    if (bitmap != null)
                    {
                        Handler.VaryQualityLevel(bitmap, save, sdlg.FileName);
                        bitmap.Dispose(); bitmap = null;
                    }
                }
            }
        }

        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            // Redraws the well view for the newly chosen plate cell, loads the Z-stack
            // synchronously on the UI thread, leaves all-image mode and refreshes the preview.
            if (m_DrawComponentInfo != null)
            {
                picWell.Draw(m_DrawComponentInfo);
                ZStackImageLoadThread(true);
                m_bAllImageLoad = false;
                PreviewByMode(true, true);
            }
        }

        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            // Unlike a plate click, a well click leaves the all-image setting as it is.
            ZStackImageLoadThread(true);
            PreviewByMode(true, true);
        }

        private void FolderList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks on the column header row are ignored.
            if (e.Location.Y < FolderList.ColumnHeadersHeight) return;

            if (FolderList.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                // Applies the same vessel and spheroid-scan rules as UpdateProjectInfo; only an
                // allowed project reaches btnSelectAnalysis_MouseUp, which is called with null
                // sender and args.
                switch (m_DrawComponentInfo.projectManager.ProjectInfo.m_VesselType)
                {
                    case VESSELTYPE.WELL6:
                    case VESSELTYPE.WELL8:
                    case VESSELTYPE.WELL12:
                    case VESSELTYPE.WELL24:
                    case VESSELTYPE.WELL48:
                    case VESSELTYPE.WELL96:
                    case VESSELTYPE.WELL384:
                    case VESSELTYPE.WELL96WH:
                        if (m_ViewType == ViewerInfo.ViewerType.SPHEROID)
                        {
                            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                            {
                                btnSelectAnalysis.SetImageEnable(false);
                                return;
                            }
                        }
                        break;

                    default:
                        btnSelectAnalysis.SetImageEnable(false);
                        return;
                }

                btnSelectAnalysis_MouseUp(null, null);

            }
        }

        private void FolderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FolderList.SelectedCells.Count > 0)
            {
                // The first selected cell's text is the project name; picking the name already
                // held in m_workSpaceName does nothing, so no full reload happens.
                string selectProjectName = FolderList.SelectedCells[0].Value.ToString();

                if (m_DrawComponentInfo != null && m_DrawComponentInfo.m_workSpaceName != null)
                    if (m_DrawComponentInfo.m_workSpaceName.Equals(selectProjectName))
                        return;

                UpdateProjectInfo(selectProjectName);
            }
        }

        private void btnFastPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            // While playing and not paused, the button toggles the worker's sleep between 1 and
            // 200; from any other value, such as 400 set by slow play, it goes to 1. When stopped
            // or paused it steps one frame forward, stopping at m_Cycle - 1.
            if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
            {
                if (m_nShowTimelapseImagesThreadSleep != 1)
                    m_nShowTimelapseImagesThreadSleep = 1;
                else
                    m_nShowTimelapseImagesThreadSleep = 200;
            }
            else
            {
                if (m_nImageSelectedIndex < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle - 1)
                {
                    m_nImageSelectedIndex++;
                    ImageListSelectIndex(m_nImageSelectedIndex);
                }
            }

            // The lock shows whether the fast sleep value of 1 is active, and it is refreshed
            // after a frame step too.
            btnFastPlay.SetImageLock(m_nShowTimelapseImagesThreadSleep == 1);
        }

        private void btnSlowPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            // Mirror of fast play: the sleep toggles between 400 and 200, and when stopped or
            // paused the frame steps back, stopping at 0.
            if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
            {
                if (m_nShowTimelapseImagesThreadSleep != 400)
                    m_nShowTimelapseImagesThreadSleep = 400;
                else
                    m_nShowTimelapseImagesThreadSleep = 200;
            }
            else
            {
                if (m_nImageSelectedIndex - 1 >= 0)
                {
                    m_nImageSelectedIndex--;
                    ImageListSelectIndex(m_nImageSelectedIndex);
                }
            }

            btnSlowPlay.SetImageLock(m_nShowTimelapseImagesThreadSleep == 400);
        }

        private void btnRewind_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            // During playback the jump of -5 is only recorded in m_nShowTimelapseImagesThreadJump;
            // when stopped or paused the index moves at once and is clamped, so index 3 becomes -2
            // and then 0.
            if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
            {
                m_nShowTimelapseImagesThreadJump = -5;
            }
            else
            {
                m_nImageSelectedIndex = m_nImageSelectedIndex - 5;
                if (m_nImageSelectedIndex < 0) m_nImageSelectedIndex = 0;
                ImageListSelectIndex(m_nImageSelectedIndex);
            }
        }

        private void btnForward_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            // Same as rewind in the other direction; with m_Cycle = 10, index 7 becomes 12 and is
            // clamped to 9.
            if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
            {
                m_nShowTimelapseImagesThreadJump = 5;
            }
            else
            {
                m_nImageSelectedIndex = m_nImageSelectedIndex + 5;
                if (m_nImageSelectedIndex >= m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle)
                    m_nImageSelectedIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle - 1;
                ImageListSelectIndex(m_nImageSelectedIndex);
            }
        }

        private void picView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts only in all-image mode, outside a wheel action and not for the middle button,
            // so the block below always runs and the handler always leaves all-image mode on the
            // clicked well.
            if ((!m_bAllImageLoad) || m_bWheel || e.Button == MouseButtons.Middle) return;

            // Clears drag state left by the clicks that formed the double click.
            m_bViewDown = false;
            m_bNaviDown = false;

            // 영상 Rendering 작업중이면 Double Click Cancel.
            if (m_bImageRendering)
            {
                // A further double click while a stop is already requested is ignored; otherwise
                // the stop is requested and handling goes on.
                if (m_bStopImageRendering) return;
                m_bStopImageRendering = true;
            }

            // Zoom is reset and the cursor restored to an arrow before the click is mapped.
            m_Preview.ZoomInit();
            if (picView.Cursor != System.Windows.Forms.Cursors.Arrow)
                picView.Cursor = System.Windows.Forms.Cursors.Arrow;

            // AllImage Mode 해제 한다면 그 아이미 선택
            if (m_bAllImageLoad)
            {
                // 클릭 지점을 Preview->Real은 RealWork로 변경.
                Size ImageSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;
                Point mousePoint = e.Location;
                // The click is scaled from picView pixels to full image pixels; at a zoom level
                // other than 1 it is divided by the zoom and offset by the preview origin instead.
                // Example: a 1200 px image in a 600 px view gives scale 2, so mouse X 175 maps to
                // 350 unzoomed.
                float scaleX = (float)ImageSize.Width / (float)picView.Width;
                float scaleY = (float)ImageSize.Height / (float)picView.Height;
                PointF clickImagePoint = new PointF((float)mousePoint.X * scaleX, (float)mousePoint.Y * scaleY);
                if (m_Preview.m_PreviewInfo.ZoomLevel != 1d)
                {
                    clickImagePoint.X = (float)(m_Preview.m_PreviewInfo.X + mousePoint.X * scaleX / m_Preview.m_PreviewInfo.ZoomLevel);
                    clickImagePoint.Y = (float)(m_Preview.m_PreviewInfo.Y + mousePoint.Y * scaleY / m_Preview.m_PreviewInfo.ZoomLevel);
                }

                // nX, nY 정하기.
                int nX = m_DrawComponentInfo.m_VesselInfo.nX;
                int nY = m_DrawComponentInfo.m_VesselInfo.nY;
                // Dish, glass and CCHIP vessels use fixed grid counts here instead of the vessel's
                // nX and nY; these counts only feed the gap calculation below.
                if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH35) { nX = 18; nY = 9; }
                else if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH60) { nX = 26; nY = 13; }
                else if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.GLASS || m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.CCHIP) { nX = 22; nY = 16; }

                // Each tile is the image size over the vessel grid, shrunk on one side to keep the
                // image's aspect ratio, then rounded up to a multiple of 4. Example: 1200x800 over
                // 12x8 gives 100x100; 100*800 is not above 100*1200, so height becomes
                // 100*800/1200 = 66, rounded up to 68.
                Size imagesizePerOne = new Size(ImageSize.Width / m_DrawComponentInfo.m_VesselInfo.nX, ImageSize.Height / m_DrawComponentInfo.m_VesselInfo.nY);
                //Align
                if (imagesizePerOne.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height > imagesizePerOne.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width)
                    imagesizePerOne.Width = imagesizePerOne.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height;
                else
                    imagesizePerOne.Height = imagesizePerOne.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width;

                // resize가 발생하면 4의 배수가 아니면 좌표가 이상해진다.
                if (imagesizePerOne.Width % 4 != 0) imagesizePerOne.Width = imagesizePerOne.Width + (4 - (imagesizePerOne.Width % 4));
                if (imagesizePerOne.Height % 4 != 0) imagesizePerOne.Height = imagesizePerOne.Height + (4 - (imagesizePerOne.Height % 4));

                // Leftover space is spread as an even gap per tile; continuing the example, the
                // width gap is (1200-12*100)/12 = 0 and the height gap (800-8*68)/8 = 32, so a
                // click at image (350, 250) lands in column 350/100 = 3 and row 250/100 = 2.
                SizeF imagesizeRemaining = new SizeF((float)(ImageSize.Width - nX * imagesizePerOne.Width) / (float)(nX), (float)(ImageSize.Height - nY * imagesizePerOne.Height) / (float)(nY));
                int X = (int)(clickImagePoint.X / (imagesizePerOne.Width + imagesizeRemaining.Width));
                int Y = (int)(clickImagePoint.Y / (imagesizePerOne.Height + imagesizeRemaining.Height));

                // Tiles count row by row from 1 like the plate points, so column 3, row 2 on a
                // 12-wide plate is 12*2 + 3 + 1 = 28, which picPlate selects before the well view
                // is redrawn.
                int ClickImagePointIndex = m_DrawComponentInfo.m_VesselInfo.nX * Y + X + 1;
                picPlate.SelectWell(ClickImagePointIndex);
                picWell.Draw(m_DrawComponentInfo);
            }

            // The mode flips, the Z-stack for the new selection is loaded synchronously, the
            // checkbox lock follows the new mode, and the preview refreshes only when no slideshow
            // is playing or it is paused.
            m_bAllImageLoad = !m_bAllImageLoad;
            ZStackImageLoadThread(true);

            if (chkAllImage.m_bLock != m_bAllImageLoad)
                chkAllImage.SetImageLock(m_bAllImageLoad);

            if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                PreviewByMode(false, true);
        }

        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            // Presses are ignored while a preview refresh is pending, during a wheel action or for
            // the middle button; otherwise the drag starts in m_Preview and the refresh flag is
            // raised.
            if ((m_Preview.m_bPreviewRefresh || m_bWheel) || e.Button == MouseButtons.Middle) return;

            m_bViewDown = true;

            m_MouseType = e.Button;
            m_Preview.MouseDown(e.Location);
            m_Preview.m_bPreviewRefresh = true;
        }

        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            if ((m_Preview.m_bPreviewRefresh || m_bWheel) || e.Button == MouseButtons.Middle) return;

            // Without a pressed button a move only gives picView focus, so mouse-wheel input,
            // which WinForms sends to the focused control, reaches it.
            if (!m_bViewDown)
            {
                if (!picView.Focused) picView.Focus();
                return;
            }

            // The preview image size is passed as the control size for the move.
            picViewMouseMove(m_Preview.m_PreviewInfo, m_Preview.m_PreImageSize, e.Location);
        }

        private void picViewMouseMove(PreviewInfo PreviewInfo, Size ControlSize, Point mouseDown)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;

            bool isZoom = !(PreviewInfo.ZoomLevel == 1d);

            // A move is forwarded only while dragging and with no refresh pending; raising
            // m_bPreviewRefresh afterwards drops further moves until that flag is cleared again.
            if (!m_bViewDown || m_Preview.m_bPreviewRefresh) return;
            m_Preview.MouseMove(PreviewInfo, ControlSize, mouseDown);
            m_Preview.m_bPreviewRefresh = true;
        }

        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;
            // The drag ends on every release, even when the checks below return early.
            m_bViewDown = false;

            if (m_Preview.m_bPreviewRefresh) return;
            if (m_bWheel) return;
            if (e.Button == MouseButtons.Middle) return;

            // 영상 Rendering 작업중이면 Up Cancel.
            if (m_bImageRendering)
            {
                // Same cancel rule as the double click: a second request while a stop is pending
                // is dropped.
                if (m_bStopImageRendering) return;
                m_bStopImageRendering = true;
            }

            m_Preview.MouseUp(e.Location);
            // After m_Preview records the release, all-image mode and scan projects rerender on
            // the thread pool, while other projects only raise the refresh flag when no slideshow
            // is playing or it is paused.
            if (m_bAllImageLoad)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(AllImageRendering), null);
            }
            else
            {
                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                    ThreadPool.QueueUserWorkItem(new WaitCallback(StitchImageRendering), null);
                else if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                    m_Preview.m_bPreviewRefresh = true;
            }
        }
    }
}
