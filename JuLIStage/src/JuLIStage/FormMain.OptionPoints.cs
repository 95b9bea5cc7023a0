/*
 * Manages the measurement positions ("option points") on the plate view while in OPTION mode, and
 * opens or closes the embedded data and system-setting panels. The add handler turns the user's
 * plate and well choices into PLATEPOINT entries in m_PlateOptionPoint. It either copies the
 * in-well template dots from m_WellPointInfo into each chosen well, or takes the current stage
 * offset inside the previewed well and applies it to the chosen wells. After adding or clearing
 * points, CalculateMoveTime2 re-estimates the run time from stage travel, exposures, scan tiles,
 * Z-stack and autofocus counts, and stores it in m_TimelapseInfo.m_MoveTime and txtMoveTime2. The
 * overlap helpers compare a candidate's field-of-view rectangle, sized from m_MagnificationInfo,
 * with the existing points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        #region Button : SetLayout
        /// <summary>
        /// Builds new option points from one of three sources: map mode, the well template dots, or
        /// the live stage position. Wells marked in m_PlateUserSelectPoint, or else the previewed
        /// well, receive the new points. Focus values come from the stage, from the per-well
        /// default points, or are set to -1 when there is none. The handler ends by clearing every
        /// well selection and re-estimating the run time, unless the user aborts at the "nothing
        /// selected" prompt.
        /// </summary>
        private void btnAddPoint_MouseUp(object sender, MouseEventArgs e)
        {
            // This runs before the view-mode check, so the caption is reset even when the handler
            // returns at once.
            btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);

            if (m_ViewMode != Global.VIEWMODE.OPTION) return;

            // add well to platepoint
            bool tmp = m_bReadyForProtocolSetting;
            // Template dots exist but protocol setting is not ready. OK (the "all" caption) keeps
            // the dots and takes the template path. Any other answer discards the dots and falls
            // through to the stage-position path.
            if (!m_bReadyForProtocolSetting && m_WellPointInfo.m_WellPoint.Count > 0)
            {
                DialogResult tdr = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_ADD_CASE01), false, true, true, false, false, false, false, GetCaption(ClassLanguagePack.KEY.CAPTION_ALL), GetCaption(ClassLanguagePack.KEY.CAPTION_CURRENT), "Abort");
                if (tdr == DialogResult.OK)
                {
                    tmp = true;
                }
                else
                {
                    m_WellPointInfo.InitializePoint();
                }
            }
            // Map mode hands the work to AddMapToPoint and skips all well-selection logic.
            // CalculateMoveTime still runs at the end.
            if (m_bMapMode)
            {
                AddMapToPoint();
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            }
            else
            {
                bool bSelected = false;
                foreach (PLATEPOINT tplatepoint in m_PlateUserSelectPoint)
                {
                    if (tplatepoint.bSelected == true)
                    {
                        bSelected = true;
                        break;
                    }
                }

                // If no well is selected, OK selects the previewed well and any other answer ends
                // the handler. bSelected stays false even after OK, and the template path below
                // relies on that. PointIndex is 1-based. It is checked against
                // m_PlateDefaultPoint.Count but used as an index into m_PlateUserSelectPoint, so
                // the two lists must stay index-aligned.
                if (!bSelected)
                {
                    DialogResult tdr = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_DONOTSELECTED), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                    if (tdr == DialogResult.OK)
                    {
                        if (m_PreviewVesselInfo.m_VesselInfo.PointIndex > 0 && m_PreviewVesselInfo.m_VesselInfo.PointIndex <= m_PlateDefaultPoint.Count)
                        {
                            m_PlateUserSelectPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].bSelected = true;
                            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // This converts the 1-based PointIndex to a 0-based well index, so PointIndex 0
                // gives -1. The -1 case is filled in from the first added point further down.
                m_nSelectedPlateIndex = m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1;

                bool breset = false;
                // With manual focus, OK sets breset. New points then take their focus from the
                // current stage Z instead of from the well's default point.
                if (m_TimelapseInfo.m_bManualFocus)
                {
                    DialogResult tdr = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_APPLYDEFAULTFOCUS03), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                    if (tdr == DialogResult.OK)
                    {
                        breset = true;
                    }
                }

                if (tmp)
                {
                    // This flag lets the overlap alert appear at most once per click. It is turned
                    // off after the first duplicate is found.
                    bool bShowMessageAlreadyOverlapPointNumber = true;
                    foreach (PLATEPOINT tselectedplatepoint in m_PlateUserSelectPoint)
                    {
                        var tselectedPointIndex = tselectedplatepoint.WellIndex - 1;
                        // A well is processed if its user-select flag is set, or if nothing was
                        // selected at entry and it is the previewed well.
                        if ((!bSelected && m_nSelectedPlateIndex == tselectedPointIndex) || tselectedplatepoint.bSelected == true)
                        {
                            PLATEPOINT todplatepoint = null;
                            // todplatepoint is the focus source for every dot in this well. With
                            // breset it is the stage position, with all four channel focus slots
                            // set to its Z. Otherwise it is the matching default point, which
                            // counts as focused only when Z > 0. Failing that, it is a stage clone
                            // with Z and all channels set to -1, the marker used here for "no
                            // focus".
                            if (m_TimelapseInfo.m_bManualFocus)
                            {
                                if (breset)
                                {
                                    todplatepoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                                    todplatepoint.m_ChannelFocus[0] = todplatepoint.Z;
                                    todplatepoint.m_ChannelFocus[1] = todplatepoint.Z;
                                    todplatepoint.m_ChannelFocus[2] = todplatepoint.Z;
                                    todplatepoint.m_ChannelFocus[3] = todplatepoint.Z;
                                }
                                else
                                {
                                    foreach (PLATEPOINT tdefaultplatepoint in m_PlateDefaultPoint)
                                    {
                                        if (tselectedPointIndex == tdefaultplatepoint.WellIndex - 1)
                                        {
                                            if (tdefaultplatepoint.Z > 0)
                                            {
                                                todplatepoint = tdefaultplatepoint.Clone() as PLATEPOINT;
                                            }
                                            else
                                            {
                                                todplatepoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                                                todplatepoint.Z = -1;
                                                todplatepoint.m_ChannelFocus[0] = -1;
                                                todplatepoint.m_ChannelFocus[1] = -1;
                                                todplatepoint.m_ChannelFocus[2] = -1;
                                                todplatepoint.m_ChannelFocus[3] = -1;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            foreach (PLATEPOINT twelldot in m_WellPointInfo.m_WellPoint)
                            {
                                // A template dot at (RadiusX, RadiusY) lands exactly on the well
                                // point's own coordinates. For example, a well point X 5000,
                                // RadiusX 3000 and dot X 3500 give 5500. The constructor's -1 and
                                // null arguments are passed as they stand.
                                PLATEPOINT platepoint = new PLATEPOINT(tselectedplatepoint.X - m_PreviewVesselInfo.m_VesselInfo.RadiusX + twelldot.X, tselectedplatepoint.Y - m_PreviewVesselInfo.m_VesselInfo.RadiusY + twelldot.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null) { bSelected = true };
                                // Only an existing point at the identical position counts as a
                                // clash here. The dot is skipped in that case, and an alert is
                                // shown only while the once-only flag is still set.
                                PLATEPOINT tresult = CheckOverlapOptionPoint(m_MagnificationInfo, m_PlateOptionPoint, platepoint, bShowMessageAlreadyOverlapPointNumber, GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_OVERLAP));
                                if (bShowMessageAlreadyOverlapPointNumber && tresult != null)
                                {
                                    bShowMessageAlreadyOverlapPointNumber = false;
                                }
                                // Without manual focus, or with no focus source found, the new
                                // point gets -1 for Z and every channel focus.
                                if (tresult == null)
                                {
                                    if (m_TimelapseInfo.m_bManualFocus && todplatepoint != null)
                                    {
                                        platepoint.Z = todplatepoint.Z;
                                        platepoint.m_ChannelFocus = todplatepoint.m_ChannelFocus;
                                    }
                                    else
                                    {
                                        platepoint.Z = -1;
                                        platepoint.m_ChannelFocus[0] = -1;
                                        platepoint.m_ChannelFocus[1] = -1;
                                        platepoint.m_ChannelFocus[2] = -1;
                                        platepoint.m_ChannelFocus[3] = -1;
                                    }
                                    m_PlateOptionPoint.Add(platepoint);

                                    // If the previewed PointIndex was 0, the selected index is
                                    // taken from the well of the first point added.
                                    if (m_nSelectedPlateIndex == -1)
                                    {
                                        m_nSelectedPlateIndex = platepoint.WellIndex - 1;
                                    }
                                }
                            }
                            // Clearing each well's flag as it is processed keeps it from being
                            // handled again on a later click.
                            tselectedplatepoint.bSelected = false;
                        }
                    }

                    // The template is used up once it has been replicated. The next add starts
                    // without dots unless new ones are placed.
                    m_WellPointInfo.InitializePoint();
                }
                else
                {
                    // Stage-position path: the current stage position is cloned and turned into an
                    // offset inside the previewed well.
                    PLATEPOINT platepoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

                    // Finds the previewed well's place in a row-major grid that is nX wells wide,
                    // from 1-based PointIndex. For example, nX 12 and PointIndex 14 give row
                    // (13/12) = 1 and column 14 - 12 - 1 = 1, so tx = DistanceX and ty =
                    // DistanceY.
                    double tx = (m_PreviewVesselInfo.m_VesselInfo.DistanceX * (m_PreviewVesselInfo.m_VesselInfo.PointIndex - (((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX) * m_PreviewVesselInfo.m_VesselInfo.nX) - 1));
                    double ty = (m_PreviewVesselInfo.m_VesselInfo.DistanceY * (((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX)));

                    float x = (float)(platepoint.X - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusX - m_PreviewVesselInfo.m_VesselInfo.RadiusX) + tx));
                    float y = (float)(platepoint.Y - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusY - m_PreviewVesselInfo.m_VesselInfo.RadiusY) + ty));

                    List<PLATEPOINT> ttempdefaultplatepoints = new List<PLATEPOINT>();

                    // With wells selected, OK applies the captured offset to every selected well,
                    // read by index from m_PlateDefaultPoint. Any other answer applies it only to
                    // the previewed well. Without a selection, only the previewed well is used,
                    // provided its index is in range.
                    if (bSelected)
                    {
                        DialogResult tdr = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_ALLAPPLY), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                        if (tdr == DialogResult.OK)
                        {
                            for (int i = 0; i < m_PlateUserSelectPoint.Count; i++)
                            {
                                if (m_PlateUserSelectPoint[i].bSelected == true)
                                {
                                    ttempdefaultplatepoints.Add(m_PlateDefaultPoint[i].Clone() as PLATEPOINT);
                                }
                            }
                        }
                        else
                        {
                            if (m_PreviewVesselInfo.m_VesselInfo.PointIndex > 0 && m_PreviewVesselInfo.m_VesselInfo.PointIndex <= m_PlateDefaultPoint.Count)
                            {
                                ttempdefaultplatepoints.Add(m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Clone() as PLATEPOINT);
                            }
                        }
                    }
                    else
                    {
                        if (m_PreviewVesselInfo.m_VesselInfo.PointIndex > 0 && m_PreviewVesselInfo.m_VesselInfo.PointIndex <= m_PlateDefaultPoint.Count)
                        {
                            ttempdefaultplatepoints.Add(m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Clone() as PLATEPOINT);
                        }
                    }
                    
                    foreach (PLATEPOINT tdefaultplatepoint in ttempdefaultplatepoints)
                    {
                        tdefaultplatepoint.X = (int)(tdefaultplatepoint.X - m_PreviewVesselInfo.m_VesselInfo.RadiusX + x);
                        tdefaultplatepoint.Y = (int)(tdefaultplatepoint.Y - m_PreviewVesselInfo.m_VesselInfo.RadiusY + y);
                        tdefaultplatepoint.bSelected = true;
                        // Points created here have m_bUseCameraSetValue cleared. Points from the
                        // template path keep whatever value the constructor set.
                        tdefaultplatepoint.m_bUseCameraSetValue = false;
                        if (m_TimelapseInfo.m_bManualFocus)
                        {
                            // With breset, a BF preview sets Z from the stage. Any preview other
                            // than NONE takes the stage clone's channel focus values, then writes
                            // the stage Z into the slot indexed by the preview channel. Without
                            // breset, focus comes from the well's default point when its Z > 0,
                            // and otherwise everything is -1.
                            if (breset)
                            {
                                if (m_PreviewMode == Global.CHANNEL.BF)
                                {
                                    tdefaultplatepoint.Z = m_Serial.m_StagePosition.Z;
                                }
                                if (m_PreviewMode != Global.CHANNEL.NONE)
                                {
                                    tdefaultplatepoint.m_ChannelFocus = platepoint.m_ChannelFocus;
                                    tdefaultplatepoint.m_ChannelFocus[(int)m_PreviewMode] = m_Serial.m_StagePosition.Z;
                                }
                            }
                            else
                            {
                                foreach (PLATEPOINT tselectedplatepoint in m_PlateDefaultPoint)
                                {
                                    if (tdefaultplatepoint.WellIndex == tselectedplatepoint.WellIndex)
                                    {
                                        if (tselectedplatepoint.Z > 0)
                                        {
                                            tdefaultplatepoint.Z = tselectedplatepoint.Z;
                                            tdefaultplatepoint.m_ChannelFocus = tselectedplatepoint.m_ChannelFocus;
                                        }
                                        else
                                        {
                                            tdefaultplatepoint.Z = -1;
                                            tdefaultplatepoint.m_ChannelFocus[0] = -1;
                                            tdefaultplatepoint.m_ChannelFocus[1] = -1;
                                            tdefaultplatepoint.m_ChannelFocus[2] = -1;
                                            tdefaultplatepoint.m_ChannelFocus[3] = -1;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Points are appended here without the same-position check used on the
                        // template path.
                        m_PlateOptionPoint.Add(tdefaultplatepoint);
                    }
                }

                // Every well selection is cleared after each add, whichever path was taken.
                foreach (PLATEPOINT tdefaultplatepoint in m_PlateUserSelectPoint)
                {
                    tdefaultplatepoint.bSelected = false;
                }

                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            }
            // This runs after map mode and after both point paths, so the displayed time follows
            // every added point.
            CalculateMoveTime();
        }

        /// <summary>
        /// Entry point for the estimate. Callers use this name and all the work is done in
        /// CalculateMoveTime2.
        /// </summary>
        void CalculateMoveTime()
        {
            CalculateMoveTime2();
        }
        
        /// <summary>
        /// Estimates one cycle's run time over the option points whose bSelected is true. Exposure,
        /// wait and autofocus amounts are summed in milliseconds and divided by 1000. Stage travel
        /// is accumulated as a distance, scaled separately and then added. The result is stored
        /// unrounded in m_MoveTime and shown rounded up to a whole minute.
        /// </summary>
        void CalculateMoveTime2()
        {
            List<PLATEPOINT> listSelectedPlatePoint = new List<PLATEPOINT>();
            foreach (PLATEPOINT pp in m_PlateOptionPoint)
            {
                if (pp.bSelected == true)
                    listSelectedPlatePoint.Add(pp);
            }

            //------------------------------------- Well와 Well사이 이동시간 구하기
            double dMoveDistance = 0;
            // CalculateMovePoint provides the points used for all per-point counts below, and
            // returns the travel distance between them through the out parameter. The autofocus
            // counts depend on the order of the returned list.
            List<PLATEPOINT> listMovePlatePoint = CalculateMovePoint(listSelectedPlatePoint, out dMoveDistance);

            //------------------------- 각 Well의 Scan Capture 시간
            if (m_TimelapseInfo.m_bScan)
            {
                // This is extra travel per point for a scan grid, counted in the same units as
                // dMoveDistance despite its name. For example, width 1000, height 800 and a 3×2
                // grid give 1000·2·2 + 800·1 = 4800. It is added once per saved channel per point.
                double dScanMoveTime = 
                    (((m_MagnificationInfo.ViewResolution.Width * (m_TimelapseInfo.m_nScanX - 1) * m_TimelapseInfo.m_nScanY) +
                    (m_MagnificationInfo.ViewResolution.Height * (m_TimelapseInfo.m_nScanY - 1))));

                for(int i = 0; i < 4; i++)
                {
                    if (m_TimelapseInfo.m_bChannelSave[i])
                        dMoveDistance += (dScanMoveTime * listMovePlatePoint.Count);
                }
            }

            //------------------------- 각 Well의 Z-Stack 시간
            if (m_TimelapseInfo.m_bZStack)
            {
                // Z-stack travel is depth × (range × 3), added once per saved channel per point.
                double dZStackMoveTime = (m_TimelapseInfo.m_nZStackDepth * (m_TimelapseInfo.m_nZStackRange * 3));

                for (int i = 0; i < 4; i++)
                {
                    if (m_TimelapseInfo.m_bChannelSave[i])
                        dMoveDistance += (dZStackMoveTime * listMovePlatePoint.Count);
                }
            }

            // The wait after each channel shot is 500, or 1200 when scanning. waittime2 is only
            // used for the Texas and Cy5 extras below.
            float exposure = 0;
            float waittime = 500;
            float waittime2 = 1800;
            if(m_TimelapseInfo.m_bScan)
                waittime = 1200;

            double dExposureTime = 0;
            for (int i = 0; i < 4; i++)
            {
                if (m_TimelapseInfo.m_bChannelSave[i])
                {
                    // Exposure is the camera's conversion of the channel's EXPOSURE setting,
                    // raised to at least m_MinExposureSleep. A mode-specific extra is then added:
                    // EXPOSURE_SS for a scan with separate channels, EXPOSURE_S for a scan
                    // without, and EXPOSURE_N with no scan.
                    exposure = m_Camera.ExposureTimeValue( 
                        (ulong)m_CameraSetInfo.CameraValue((Global.CHANNEL)i).EXPOSURE);         
                    if (exposure < m_MinExposureSleep)
                        exposure = m_MinExposureSleep;

                    if (m_TimelapseInfo.m_bScan)
                    {
                        if (m_TimelapseInfo.m_bSeperateCh)
                            exposure += m_CameraSetInfo.CameraValue((Global.CHANNEL)i).EXPOSURE_SS;
                        else //m_bScan and !m_bSeperateCh
                            exposure += m_CameraSetInfo.CameraValue((Global.CHANNEL)i).EXPOSURE_S;
                    }
                    else
                        exposure += m_CameraSetInfo.CameraValue((Global.CHANNEL)i).EXPOSURE_N;

                    dExposureTime += exposure + waittime;
                }
            }

            // These are locals despite the m_ prefix. A scan adds base × tile count on top of the
            // base, so the total is (1 + tiles) × base. For example, a base of 2000 and a 3×2 grid
            // give 2000 + 12000.
            double m_nMulti = 0;
            if(m_TimelapseInfo.m_bScan)
                m_nMulti = dExposureTime * (m_TimelapseInfo.m_nScanX * m_TimelapseInfo.m_nScanY);

            double m_nZStackMulti = 0;
            if(m_TimelapseInfo.m_bZStack) 
                m_nZStackMulti = dExposureTime * (m_TimelapseInfo.m_nZStackRange * 3);

            // Texas alone adds 3600 and Cy5 alone adds 7200. With both saved, 3600 + 3600 = 7200.
            double m_nExtraTime = 0;
            if(m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.Texas])
                m_nExtraTime += (waittime2 * 2);
            if(m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.Cy5])
            {
                if(m_TimelapseInfo.m_bChannelSave[(int)Global.CHANNEL.Texas])
                    m_nExtraTime += (waittime2 * 2);
                else
                    m_nExtraTime += (waittime2 * 4);
            }

            // A combined-channel scan repeats these extras for every tile. A separate-channel scan
            // keeps them once per point.
            if(m_TimelapseInfo.m_bScan && !m_TimelapseInfo.m_bSeperateCh) 
                m_nExtraTime = (m_nExtraTime * (m_TimelapseInfo.m_nScanX * m_TimelapseInfo.m_nScanY));

            dExposureTime = dExposureTime + m_nMulti + m_nZStackMulti + m_nExtraTime;
            // Everything summed so far is per point, so it is multiplied by the number of points
            // in the list.
            dExposureTime *= listMovePlatePoint.Count;

            //------------------------- 각 Well의 AF 시간
            int nSummaryFocusCount = 0;
            int nFocusCount = 0;
            int nChannelFocusCount = 0;
            double dAutoFocusTime = 0;
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                // Wells are counted by runs of equal WellIndex in consecutive list entries, so a
                // well that comes back later in the list is counted again. m_nAFInterval and
                // m_nAPInterval are used as modulus divisors, so they must be nonzero.
                if (m_TimelapseInfo.m_bAllPositionAF)
                {
                    int tempWell = -1;
                    int tempFocusCount = 0;

                    for (int t1 = 0; t1 < listMovePlatePoint.Count; t1++)
                    {
                        if (tempWell != listMovePlatePoint[t1].WellIndex)
                        {
                            tempWell = listMovePlatePoint[t1].WellIndex;

                            // The post-increment makes the first well count (0 % n == 0), then
                            // every n-th well run after it. With an interval of 2, runs 1, 3 and 5
                            // count.
                            if (tempFocusCount++ % m_TimelapseInfo.m_nAFInterval == 0)
                            {
                                nSummaryFocusCount++;
                                foreach (PLATEPOINT tplateoptionpoints in listMovePlatePoint)
                                {
                                    if (tplateoptionpoints.WellIndex == tempWell)
                                    {
                                        // Within a counted well, only points whose MoveIndex is a
                                        // multiple of m_nAPInterval add focus operations. With
                                        // channel focus, saved channel 0 adds to nFocusCount and
                                        // each other saved channel adds to nChannelFocusCount.
                                        // Without channel focus, each such point adds one
                                        // nFocusCount.
                                        if (tplateoptionpoints.MoveIndex % m_TimelapseInfo.m_nAPInterval == 0)
                                        {
                                            if (m_TimelapseInfo.m_bChannelFocus)
                                            {
                                                for (int i = 0; i < 4; i++)
                                                {
                                                    if (m_TimelapseInfo.m_bChannelSave[i])
                                                    {
                                                        if (i == 0) nFocusCount++;
                                                        else nChannelFocusCount++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                nFocusCount++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When not focusing at all positions, there is one focus per well run. For
                    // example, the WellIndex sequence 1,1,2,1 gives 3.
                    int tempWell = -1;
                    for (int i = 0; i < listMovePlatePoint.Count; i++)
                    {
                        if (tempWell != listMovePlatePoint[i].WellIndex)
                        {
                            tempWell = listMovePlatePoint[i].WellIndex;
                            nSummaryFocusCount++;
                        }
                    }

                    // With channel focus, saved channel 0 contributes one focus per well run, and
                    // each other saved channel adds the run count to nChannelFocusCount.
                    if (m_TimelapseInfo.m_bChannelFocus)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (m_TimelapseInfo.m_bChannelSave[i])
                            {
                                if (i == 0) nFocusCount +=  (1 * nSummaryFocusCount);
                                else nChannelFocusCount += nSummaryFocusCount;
                            }
                        }
                    }
                    else
                    {
                        nFocusCount = nSummaryFocusCount;
                    }
                }
                // The 25/25 starting values are always replaced. The extended and default modes
                // both end as 25 s per nFocusCount and 20 s per nChannelFocusCount, and quick mode
                // uses 10 s and 5 s.
                double tsummaryfocustime = Convert.ToDouble(25 * 1000);
                double tfocustime = Convert.ToDouble(25 * 1000);
                if (m_TimelapseInfo.m_bExtendedRangeAF)
                {
                    tsummaryfocustime = Convert.ToDouble(25 * 1000);
                    tfocustime = Convert.ToDouble(20 * 1000);
                }
                else if (m_TimelapseInfo.m_bQuickModeAF)
                {
                    tsummaryfocustime = Convert.ToDouble(10 * 1000);
                    tfocustime = Convert.ToDouble(5 * 1000);
                }
                else
                {
                    tsummaryfocustime = Convert.ToDouble(25 * 1000);
                    tfocustime = Convert.ToDouble(20 * 1000);
                }
                // For example, 3 well runs with channel focus and channels 0 and 2 saved in
                // default mode give 25000·3 + 20000·3 = 135000 ms.
                dAutoFocusTime = (tsummaryfocustime * nFocusCount) + (tfocustime * nChannelFocusCount);

                // Without m_bAllCycleFocus, the counted autofocus time is dropped completely.
                if (!m_TimelapseInfo.m_bAllCycleFocus) dAutoFocusTime = 0;
            }

            double dTotalSec = dExposureTime + dAutoFocusTime;

            // The travel distance is turned into seconds with a fixed factor and a 0.5 offset, so
            // zero travel still costs half a second.
            dMoveDistance = dMoveDistance * 0.00017644863692112267 + 0.5;

            dTotalSec = dTotalSec / 1000 + dMoveDistance;

            // Rounds up to the next whole minute. For example, 125.3 s becomes 125.3 + 54.7 = 180.
            // An exact 120 s also moves up, to 180.
            int nSec = (int)(dTotalSec + (60 - (dTotalSec % 60)));

            // The stored value is the unrounded seconds. Only the text box shows the rounded
            // minute.
            m_TimelapseInfo.m_MoveTime = dTotalSec;

            txtMoveTime2.Text = ClassFunctions.TimeToString(nSec);
        }
        /// <summary>
        /// Adds a template dot at the well view's mouse centre, for a left or right click. A dot is
        /// refused when the centre falls within 1.5× the view size of any existing dot.
        /// </summary>
        private void btnDefaultAdd_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode != Global.VIEWMODE.OPTION) return;

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                bool bOverlap = false;

                Point point = new Point((int)m_WellPointInfo.m_MouseCenter.X, (int)m_WellPointInfo.m_MouseCenter.Y);
                foreach (PLATEPOINT pp in m_WellPointInfo.m_WellMousePoint)
                {
                    // The top-left corner sits at half plus a quarter of the view size from the
                    // existing dot. With a 1.5× size, that centres the box on the dot. For
                    // example, width 400 gives X from pp.X − 300 to pp.X + 300.
                    Point point2 = new Point((int)(pp.X - (m_WellPointInfo.m_ViewResolutionWidth / 2) - (m_WellPointInfo.m_ViewResolutionWidth * 0.25)), (int)(pp.Y - (m_WellPointInfo.m_ViewResolutionHeight / 2) - (m_WellPointInfo.m_ViewResolutionHeight * 0.25)));

                    Rectangle targetRectangle = new Rectangle(point2, new Size((int)(m_WellPointInfo.m_ViewResolutionWidth * 1.5), (int)(m_WellPointInfo.m_ViewResolutionHeight * 1.5)));

                    if (targetRectangle.Contains(point))
                    {
                        bOverlap = true;
                        break;
                    }
                }
                if (!bOverlap)
                {
                    m_WellPointInfo.AddPoint(m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, point);
                }
                // The redraw and the caption switch to "clear" happen whether or not the dot was
                // added.
                WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, false, false);
                btnPointUndo.SetImageEnable(m_WellPointInfo.m_WellMousePoint.Count > 0);
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
            }
        }
        
        /// <summary>
        /// Removes the last entry from m_WellPoint and from m_WellMousePoint, each independently.
        /// Both lists must stay parallel for undo to remove the matching pair.
        /// </summary>
        private void btnPointUndo_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode != Global.VIEWMODE.OPTION) return;

            if (m_WellPointInfo.m_WellPoint.Count > 0)
            {
                m_WellPointInfo.m_WellPoint.RemoveAt(m_WellPointInfo.m_WellPoint.Count - 1);
            }
            if (m_WellPointInfo.m_WellMousePoint.Count > 0)
            {
                m_WellPointInfo.m_WellMousePoint.RemoveAt(m_WellPointInfo.m_WellMousePoint.Count - 1);
            }

            WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, false, false);
            btnPointUndo.SetImageEnable(m_WellPointInfo.m_WellMousePoint.Count > 0);
            // The caption follows whether any dots are left: "clear" while some remain, "list"
            // once none do.
            if (m_WellPointInfo.m_WellMousePoint.Count > 0)
            {
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
            }
            else
            {
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
            }
        }
        /// <summary>
        /// Removes the option points of the selected wells. With no well selected, a confirmation
        /// leads to removing the points of all wells.
        /// </summary>
        private void btnPointClear_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode != Global.VIEWMODE.OPTION) return;

            bool bSelected = false;
            foreach (PLATEPOINT tplatepoint in m_PlateUserSelectPoint)
            {
                if (tplatepoint.bSelected == true)
                {
                    bSelected = true;
                    break;
                }
            }
            if (bSelected == false)
            {
                DialogResult tdr = ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_SAVED_POSITION_DELETE), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");;
                // Only Cancel stops here. Any other answer selects every well, so all points are
                // removed.
                if (tdr == DialogResult.Cancel) return;

                foreach (PLATEPOINT tdefaultplatepoint in m_PlateUserSelectPoint)
                {
                    tdefaultplatepoint.bSelected = true;
                }
            }

            // The list is rebuilt from a copy. Points in selected wells are marked unselected, and
            // then only points still marked selected are kept. Any option point whose bSelected
            // was already false is dropped as well.
            List<PLATEPOINT> listtempplatepoints = new List<PLATEPOINT>(m_PlateOptionPoint);
            m_PlateOptionPoint.Clear();
            bool bSelected1 = false;
            foreach (PLATEPOINT tdefaultplatepoint in m_PlateUserSelectPoint)
            {
                if (tdefaultplatepoint.bSelected == true)
                {
                    foreach (PLATEPOINT tplatepoint1 in listtempplatepoints)
                    {
                        tplatepoint1.bSelected = (tdefaultplatepoint.WellIndex == tplatepoint1.WellIndex) ? false : tplatepoint1.bSelected;
                    }
                    bSelected1 = true;
                }
            }

            // This fallback is reached only when m_PlateUserSelectPoint is empty. It then removes
            // the points of the well at m_nSelectedPlateIndex, which is 0-based, hence the + 1.
            if (!bSelected1)
            {
                foreach (PLATEPOINT tplatepoint1 in listtempplatepoints)
                {
                    if (tplatepoint1.WellIndex == m_nSelectedPlateIndex + 1) tplatepoint1.bSelected = false;
                }
            }

            foreach (PLATEPOINT tplatepoint1 in listtempplatepoints)
            {
                if (tplatepoint1.bSelected == true)
                {
                    m_PlateOptionPoint.Add(tplatepoint1);
                }
            }

            foreach (PLATEPOINT tdefaultplatepoint in m_PlateUserSelectPoint)
            {
                tdefaultplatepoint.bSelected = false;
            }
            m_WellPointInfo.InitializePoint();
            btnPointUndo.SetImageEnable(false);
            // Resetting the selected index to -1 lets the next add take it from the previewed well
            // again.
            m_nSelectedPlateIndex = -1;

            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            CalculateMoveTime();
        }

        /// <summary>
        /// Returns every existing point whose view rectangle intersects the candidate's view
        /// rectangle. Index 0 always holds the point with the largest overlap area, and ties keep
        /// the earlier point. Later entries are appended in list order and are not sorted.
        /// </summary>
        public List<PLATEPOINT> CheckOverlapAreaOptionPoint(VIEWRESOLUTIONBYMAGNIFICATION magnificationInfo, List<PLATEPOINT> plateOptionPoint, PLATEPOINT platepoint, bool bShowMessage = false, string caption = null)
        {
            RectangleF rect = new RectangleF((float)(platepoint.X - (magnificationInfo.ViewResolution.Width / 2)), (float)(platepoint.Y - (magnificationInfo.ViewResolution.Height / 2)), magnificationInfo.ViewResolution.Width, magnificationInfo.ViewResolution.Height);

            RectangleF rect2 = RectangleF.Empty;
            List<PLATEPOINT> listoverlap = new List<PLATEPOINT>();
            foreach (PLATEPOINT tplateoptionpoint in plateOptionPoint)
            {
                RectangleF rect1 = new RectangleF((float)(tplateoptionpoint.X - (magnificationInfo.ViewResolution.Width / 2)), (float)(tplateoptionpoint.Y - (magnificationInfo.ViewResolution.Height / 2)), magnificationInfo.ViewResolution.Width, magnificationInfo.ViewResolution.Height);

                RectangleF rect3 = RectangleF.Intersect(rect1, rect);

                // Rectangle.Empty converts to RectangleF.Empty, which is what Intersect returns
                // when the rectangles do not meet.
                if (rect3 == Rectangle.Empty) continue;

                if (rect2 == RectangleF.Empty)
                {
                    rect2 = rect3;
                    listoverlap.Add(tplateoptionpoint);
                }
                else if (rect2.Width * rect2.Height < rect3.Width * rect3.Height)
                {
                    rect2 = rect3;
                    if (listoverlap.Count > 0 ) listoverlap.Insert(0, tplateoptionpoint);
                    else listoverlap.Add(tplateoptionpoint);
                }
                else
                {
                    listoverlap.Add(tplateoptionpoint);
                }
            }

            // The alert, if requested, is shown once after the scan, however many overlaps were
            // found.
            if (listoverlap.Count > 0 & bShowMessage)
            {
                ShowAlertMessage(caption, false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
            }
            return listoverlap;
        }
        /// <summary>
        /// All rectangles here have the same size, so equal top-left corners mean equal centres.
        /// Only an exact duplicate position matches. The first match is returned, and null is
        /// returned when there is none.
        /// </summary>
        public PLATEPOINT CheckOverlapOptionPoint(VIEWRESOLUTIONBYMAGNIFICATION magnificationInfo, List<PLATEPOINT> plateOptionPoint, PLATEPOINT platepoint, bool bShowMeaasge, string caption)
        {
            RectangleF rect = new RectangleF((float)(platepoint.X - (magnificationInfo.ViewResolution.Width / 2)), (float)(platepoint.Y - (magnificationInfo.ViewResolution.Height / 2)), magnificationInfo.ViewResolution.Width, magnificationInfo.ViewResolution.Height);

            foreach (PLATEPOINT tplateoptionpoint in plateOptionPoint)
            {
                RectangleF rect1 = new RectangleF((float)(tplateoptionpoint.X - (magnificationInfo.ViewResolution.Width / 2)), (float)(tplateoptionpoint.Y - (magnificationInfo.ViewResolution.Height / 2)), magnificationInfo.ViewResolution.Width, magnificationInfo.ViewResolution.Height);

                if (rect.Location.Equals(rect1.Location))
                {
                    if (bShowMeaasge)
                    {
                        ShowAlertMessage(caption, false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    }
                    return tplateoptionpoint;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns every existing point whose view rectangle contains the candidate's coordinates.
        /// RectangleF.Contains includes the left and top edges but not the right and bottom ones.
        /// When requested, the alert is shown once for each match.
        /// </summary>
        public List<PLATEPOINT> CheckContainOptionPoint(VIEWRESOLUTIONBYMAGNIFICATION magnificationInfo, List<PLATEPOINT> plateOptionPoint, PLATEPOINT platepoint, bool bShowMeaasge = false, string caption = null)
        {
            List<PLATEPOINT> listcontain = new List<PLATEPOINT>();
            foreach (PLATEPOINT tplateoptionpoint in plateOptionPoint)
            {
                RectangleF rect1 = new RectangleF((float)(tplateoptionpoint.X - (magnificationInfo.ViewResolution.Width / 2)), (float)(tplateoptionpoint.Y - (magnificationInfo.ViewResolution.Height / 2)), magnificationInfo.ViewResolution.Width, magnificationInfo.ViewResolution.Height);

                if (rect1.Contains(new Point(platepoint.X, platepoint.Y)))
                {
                    if (bShowMeaasge)
                    {
                        ShowAlertMessage(caption, false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    }
                    listcontain.Add(tplateoptionpoint);
                }
            }
            return listcontain;
        }

        /// <summary>
        /// Removes every option point and template dot and clears all well selections.
        /// CalculateMoveTime is not called here, so txtMoveTime2 keeps its last value until the
        /// next recalculation.
        /// </summary>
        private void btnPlateClear_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode != Global.VIEWMODE.OPTION) return;

            m_PlateOptionPoint.Clear();
            m_WellPointInfo.InitializePoint();

            foreach (PLATEPOINT tdefaultplatepoint in m_PlateUserSelectPoint)
            {
                tdefaultplatepoint.bSelected = false;
            }
            btnPointUndo.SetImageEnable(false);

            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
        }
        #endregion

        /// <summary>
        /// Acts as a toggle. In timelapse mode with a data panel handle stored, it closes the panel
        /// and goes back to timelapse if the timelapse thread is running. Otherwise it switches to
        /// timelapse (if the thread is running) or data mode, then opens a new data panel.
        /// </summary>
        private void btnDataMode_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.TIMELAPSE && m_DataHandle != IntPtr.Zero)
            {
                FormDataClose();
                if (m_bTimelapseThread)
                {
                    ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
                }
            }
            else
            {
                if (m_bTimelapseThread)
                {
                    ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
                }
                else
                {
                    ChangeMainMode(Global.VIEWMODE.DATA, false);
                }
                ShowDataTab();
            }
        }

        /// <summary>
        /// Invoke is synchronous, so a call from another thread returns only after the panel is
        /// built on the UI thread. The delegate bundle gives the child form the main form's
        /// message, progress, caption and log functions.
        /// </summary>
        private void ShowDataTab()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { ShowDataTab(); }));
            }
            else
            {
                FormData tformData = new FormData(this, new Global.DELEGATE()
                {
                    ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(ShowProgressMessage),
                    ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel),
                    ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle),
                    ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage),
                    ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep),
                    HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(HideProgressMessage),
                    ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(ShowAlertMessage),
                    HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(HideAlertMessage),
                    ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(ShowDialogProgress),
                    HideProgress = new Global.DELEGATE.DelegateHideProgress(HideProgress),
                    GetCaption = new Global.DELEGATE.DelegateGetCaption(GetCaption),
                    PrintLog = new Global.DELEGATE.DelegatePrintLog(PrintLog)
                });
                // TopLevel must be false before the form is added to Controls, because Windows
                // Forms refuses to add a top-level form as a child control.
                tformData.TopLevel = false;
                this.Controls.Add(tformData);
                tformData.BringToFront();
                // If panInit is visible, it stays above the new panel.
                if (panInit.Visible == true) panInit.BringToFront();
                tformData.Show();
                // The stored handle is what marks the panel as open for the toggle. Read once shown, as the
                // settings tab does (under Mono the hosted form's handle changes until then).
                m_DataHandle = tformData.Handle;
            }
        }

        /// <summary>
        /// Builds the system-setting panel the same way as the data panel, adding the language-pack
        /// and activation delegates. Each call subscribes the new form to
        /// m_Delegate.AlertActivationStatus, so every panel created here receives activation
        /// alerts.
        /// </summary>
        public void ShowSystemTab()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { ShowSystemTab(); }));
            }
            else
            {
                FormSystemSetting tformSystemSetting = new FormSystemSetting(this, new Global.DELEGATE()
                {
                    ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(ShowProgressMessage),
                    ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel),
                    ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle),
                    ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage),
                    ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep),
                    HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(HideProgressMessage),
                    ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(ShowAlertMessage),
                    HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(HideAlertMessage),
                    ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(ShowDialogProgress),
                    HideProgress = new Global.DELEGATE.DelegateHideProgress(HideProgress),
                    GetCaption = new Global.DELEGATE.DelegateGetCaption(GetCaption),
                    GetLanguagePack = new Global.DELEGATE.DelegateGetLanguagePack(GetLanguagePack),
                    PrintLog = new Global.DELEGATE.DelegatePrintLog(PrintLog),
                    DoActivation = new Global.DELEGATE.DelegateDoActivate(ActivationProcess),
                    ActivationStatus = new Global.DELEGATE.DelegatActivationStatus(ActivationStatus)
                });
                m_Delegate.AlertActivationStatus += new Global.DELEGATE.DelegateAlertActivationStatus(tformSystemSetting.AlertActivationStatus);
                tformSystemSetting.TopLevel = false;
                this.Controls.Add(tformSystemSetting);
                tformSystemSetting.BringToFront();
                tformSystemSetting.Show();
                // The stored handle is what btnSystemMode_MouseUp checks to decide whether the
                // panel is open.
                m_SystemHandle = tformSystemSetting.Handle;
            }
        }

        /// <summary>
        /// Mirrors btnDataMode_MouseUp, using m_SystemHandle, FormSystemClose and SYSTEM mode.
        /// </summary>
        private void btnSystemMode_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.TIMELAPSE && m_SystemHandle != IntPtr.Zero)
            {
                FormSystemClose();
                if (m_bTimelapseThread)
                {
                    ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
                }
            }
            else 
            {
                if (m_bTimelapseThread)
                {
                    ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
                }
                else
                {
                    ChangeMainMode(Global.VIEWMODE.SYSTEM, false);
                }
                ShowSystemTab();
            }
        }
    }
}
