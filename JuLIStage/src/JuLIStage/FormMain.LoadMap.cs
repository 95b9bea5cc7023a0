/*
 * Builds and reloads tiled "map" images of plate wells. It drives the stage through a serpentine
 * grid around each selected well, snaps every enabled channel, saves each tile as a numbered JPEG
 * and paints it into a per-channel STITCH mosaic. MakeMapThread2 does the capture, drawing tiles
 * through MapImageAdd and recording map records in m_LoadMapInfo and m_MapXml. LoadMapThread
 * rebuilds m_MapInfo from the XML record and either the saved STITCH file or the individual tiles,
 * which it places with LoadMapImageAdd. Both threads share m_MapInfo, m_SnapImageInfo and the
 * m_bMapModeCapture flag with the UI handlers, and marshal button updates through Invoke.
 * AddMapToPoint turns the selected area of a finished map back into a stage position.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using JuLIStage.Properties;
using System.Runtime;
namespace JuLIStage
{
    public partial class FormMain : Form
    {



        /// <summary>
        /// Magnification and view-resolution info that is cloned into m_MapInfo at every build and
        /// load. Its ViewResolution is the base stage step between neighbouring tiles.
        /// </summary>
        public VIEWRESOLUTIONBYMAGNIFICATION m_MagnificationInfo;


        /// <summary>
        /// XML store of map records per well. LoadMapThread reads one record, and MakeMapThread2
        /// recreates the file and writes every made map back.
        /// </summary>
        public ClassXml m_MapXml;

        /// <summary>
        /// Displayed size of the map picture; AddMapToPoint divides by it to convert map pixels
        /// into tile cells.
        /// </summary>
        private Size m_ViewPictureSize;

        /// <summary>
        /// Set true once LoadMapThread has finished loading a saved map.
        /// </summary>
        private bool m_bMapContains;


        /// <summary>
        /// Cleared together with panMapmode's visibility when a map load starts.
        /// </summary>
        private bool m_bShowMakePannel;
        /// <summary>
        /// True while MakeMapThread2 is capturing tiles; every exit path of that method clears it
        /// again.
        /// </summary>
        private bool m_bMakeMapThread;
        /// <summary>
        /// Channel toggle buttons indexed 0 to 3 in Global.CHANNEL order; chkMapChannel_MouseUp
        /// finds the sender among them.
        /// </summary>
        private ControlButton[] m_MapButton;
        private ControlButton btnAddPoint;
        private Panel panMapmode;
        private Panel panRealMovie;
        private ControlButton btnLoadMap2;


        /// <summary>
        /// Runs on a worker thread with a boxed bool that turns autofocus on. For every selected
        /// well it captures ScanRangeX × ScanRangeY tiles per enabled channel, updates the stitched
        /// images, and at the end rewrites the map XML and restores the UI.
        /// </summary>
        private void MakeMapThread2(object objects)
        {
            bool bAutoFocus = (bool)objects;
            SetCameraPause(false); 
            List<PLATEPOINT> plateSelectIdxs = new List<PLATEPOINT>();
            // PointIndex is 1-based, so it must lie in 1..m_PlateDefaultPoint.Count before it can
            // index the default points.
            if (m_PreviewVesselInfo.m_VesselInfo.PointIndex <= 0 || m_PreviewVesselInfo.m_VesselInfo.PointIndex > m_PlateDefaultPoint.Count)
            {
                m_bMakeMapThread = false;
                HideProgress(false);
                return;
            }
            bool Cap_Y = false; PLATEPOINT stage = StagePositionRead(true, true, out Cap_Y);
            PLATEPOINT curPlate = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1];
            // Offset of the live stage from the current well's default centre. It is applied to
            // every selected well, so they are all imaged at the same relative spot. Example:
            // stage at (10500, 20200) and well centre at (10000, 20000) give an offset of (500,
            // 200).
            int mPosX = stage.X - curPlate.X;
            int mPosY = stage.Y - curPlate.Y;
            foreach (PLATEPOINT plateIdx in m_PlateUserSelectPoint)
            {
                if (plateIdx.bSelected)
                {
                    PLATEPOINT plate = m_PlateDefaultPoint[plateIdx.WellIndex - 1];
                    // WellIndex is also 1-based. Every target keeps the current stage Z.
                    PLATEPOINT plateInfo = new PLATEPOINT(plate.X + mPosX, plate.Y + mPosY, stage.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1);
                    plateSelectIdxs.Add(plateInfo);
                }
            }

            // With no well selected, the progress dialog is hidden and nothing is captured.
            if (plateSelectIdxs.Count <= 0)
            {
                m_bMakeMapThread = false;
                HideProgress(false);
                return;
            }

            double nMoveSteps = 0;
            // CalculateMovePoint orders the targets into a travel series. If it returns nothing,
            // the wells are visited in selection order, using clones.
            List<PLATEPOINT> nMoveSeries = CalculateMovePoint(plateSelectIdxs, out nMoveSteps);
            if (nMoveSeries.Count == 0)
            {
                nMoveSeries = plateSelectIdxs.Select(i => i.Clone() as PLATEPOINT).ToList();
            }

            m_nSelectedPlateIndex = nMoveSeries[0].WellIndex - 1;

            m_bMakeMapThread = true;

            // Marks the map as unfinished and resets the snap view to 1:1 at the map resolution
            // before any tile is drawn.
            m_MapInfo.bMakeMap = false;
            m_SnapImageInfo.ZoomLevel = 1.0f; m_SnapImageInfo.X = m_SnapImageInfo.Y = 0;
            m_SnapImageInfo.Width = m_MapInfo.MapResolution.Width; m_SnapImageInfo.Height = m_MapInfo.MapResolution.Height;
            for (int nIndex = 0; nIndex < nMoveSeries.Count; nIndex++)
            {
                // The step total per well is the tile count, plus one extra step for the autofocus
                // pass when it is enabled.
                ChangeProgressMessageStep(nIndex + 1, 1, (bAutoFocus ? m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1: m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY));
                if (ProgessMessageCancel())
                {
                    break;
                }
                m_nSelectedPlateIndex = nMoveSeries[nIndex].WellIndex - 1;
                // Derives MapLoadPoint from the well's target and the vessel's load point and
                // spacing. Its WellString names both the output folder and the map record.
                m_MapInfo.SetLoadPoint(m_PreviewVesselInfo.m_VesselInfo, nMoveSeries[nIndex], m_PreviewVesselInfo.m_VesselInfo.LoadPoint, (int)m_PreviewVesselInfo.m_VesselInfo.DistanceX);

                string str_mappath = m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\" + m_MapInfo.MapLoadPoint.WellString;
                m_MapInfo.WellIndex = m_MapInfo.MapLoadPoint.WellString;


                ClassFunctions.CreateDirectory(str_mappath, false);

                m_MapInfo.bMakeMapThread = true;

                m_MapInfo.MagnificationInfo = m_MagnificationInfo.Clone() as VIEWRESOLUTIONBYMAGNIFICATION; //해상도 및 배율 정보 반영


                PLATEPOINT initPosition = m_MapInfo.MapLoadPoint;

                STAGEMOVETHREADINFO threadInfo = new STAGEMOVETHREADINFO(); 
                threadInfo.SetMoveInfo(0,true, false, false, false, false, true, 2); threadInfo.m_bForceCheck = true;
                // Moves to the well's load point, then reads the position back into dc, which
                // becomes the centre of the tile grid.
                StagePositionDualMove(threadInfo, initPosition, false, false);
                bool Cap_St = false; 
                PLATEPOINT dc = StagePositionRead(true, true, out Cap_St);

                //현미경 카메라 UI 해상도가 변경되면 MapInfo에서도 변경시켜줘야한다.
                float nstepX = m_MapInfo.MagnificationInfo.ViewResolution.Width;
                float nstepY = m_MapInfo.MagnificationInfo.ViewResolution.Height;

                // With a rotated image the corners are cropped, so the step between tiles shrinks
                // to keep the tiles touching, twice as much on an axis with an odd scan range.
                if (m_PreviewVesselInfo.m_ImageAngle != 0d)
                {
                    double rotateSize = ClassFunctions.GetRotateSize(CAMERA.CameraResolution, m_PreviewVesselInfo.m_ImageAngle);


                    // Ratio of view resolution to camera resolution. It converts the camera-pixel
                    // rotate size into view-resolution step units.
                    float dp = ((float)m_MapInfo.MagnificationInfo.ViewResolution.Width / (float)CAMERA.CameraResolution.Width);
                    
                    // The reduction is truncated to int before it is subtracted.
                    nstepX -= (int)(rotateSize * (m_MapInfo.ScanRangeX % 2 == 0 ? 1d : 2d) * dp);
                    nstepY -= (int)(rotateSize * (m_MapInfo.ScanRangeY % 2 == 0 ? 1d : 2d) * dp);
                }
                // Overlap is given in camera pixels and scaled to view units the same way.
                // Example: view width 1000, camera width 2000 and overlap 100 reduce nstepX by 50.
                if (m_MapInfo.nOverlapSize != (SizeF)Size.Empty)
                {
                    float dumpSizeX = (float)m_MapInfo.MagnificationInfo.ViewResolution.Width *
                        m_MapInfo.nOverlapSize.Width / (float)CAMERA.CameraResolution.Width;
                    float dumpSizeY = (float)m_MapInfo.MagnificationInfo.ViewResolution.Height *
                        m_MapInfo.nOverlapSize.Height / (float)CAMERA.CameraResolution.Height;

                    nstepX -= dumpSizeX;
                    nstepY -= dumpSizeY;
                }

                List<PointF> movePoint = new List<PointF>();
                // The first entry is the absolute offset of the first tile, in tile units, which
                // centres the grid on dc. For ScanRangeX 3 it is -(3/2) = -1, so tiles sit at -1,
                // 0 and +1. For 4 it is -(2 - 0.5) = -1.5.
                float startX = (m_MapInfo.ScanRangeX % 2 == 0) ?
                    -(float)(m_MapInfo.ScanRangeX / 2 - 0.5) : -(m_MapInfo.ScanRangeX / 2);
                float startY = (m_MapInfo.ScanRangeY % 2 == 0) ?
                    -(float)(m_MapInfo.ScanRangeY / 2 - 0.5) : -(m_MapInfo.ScanRangeY / 2);
                movePoint.Add(new PointF(startX, startY));

                // Every later entry is a unit step in a serpentine walk: right along even rows,
                // left along odd rows, down one row at each row end. The last cell adds no step,
                // giving ScanRangeX × ScanRangeY - 1 steps. Example for 3 × 2: (1,0), (1,0),
                // (0,1), (-1,0), (-1,0).
                for (int y = 0; y < m_MapInfo.ScanRangeY; ++y)
                {
                    for (int x = 0; x < m_MapInfo.ScanRangeX; ++x)
                    {
                        if (y == m_MapInfo.ScanRangeY - 1 && x == m_MapInfo.ScanRangeX - 1)
                        {
                            break;
                        }

                        if (y % 2 == 0)
                        {
                            if (x == m_MapInfo.ScanRangeX - 1)
                            {
                                movePoint.Add(new PointF(0, 1));  
                            }
                            else
                            {
                                movePoint.Add(new PointF(1, 0));
                            }
                        }
                        else
                        {
                            if (x == m_MapInfo.ScanRangeX - 1)
                            {
                                movePoint.Add(new PointF(0, 1));
                            }
                            else
                            {
                                movePoint.Add(new PointF(-1, 0));
                            }
                        }
                    }
                }
                // One extra relative step is appended after the walk. Its position is moved to but
                // never photographed, because capture only runs for index < movePoint.Count - 1.
                startX = (m_MapInfo.ScanRangeY % 2 == 0 ) ?
                     (float)(m_MapInfo.ScanRangeX / 2 - 0.5) : -(m_MapInfo.ScanRangeX / 2);
                startY = (m_MapInfo.ScanRangeY % 2 == 0) ?
                    -(float)(m_MapInfo.ScanRangeY / 2 - 0.5) : -(m_MapInfo.ScanRangeY / 2);
      
                movePoint.Add(new PointF(startX, startY));

                PLATEPOINT[] dumpPoint = new PLATEPOINT[movePoint.Count];
                // dumpPoint[0] is dc + step × the start offset. Each later point adds one scaled
                // step to the previous point, so the array holds absolute stage targets. Example:
                // dc.X 5000, nstepX 800 and start -1 give 4200, and the next point is 5000.
                dumpPoint[0] = new PLATEPOINT((int)(dc.X - nstepX * -movePoint[0].X),
                    (int)(dc.Y - nstepY * -movePoint[0].Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                for (int i = 1; i < movePoint.Count; ++i)
                {
                    dumpPoint[i] = new PLATEPOINT((int)(dumpPoint[i - 1].X - nstepX * -movePoint[i].X),
                        (int)(dumpPoint[i - 1].Y - nstepY * -movePoint[i].Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                }

                string path = null; 
                str_mappath = m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\" + m_MapInfo.MapLoadPoint.WellString;
                m_bMapModeCapture = true;
                // Autofocus runs once per well, at the grid centre, before any tile is taken.
                if (bAutoFocus)
                {
                    AUTOFOCUS.OPTION opt = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);
                    // X20 uses a different focus search setting from every other magnification.
                    if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                    {
                        opt.SetPosition(0 , 0, 0, 14, 25, 4, 4);
                    }
                    else
                    {
                        opt.SetPosition(0, 60, 6, 14, 5, 4, 4);
                    }

                    opt.SetImageTouch(false,true, false, 2);

                    // The camera setting is 100 for the bright channel and 50 otherwise, and the
                    // flag is true only for non-bright channels.
                    opt.SetCameraSetting(true, m_PreviewMode == Global.CHANNEL.BRIGHT ? 100 : 50,
                        (m_PreviewMode == Global.CHANNEL.BRIGHT ? 0 : 1) != 0,
                        40);

                    opt.bHideProgress = false;
                    ChangeProgressMessageStep(nIndex + 1, 1, (bAutoFocus ? m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1 : m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY));
                    AUTOFOCUS checkAutoFocus = new AUTOFOCUS(this, new Global.DELEGATE()
                    {
                        StageSingleMove = new Global.DELEGATE.DelegateStageSingleMove(StageSingleMove),
                        CameraStatusCheck = new Global.DELEGATE.DelegateCameraStatusCheck(CameraStatusCheck),
                    });
                    checkAutoFocus.StartAF(opt);
                }

                PLATEPOINT stageStart = StagePositionRead(true, true, out Cap_St);
                // Keeps the original channel array. During capture m_MapInfo.Channel is replaced
                // by a one-channel array, and this array is put back after the well.
                bool[] tempChannel = this.m_MapInfo.Channel;
                // When the bright channel is enabled, the camera is preset to its bright values.
                if (this.m_MapInfo.Channel[0]) m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                for (int ch = 0; ch < 4; ch++)
                {
                    if (tempChannel[ch])
                    {
                        // CompletePoint is cleared per channel, so after the loop it holds the
                        // stage positions of the last captured channel. AddMapToPoint indexes that
                        // list in capture order.
                        m_MapInfo.CompletePoint.Clear();
                        for (int index = 0; index < dumpPoint.Length; index++)
                        {
                            // With autofocus on, tile steps start at 2 because step 1 was the
                            // focus pass.
                            ChangeProgressMessageStep(nIndex + 1, bAutoFocus ? index + 2 : index + 1, (bAutoFocus ? m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1 : m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY));
                            if (ProgessMessageCancel())
                            {
                                ChangeProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_MAKE_STOP));
                                break;
                            }
                            if (!m_MapInfo.bMakeMapThread)
                            {
                                break;
                            }
                            bool Cap_Mm = false; 
                            // The move vector is the live position minus the target, taken fresh
                            // for each tile so the moves do not drift.
                            stageStart = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                            PLATEPOINT MovePoint = new PLATEPOINT(stageStart.X - dumpPoint[index].X, stageStart.Y - dumpPoint[index].Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                            stageStart = StageMove(MovePoint, true, true, false);
                            // bMakeMapThread can be cleared by other code during the move, which
                            // stops capture for this channel.
                            if (!m_MapInfo.bMakeMapThread)
                            {
                                break;
                            }

                            if (index < movePoint.Count - 1)
                            {
                                byte[] buffer = null;

                                // Exactly one channel is set, so the inner loop snaps only the
                                // channel of the outer loop.
                                bool[] bChannel = new bool[4];
                                bChannel[ch] = true;
                                for (int i = 0; i < 4; i++)
                                {
                                    if (bChannel[i])
                                    {
                                        SnapCameraBuffer((Global.CHANNEL)i, m_CameraSetInfo.CameraValue((Global.CHANNEL)i), false, out buffer, true, false, false, true, true);
                                        if (i != 0)
                                        {
                                            // After a non-bright snap, the LEDs are switched off.
                                            CameraLedOff(false);
                                        }

                                        path = str_mappath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                                        ClassFunctions.CreateDirectory(path, false);
                                        // Tile files are numbered from 1 with five digits, so
                                        // index 0 is saved as 00001 plus the JPEG extension.
                                        string imagepath = path + "\\" + (index + 1).ToString("00000");
                                    
                                        ClassFunctions.ImageSave(buffer, CAMERA.CameraResolution, imagepath, false, Global.IMAGEFORMAT.JPEG);
                                        buffer = null;
                                        // MapImageAdd reads the STITCH file saved after the
                                        // previous tile and draws this tile into it. The save
                                        // below must follow, so the next tile builds on this
                                        // result.
                                        MapImageAdd(path + "\\STITCH" + Global.IMAGEFORMAT.JPEG.GetImageFormatString(), index, imagepath + Global.IMAGEFORMAT.JPEG.GetImageFormatString(), i);

                                        // dumpPoint.Length - 2 is the last photographed tile,
                                        // which is when the channel's overlay controls are turned
                                        // on.
                                        if (index == dumpPoint.Length - 2)
                                        {
                                            SetOverRayChannelControlEnable((Global.CHANNEL)i, true);
                                            SetOverRayChannelControlLock((Global.CHANNEL)i, true);
                                        }
                                        ClassFunctions.ImageSave(m_MapInfo.MapImage[i], m_MapInfo.MapResolution, path + "\\STITCH", false, Global.IMAGEFORMAT.JPEG);

                                    }
                                }
                                // The position read after the snap is the one recorded for this
                                // tile and drawn as completed on the plate view.
                                PLATEPOINT completePoint = StagePositionRead(true, true, out Cap_Mm);
                                m_MapInfo.CompletePoint.Add(completePoint);
                                DrawMapCompleteArea(m_PreviewVesselInfo.m_VesselInfo, completePoint, false, false, true);
                                // The preview shows only the channel just captured.
                                m_MapInfo.Channel = bChannel;
                                this.OverRayImagePreview(false);

                            }
                        }
                        

                    }
                }
                // Stops the stage, then pauses 500 ms, before the original channel selection is
                // restored.
                m_Serial.StageMoveStopRequest();
                Thread.Sleep(500);
                m_MapInfo.Channel = tempChannel;
               

                int tempindex = -1;
                // Looks for the record of this well in m_LoadMapInfo. The finished map is stored
                // and the well marked complete only when a record exists.
                for (int i = 0; i < m_LoadMapInfo.Length; i++)
                {
                    if (m_LoadMapInfo[i] != null && m_LoadMapInfo[i].WellIndex.Equals(m_MapInfo.WellIndex))
                    {
                        tempindex = i; break;
                    }
                }
                if (tempindex != -1)
                {
                    m_LoadMapInfo[tempindex] = m_MapInfo.Clone() as MAPINFO;
                    m_LoadMapInfo[tempindex].bMakeMap = true;
                    m_LoadMapInfo[tempindex].bMakeMapThread = false;
                    m_PlateCompletePoint.Add(nMoveSeries[nIndex]);
                }
                m_MapInfo.bMakeMapThread = false;
                m_MapInfo.bMakeMap = true;

                this.OverRayImagePreview(true);
            }
            // An existing XML file is deleted and recreated with the current magnification and
            // vessel info. Then every finished map record is appended.
            if (File.Exists(m_MapXml.XmlPath))
            {
                File.Delete(m_MapXml.XmlPath);
                m_MapXml.MapFileCreate();
                m_MapXml.SetMapInfo(m_MagnificationInfo, m_PreviewVesselInfo);
            }
            for (int i = 0; i < m_LoadMapInfo.Length; i++)
            {
                if (m_LoadMapInfo[i] != null && m_LoadMapInfo[i].bMakeMap)
                {
                    m_MapXml.AddMapInfo(m_LoadMapInfo[i]);
                }
            }

            // The buttons belong to the UI thread, so from the worker they are changed through
            // Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                    {
                        btnAddPoint.SetImageEnable(true);
                        btnLoadMap.SetImageEnable(true);
                        btnLoadMap.SetImageLock(true);
                    }));
            }
            else
            {


                btnAddPoint.SetImageEnable(true);

                btnLoadMap.SetImageEnable(true);
                btnLoadMap.SetImageLock(true);
            }

            m_bMapModeCapture = true;

            // Clears all well selections, so the next build starts with none selected.
            foreach (PLATEPOINT item in m_PlateUserSelectPoint)
            {
                item.bSelected = false;
            }
            m_bMakeMapThread = false;
            ChangePreviewMode(Global.CHANNEL.NONE);

            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            // Records which well's map is shown. btnLoadMap_MouseUp compares it with the selected
            // well to decide whether to leave map mode.
            m_nLastMapLoadIndex = m_nSelectedPlateIndex;
            HideProgressMessage(false, DialogResult.OK);
        }

        





        #region 맵 이미지 생성관련 함수

        /// <summary>
        /// Paints one captured tile into a channel's stitched map. The base is the STITCH file at
        /// mappath, unless this is the first tile or the file is missing, in which case it is the
        /// background resource scaled to MapResolution. The result is stored as a buffer in
        /// MapImage[nchannel].
        /// </summary>
        private void MapImageAdd(string mappath, int nindex, string Imagepath, int nchannel)
        {
            
            // Converts the capture index into a grid cell, undoing the serpentine order. Example
            // with ScanRangeX 3: index 3 is row 1, an odd row, so column 3 - 1 - 0 = 2, the right
            // end where that row starts.
            int addX = nindex % m_MapInfo.ScanRangeX;
            int addY = nindex / m_MapInfo.ScanRangeX;
            if (addY % 2 != 0)
            {
                addX = m_MapInfo.ScanRangeX - 1 - nindex % m_MapInfo.ScanRangeX;
            }
            // Each tile is drawn at DumpSize plus SubMapResolution times its cell.
            float addoffsetx = m_MapInfo.SubMapResolution.Width;
            float addoffsety = m_MapInfo.SubMapResolution.Height;
            float dx = m_MapInfo.DumpSize.Width;
            float dy = m_MapInfo.DumpSize.Height;
            Bitmap image = null;


            // The tile is loaded already resized to SubMapResolution. If the file is missing,
            // nothing is drawn.
            if (File.Exists(Imagepath))
            {
                ClassFunctions.GetResizeImage(Imagepath, out image,
        new Size((int)m_MapInfo.SubMapResolution.Width, (int)m_MapInfo.SubMapResolution.Height));
            }

            if (image != null)
            {
                Bitmap basemap = null;
                // At index 0 the stitch always starts from the background, so a STITCH left from
                // an earlier build is not reused.
                if (File.Exists(mappath) && nindex != 0)
                {
                    ClassFunctions.GetBitmapBuffer(mappath, out basemap);
                }
                else
                {
                    basemap = new Bitmap((Image)Resources.preview_bg2,
                       m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height);
                }

                if (basemap != null)
                {
                    using (Graphics g = Graphics.FromImage(basemap))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.DrawImage(image, dx + (addoffsetx * addX), dy + (addoffsety * addY));
                        m_MapInfo.MapImage[nchannel] = null;//메모리 스크래치 방지
                        ClassFunctions.GetBitmapBuffer(basemap, out m_MapInfo.MapImage[nchannel]);
                    }
                    basemap.Dispose(); basemap = null;
                }
                image.Dispose(); image = null;
            }
             
        }


        /// <summary>
        /// Places one tile loaded from disk into the channel's map buffer. Tile size comes from
        /// MapResolution and the scan range, kept near the camera aspect ratio and rounded up to a
        /// multiple of 4.
        /// </summary>
        private void LoadMapImageAdd(int nindex, Bitmap image, int nchannel)
        {
            int addX = nindex % m_MapInfo.ScanRangeX;
            int addY = nindex / m_MapInfo.ScanRangeX;
            if (addY % 2 != 0)
            {
                addX = m_MapInfo.ScanRangeX - 1 - nindex % m_MapInfo.ScanRangeX;
            }

            Size fullSize = CAMERA.CameraResolution;

            
            // Example: MapResolution 1000 × 750 with a 4 × 3 scan gives 250 × 250 before the
            // aspect correction.
            int resizeWidth = m_MapInfo.MapResolution.Width / m_MapInfo.ScanRangeX; int resizeHeight = m_MapInfo.MapResolution.Height / m_MapInfo.ScanRangeY;
            // Compares integer scale factors from camera to tile. The side with the larger factor
            // is kept, and the other side is recomputed from the map size divided by that factor.
            if (fullSize.Width / resizeWidth > fullSize.Height / resizeHeight)
            {
                resizeHeight = m_MapInfo.MapResolution.Height / (fullSize.Width / resizeWidth);
            }
            else
            {
                resizeWidth = m_MapInfo.MapResolution.Width / (fullSize.Height / resizeHeight);
            }
            // Rounds each side up to a multiple of 4, for example 250 becomes 252.
            if (resizeWidth % 4 != 0)
            {
                resizeWidth += (4 - (resizeWidth % 4));
            }
            if (resizeHeight % 4 != 0)
            {
                resizeHeight += (4 - (resizeHeight % 4));
            }

            // The origin offset is half of the camera size minus the total tile span, truncated to
            // int.
            int dx = ((int)(((float)(fullSize.Width  - resizeWidth * m_MapInfo.ScanRangeX) / 2f)));
            int dy = ((int)(((float)(fullSize.Height - resizeHeight * m_MapInfo.ScanRangeY) / 2f)));
            Bitmap resizeImage = null;
            Size resizeSize = new Size((int)resizeWidth, (int)resizeHeight);
            ClassFunctions.GetResizeImage(image, out resizeImage, resizeSize);

            if (resizeImage != null)
            {
                Bitmap basemap = null;
                // MapImage[nchannel] must already hold a 24bpp RGB buffer of MapResolution size.
                // LoadMapThread seeds it with the background before the first tile.
                ClassFunctions.BytesToBitmapFor24bppRgb(m_MapInfo.MapImage[nchannel],
     new Size(m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height), out basemap);

                if (basemap != null)
                {
                    using (Graphics g = Graphics.FromImage(basemap))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.DrawImage(resizeImage, new Point((dx + resizeWidth * addX), (dy + resizeHeight * addY)));
                        ClassFunctions.GetBitmapBuffer(basemap, out m_MapInfo.MapImage[nchannel]);
                    }
                    basemap.Dispose(); basemap = null;
                }
                resizeImage.Dispose(); resizeImage = null;
            }
        }
        #endregion


        #region 맵생성 모드
        /// <summary>
        /// Cancelling map mode runs the same handler as the make/load button, with no sender or
        /// event args.
        /// </summary>
        private void btnMapModeCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnMakeMapLoad_MouseUp(null, null);
        }
        #endregion

        /// <summary>
        /// Either leaves map mode or starts loading the saved map of the selected well on a pool
        /// thread.
        /// </summary>
        private void btnLoadMap_MouseUp(object sender, MouseEventArgs e)
        {
            // Map mode is left only when a finished map is shown and it belongs to the well that
            // is selected now.
            if (this.m_MapInfo != null && m_bMapModeCapture && this.m_MapInfo.bMakeMap
                && this.m_nLastMapLoadIndex == this.m_nSelectedPlateIndex)
            { //맵 모드가 해제되야 한다.
                // The preview mode is set to NONE around SetCameraPlay and then restored, so play
                // is called as if no channel were active.
                Global.CHANNEL conserveMode = this.m_PreviewMode;

                m_PreviewMode = Global.CHANNEL.NONE; //강제로 카메라 상태 전환
                SetCameraPlay(true);
                m_PreviewMode = conserveMode;
                SetCameraChannelControlLock(this.m_PreviewMode, true);
                ChangePreviewMode(this.m_PreviewMode, true, true);
                this.btnLoadMap.SetImageLock(false); 
                this.btnLoadMap2.SetImageEnable(false); this.btnLoadMap2.SetImageLock(false);
                // Drops the four channel map buffers and the snapped image so they are rebuilt on
                // the next load.
                for (int i = 0; i < 4; i++)
                {
                    m_MapInfo.MapImage[i] = null;
                }
                m_CameraSnap = null;
                MapNaviClose();
                return;
            }
            else
            {
                m_bShowMakePannel = this.panMapmode.Visible = false;
                panRealMovie.Visible = false;
                // The selected index must address an existing default point, otherwise nothing is
                // loaded.
                if (this.m_nSelectedPlateIndex == -1 || this.m_nSelectedPlateIndex > m_PlateDefaultPoint.Count - 1)
                {
                    return;
                }
                string wellstring = this.m_PlateDefaultPoint[this.m_nSelectedPlateIndex].WellString;
                if (wellstring == null)
                {
                    return;
                }
                SetCameraPause(true);
                this.SetOverRayChannelControlEnable(Global.CHANNEL.ALL, false);
                if (this.btnCapture.m_bLock)
                {
                    btnCapture.SetImageLock(false);
                }
                btnLoadMap.SetImageLock(true);
                // The well string goes to LoadMapThread as its state object, and the progress
                // dialog is shown afterwards.
                ThreadPool.QueueUserWorkItem(LoadMapThread, wellstring);
                ShowDialogProgress();
            }
        }

        /// <summary>
        /// A locked button closes the map navigator. Otherwise the navigator opens in MANUAL view
        /// mode, or the position editor in OPTION mode, and any other mode does nothing.
        /// </summary>
        private void btnLoadMap2_MouseUp(object sender, MouseEventArgs e)
        {
            if (btnLoadMap2.m_bLock)
            {
                MapNaviClose();
                return;
            }
            if (m_ViewMode == Global.VIEWMODE.MANUAL)
            {
                MapNaviOpen();
            }
            else if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                MapPositionEditOpen();
            }
            
        }

        /// <summary>
        /// Runs on a pool thread with the well string. It fills a new m_MapInfo from the XML
        /// record, rebuilds every enabled channel's map image, then restores the map UI and opens
        /// the tool for the current view mode.
        /// </summary>
        private void LoadMapThread(object objects)
        {
            string wellindex = (string)objects;

            m_MapInfo = new MAPINFO();
            // If the well has no XML entry, the load button is released, the progress dialog is
            // closed and the method returns.
            if (!m_MapXml.LoadMapInfo(ref m_MapInfo, wellindex))
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { btnLoadMap.SetImageLock(false); }));
                }
                else
                {
                    btnLoadMap.SetImageLock(false);
                }
                HideProgress(false);
                return;
            }
            m_MapInfo.WellIndex = wellindex;

            string str_mappath = null;
            string path = null;

            str_mappath = m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\" + wellindex;
            SetOverRayChannelControlEnable(Global.CHANNEL.ALL, false);
            m_SnapImageInfo.ZoomLevel = 1.0f; m_SnapImageInfo.X = m_SnapImageInfo.Y = 0;
            m_SnapImageInfo.Width = m_MapInfo.MapResolution.Width; m_SnapImageInfo.Height = m_MapInfo.MapResolution.Height;
            byte[] bgimage = null;
            // Background bytes at map resolution, used as the empty canvas for channels that have
            // no STITCH file.
            using (Bitmap temp = new Bitmap((Image)Resources.preview_bg2,
                   m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height))
            {
                ClassFunctions.GetBitmapBuffer(temp, out bgimage);
            }

            m_bMapModeCapture = true;
            // Marks channels whose map is already complete from a STITCH file, so their tiles are
            // not drawn again on later indexes.
            bool[] loadCh = new bool[4];
            for (int index = 0; index < m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY; index++)
            {
                bool overrayimagepreview = false;
                for (int ch = 0; ch < 4; ch++)
                {
                    // On the first index every channel buffer is dropped, so no image from a
                    // previous map survives.
                    if (index == 0)
                    {
                        if (this.m_MapInfo.MapImage[ch] != null) this.m_MapInfo.MapImage[ch] = null;
                    }
                    if (m_MapInfo.Channel[ch])
                    {
                        path = str_mappath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)ch);
                        string stichpath = path + "\\STITCH" + Global.IMAGEFORMAT.JPEG.GetImageFormatString();


                        // 스티치 이미지가 있을때
                        #region 폴더 내 STITCH 이미지 로드
                        if (!loadCh[ch] && File.Exists(stichpath))
                        {
                            // A saved STITCH is loaded resized to MapResolution, and it replaces
                            // drawing the tiles one by one for that channel.
                            ClassFunctions.GetResizeImage(stichpath, out m_MapInfo.MapImage[ch], m_MapInfo.MapResolution);
                            SetOverRayChannelControlEnable((Global.CHANNEL)ch, true);
                            SetOverRayChannelControlLock((Global.CHANNEL)ch, true);
                            loadCh[ch] = true;
                        }
                        else if (!loadCh[ch])
                        {
                            // Without a STITCH, the first index turns on the channel's controls
                            // and starts from the background canvas.
                            if (index == 0)
                            {
                                SetOverRayChannelControlEnable((Global.CHANNEL)ch, true);
                                SetOverRayChannelControlLock((Global.CHANNEL)ch, true);
                                m_MapInfo.MapImage[ch] = bgimage;

                            }
                            // Tile names follow the capture numbering, so index 0 reads 00001 plus
                            // the JPEG extension.
                            string imagepath = path + "\\" + (index + 1).ToString("00000") + Global.IMAGEFORMAT.JPEG.GetImageFormatString();
                            if (File.Exists(imagepath))
                            {
                                using (FileStream fl = File.OpenRead(imagepath))
                                {
                                    // The decoded image is cloned, so the tile can be drawn after
                                    // the file stream is closed.
                                    using (Image img = Image.FromStream(fl, false, false).Clone() as Image)
                                    {
                                        LoadMapImageAdd(index, (Bitmap)img, ch);
                                        fl.Close();
                                    }
                                }
                                // After the last tile, the assembled map is written as STITCH, so
                                // the next load of this well reads one file. A missing last tile
                                // skips this write.
                                if (index == m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY - 1)
                                {
                                    Bitmap basemap = null;
                                    ClassFunctions.BytesToBitmapFor24bppRgb(m_MapInfo.MapImage[ch],
                                        m_MapInfo.MapResolution, out basemap);
                                    if (basemap != null)
                                    {
                                        ClassFunctions.VaryQualityLevel(basemap, Global.IMAGEFORMAT.JPEG, path + "\\STITCH");
                                        basemap.Dispose(); basemap = null;
                                    }
                                }
                                overrayimagepreview = true;

                            }
                        }
                        #endregion
                    }
                }
                // The overlay is refreshed only when a tile was drawn on this index.
                if (overrayimagepreview)
                {
                    this.OverRayImagePreview(true);
                }
            }
            m_bMapModeCapture = false;
            bgimage = null;


            // The loaded map takes the current camera resolution, view resolution and
            // magnification, not values from the record.
            m_MapInfo.CameraResolution = CAMERA.CameraResolution;
            m_MapInfo.ViewResolution = this.m_MagnificationInfo.ViewResolution;
            m_MapInfo.MagnificationInfo = m_MagnificationInfo.Clone() as VIEWRESOLUTIONBYMAGNIFICATION; //해상도 및 배율 정보 반영

            this.m_SnapImageInfo.Width = m_MapInfo.MapResolution.Width;
            this.m_SnapImageInfo.Height = m_MapInfo.MapResolution.Height;

            this.m_bMapModeCapture = true;
            m_MapInfo.bMakeMap = true;

            this.m_MapInfo.SetSelectArea();
            this.m_bMapContains = true;
            this.OverRayImagePreview(true);
            // The button is enabled through Invoke when this runs off the UI thread.
            if (btnAddPoint.InvokeRequired)
            {
                this.btnAddPoint.Invoke(new MethodInvoker(() =>
                {
                    this.btnAddPoint.SetImageEnable(true);
                }));
            }
            else
            {
                this.btnAddPoint.SetImageEnable(true);
            }
            // Records the loaded well, so a later press of the load button leaves map mode.
            m_nLastMapLoadIndex = this.m_nSelectedPlateIndex;
            HideProgress(false);
            if (m_ViewMode == Global.VIEWMODE.MANUAL)
            {
                MapNaviOpen();
            }
            else if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                MapPositionEditOpen();
            }
        }

        /// <summary>
        /// Re-enters map mode for the map already in m_MapInfo without reading any file. After a
        /// 250 ms wait it turns on the overlay controls of the enabled channels and restores the
        /// map flags and buttons.
        /// </summary>
        private void LoadMapThread2(object objects)
        {
            Thread.Sleep(250);
          
                for (int ch = 0; ch < 4; ch++)
                {
                    if (m_MapInfo.Channel[ch])
                    {
                        SetOverRayChannelControlEnable((Global.CHANNEL)ch, true);
                        SetOverRayChannelControlLock((Global.CHANNEL)ch, true);
                    }
                }
                


            m_MapInfo.CameraResolution = CAMERA.CameraResolution;
            m_MapInfo.ViewResolution = this.m_MagnificationInfo.ViewResolution;

            this.m_SnapImageInfo.Width = m_MapInfo.MapResolution.Width;
            this.m_SnapImageInfo.Height = m_MapInfo.MapResolution.Height;

            this.m_bMapModeCapture = true;
            m_MapInfo.bMakeMap = true;

            this.m_MapInfo.SetSelectArea();
            this.OverRayImagePreview(true);
            
            m_nLastMapLoadIndex = this.m_nSelectedPlateIndex;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                    {
                        this.btnAddPoint.SetImageEnable(true);
                        this.btnLoadMap.SetImageLock(true);
                    }));
            }
            else
            {
     
                this.btnAddPoint.SetImageEnable(true);
                this.btnLoadMap.SetImageLock(true);
            }
            HideProgress(false);
        }

        private void picView_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the clicked channel button and copies its new lock state into m_MapInfo.Channel
        /// at the matching index. A sender that is not a ControlButton is ignored.
        /// </summary>
        private void chkMapChannel_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender is ControlButton)
            {
                ControlButton Button = (ControlButton)sender;
                Button.SetImageLock(!Button.m_bLock);
                for (int i = 0; i < 4; i++)
                {
                    if (sender.Equals(m_MapButton[i]))
                    {
                        m_MapInfo.Channel[i] = m_MapButton[i].m_bLock;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the centre of the selected map area into a stage position and adds it as an
        /// option point. The position is the capture position of the tile under the centre, plus
        /// the centre's offset from that tile's middle.
        /// </summary>
        private void AddMapToPoint()
        {
            // SelectedArea is in map-resolution pixels. Dividing by the map-to-picture ratio moves
            // the centre into displayed picture pixels.
            PointF mouse = new PointF((float)(this.m_MapInfo.SelectedArea.X + this.m_MapInfo.SelectedArea.Width / 2f),
                    (float)(this.m_MapInfo.SelectedArea.Y + this.m_MapInfo.SelectedArea.Height / 2f));
            float dx = (float)this.m_MapInfo.MapResolution.Width / (float)m_ViewPictureSize.Width;
            float dy = (float)this.m_MapInfo.MapResolution.Height / (float)m_ViewPictureSize.Height;
            
            mouse.X = (int)(mouse.X / dx);
            mouse.Y = (int)(mouse.Y / dy);

            
            //마우스 클릭이 일어난 부분이 전체 시야에서 어는 위치에 오는지 계산
            Size picScreenSize = new Size(m_ViewPictureSize.Width / m_MapInfo.ScanRangeX,
                m_ViewPictureSize.Height / m_MapInfo.ScanRangeY);
            // Picks the tile cell and mirrors the column on odd rows, matching the serpentine
            // capture order. Example: a 600 × 400 picture with a 3 × 2 scan has 200 × 200 cells. A
            // centre at (450, 250) is cell (2, 1), which becomes column 0 and index 1 × 3 + 0 = 3.
            int addX = (int)mouse.X / picScreenSize.Width;
            int addY = (int)mouse.Y / picScreenSize.Height;
            if (addY % 2 != 0)
            {
                addX = m_MapInfo.ScanRangeX - addX - 1;
            }

            int completepointindex = addY * m_MapInfo.ScanRangeX + addX;
            // A cell with no captured position is ignored.
            if (m_MapInfo.CompletePoint.Count <= completepointindex)
            {
                return;
            }
            //each screen 길이에 따른 dx dy 계산
            PointF screenPoint = new PointF(((int)mouse.X / picScreenSize.Width) * picScreenSize.Width,
                        (float)(addY * picScreenSize.Height)); //fullscreen point
            // Position inside the cell: 450 - 400 = 50 and 250 - 200 = 50 in the example.
            PointF resizePoint = new PointF(mouse.X - screenPoint.X, mouse.Y - screenPoint.Y); //resize each screen size

            // Scales the in-cell offset to view-resolution units. With view 1000 × 1000 and
            // 200-pixel cells, (50, 50) becomes (250, 250).
            double dumpResizeX = (double)m_MapInfo.ViewResolution.Width / (double)picScreenSize.Width;
            double dumpResizeY = (double)m_MapInfo.ViewResolution.Height /(double)picScreenSize.Height;

            Point addPoint = new System.Drawing.Point((int)(resizePoint.X * dumpResizeX),
                (int)(resizePoint.Y * dumpResizeY));

      

            // Shifts the offset so the cell middle is zero: (250, 250) minus (500, 500) gives
            // (-250, -250), added to CompletePoint[3].
            addPoint.X -= (m_MapInfo.ViewResolution.Width / 2);
            addPoint.Y -= (m_MapInfo.ViewResolution.Height / 2);

            PLATEPOINT plate = m_MapInfo.CompletePoint[completepointindex].Clone() as PLATEPOINT;
            plate.X += addPoint.X; plate.Y += addPoint.Y;


            plate.bSelected = true;

            // The point is added only when CheckOverlapOptionPoint returns null. The overlap
            // caption is passed for its message.
            if (CheckOverlapOptionPoint(m_MagnificationInfo, this.m_PlateOptionPoint,
                plate, true, GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_OVERLAP)) == null)
            {
                this.m_PlateOptionPoint.Add(plate);
            }

        }
    }
}
