/*
 * Builds tiled image maps for each well the user selected on the plate; it runs on a worker thread
 * and takes a boxed bool that turns autofocus on. Selected wells are moved by the offset between
 * the live stage position and the reference well, and CalculateMovePoint sets their order. At each
 * well the stage walks a serpentine grid of ScanRangeX by ScanRangeY tiles. Every enabled channel
 * is snapped, saved as a numbered JPEG and merged into a per-channel STITCH image through
 * MapImageAdd. Finished maps go into the matching m_LoadMapInfo slot and the map XML, and
 * m_bMakeMapThread is cleared on each exit path.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Linq;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Windows.Forms.DataVisualization.Charting;

namespace JuLIStage
{
    public unsafe partial class FormMain : Form
    {
		#region 맵 만들기
		/// <summary>
		/// The argument must be a boxed bool, or the cast on the first line throws; it decides
		/// whether autofocus runs before each well's grid.
		/// </summary>
		private void MakeMapThread1(object objects)
		{
			bool bAFOption = (bool)objects;
			SetCameraPause(false);

			List<PLATEPOINT> points = new List<PLATEPOINT>();
			// PointIndex is 1-based into m_PlateDefaultPoint; outside 1..Count the method hides
			// the progress, clears m_bMakeMapThread and returns.
			if (m_PreviewVesselInfo.m_VesselInfo.PointIndex <= 0 ||
				m_PreviewVesselInfo.m_VesselInfo.PointIndex > m_PlateDefaultPoint.Count)
			{
				// m_bMakeMapThread is cleared on this early return as well, so the rest of the
				// form no longer sees a map run in progress.
				m_bMakeMapThread = false;
				HideProgress(false);
				return;
			}

			bool success = false;
			// The live stage position is compared with the reference well, and that shift is
			// applied to every selected well. For example, if the stage sits at (10500, 20300) and
			// the reference well is at (10000, 20000), each well moves by (+500, +300).
			PLATEPOINT curPoint = StagePositionRead(true, true, out success);
			PLATEPOINT firstPoint = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1];
			int xoffset = curPoint.X - firstPoint.X;
			int yoffset = curPoint.Y - firstPoint.Y;
			foreach (PLATEPOINT point in m_PlateUserSelectPoint)
			{
				if (point.bSelected)
				{
					// WellIndex is 1-based, like PointIndex, so it is shifted down by one to index
					// m_PlateDefaultPoint.
					PLATEPOINT p = m_PlateDefaultPoint[point.WellIndex - 1];
					// Every target keeps the current focus height Z, so the first tile of each
					// well starts at the same depth.
					PLATEPOINT appendPoint = new PLATEPOINT(p.X + xoffset, p.Y + yoffset, curPoint.Z, 0, m_PreviewVesselInfo.m_VesselInfo);
					points.Add(appendPoint);
				}
			}

			if (points.Count <= 0)
			{
				m_bMakeMapThread = false;
				HideProgress(false);
				return;
			}
			double tempAngle = 0.0f;
			// When CalculateMovePoint returns no points, clones of the selected wells are used
			// instead, in their original selection order.
			List<PLATEPOINT> resultPoints = CalculateMovePoint(points, out tempAngle);
			if (resultPoints.Count == 0)
			{
				resultPoints = points.Select((i) =>
				{
					return i.Clone() as PLATEPOINT;
				}).ToList();
			}

			// This is set again for each well inside the loop, so here it points at the first well
			// before any move starts.
			m_nSelectedPlateIndex = resultPoints[0].WellIndex - 1;
			m_bMakeMapThread = true;

			m_MapInfo.bMakeMap = false;

			// The snapshot view is reset to zoom 1 and covers the whole map resolution, starting
			// at the top-left corner.
			m_SnapImageInfo.ZoomLevel = 1.0;
			m_SnapImageInfo.X = m_SnapImageInfo.Y = 0;
			m_SnapImageInfo.Width = m_MapInfo.MapResolution.Width;
			m_SnapImageInfo.Height = m_MapInfo.MapResolution.Height;

			Global.CHANNEL[] prefix = new Global.CHANNEL[4] { Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE };
			Global.CHANNEL[] suffix = new Global.CHANNEL[4] { Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE };

			// For each enabled channel, prefix holds the next enabled channel with a higher index.
			// For example, with channels 0, 2 and 3 enabled, prefix[0]=2, prefix[2]=3, and
			// prefix[3] stays NONE.
			for (int i = 0; i < 3; i++)
			{
				prefix[i] = Global.CHANNEL.NONE;
				if (!m_MapInfo.Channel[i])
					continue;
				for (int j = i + 1; j <= 3; j++)
				{
					if (m_MapInfo.Channel[j])
					{
						prefix[i] = (Global.CHANNEL)j;
						break;
					}
				}
			}
            // For each enabled channel, suffix holds the previous enabled channel with a lower
            // index. With channels 0, 2 and 3 enabled, suffix[3]=2, suffix[2]=0, and suffix[0]
            // stays NONE.
            for (int i = 1; i <= 3; i++)
            {
                suffix[i] = Global.CHANNEL.NONE;
                if (!m_MapInfo.Channel[i])
                    continue;
                for (int j = i - 1; j >= 0; j--)
                {
                    if (m_MapInfo.Channel[j])
                    {
                        suffix[i] = (Global.CHANNEL)j;
                        break;
                    }
                }
            }

			// This flag flips after every captured tile, so the channel order alternates from tile
			// to tile and also across wells.
			bool bDirection = false;
            for (int i = 0; i < resultPoints.Count; i++)
			{
                // The step count is one per tile, plus one when autofocus runs, because autofocus
                // takes the first step of each well.
                ChangeProgressMessageStep(i + 1, 1, (bAFOption == true) ?
                    m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1 : m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY);
                if (ProgessMessageCancel())
                    break;

                m_nSelectedPlateIndex = resultPoints[i].WellIndex - 1;
                m_MapInfo.SetLoadPoint(m_PreviewVesselInfo.m_VesselInfo, resultPoints[i], m_PreviewVesselInfo.m_VesselInfo.LoadPoint, (int)m_PreviewVesselInfo.m_VesselInfo.DistanceX);

                string path = m_softwarepath + @"\MAP\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + @"\" + m_MapInfo.MapLoadPoint.WellString;
                m_MapInfo.WellIndex = m_MapInfo.MapLoadPoint.WellString;

                ClassFunctions.CreateDirectory(path, false);
                m_MapInfo.bMakeMapThread = true;
                m_MapInfo.MagnificationInfo = m_MagnificationInfo.Clone() as VIEWRESOLUTIONBYMAGNIFICATION;

                STAGEMOVETHREADINFO moveInfo = new STAGEMOVETHREADINFO();
                moveInfo.SetMoveInfo(0, true, false, false, false, false, true, 2);
                moveInfo.m_bForceCheck = true;

                PLATEPOINT tempMapLoadPoint = m_MapInfo.MapLoadPoint;
                // The stage goes to the well's load point first, and the grid offsets below are
                // measured from the position read back after this move.
                StagePositionDualMove(moveInfo, tempMapLoadPoint, false, false);

                m_MapInfo.CompletePoint.Clear();

                bool ret = false;
                PLATEPOINT resultPoint = StagePositionRead(true, true, out ret);
                // Tile spacing starts at one field of view. It shrinks by the rotation margin,
                // counted once for an even grid and twice for an odd one, and by the overlap. Both
                // amounts are given in camera pixels and scaled into view units.
                float imageDistanceX = (float)m_MapInfo.MagnificationInfo.ViewResolution.Width;
                float imageDistanceY = (float)m_MapInfo.MagnificationInfo.ViewResolution.Height;
                double imageAngle = 0.0f;
                if (m_PreviewVesselInfo.m_ImageAngle != 0.0f)
                {
                    imageAngle = ClassFunctions.GetRotateSize(CAMERA.CameraResolution, m_PreviewVesselInfo.m_ImageAngle);
                    float radio = (float)m_MapInfo.MagnificationInfo.ViewResolution.Width / (float)CAMERA.CameraResolution.Width;
                    imageDistanceX -= (int)(imageAngle * ((m_MapInfo.ScanRangeX % 2 == 0) ? 1 : 2) * radio);
                    imageDistanceY -= (int)(imageAngle * ((m_MapInfo.ScanRangeY % 2 == 0) ? 1 : 2) * radio);
                }

                if (m_MapInfo.nOverlapSize != Size.Empty)
                {
                    float overlapsizex = m_MapInfo.MagnificationInfo.ViewResolution.Width * m_MapInfo.nOverlapSize.Width / CAMERA.CameraResolution.Width;
                    float overlapsizey = m_MapInfo.MagnificationInfo.ViewResolution.Height * m_MapInfo.nOverlapSize.Height / CAMERA.CameraResolution.Height;

                    imageDistanceX -= overlapsizex;
                    imageDistanceY -= overlapsizey;
                }

                List<PointF> stepPoints = new List<PointF>();
                // This is the offset of the first tile from the centre, in tile units. A 4-wide
                // grid gives -(2 - 0.5) = -1.5, and a 3-wide grid gives -(3/2) = -1 through
                // integer division.
                float sX = (m_MapInfo.ScanRangeX % 2 == 0) ? -((float)m_MapInfo.ScanRangeX / 2 - (float)0.5) : -(m_MapInfo.ScanRangeX / 2);
                float sY = (m_MapInfo.ScanRangeY % 2 == 0) ? -((float)m_MapInfo.ScanRangeY / 2 - (float)0.5) : -(m_MapInfo.ScanRangeY / 2);
                stepPoints.Add(new PointF(sX, sY));
                // These are relative serpentine steps: +1 in X on even rows, -1 in X on odd rows,
                // and +1 in Y at the end of each row. The final cell adds no step, so the list
                // ends up with X*Y entries.
                for (int y = 0; y < m_MapInfo.ScanRangeY; y++)
                {
                    for (int x = 0; x < m_MapInfo.ScanRangeX; x++)
                    {
                        if (y == m_MapInfo.ScanRangeY - 1 && x == m_MapInfo.ScanRangeX - 1)
                            continue;
                        if (y % 2 == 0)
                        {
                            if (x == m_MapInfo.ScanRangeX - 1)
                                stepPoints.Add(new PointF(0.0f, 1.0f));
                            else
                                stepPoints.Add(new PointF(1.0f, 0.0f));
                        }
                        else
                        {
                            if (x == m_MapInfo.ScanRangeX - 1)
                                stepPoints.Add(new PointF(0.0f, 1.0f));
                            else
                                stepPoints.Add(new PointF(-1.0f, 0.0f));
                        }
                    }
                }
                // The last entry moves back to the centre. For 3x3 the walk ends at (+1, +1) and
                // adds (-1, -1). For 2x2 it ends at (-0.5, +0.5) and adds (+0.5, -0.5). This
                // return entry is never captured.
                sX = (m_MapInfo.ScanRangeY % 2 == 0) ? (float)(m_MapInfo.ScanRangeX / 2 - 0.5) : -(m_MapInfo.ScanRangeX / 2);
                sY = (m_MapInfo.ScanRangeY % 2 == 0) ? -((float)m_MapInfo.ScanRangeY / 2 - (float)0.5) : -(m_MapInfo.ScanRangeY / 2);
                stepPoints.Add(new PointF(sX, sY));
                PLATEPOINT[] viewPoints = new PLATEPOINT[stepPoints.Count];
                // Each relative step is turned into a cumulative absolute stage position, scaled
                // by the tile spacing. Subtracting distance times the negated step is the same as
                // adding it.
                viewPoints[0] = new PLATEPOINT((int)(resultPoint.X - imageDistanceX * -stepPoints[0].X), (int)(resultPoint.Y - imageDistanceY * -stepPoints[0].Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                for (int i2 = 1; i2 < stepPoints.Count; i2++)
                {
                    viewPoints[i2] = new PLATEPOINT((int)(viewPoints[i2 - 1].X - imageDistanceX * -stepPoints[i2].X), (int)(viewPoints[i2 - 1].Y - imageDistanceY * -stepPoints[i2].Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                }

                String prefixchannelDir = null;
                path = m_softwarepath + @"\MAP\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + @"\" + m_MapInfo.MapLoadPoint.WellString;
                m_bMapModeCapture = true;
                if (bAFOption == true)
                {
                    AUTOFOCUS.OPTION option = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);
                    // X20 uses its own autofocus search positions, and every other magnification
                    // shares a second set.
                    if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                        option.SetPosition(0, 0, 0, 14, 25, 4, 4);
                    else
                        option.SetPosition(0, 60, 6, 14, 5, 4, 4);

                    option.SetImageTouch(false, true, false, 2);
                    // The bright channel uses 100 for the first setting-dependent argument and
                    // false for the flag. Every other channel uses 50 and true.
                    option.SetCameraSetting(true, (m_PreviewMode == Global.CHANNEL.BRIGHT) ? 100 : 50, (m_PreviewMode == Global.CHANNEL.BRIGHT) ? false : true, 40);
                    option.bHideProgress = false;
                    ChangeProgressMessageStep(i + 1, 1, (bAFOption == true) ? m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1 : m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY);

                    AUTOFOCUS af = new AUTOFOCUS(this, new Global.DELEGATE() { StageSingleMove = StageSingleMove, CameraStatusCheck = CameraStatusCheck });
                    af.StartAF(option);
                }

                PLATEPOINT result_CurMapLoadPoint = StagePositionRead(true, true, out ret);
                for (int j = 0; j < viewPoints.Length; j++)
                {
                    ChangeProgressMessageStep(i + 1, (bAFOption == true) ? j + 2 : j + 1, (bAFOption == true) ? m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY + 1 : m_MapInfo.ScanRangeX * m_MapInfo.ScanRangeY);
                    if (ProgessMessageCancel())
                    {
                        ChangeProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_MAKE_STOP));
                        break;
                    }
                    if (m_MapInfo.bMakeMapThread == false)
                        break;
                    // Each pass takes the current position from the serial stage state, not from a
                    // fresh read.
                    result_CurMapLoadPoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    // 맵을 그리기 시작한다.
                    if (m_MapInfo.Channel[(int)Global.CHANNEL.BRIGHT] == true)
                        m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                    // StageMove receives the current position minus view point j, not view point j
                    // itself.
                    PLATEPOINT beforepos = new PLATEPOINT(result_CurMapLoadPoint.X - viewPoints[j].X, result_CurMapLoadPoint.Y - viewPoints[j].Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                    result_CurMapLoadPoint = StageMove(beforepos, true, true, false);
                    
                    if (m_MapInfo.bMakeMapThread == false)
                        break;

                    // Only the first X*Y view points are captured. The final entry just returns
                    // the stage to the well centre.
                    if (j < stepPoints.Count - 1)
                    {
                        // Stage를 각 XY좌표에 이동시키고 이미지를 촬영
                        byte[] temp = null;
                        for (int z = 0; z < 4; z++)
                        {
                            // When bDirection is set, channels are walked from 3 down to 0.
                            int j2 = (bDirection) ? 4 - z - 1 : z;
                            if (m_MapInfo.Channel[j2] == true)
                            {
                                SnapCameraBuffer((Global.CHANNEL)j2, m_CameraSetInfo.CameraValue((Global.CHANNEL)j2), false, out temp, true, true, false, true, false);
                                // Right after a channel is snapped, the camera is loaded with the
                                // settings of the next enabled channel in the current walking
                                // direction.
                                Global.CHANNEL prefixch = (bDirection) ? suffix[j2] : prefix[j2];
                                if (prefixch != Global.CHANNEL.NONE && m_MapInfo.Channel[(int)prefixch] == true)
                                    m_Camera.SetCamera(m_CameraSetInfo.CameraValue(prefixch));

                                prefixchannelDir = path + ClassFunctions.GetChannelDirectory((Global.CHANNEL)j2);
                                ClassFunctions.CreateDirectory(prefixchannelDir, false);
                                // 촬영된 데이터를 JPEG 파일로 저장한다.
                                string savedir = prefixchannelDir + @"\" + (j + 1).ToString("00000");
                                // Tiles are saved under each channel folder with a five-digit
                                // 1-based name, for example 00001 for j = 0.
                                ClassFunctions.ImageSave(temp, CAMERA.CameraResolution, savedir, false, Global.IMAGEFORMAT.JPEG);
                                temp = null;
                                // 맵의 정보를 추가한다.
                                MapImageAdd(prefixchannelDir + @"\STITCH" + Global.IMAGEFORMATSTRING.GetImageFormatString(Global.IMAGEFORMAT.JPEG), j, savedir + Global.IMAGEFORMATSTRING.GetImageFormatString(Global.IMAGEFORMAT.JPEG), j2);
                                // At the last captured tile, the overlay control for this channel
                                // is enabled and locked.
                                if (j == stepPoints.Count - 2)
                                {
                                    SetOverRayChannelControlEnable((Global.CHANNEL)j2, true);
                                    SetOverRayChannelControlLock((Global.CHANNEL)j2, true);
                                }

                                // The stitched map for this channel is written again after every
                                // tile, so the STITCH file stays current while the scan runs.
                                ClassFunctions.ImageSave(m_MapInfo.MapImage[j2], m_MapInfo.MapResolution, prefixchannelDir + @"\STITCH", false, Global.IMAGEFORMAT.JPEG);
                            }
                        }
                        bDirection = !bDirection;
                        m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));

                        temp = null;

                        // The position read back after the captures is recorded as complete and
                        // drawn on the map preview.
                        PLATEPOINT tempPoint = StagePositionRead(true, true, out ret);

                        m_MapInfo.CompletePoint.Add(tempPoint);
                        DrawMapCompleteArea(m_PreviewVesselInfo.m_VesselInfo, tempPoint, false, false, true);

                        OverRayImagePreview(true);
                    }
                }

                // A cancel or stop only breaks out of the tile loop. The stage stop and the save
                // below still run for the current well.
                m_Serial.StageMoveStopRequest();

                // within thread1 data save to xml & memory
                Thread.Sleep(500);
                // The finished map is stored only in a slot whose WellIndex already matches this
                // well. If no slot matches, it is neither stored nor marked complete.
                int LoadMapInfoIndex = -1;
                for (int j = 0; j < m_LoadMapInfo.Length; j++)
                {
                    if (m_LoadMapInfo[j] == null)
                        continue;
                    if (!m_LoadMapInfo[j].WellIndex.Equals(m_MapInfo.WellIndex)) continue;
                    else { LoadMapInfoIndex = j; break; }
                }

                if (LoadMapInfoIndex != -1)
                {
                    m_LoadMapInfo[LoadMapInfoIndex] = m_MapInfo.Clone() as MAPINFO;
                    m_LoadMapInfo[LoadMapInfoIndex].bMakeMap = true;
                    m_LoadMapInfo[LoadMapInfoIndex].bMakeMapThread = false;

                    m_PlateCompletePoint.Add(resultPoints[i]);
                }

                m_MapInfo.bMakeMapThread = false;
                m_MapInfo.bMakeMap = true;

                OverRayImagePreview(true);
            }

			// The XML file is rebuilt only when it already exists. After that, every slot whose
			// map was made is appended.
			if (File.Exists(m_MapXml.XmlPath))
            {
				File.Delete(m_MapXml.XmlPath);
                m_MapXml.MapFileCreate();
                m_MapXml.SetMapInfo(m_MagnificationInfo, m_PreviewVesselInfo);
            }

            for (int i = 0; i < m_LoadMapInfo.Length; i++)
            {
                // Empty slots of m_LoadMapInfo are skipped, as in the search loop above.
                if (m_LoadMapInfo[i] == null || m_LoadMapInfo[i].bMakeMap == false)
                    continue;
                m_MapXml.AddMapInfo(m_LoadMapInfo[i]);
            }

            // Buttons must be updated on the UI thread, so the update goes through Invoke when the
            // call comes from the worker thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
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

            // user define plate & point select release
            foreach (PLATEPOINT point in m_PlateUserSelectPoint)
            {
                // Selections are cleared so the next run starts with no wells chosen.
                point.bSelected = false;
            }
            m_bMakeMapThread = false;
            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            // The last well processed becomes the index used for the last loaded map.
            m_nLastMapLoadIndex = m_nSelectedPlateIndex;
            HideProgressMessage(false, DialogResult.OK);
        }
        #endregion
    }
}
