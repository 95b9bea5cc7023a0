/*
 * Turns mouse input on the plate map picture and the magnified well picture into stage moves, well
 * selections, focus updates and edits of marked well points. picPlate_MouseUp maps a release to a
 * grid cell index. Then, by view mode, map mode and button (primary and secondary swap when
 * m_bMouseControlInverse is set), it moves the stage, selects wells, chooses a map well or stores
 * focus, and finishes with at most one MovePlatePoint and one PlateViewDraw call. The well-picture
 * handlers share gesture state: picWell_MouseDown either marks a point with bMove and sets
 * m_bSelectedWellMousePoint, or records m_OldPicWellDown and sets m_bPicWellDown.
 * picWell_MouseMove then continues whichever gesture was started. picWell_MouseDoubleClick deletes
 * a point found by the same hit test, and WellPointAreaIntersectRect supplies the overlap test
 * used when Shift snaps a dragged point beside another.
 */
namespace JuLIStage
{

    using OpenCvSharp;

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Collections.Generic;
    using System.Management;

    public partial class FormMain : Form
    {
        #region ControlEven

        #region Well Event
        /// <summary>
        /// Resolves a release on the plate picture into a well and acts on it in stages. It returns
        /// early when no vessel is previewed, handles a Shift+Alt test toggle, computes the cell
        /// index, then either finishes a drag selection or takes a branch chosen by view mode, map
        /// mode and button. Moves and redraws are deferred to two flags, so every branch ends
        /// through the same calls at the bottom.
        /// </summary>
        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            // Every coordinate below is read from m_PreviewVesselInfo.m_VesselInfo, so without a
            // previewed vessel there is nothing to map a click onto.
            if (m_PreviewVesselInfo == null) return;



            // Show syste error window
            if (ModifierKeys == (Keys.Shift | Keys.Alt))
            {
                // Shift+Alt release is a toggle: when the test flag is already set it is only
                // cleared, otherwise a new run of SystemErrorTestThread2 is queued on the thread
                // pool. Either way the click does no plate work.
                if (m_bSystemErrorTestThread)
                {
                    m_bSystemErrorTestThread = false;
                    return;
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SystemErrorTestThread2));
                    return;
                }
            }

            // Any click on the plate hides the vessel-type panel if it is open.
            if (panVesselType.Visible)
                panVesselType.Visible = false;


            // bdomove and bchangeselected collect what the branches want; the stage move and the
            // redraw happen once at the end of the method.
            bool bdomove = false;
            bool bchangeselected = false;

            // r comes from the horizontal position and c from the vertical one, each counted from
            // 1 by dividing the offset into the drawn plate by the cell pitch. Example:
            // DrawPlateArea.X 10, DrawHorizonDistance 20 and click X 55 give 45 / 20 = 2.25,
            // truncated to 2, so r = 3. The cast truncates toward zero, so a click just left of or
            // above the area also yields 1; later branches test the DrawPlateArea bounds
            // themselves.
            int r = (int)((e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X) / m_PreviewVesselInfo.m_VesselInfo.DrawHorizonDistance) + 1;
            int c = (int)((e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y) / m_PreviewVesselInfo.m_VesselInfo.DrawVerticalDistance) + 1;
            // Row-major index counted from 0: with nX 12, r 3 and c 2 it is (2 - 1) * 12 + 3 - 1 =
            // 14.
            int i = (c - 1) * m_PreviewVesselInfo.m_VesselInfo.nX + r - 1;

            // 11.0.3.0 (d0229)
            if (i >= m_PreviewVesselInfo.m_VesselInfo.nX * m_PreviewVesselInfo.m_VesselInfo.nY && !m_bPlateMove)
            {
                // A release beyond the last well, such as below the final row, is ignored unless a
                // drag is in progress, and both press flags are cleared so a later release is not
                // taken as a drag.
                m_bPlateDown = false;
                m_bPlateMove = false;
                return;
            }

            // A press followed by movement is a rubber-band selection between m_OldPlateDown and
            // m_NewPlateDown; it is handled here whatever the button or view mode.
            if (m_bPlateDown && m_bPlateMove)
            {
                m_bPlateDown = false;
                
                // The rectangle spans both corners, so a drag in any direction selects.
                Rectangle area = new Rectangle(Math.Min(m_OldPlateDown.X, m_NewPlateDown.X), Math.Min(m_OldPlateDown.Y, m_NewPlateDown.Y), Math.Abs(m_NewPlateDown.X - m_OldPlateDown.X), Math.Abs(m_NewPlateDown.Y - m_OldPlateDown.Y));
                
                // Number of selected wells after the change, used only to pick the edit button
                // caption.
                int nSelectedCount = 0;
                // Only points with bContain take part. Each point's stage position is turned back
                // into picture pixels, so it can be tested against the dragged rectangle: its
                // distance from LoadPoint is scaled by DrawPlateScaleX/Y and shifted by the plate
                // origin.
                foreach (PLATEPOINT point in m_PlateUserSelectPoint)
                {
                    if (point.bContain)
                    {
                        int px = (int)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + Math.Abs(point.X - m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X) * m_PreviewVesselInfo.m_VesselInfo.DrawPlateScaleX);
                        int py = (int)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + Math.Abs(point.Y - m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y) * m_PreviewVesselInfo.m_VesselInfo.DrawPlateScaleY);
                        // Points inside the rectangle are selected, or deselected when Shift alone
                        // is held; points outside keep their state, so successive drags add to the
                        // selection.
                        if (area.Contains(px, py))
                            point.bSelected = (ModifierKeys == Keys.Shift) ? false : true;

                        if (point.bSelected)
                            nSelectedCount++;
                    }
                }
                
                // With nothing selected the button offers the label list, otherwise it offers to
                // clear; the same rule follows every selection change in this method.
                if (nSelectedCount == 0)
                    btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                else
                    btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
                
                // After a drag no single well stays highlighted (m_nSelectedPlateIndex -1) and
                // m_bProcessKeyDown is cleared.
                m_bProcessKeyDown = false;
                m_nSelectedPlateIndex = -1;
                bchangeselected = true;
            }
            else
            {
                // A plain click clears the press flag first, so the early return for a running
                // time-lapse still leaves no stale drag state.
                m_bPlateDown = false;
                // show thread time lapse ...
                if (m_bTimelapseThread || m_ProgressTimelapseHandle != IntPtr.Zero)
                    return;

                // CONTROL, ADMINSYSTEM and RECORDMODE share the stage-driving behaviour, OPTION
                // edits selections instead, and any other view mode ignores the click.
                if (m_ViewMode == Global.VIEWMODE.CONTROL || m_ViewMode == Global.VIEWMODE.ADMINSYSTEM || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                {
                    // In map mode the primary button moves and closes the map navigator. The
                    // secondary button either toggles wells for the exclude panel or chooses which
                    // well's map the load-map buttons act on.
                    if (m_bMapMode)
                    {
                        // The primary button is Left unless m_bMouseControlInverse swaps it with
                        // Right; every button test in this file follows that rule.
                        if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                        {
                            // Only clicks right of and below the plate origin move the stage;
                            // clicks in the strips left of or above the grid would still truncate
                            // to the first row or column.
                            if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                            {
                                // Move to position !

                                bdomove = true;
                                
                                // Channel controls are enabled and the current preview channel
                                // locked before the deferred move.
                                SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                                SetCameraChannelControlLock(m_PreviewMode, true);
                            }
                            // The chosen map well is dropped, the load-map button unlocked and the
                            // navigator closed even when the click was outside the grid.
                            m_nSelectedPlateIndex = -1;
                            btnLoadMap.SetImageLock(false);
                            MapNaviClose();
                        }
                        else if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                        {
                            if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                            {
                                // With the make panel shown, the secondary button toggles
                                // bSelected on the contained point whose 1-based WellIndex equals
                                // i + 1, and no map well stays chosen.
                                if (m_bShowMakePannel)
                                {
                                    // Select point for exclude make.
                                    foreach (PLATEPOINT point in m_PlateUserSelectPoint)
                                    {
                                        if (point.bContain)
                                        {
                                            int nWellIndex = point.WellIndex - 1;
                                            if (i == nWellIndex)
                                                point.bSelected = !point.bSelected;
                                        }
                                    }
                                    m_nSelectedPlateIndex = -1;
                                }
                                else
                                {
                                    // Clicking the already chosen well again changes nothing but
                                    // still requests a redraw.
                                    if (m_nSelectedPlateIndex != i)
                                    {
                                        // Looks up the loaded map entry whose WellIndex matches
                                        // the clicked default point's WellString. The search only
                                        // runs when m_MapInfo is set, so InfoMap stays null
                                        // without a current map.
                                        MAPINFO InfoMap = null;
                                        if (m_MapInfo != null)
                                            foreach (MAPINFO info in m_LoadMapInfo)
                                                if (info != null && info.WellIndex.Equals(m_PlateDefaultPoint[i].WellString))
                                                {
                                                    InfoMap = info;
                                                    break;
                                                }
                                        
                                        // Select position map view.
                                        if (m_MapInfo != null && InfoMap != null && InfoMap.WellIndex == m_MapInfo.WellIndex)
                                        {
                                            // The clicked well is the one whose map is current, so
                                            // it becomes the chosen well. The load-map button is
                                            // locked while map capture is on, and in that case the
                                            // second load-map button is enabled and unlocked.
                                            m_nSelectedPlateIndex = i;
                                            btnLoadMap.SetImageEnable(true);
                                            btnLoadMap.SetImageLock(m_bMapModeCapture);
                                            if (m_bMapModeCapture)
                                            {
                                                btnLoadMap2.SetImageEnable(true);
                                                btnLoadMap2.SetImageLock(false);
                                            }

                                        }
                                        else
                                        {
                                            // Another well with a made map can be chosen for
                                            // loading; a well without one clears the choice and
                                            // disables the button. Either way the navigator
                                            // closes.
                                            if (InfoMap != null && InfoMap.bMakeMap)
                                            {
                                                m_nSelectedPlateIndex = i;
                                                btnLoadMap.SetImageEnable(true);
                                                btnLoadMap.SetImageLock(false);
                                            }
                                            else
                                            {
                                                // not load map ...
                                                m_nSelectedPlateIndex = -1;
                                                btnLoadMap.SetImageEnable(false);
                                            }
                                            MapNaviClose();
                                        }
                                    }
                                }
                                // A redraw is requested for any secondary click inside the grid,
                                // whichever sub-branch ran.
                                bchangeselected = true;
                            }
                        }
                    }
                    else
                    {
                        // Outside map mode the primary button behaves as in map mode but leaves
                        // the map selection and navigator alone.
                        if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                        {
                            if(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                            {
                                // Move to position !

                                bdomove = true;
                                
                                SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                                SetCameraChannelControlLock(m_PreviewMode, true);
                            }
                        }
                        else if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                        {
                            // The secondary button acts only on the well the stage currently
                            // shows: PointIndex is 1-based, so it must equal i + 1 and lie between
                            // 1 and the number of default points.
                            if (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1 == i && m_PreviewVesselInfo.m_VesselInfo.PointIndex > 0 && m_PreviewVesselInfo.m_VesselInfo.PointIndex <= m_PlateDefaultPoint.Count)
                            {
                                // After the user confirms, the current stage Z becomes that well's
                                // focus.
                                if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
                                {
                                    bool b = false;
                                    PLATEPOINT p = StagePositionRead(false, false, out b);

                                    // Z goes into the point's Z when no preview channel is active,
                                    // otherwise into m_ChannelFocus at the preview channel's
                                    // index, so each channel keeps its own focus.
                                    if (m_PreviewMode == Global.CHANNEL.NONE)
                                    {
                                        m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Z = p.Z;
                                    }
                                    if (m_PreviewMode != Global.CHANNEL.NONE)
                                    {
                                        m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].m_ChannelFocus[(int)m_PreviewMode] = p.Z;
                                    }
                                    bchangeselected = true;
                                }
                            }
                        }
                    }
                }
                else if (m_ViewMode == Global.VIEWMODE.OPTION)
                {
                    // In OPTION map mode the primary button chooses the clicked well and moves
                    // there when the click is inside the grid.
                    if (m_bMapMode)
                    {
                        if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                        {
                            if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                            {
                                m_nSelectedPlateIndex = i;
                                bdomove = true;
                            }
                        }
                        // This test is not an else of the one above, but it excludes the primary
                        // button, so at most one of the two runs.
                        if (e.Button != ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                        {
                            if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                            {
                                // Same exclude-panel toggling as in the control-mode map branch.
                                if (m_bShowMakePannel)
                                {
                                    // Select point for exclude make.
                                    foreach (PLATEPOINT point in m_PlateUserSelectPoint)
                                    {
                                        if (point.bContain)
                                        {
                                            int nWellIndex = point.WellIndex - 1;
                                            if (i == nWellIndex)
                                                point.bSelected = !point.bSelected;
                                        }
                                    }
                                    m_nSelectedPlateIndex = -1;
                                }
                                else
                                {
                                    // Unlike the control-mode branch, the current map well gets no
                                    // special handling: any well with a made map becomes the
                                    // choice, and the navigator is always closed.
                                    MAPINFO InfoMap = null;
                                    if (m_MapInfo != null)
                                        foreach (MAPINFO info in m_LoadMapInfo)
                                            if (info != null && info.WellIndex.Equals(m_PlateDefaultPoint[i].WellString))
                                            {
                                                InfoMap = info;
                                                break;
                                            }
                                    
                                    if (InfoMap != null && InfoMap.bMakeMap)
                                    {
                                        m_nSelectedPlateIndex = i;
                                        btnLoadMap.SetImageEnable(true);
                                        btnLoadMap.SetImageLock(false);
                                    }
                                    else
                                    {
                                        m_nSelectedPlateIndex = -1;
                                        btnLoadMap.SetImageEnable(false);
                                    }
                                    MapNaviClose();
                                }
                                bchangeselected = true;
                            }
                        }
                    }
                    else
                    {
                        // With protocol setting ready, Shift plus the secondary button highlights
                        // one well without toggling it; apart from that, both sub-branches below
                        // behave alike.
                        if (m_bReadyForProtocolSetting)
                        {
                            if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                            {
                                if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                                {
                                    m_nSelectedPlateIndex = i;
                                    bdomove = true;
                                }
                            }
                            else if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                            {
                                // Shift here means Shift alone. The clicked well is only
                                // highlighted and redrawn, and bSelected flags are untouched.
                                if (ModifierKeys == Keys.Shift)
                                {
                                    m_bProcessKeyDown = false;
                                    m_nSelectedPlateIndex = i;
                                    bchangeselected = true;
                                }
                                else if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                                {
                                    // A secondary click inside the grid toggles the clicked well's
                                    // bSelected and counts the resulting selection for the
                                    // caption.
                                    int nSelectedCount1 = 0;
                                    foreach (PLATEPOINT point1 in m_PlateUserSelectPoint)
                                    {
                                        if (point1.bContain)
                                        {
                                            int nWellIndex1 = point1.WellIndex - 1;
                                            if (i == nWellIndex1)
                                                point1.bSelected = !point1.bSelected;
                                            if (point1.bSelected)
                                                nSelectedCount1++;

                                        }
                                    }
                                    if (nSelectedCount1 == 0)
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                                    else
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);

                                    bchangeselected = true;

                                    m_nSelectedPlateIndex = -1;
                                }
                                else
                                {
                                    // A secondary click in a header strip selects a whole line.
                                    // Above the grid it takes every point with Row + 1 == r, and
                                    // left of it every point with Column + 1 == c. Example: a
                                    // click above the third cell from the left gives r = 3 and
                                    // selects each contained point with Row 2. A click in the
                                    // top-left corner passes neither test and selects nothing.
                                    // Shift is caught by the branch above, so the Shift test below
                                    // always selects here.
                                    int nSelectedCount = 0;
                                    foreach (PLATEPOINT point in m_PlateUserSelectPoint)
                                    {
                                        if (point.bContain)
                                        {
                                            if ((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && point.Row + 1 == r)
                                                || (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y && point.Column + 1 == c))
                                            {
                                                point.bSelected = (ModifierKeys == Keys.Shift) ? false : true;
                                            }

                                            if (point.bSelected)
                                                nSelectedCount++;
                                        }
                                    }

                                    if (nSelectedCount == 0)
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                                    else
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);

                                    m_bProcessKeyDown = false;
                                    bchangeselected = true;

                                    m_nSelectedPlateIndex = -1;
                                }
                            }
                        }
                        else
                        {
                            // Without protocol setting the primary button moves, and the secondary
                            // button toggles a well or selects whole lines from the header strips.
                            if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Right : MouseButtons.Left))
                            {
                                if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                                {
                                    m_nSelectedPlateIndex = i;
                                    bdomove = true;
                                }
                            }
                            else if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                            {
                                if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y)
                                {
                                    // Same toggle-and-count as in the protocol-setting branch.
                                    int nSelectedCount1 = 0;
                                    foreach (PLATEPOINT point1 in m_PlateUserSelectPoint)
                                    {
                                        if (point1.bContain)
                                        {
                                            int nWellIndex1 = point1.WellIndex - 1;
                                            if (i == nWellIndex1)
                                                point1.bSelected = !point1.bSelected;
                                            if (point1.bSelected)
                                                nSelectedCount1++;
                                        }
                                    }
                                    if (nSelectedCount1 == 0)
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                                    else
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);

                                    bchangeselected = true;

                                    m_nSelectedPlateIndex = -1;
                                }
                                else
                                {
                                    // Same strip rule as above, but Shift is not intercepted first
                                    // here, so Shift with a strip click deselects those lines.
                                    int nSelectedCount = 0;
                                    foreach (PLATEPOINT point in m_PlateUserSelectPoint)
                                    {
                                        if (point.bContain)
                                        {
                                            if ((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X <= e.Location.X && point.Row + 1 == r)
                                                || (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y <= e.Location.Y && point.Column + 1 == c))
                                            {
                                                point.bSelected = (ModifierKeys == Keys.Shift) ? false : true;
                                            }

                                            if (point.bSelected)
                                                nSelectedCount++;
                                        }
                                    }

                                    if (nSelectedCount == 0)
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                                    else
                                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);

                                    m_bProcessKeyDown = false;
                                    bchangeselected = true;

                                    m_nSelectedPlateIndex = -1;
                                }
                            }
                        }

                        // After any OPTION click outside map mode, the edited well points are
                        // reset and undo disabled, even when the click changed nothing else.
                        m_WellPointInfo.InitializePoint();
                        btnPointUndo.SetImageEnable(false);
                    }
                }
            }

            // Deferred move: the camera is started before MovePlatePoint is asked to go to well i.
            if (bdomove)
            {
                SetCameraPlay(true);

                MovePlatePoint(i, true, true);
            }

            if (bchangeselected)
            {
                // One redraw with the current stage position covers every branch that changed a
                // selection or focus.
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            }
        }


        /// <summary>
        /// Builds a view-sized rectangle (m_ViewResolutionWidth by m_ViewResolutionHeight) centred
        /// on each point and returns their overlap, or RectangleF.Empty when they are apart.
        /// Example: width 100 with X 0 and 60 gives spans -50..50 and 10..110, an overlap 40 wide.
        /// Corners and sizes are truncated to whole pixels. Rectangles that only touch give a
        /// zero-width result that still differs from Empty.
        /// </summary>
        private RectangleF WellPointAreaIntersectRect(PLATEPOINT Point1, PLATEPOINT Point2)
        {
            Rectangle pCirclePoint1 = new Rectangle(new Point((int)(Point1.X - m_WellPointInfo.m_ViewResolutionWidth / 2), (int)(Point1.Y - m_WellPointInfo.m_ViewResolutionHeight / 2)), new Size((int)(m_WellPointInfo.m_ViewResolutionWidth), (int)(m_WellPointInfo.m_ViewResolutionHeight)));
            Rectangle pCirclePoint2 = new Rectangle(new Point((int)(Point2.X - m_WellPointInfo.m_ViewResolutionWidth / 2), (int)(Point2.Y - m_WellPointInfo.m_ViewResolutionHeight / 2)), new Size((int)(m_WellPointInfo.m_ViewResolutionWidth), (int)(m_WellPointInfo.m_ViewResolutionHeight)));

            return RectangleF.Intersect(pCirclePoint1, pCirclePoint2);
        }

        /// <summary>
        /// In OPTION mode a move drags the point picked at mouse-down, pans the well picture, or
        /// updates a tooltip of option positions under the cursor. In CONTROL and RECORDMODE it
        /// only pans.
        /// </summary>
        private void picWell_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                if (m_bSelectedWellMousePoint)
                {
                    Point pt1 = e.Location;

                    PLATEPOINT p1 = null;
                    // The dragged point is the one mouse-down marked with bMove. After a snap
                    // clears that mark, no point is found and later moves in the same drag do
                    // nothing.
                    foreach (PLATEPOINT it in m_WellPointInfo.m_WellMousePoint)
                    {
                        if (it.bMove)
                        {
                            p1 = it;
                            break;
                        }
                    }

                    if (p1 != null)
                    {
                        // Shift with at least two points snaps the dragged point beside the first
                        // other point whose view area overlaps it.
                        if (ModifierKeys == Keys.Shift && m_WellPointInfo.m_WellMousePoint.Count >= 2)
                        {
                            bool bCheck = false;
                            foreach (PLATEPOINT p2 in m_WellPointInfo.m_WellMousePoint)
                            {
                                if (!p2.bMove)
                                {
                                    RectangleF intersect_rect = WellPointAreaIntersectRect(p1, p2);
                                    if (intersect_rect != Rectangle.Empty)
                                    {
                                        Point Align = new Point(p2.X, p2.Y);
                                        // An overlap wider than tall means the areas sit mostly
                                        // above each other, so the point goes directly above or
                                        // below p2, on the cursor's side, one view height plus 2
                                        // pixels away. Otherwise it goes left or right by one view
                                        // width plus 2. Example: height 80.4 gives (int)(80.9) + 2
                                        // = 82 pixels.
                                        if (intersect_rect.Width > intersect_rect.Height)
                                        {
                                            // Height Align
                                            if (p2.Y > pt1.Y)
                                                Align.Y -= (int)(m_WellPointInfo.m_ViewResolutionHeight + 0.5) + 2;
                                            else
                                                Align.Y += (int)(m_WellPointInfo.m_ViewResolutionHeight + 0.5) + 2;
                                        }
                                        else
                                        {
                                            if (p2.X > pt1.X)
                                                Align.X -= (int)(m_WellPointInfo.m_ViewResolutionWidth + 0.5) + 2;
                                            else
                                                Align.X += (int)(m_WellPointInfo.m_ViewResolutionWidth + 0.5) + 2;
                                        }


                                        // Check
                                        p2.bMove = true;
                                        // p2 is marked temporarily so the scan skips it along with
                                        // p1. The snap is refused if another point sits exactly at
                                        // Align, or overlaps p1's current area with non-zero width
                                        // and height. p2's mark is removed right after.
                                        bool bTemp = false;
                                        foreach (PLATEPOINT temp in m_WellPointInfo.m_WellMousePoint)
                                        {
                                            if (!temp.bMove)
                                            {
                                                if (Align.Equals(new Point((int)temp.X, (int)temp.Y)))
                                                {
                                                    bTemp = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    RectangleF intersect_temp = WellPointAreaIntersectRect(p1, temp);
                                                    if (intersect_rect != Rectangle.Empty && intersect_temp.Width != 0 && intersect_temp.Height != 0)
                                                    {
                                                        bTemp = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        p2.bMove = false;

                                        // A refused snap leaves the loop with bCheck false, so p1
                                        // simply follows the cursor.
                                        if (bTemp)
                                            break;

                                        // A snap ends the drag: p1 loses its bMove mark before
                                        // being placed at Align.
                                        p1.bMove = false;
                                        m_WellPointInfo.EditPoint(p1, m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, Align);

                                        bCheck = true;
                                        break;
                                    }
                                }
                            }

                            if (!bCheck)
                            {
                                // edit only p1 ...
                                m_WellPointInfo.EditPoint(p1, m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, pt1);
                            }
                        }
                        else
                        {
                            m_WellPointInfo.EditPoint(p1, m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, pt1);
                        }

                        // The well view is redrawn after every edit of the dragged point.
                        WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, false, false);
                    }
                }
                else
                {
                    // Mouse move ...
                    if(m_bPicWellDown)
                    {
                        // Panning keeps the grabbed pixel under the cursor. e.Location is relative
                        // to picWell, which itself moves, so the picture shifts by the offset from
                        // the press point. The result is clamped: each coordinate stays at most 0
                        // and at least panel size minus picture size. Example: panel width 400 and
                        // picture width 1000 keep X between -600 and 0. A picture narrower than
                        // the panel gets the second clamp, so X ends positive.
                        m_bPicWellMove = true;
                        m_NewPicWellDown = e.Location;
                        Point pt = new Point(picWell.Location.X - (m_OldPicWellDown.X - m_NewPicWellDown.X), picWell.Location.Y - (m_OldPicWellDown.Y - m_NewPicWellDown.Y));
                        if(pt.X > 0)
                            pt.X = 0;
                        if (pt.Y > 0)
                            pt.Y = 0;

                        if (m_PreviewWellSize.Width + pt.X < panWell.Size.Width)
                            pt.X = panWell.Size.Width - m_PreviewWellSize.Width;

                        if (m_PreviewWellSize.Height + pt.Y < panWell.Size.Height)
                            pt.Y = panWell.Size.Height - m_PreviewWellSize.Height;

                        picWell.Location = pt;
                        // Returning here skips the tooltip while panning.
                        return;
                    }

                    // Tooltips are not updated while the context menu is open.
                    if(!contextMenuStrip2.Visible)
                    {
                        // Converts the cursor to stage coordinates of the current well. The offset
                        // inside the drawn well area, less the drawing margin, is divided by the
                        // draw scale. LoadPoint, the UpRadius minus Radius difference and the
                        // well's grid offset are then added.
                        PointF pt1 = new PointF((e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.X),
                            (e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.Y));

                        // x2 and y2 are the current well's column and row times the well pitch,
                        // found from the 1-based PointIndex with integer division. Example: nX 12
                        // and PointIndex 14 give row (14 - 1) / 12 = 1 and column 14 - 12 - 1 = 1,
                        // so x2 = DistanceX and y2 = DistanceY.
                        float x2 = (float)(m_PreviewVesselInfo.m_VesselInfo.DistanceX * (m_PreviewVesselInfo.m_VesselInfo.PointIndex
                             - (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX * m_PreviewVesselInfo.m_VesselInfo.nX - 1));
                        float y2 = (float)(m_PreviewVesselInfo.m_VesselInfo.DistanceY * ((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX));

                        double offsetx = m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusX - m_PreviewVesselInfo.m_VesselInfo.RadiusX) + ((pt1.X - m_PreviewVesselInfo.m_VesselInfo.DrawWellHorizonSpace) / ((double)m_PreviewVesselInfo.m_VesselInfo.DrawWellHorizonScale)) + (int)(x2);
                        double offsety = m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusY - m_PreviewVesselInfo.m_VesselInfo.RadiusY) + ((pt1.Y - m_PreviewVesselInfo.m_VesselInfo.DrawWellVerticalSpace) / ((double)m_PreviewVesselInfo.m_VesselInfo.DrawWellVerticalScale)) + (int)(y2);

                        // A temporary point at the cursor is matched against m_PlateOptionPoint.
                        // Each hit adds a line with MoveIndex padded to five digits, so 42 shows
                        // as 00042.
                        PLATEPOINT p = new PLATEPOINT((int)offsetx, (int)offsety, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

                        List<PLATEPOINT> group = CheckContainOptionPoint(m_MagnificationInfo, m_PlateOptionPoint, p, false, null);
                        if (group.Count > 0)
                        {
                            String strTooltipMessage = null;
                            foreach (PLATEPOINT point in group)
                            {

                                if (strTooltipMessage != null)
                                    strTooltipMessage += Environment.NewLine;

                                strTooltipMessage += "Position " + point.MoveIndex.ToString("00000");
                            }

                            Point toolTipMessagePoint = new Point(e.X + 15, e.Y - 15);
                            // The tooltip is shown again only when it is inactive, its text
                            // differs, or its anchor (15 pixels right of and above the cursor) has
                            // moved. int.MaxValue keeps it up until replaced or cleared.
                            if (!toolTip.Active || strTooltipMessage != toolTip.GetToolTip(picWell) || !toolTipMessagePoint.Equals(toolTipPlateInfoPoint))
                            {
                                toolTipPlateInfoPoint = toolTipMessagePoint;
                                toolTip.Show(strTooltipMessage, picWell, toolTipPlateInfoPoint, int.MaxValue);
                            }
                        }
                        else
                        {
                            // With no hit the tooltip text is cleared.
                            if (toolTip.Active)
                            {
                                toolTip.SetToolTip(picWell, null);
                            }
                        }
                    }
                }
            }
            else if (m_ViewMode == Global.VIEWMODE.CONTROL || m_ViewMode == Global.VIEWMODE.RECORDMODE)
            {
                // CONTROL and RECORDMODE only pan, with the same clamping as OPTION mode.
                if (m_bPicWellDown)
                {
                    m_bPicWellMove = true;
                    m_NewPicWellDown = e.Location;
                    Point pt = new Point(picWell.Location.X - (m_OldPicWellDown.X - m_NewPicWellDown.X), picWell.Location.Y - (m_OldPicWellDown.Y - m_NewPicWellDown.Y));
                    if (pt.X > 0)
                        pt.X = 0;
                    if (pt.Y > 0)
                        pt.Y = 0;

                    if (m_PreviewWellSize.Width + pt.X < panWell.Size.Width)
                        pt.X = panWell.Size.Width - m_PreviewWellSize.Width;

                    if (m_PreviewWellSize.Height + pt.Y < panWell.Size.Height)
                        pt.Y = panWell.Size.Height - m_PreviewWellSize.Height;

                    picWell.Location = pt;
                }
            }
        }

        /// <summary>
        /// Starts one of two gestures that mouse-move continues: dragging a marked point (OPTION
        /// mode, secondary button on a point) or panning the well picture.
        /// m_bSelectedWellMousePoint is cleared first, so a press that picks nothing falls back to
        /// panning.
        /// </summary>
        private void picWell_MouseDown(object sender, MouseEventArgs e)
        {
            m_bSelectedWellMousePoint = false;

            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                bool bCheck = false;
                if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                {
                    // Temp
                    Point pt1 = e.Location;

                    PLATEPOINT check_point = null;
                    double minValue = 10000;

                    // The hit box is one view area, or the whole scan tile block when time-lapse
                    // scanning is on: width 80 with m_nScanX 3 gives 240.
                    SizeF pCirclePointSize = new SizeF((float)m_WellPointInfo.m_ViewResolutionWidth, (float)m_WellPointInfo.m_ViewResolutionHeight);
                    if (m_TimelapseInfo.m_bScan)
                    {
                        pCirclePointSize.Width *= m_TimelapseInfo.m_nScanX;
                        pCirclePointSize.Height *= m_TimelapseInfo.m_nScanY;
                    }
                    // The first point whose box contains the click and whose centre lies within
                    // squared distance 10000 (100 pixels) is taken, and the loop stops there.
                    // Example: in a 240-wide box, a click 110 pixels right of centre is inside the
                    // box, but 12100 exceeds 10000, so that point is passed over.
                    foreach (PLATEPOINT point in m_WellPointInfo.m_WellMousePoint)
                    {
                        Rectangle pCirclePoint = new Rectangle(new Point((int)(point.X - pCirclePointSize.Width / 2), (int)(point.Y - pCirclePointSize.Height / 2)), new Size((int)(pCirclePointSize.Width), (int)(pCirclePointSize.Height)));

                        PointF pCenterCirclePoint = new PointF(pCirclePoint.X + pCirclePoint.Width / 2f, pCirclePoint.Y + pCirclePoint.Height / 2f);
                        double distance = Math.Pow(Math.Abs(pCenterCirclePoint.X - pt1.X), 2) + Math.Pow(Math.Abs(pCenterCirclePoint.Y - pt1.Y), 2);
                        if (pCirclePoint.Contains(pt1) && minValue > distance)
                        {
                            check_point = point;
                            minValue = distance;
                            break;
                        }
                    }

                    // The hit point is marked bMove, which is the mark mouse-move searches for.
                    if (check_point != null)
                    {
                        bCheck = true;
                        m_bSelectedWellMousePoint = true;
                        check_point.bMove = true;
                    }
                }

                // Any other press starts a pan from the press location, including every
                // primary-button press in OPTION mode.
                if (!bCheck)
                {
                    m_OldPicWellDown = e.Location;
                    m_NewPicWellDown = e.Location;
                    m_bPicWellDown = true;
                    m_bPicWellMove = false;
                }
            }
            else if (m_ViewMode == Global.VIEWMODE.CONTROL || m_ViewMode == Global.VIEWMODE.RECORDMODE)
            {
                m_OldPicWellDown = e.Location;
                m_NewPicWellDown = e.Location;
                m_bPicWellDown = true;
                m_bPicWellMove = false;
            }
        }

        /// <summary>
        /// Double-clicking a point with the secondary button, in OPTION mode outside map mode,
        /// deletes it using the same hit test as mouse-down.
        /// </summary>
        private void picWell_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.OPTION && !m_bMapMode)
            {
                if (e.Button == ((m_bMouseControlInverse) ? MouseButtons.Left : MouseButtons.Right))
                {
                    Point pt1 = e.Location;

                    PLATEPOINT check_point = null;
                    double minValue = 10000;

                    SizeF pCirclePointSize = new SizeF((float)m_WellPointInfo.m_ViewResolutionWidth, (float)m_WellPointInfo.m_ViewResolutionHeight);
                    if (m_TimelapseInfo.m_bScan)
                    {
                        pCirclePointSize.Width *= m_TimelapseInfo.m_nScanX;
                        pCirclePointSize.Height *= m_TimelapseInfo.m_nScanY;
                    }
                    foreach (PLATEPOINT point in m_WellPointInfo.m_WellMousePoint)
                    {
                        Rectangle pCirclePoint = new Rectangle(new Point((int)(point.X - pCirclePointSize.Width / 2), (int)(point.Y - pCirclePointSize.Height / 2)), new Size((int)(pCirclePointSize.Width), (int)(pCirclePointSize.Height)));
                        PointF pCenterCirclePoint = new PointF(pCirclePoint.X + pCirclePoint.Width / 2f, pCirclePoint.Y + pCirclePoint.Height / 2f);
                        double distance = Math.Pow(Math.Abs(pCenterCirclePoint.X - pt1.X), 2) + Math.Pow(Math.Abs(pCenterCirclePoint.Y - pt1.Y), 2);
                        if (pCirclePoint.Contains(pt1) && minValue > distance)
                        {
                            check_point = point;
                            minValue = distance;
                            break;
                        }
                    }

                    if (check_point != null)
                    {
                        // After deletion the well view is redrawn, undo stays enabled while
                        // m_WellMousePoint still holds points, and the edit button returns to the
                        // label list caption once m_WellPoint is empty.
                        m_WellPointInfo.DeletePoint(check_point);
                        WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, false, false);

                        btnPointUndo.SetImageEnable(m_WellPointInfo.m_WellMousePoint.Count > 0);

                        if (m_WellPointInfo.m_WellPoint.Count <= 0)
                            btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
