/*
 * Handles the main window's slider, tooltip and Z-jog button events, rebuilds the plate's
 * well-point grid after calibration changes, and clamps and dispatches stage moves over the serial
 * link. Slider drags update text boxes and in-memory camera or overlay values; releasing a slider
 * also writes camera values to the system XML and can start a focus move on a thread-pool worker.
 * Changes to plate offsets, spacing or scale distances are saved through the XML helpers, then
 * SetPointByVesselType rebuilds m_PlateDefaultPoint and m_PlateUserSelectPoint, and the stage
 * position is read again. StageMove turns a signed distance into one single-axis or combined X/Y
 * move, and StageMoveDistance clamps step counts to the travel limits.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using OpenCvSharp;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles a slider release. Camera tags (exposure, gain, LED power, DPHASE) store the
        /// value in the current preview channel's camera settings, refresh the matching
        /// m_CameraSettingLabel entry and save the settings to the system XML. Overlay brightness
        /// and contrast tags update m_OverraySettingLabel and the snap image arrays and redraw the
        /// overlay. MAINFOCUS starts a Z move. The drag handler SliderPositionMove does not save
        /// anything; saving happens only here.
        /// </summary>
        public void SliderPositionMoveUP(object tag, object subtag, double value)
        {
            //move stage
            if (m_Serial == null || !m_Serial.GetSerialStatus()) return;
            // Nothing is changed, not even labels, unless the serial link reports an active status
            // and a camera object exists.
            if (m_Camera == null) return;

            if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINEXPOSURE)
            {
                // If no channel is being previewed, the last previewed channel is restored, so the
                // value is stored under that channel rather than under NONE. If both are NONE, the
                // NONE entry is used.
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                // Each camera branch here passes true to SetCameraPlay, whereas the matching drag
                // branches in SliderPositionMove pass false.
                SetCameraPlay(true);

                m_Camera.SetExposureTime((ulong)value);
                m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE = (int)value;

                // The label is built from the stored integer exposure converted by the camera.
                // With the "###" custom format, a zero result prints only " ms" and fractional
                // results are rounded, e.g. 12.6 gives "13 ms".
                m_CameraSettingLabel[0].Text = m_Camera.ExposureTimeValue((ulong)m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE).ToString("### ms");
                // Saves the whole m_CameraSetInfo for the current preview channel, so the value
                // survives the next XML load.
                m_SystemXml.SetCameraValue(m_PreviewMode, m_CameraSetInfo);

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGAIN)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(true);

                m_Camera.SetAnalogGain((ushort)value);

                m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN = (int)value;

                m_CameraSettingLabel[1].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN.ToString();
                m_SystemXml.SetCameraValue(m_PreviewMode, m_CameraSetInfo);

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINPOWER)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(true);

                m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER = (int)value;

                m_CameraSettingLabel[2].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER.ToString();
                m_SystemXml.SetCameraValue(m_PreviewMode, m_CameraSetInfo);
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDPHASE)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(true);

                m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE = (int)value;

                m_CameraSettingLabel[3].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE.ToString();
                m_SystemXml.SetCameraValue(m_PreviewMode, m_CameraSetInfo);
            }
            
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS)
            {
                m_OverraySettingLabel[0].Text = value.ToString();
                // Overlay brightness is held as a byte per channel (index 0 bright, 1 GFP, 2 RFP,
                // 3 DAPI), so only slider values from 0 to 255 fit. Label indexes go in pairs:
                // even indexes for brightness, odd ones for contrast.
                m_SnapImageBrightness[0] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPBIRGHTNESS)
            {
                m_OverraySettingLabel[2].Text = value.ToString();
                m_SnapImageBrightness[1] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPBIRGHTNESS)
            {
                m_OverraySettingLabel[4].Text = value.ToString();
                m_SnapImageBrightness[2] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPIBIRGHTNESS)
            {
                m_OverraySettingLabel[6].Text = value.ToString();
                m_SnapImageBrightness[3] = (byte)value;

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTCONTRAST)
            {
                m_OverraySettingLabel[1].Text = value.ToString();
                m_SnapImageContrast[0] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPCONTRAST)
            {
                m_OverraySettingLabel[3].Text = value.ToString();
                m_SnapImageContrast[1] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPCONTRAST)
            {
                m_OverraySettingLabel[5].Text = value.ToString();
                m_SnapImageContrast[2] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPICONTRAST)
            {
                m_OverraySettingLabel[7].Text = value.ToString();
                m_SnapImageContrast[3] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINFOCUS)
            {
                // For focus, camera play is set and every channel control is enabled, then the
                // current preview channel's control is locked before the move is queued.
                SetCameraPlay(true);

                SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                SetCameraChannelControlLock(m_PreviewMode, true);

                // Target keeps the current cached stage X and Y and uses the focus trackbar value
                // as the new Z. The point index is 0.
                PLATEPOINT platepoint = new PLATEPOINT(m_Serial.m_StagePosition.X, m_Serial.m_StagePosition.Y,
                                                        (int)trbFocus1.Value, 0, m_PreviewVesselInfo.m_VesselInfo);

                STAGEMOVETHREADINFO stagemovethreadinfo = new STAGEMOVETHREADINFO();
                stagemovethreadinfo.SetMoveInfo(0, true, false, false, true, true, false, 2);

                // The argument array must match the unpacking order in
                // StagePositionDualMoveThread: move info, target point, then two bools. The move
                // runs on a pool thread while ShowDialogProgress is called on this thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(StagePositionDualMoveThread), new object[] { stagemovethreadinfo, platepoint, false, true });
                this.ShowDialogProgress();
            }

            // Relies on the overlay tags being contiguous in the SLIDERTAG enum, from
            // MAINBRIGHTBIRGHTNESS to MAINDAPICONTRAST. Inserting another tag inside that range
            // would make it trigger an overlay redraw too.
            if ((int)((Global.SLIDERTAG)tag) >= (int)Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS
                && (int)((Global.SLIDERTAG)tag) <= (int)Global.SLIDERTAG.MAINDAPICONTRAST)
            {
                OverRayImagePreview(true);
            }

            // Recorded for every tag, including tags that match no branch above.
            this.m_LastSliderControl = (Global.SLIDERTAG)tag;
        }

        /// <summary>
        /// Shows or hides the value tooltip for a slider. The tooltip is only re-shown when it is
        /// inactive or its position has moved, which avoids flicker while the mouse stays still.
        /// </summary>
        public void SliderIndexInfoVisible(Control control, object tag, object subtag, Point point, string value, bool bVisible)
        {
            if (bVisible)
            {
                Point tmpPoint = Point.Empty;
                // Places the tip 15 pixels right of and 15 pixels above the reported point. For
                // example, (100, 40) becomes (115, 25).
                tmpPoint = new Point(point.X + 15, point.Y - 15);

                // The stored point is updated whenever this test passes, even if the text check
                // below then skips Show.
                if (!this.toolTip.Active || !tmpPoint.Equals(this.toolTipSliderIndexPoint))
                {
                    this.toolTipSliderIndexPoint = tmpPoint;
                    if (value != this.toolTip.GetToolTip(control))
                    {
                        // A duration of Int32.MaxValue keeps the tip visible until it is hidden
                        // explicitly through the false branch.
                        this.toolTip.Show(value, control, this.toolTipSliderIndexPoint, Int32.MaxValue);
                    }
                }
            }
            else
            {
                if (this.toolTip.Active)
                {
                    // Hiding clears the text registered for the control rather than deactivating
                    // the ToolTip component.
                    this.toolTip.SetToolTip(control, null);
                }
            }
        }
        /// <summary>
        /// Handles live slider movement. Camera tags update the channel's in-memory value, the
        /// camera and a text box, but nothing is written to XML. Overlay tags take effect only
        /// while the matching m_OverrayButton entry has m_bLock set. Focus only mirrors the
        /// trackbar value into txtFocus1, and the stage moves only on release.
        /// </summary>
        public void SliderPositionMove(object tag, object subtag, double value)
        {
            if (m_Serial == null || !m_Serial.GetSerialStatus()) return;
            if (m_Camera == null) return;

            bool bRun = false;

            if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINEXPOSURE)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(false);

                // The value is set in memory only. SliderPositionMoveUP writes it to the system
                // XML when the slider is released.
                m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE = (int)value;
                
                m_Camera.SetExposureTime((ulong)value);
                txtExposure.Text = m_Camera.ExposureTimeValue((ulong)value).ToString("### ms");

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGAIN)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(false);

                m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN = (int)value;
                m_Camera.SetAnalogGain((ushort)value);
                txtGain.Text = value.ToString();

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINPOWER)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(false);
                
                m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER = (int)value;
                txtPower.Text = m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER.ToString();

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDPHASE)
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE) m_PreviewMode = m_LastPreviewMode;

                SetCameraPlay(false);

                m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE = (int)value;
                txtDPhase.Text = m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE.ToString();

            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS && m_OverrayButton[0].m_bLock)
            {
                // bRun marks that an overlay value really changed. If the channel's lock is off,
                // the else-if chain falls through without a match, nothing is stored and no redraw
                // happens.
                bRun = true;
                txtBrightBrightness.Text = value.ToString();
                m_SnapImageBrightness[0] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPBIRGHTNESS && m_OverrayButton[1].m_bLock)
            {
                bRun = true;
                txtGFPBrightness.Text = value.ToString();
                m_SnapImageBrightness[1] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPBIRGHTNESS && m_OverrayButton[2].m_bLock)
            {
                bRun = true;
                txtRFPBrightness.Text = value.ToString();
                m_SnapImageBrightness[2] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPIBIRGHTNESS && m_OverrayButton[3].m_bLock)
            {
                bRun = true;
                txtDAPIBrightness.Text = value.ToString();
                m_SnapImageBrightness[3] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTCONTRAST && m_OverrayButton[0].m_bLock)
            {
                bRun = true;
                txtBrightContrast.Text = value.ToString();
                m_SnapImageContrast[0] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPCONTRAST && m_OverrayButton[1].m_bLock)
            {
                bRun = true;
                txtGFPContrast.Text = value.ToString();
                m_SnapImageContrast[1] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPCONTRAST && m_OverrayButton[2].m_bLock)
            {
                bRun = true;
                txtRFPContrast.Text = value.ToString();
                m_SnapImageContrast[2] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPICONTRAST && m_OverrayButton[3].m_bLock)
            {
                bRun = true;
                txtDAPIContrast.Text = value.ToString();
                m_SnapImageContrast[3] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINFOCUS)
            {
                txtFocus1.Text = trbFocus1.Value.ToString();
            }
            
            // The overlay redraw needs both a changed value (bRun) and a tag inside the contiguous
            // overlay range.
            if (bRun &&
                ((int)((Global.SLIDERTAG)tag) >= (int)Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS
                && (int)((Global.SLIDERTAG)tag) <= (int)Global.SLIDERTAG.MAINDAPICONTRAST))
            {
                OverRayImagePreview(true);
            }
        }
        /// <summary>
        /// Rebuilds the well-point grid for a vessel type. It clears the three point lists,
        /// recomputes the preview and full-view vessel geometry, then refills the default and
        /// user-select lists with one point per grid cell. m_PlateOptionPoint is left empty. It
        /// also redraws the plate background and recreates m_WellPointInfo from the current view
        /// resolution, so scale changes must already be in m_MagnificationInfo before this is
        /// called.
        /// </summary>
        private void SetPointByVesselType(Global.VESSELTYPE dishType)
        {
            m_PlateDefaultPoint.Clear();
            m_PlateOptionPoint.Clear();
            m_PlateUserSelectPoint.Clear();

            int tmpX = 0; int tmpY = 0;

            // PointIndex is saved first because both vessel-info objects are replaced below, and
            // the index is copied back into each of them.
            int tmpPointIndex = m_PreviewVesselInfo.m_VesselInfo.PointIndex;

            // The preview geometry uses zero origins and the preview plate and well sizes. The
            // full-view copy below is positioned at the current m_DrawVessel and m_DrawWell
            // rectangles.
            m_PreviewVesselInfo.m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(m_PlateInfo[0],
                m_StageInitPoint, dishType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
            
            m_PreviewVesselInfo.m_VesselInfo.PointIndex = tmpPointIndex;

            m_PreviewVesselInfo.m_FullViewVesselInfo = new VESSELINFO(m_PlateInfo[0],
                m_StageInitPoint, dishType, new Point(m_PreviewVesselInfo.m_DrawVessel.X, m_PreviewVesselInfo.m_DrawVessel.Y), (RectangleF)m_PreviewVesselInfo.m_DrawVessel,
                new Point(m_PreviewVesselInfo.m_DrawWell.X, m_PreviewVesselInfo.m_DrawWell.Y), (RectangleF)m_PreviewVesselInfo.m_DrawWell);

            m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = tmpPointIndex;
            
            // Walks the grid row by row (i for Y, j for X). Offsets are truncated to int: with
            // DistanceX 9000.5 and j = 3, tmpX is 27001.
            for (int i = 0; i < m_PreviewVesselInfo.m_VesselInfo.nY; i++)
            {
                tmpY = (int)(i * m_PreviewVesselInfo.m_VesselInfo.DistanceY);
                for (int j = 0; j < m_PreviewVesselInfo.m_VesselInfo.nX; j++)
                {
                    tmpX = (int)(j * m_PreviewVesselInfo.m_VesselInfo.DistanceX);

                    // Point indexes are 1-based in row-major order: i*nX + j + 1. With nX = 12,
                    // row 1, column 0 gets index 13.
                    PLATEPOINT movepoint = new PLATEPOINT(
                        m_PreviewVesselInfo.m_VesselInfo.Center.X + tmpX,
                        m_PreviewVesselInfo.m_VesselInfo.Center.Y + tmpY,
                        m_PreviewVesselInfo.m_VesselInfo.ZPoint,
                        (i * m_PreviewVesselInfo.m_VesselInfo.nX) + j + 1,
                        m_PreviewVesselInfo.m_VesselInfo);
                    movepoint.bContain = true; movepoint.bSelected = true;

                    // Whether the cell exists is decided by PlatePointContain from the vessel type
                    // and column/row, replacing the true set just before.
                    movepoint.bContain = ClassFunctions.PlatePointContain(m_PreviewVesselInfo.m_VesselInfo.VesselType, j, i);

                    // The default list receives points with bSelected true. The user-select list
                    // gets a separate Clone made after bSelected is set to false, so the two lists
                    // differ only in selection.
                    m_PlateDefaultPoint.Add(movepoint.Clone() as PLATEPOINT);

                    movepoint.bSelected = false;
                    m_PlateUserSelectPoint.Add(movepoint.Clone() as PLATEPOINT);
                }
            }

            // The picture box background is changed only when a bitmap is returned; otherwise the
            // old background stays.
            Bitmap background = ClassFunctions.DrawPlateBackgroundImage(m_PreviewVesselInfo.m_VesselInfo, m_PreviewPlateSize);
            if (background != null) ClassFunctions.ChangePictureBoxBgImage(picPlate, background);

            m_WellPointInfo = new WELLPOINTINFO(this.m_MagnificationInfo.ViewResolution, this.m_PreviewVesselInfo.m_VesselInfo);
        }
        /// <summary>
        /// Builds the same grid, background and m_WellPointInfo as the one-argument overload,
        /// setting the initial flags through an object initializer.
        /// </summary>
        private void SetPointByVesselType(Global.VESSELTYPE dishType, int Focus)
        {
            m_PlateDefaultPoint.Clear();
            m_PlateOptionPoint.Clear();
            m_PlateUserSelectPoint.Clear();

            int tmpX = 0; int tmpY = 0;

            int tmpPointIndex = m_PreviewVesselInfo.m_VesselInfo.PointIndex;

            m_PreviewVesselInfo.m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(m_PlateInfo[0],
                m_StageInitPoint, dishType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);

            m_PreviewVesselInfo.m_VesselInfo.PointIndex = tmpPointIndex;

            m_PreviewVesselInfo.m_FullViewVesselInfo = new VESSELINFO(m_PlateInfo[0],
                m_StageInitPoint, dishType, new Point(m_PreviewVesselInfo.m_DrawVessel.X, m_PreviewVesselInfo.m_DrawVessel.Y), (RectangleF)m_PreviewVesselInfo.m_DrawVessel,
                new Point(m_PreviewVesselInfo.m_DrawWell.X, m_PreviewVesselInfo.m_DrawWell.Y), (RectangleF)m_PreviewVesselInfo.m_DrawWell);

            m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = tmpPointIndex;

            for (int i = 0; i < m_PreviewVesselInfo.m_VesselInfo.nY; i++)
            {
                tmpY = (int)(i * m_PreviewVesselInfo.m_VesselInfo.DistanceY);
                for (int j = 0; j < m_PreviewVesselInfo.m_VesselInfo.nX; j++)
                {
                    tmpX = (int)(j * m_PreviewVesselInfo.m_VesselInfo.DistanceX);

                    PLATEPOINT movepoint = new PLATEPOINT(
                        m_PreviewVesselInfo.m_VesselInfo.Center.X + tmpX,
                        m_PreviewVesselInfo.m_VesselInfo.Center.Y + tmpY,
                        m_PreviewVesselInfo.m_VesselInfo.ZPoint,
                        (i * m_PreviewVesselInfo.m_VesselInfo.nX) + j + 1,
                        m_PreviewVesselInfo.m_VesselInfo) { bContain = true, bSelected = true };
                    movepoint.bContain = ClassFunctions.PlatePointContain(m_PreviewVesselInfo.m_VesselInfo.VesselType, j, i);

                    m_PlateDefaultPoint.Add(movepoint.Clone() as PLATEPOINT);

                    movepoint.bSelected = false;
                    m_PlateUserSelectPoint.Add(movepoint.Clone() as PLATEPOINT);
                }
            }

            Bitmap background = ClassFunctions.DrawPlateBackgroundImage(m_PreviewVesselInfo.m_VesselInfo, m_PreviewPlateSize);
            if (background != null) ClassFunctions.ChangePictureBoxBgImage(picPlate, background);

            m_WellPointInfo = new WELLPOINTINFO(this.m_MagnificationInfo.ViewResolution, this.m_PreviewVesselInfo.m_VesselInfo);
        }

        /// <summary>
        /// Calibrates the plate from two measured stage points. platepoint1 shifts the stored plate
        /// offset by its difference from a reference default point, and the difference between the
        /// two points becomes the X/Y well spacing. The result is saved, the grid is rebuilt and
        /// the stage position is read again. The reference is taken from the grid before the
        /// rebuild, so the order matters.
        /// </summary>
        public void SetPlateInfo(PLATEPOINT platepoint1, PLATEPOINT platepoint2)
        {
            PLATEPOINT defaultpoint = m_PlateDefaultPoint[0];

            if (m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.WELL6)
            {
                // For every type except WELL6, the reference is index nX + 1, i.e. row 1, column 1
                // (the cell with PointIndex nX + 2). With nX = 12 that is list index 13. This
                // needs at least two rows and two columns in m_PlateDefaultPoint.
                int idx = (m_PreviewVesselInfo.m_VesselInfo.nX - 1) + 2;
                defaultpoint = m_PlateDefaultPoint[idx];
            }

            // Example: reference X = 10000 and measured X = 10250 give deltax = 250, which is
            // added to m_OffSet.X after truncation to int.
            double deltax = platepoint1.X - defaultpoint.X;
            double deltay = platepoint1.Y - defaultpoint.Y;

            PLATEINFO.PLATE plateinfo = m_PlateInfo[0].GetPlateInfoByPlateType(m_PreviewVesselInfo.m_VesselInfo.VesselType);

            plateinfo.m_OffSet.X += (int)deltax;
            plateinfo.m_OffSet.Y += (int)deltay;

            // Spacing is a signed difference, so the order of the two points sets its sign.
            plateinfo.m_SpacingX = platepoint2.X - platepoint1.X;
            plateinfo.m_SpacingY = platepoint2.Y - platepoint1.Y;

            m_PlateXml.SetPlateInfo(m_PlateInfo[0], 0, m_PreviewVesselInfo.m_VesselInfo.VesselType);
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);

            bool res = false;
            StagePositionRead(true, false, out res);
        }

        /// <summary>
        /// Restores the current vessel type's plate entry from a newly constructed PLATEINFO, then
        /// saves, rebuilds the grid and re-reads the stage as SetPlateInfo does.
        /// </summary>
        public void SetDefaultPlateInfo()
        {
            PLATEINFO tmpplateinfo = new PLATEINFO();

            for (int i = 0; i < m_PlateInfo[0].Plate.Count; i++)
            {
                if (m_PlateInfo[0].Plate[i].VesselType == m_PreviewVesselInfo.m_VesselInfo.VesselType)
                {
                    for (int j = 0; j < tmpplateinfo.Plate.Count; j++)
                    {
                        if (tmpplateinfo.Plate[j].VesselType == m_PreviewVesselInfo.m_VesselInfo.VesselType)
                        {
                            // Only the first matching entry on each side is used. If the new
                            // PLATEINFO has no entry of this type, the current entry stays
                            // unchanged and is still saved.
                            m_PlateInfo[0].Plate[i] = tmpplateinfo.Plate[j].Clone() as PLATEINFO.PLATE;
                            break;
                        }
                    }
                    break;
                }
            }

            m_PlateXml.SetPlateInfo(m_PlateInfo[0], 0, m_PreviewVesselInfo.m_VesselInfo.VesselType);
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);

            bool res = false;
            StagePositionRead(true, false, out res);
        }

        /// <summary>
        /// Stores a new scale distance for the current magnification in XML and in the matching
        /// m_ScaleX field. m_MagnificationInfo is then recreated from all three scales with the
        /// magnification kept, so the view resolution used by SetPointByVesselType reflects the new
        /// distance.
        /// </summary>
        public void SetDistanceInfo(Size distance)
        {
            var tmpMag = m_MagnificationInfo.Magnification;
            m_SystemXml.SetDistanceInfo(distance, m_MagnificationInfo.Magnification);

            if (tmpMag == Global.MAGNIFICATION.X4)
            {
                // Only X4, X10 and X20 have a field. For any other magnification the distance is
                // written to XML but no in-memory scale changes.
                m_ScaleX04 = distance;
            }
            else if (tmpMag == Global.MAGNIFICATION.X10)
            {
                m_ScaleX10 = distance;
            }
            else if (tmpMag == Global.MAGNIFICATION.X20)
            {
                m_ScaleX20 = distance;
            }
            m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(m_cameraType, m_ScaleX04, m_ScaleX10, m_ScaleX20) { Magnification = tmpMag };

            // The grid is rebuilt after m_MagnificationInfo is replaced, because m_WellPointInfo
            // is derived from its ViewResolution.
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);

            bool res = false;
            StagePositionRead(true, false, out res);
        }

        /// <summary>
        /// Asks ClassFunctions for the move points covering the option points, then sums the path
        /// length as a closed loop. Each leg counts its larger axis difference, including a leg
        /// from the last point back to the first. With zero or one point, distance0 is 0. The
        /// returned list holds Clone results of the computed points.
        /// </summary>
        private List<PLATEPOINT> CalculateMovePoint(List<PLATEPOINT> OptionPoints, out double distance0)
        {
            distance0 = 0;
            
            List<PLATEPOINT> movepoints = ClassFunctions.CalculateMovePoint(this.m_PreviewVesselInfo.m_VesselInfo, OptionPoints,
                m_MagnificationInfo.Magnification, false, true, true);

            double sum = 0;

            if (movepoints.Count > 1)
            {
                PLATEPOINT point0 = null, point1 = null;
                int deltax = 0, deltay = 0;
                
                for (int i = 0; i < movepoints.Count; i++)
                {
                    // At i == 0 the pair is first and last, which adds the closing leg. Example:
                    // (0,0), (100,30), (100,200) gives 200 + 100 + 170 = 470.
                    if (i == 0)
                    {
                        point0 = movepoints[i];
                        point1 = movepoints[movepoints.Count - 1];
                    }
                    else
                    {
                        point0 = movepoints[i - 1];
                        point1 = movepoints[i];
                    }

                    deltax = Math.Abs(point0.X - point1.X);
                    deltay = Math.Abs(point0.Y - point1.Y);

                    // A leg counts its larger axis difference, and ties go to X. A leg with no
                    // movement adds nothing.
                    if (deltax > 0 && deltax >= deltay)
                    {
                        sum += deltax;
                    }
                    else if (deltay > 0 && deltax < deltay)
                    {
                        sum += deltay;
                    }

                }
            }
            distance0 = sum;
            
            return movepoints.Select(i => i.Clone() as PLATEPOINT).ToList();
        }

        #region "BUTTON EVENT"
        /// <summary>
        /// Z jog buttons. The mid-size buttons step by MidStep and the small ones by MinStep; "up"
        /// is the P direction and "down" is M. Camera play and channel controls are set as in the
        /// focus slider path first. Both motor-direction fields record the button, and only
        /// m_MotorDirection is cleared on release.
        /// </summary>
        private void btnZ_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);

            if (sender.Equals(btnZUp2))
            {
                StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, MidStep, true, false, false, true);
                m_LastMotorDirection = m_MotorDirection = Global.MOTORDIRECTION.Z_UP_MID;
            }
            else if (sender.Equals(btnZDown2))
            {
                StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, MidStep, true, false, false, true);
                m_LastMotorDirection = m_MotorDirection = Global.MOTORDIRECTION.Z_DN_MID;
            }
            else if (sender.Equals(btnZUp3))
            {
                StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, MinStep, true, false, false, true);
                m_LastMotorDirection = m_MotorDirection = Global.MOTORDIRECTION.Z_UP_MIN;
            }
            else if (sender.Equals(btnZDown3))
            {
                StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, MinStep, true, false, false, true);
                m_LastMotorDirection = m_MotorDirection = Global.MOTORDIRECTION.Z_DN_MIN;
            }
        }
        private void btnZ_MouseUp(object sender, MouseEventArgs e)
        {
            // m_LastMotorDirection keeps the last jog direction after release. The position read
            // afterwards refreshes the cached stage position.
            m_MotorDirection = Global.MOTORDIRECTION.None;

            bool res;
            StagePositionRead(true, false, out res);
        }
        #endregion
        #region "MOVE"
        /// <summary>
        /// Thread-pool entry point. It expects an object[] of exactly four items in this order:
        /// STAGEMOVETHREADINFO, PLATEPOINT, bool, bool. The bool casts unbox, so those items must
        /// be boxed bools.
        /// </summary>
        public void StagePositionDualMoveThread(object objects)
        {
            StagePositionDualMove((objects as object[])[0] as STAGEMOVETHREADINFO, (objects as object[])[1] as PLATEPOINT, (bool)(objects as object[])[2], (bool)(objects as object[])[3]);
        }
        public void StagePositionEachMoveThread(object objects)
        {
            StagePositionEachMove((objects as object[])[0] as STAGEMOVETHREADINFO, (objects as object[])[1] as PLATEPOINT);
        }
        /// <summary>
        /// Reads the stage position through the serial helper and returns the point it produced,
        /// even when res is false. A failure is logged with the port's open state, and in timelapse
        /// view mode it also increments m_SerialReadFail.
        /// </summary>
        private PLATEPOINT StagePositionRead(bool bResponse, bool bWait, out bool res)
        {
            PLATEPOINT readpoint = null;
            
            res = ClassFunctions.StagePositionRead(m_Serial, bResponse, bWait, out readpoint);

            if (!res)
            {
                PrintLog(string.Format("StagePositionRead fail : timeout / {0}", m_Serial.m_SerialPort != null ? m_Serial.m_SerialPort.IsOpen.ToString() : "not open"));
                if (m_ViewMode == Global.VIEWMODE.TIMELAPSE)
                {
                    m_SerialReadFail++;
                }
            }

            return readpoint;
        }

        /// <summary>
        /// Clamps a step count so the move stays inside the travel limits. It returns 0 if the
        /// stage is already past the limit, the remaining room if the request would cross it, and
        /// the request unchanged otherwise. X minus stops at m_StageInitPoint.X (or 0 when
        /// bApplyLimit is false), and X plus stops at m_StageInitPoint.X + 234400. Y minus stops at
        /// m_StageInitPoint.Y, and Y plus stops at 0. Z stays within 10..12000, or 200..11800 with
        /// bApplySecondCondition.
        /// </summary>
        private int StageMoveDistance(PLATEPOINT _stageReadPoint, Global.STAGE_AXIS _axis, 
            Global.STAGE_DIRECTION _direction, int _distance, bool bApplyLimit, bool bApplySecondCondition = false)
        {
            int tmpdistance = _distance;
            if (_axis == Global.STAGE_AXIS.X)
            {
                if (_direction == Global.STAGE_DIRECTION.M)
                {
                    if (bApplyLimit)
                    {
                        // Example: init X 1000, current 1500, request 800. Since 1500 - 800 = 700
                        // is below 1000, the result is 1500 - 1000 = 500.
                        if (_stageReadPoint.X - tmpdistance < m_StageInitPoint.X)
                        {
                            if (_stageReadPoint.X < m_StageInitPoint.X)
                            {
                                tmpdistance = 0;
                            }
                            else
                            {
                                tmpdistance = (_stageReadPoint.X - m_StageInitPoint.X);
                            }
                        }
                    }
                    else
                    {
                        // bApplyLimit only affects this X-minus branch. Without it the floor is
                        // absolute position 0.
                        if (_stageReadPoint.X - tmpdistance < 0)
                        {
                            if (_stageReadPoint.X > 0)
                            {
                                tmpdistance = _stageReadPoint.X;
                            }
                            else
                            {
                                tmpdistance = 0;
                            }
                        }
                    }

                }
                else if (_direction == Global.STAGE_DIRECTION.P)
                {
                    if (_stageReadPoint.X + tmpdistance > m_StageInitPoint.X + 234400)
                    {
                        if (m_StageInitPoint.X + 234400 < _stageReadPoint.X)
                        {
                            tmpdistance = 0;
                        }
                        else
                        {
                            tmpdistance = (m_StageInitPoint.X + 234400) - _stageReadPoint.X;
                        }
                    }
                }
            }
            else if (_axis == Global.STAGE_AXIS.Y)
            {
                if (_direction == Global.STAGE_DIRECTION.M)
                {
                    if (_stageReadPoint.Y - tmpdistance < m_StageInitPoint.Y)
                    {
                        if (_stageReadPoint.Y < m_StageInitPoint.Y)
                        {
                            tmpdistance = 0;
                        }
                        else
                        {
                            tmpdistance = (int)Math.Abs(_stageReadPoint.Y - m_StageInitPoint.Y);
                        }
                    }
                }
                else if (_direction == Global.STAGE_DIRECTION.P)
                {
                    // Y positions are bounded above by 0. Example: Y = -300 with a request of 500
                    // gives -300 + 500 = 200 > 0, so the result is 300.
                    if (_stageReadPoint.Y + tmpdistance > 0)
                    {
                        if (_stageReadPoint.Y > 0)
                        {
                            tmpdistance = 0;
                        }
                        else
                        {
                            tmpdistance = (int)Math.Abs(_stageReadPoint.Y);
                        }
                    }
                }
            }
            else if (_axis == Global.STAGE_AXIS.Z)
            {
                int MIN_LIMITE = 10;
                int MAX_LIMITE = 12000;

                // Example with the second condition: Z = 150 moving minus is already below 200, so
                // the result is 0.
                if (bApplySecondCondition)
                {
                    MIN_LIMITE = 200;
                    MAX_LIMITE = 11800;
                }
                if (_direction == Global.STAGE_DIRECTION.M)
                {
                    if (_stageReadPoint.Z - tmpdistance < MIN_LIMITE)
                    {
                        if (_stageReadPoint.Z < MIN_LIMITE)
                        {
                            tmpdistance = 0;
                        }
                        else
                        {
                            tmpdistance = (_stageReadPoint.Z - MIN_LIMITE);
                        }
                    }
                }
                else if (_direction == Global.STAGE_DIRECTION.P)
                {
                    if (_stageReadPoint.Z + tmpdistance > MAX_LIMITE)
                    {
                        if (_stageReadPoint.Z > MAX_LIMITE)
                        {
                            tmpdistance = 0;
                        }
                        else
                        {
                            tmpdistance = MAX_LIMITE - _stageReadPoint.Z;
                        }
                    }
                }
            }

            return tmpdistance;
        }

        /// <summary>
        /// Turns a signed distance into one move. A positive component moves in the M direction and
        /// a negative one in P. Components of 1 or less are ignored. Only one branch runs: when
        /// both X and Y exceed 1 a combined move is made, and Z moves only when neither X nor Y
        /// exceeds 1. bSecondLimit is passed on only for Z.
        /// </summary>
        public PLATEPOINT StageMove(PLATEPOINT distance, bool waitreponse = false, bool bPositionCheck = false, bool bSecondLimit = false)
        {
            PLATEPOINT readstage = new PLATEPOINT();
            if (distance.AbsX > 1 && distance.AbsY > 1)
            {
                // The last flag passed to StageBothMove is true when either axis distance is below
                // that axis's Accelate parameter in m_MotionValue.
                readstage = StageBothMove(distance.X > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, distance.AbsX,
                    distance.Y > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, distance.AbsY,
                    (distance.AbsX < m_MotionValue.XAxisMultiParam.Accelate || distance.AbsY < m_MotionValue.YAxisMultiParam.Accelate), waitreponse, bPositionCheck);

            }
            else if (distance.AbsX > 1)
            {
                readstage = StageSingleMove(Global.STAGE_AXIS.X, distance.X > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P,
                                                distance.AbsX, true, waitreponse, bPositionCheck);
            }
            else if (distance.AbsY > 1)
            {
                readstage = StageSingleMove(Global.STAGE_AXIS.Y, distance.Y > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P,
                                                distance.AbsY, true, waitreponse, bPositionCheck);
            }
            else if (distance.AbsZ > 1)
            {
                readstage = StageSingleMove(Global.STAGE_AXIS.Z, distance.Z > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P,
                                               distance.AbsZ, true, waitreponse, bPositionCheck, bSecondLimit);
            }
            else
            {
                // With nothing to move, bPositionCheck decides between a waited serial read and a
                // Clone of the cached serial position.
                if (bPositionCheck)
                {
                    bool res;
                    readstage = StagePositionRead(true, true, out res);
                }
                else
                {
                    readstage = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                }
            }
            return readstage;
        }

        /// <summary>
        /// Thread entry point for a three-axis move. It expects an object[] of nine items:
        /// direction/distance pairs for three axes followed by three bools, in the order the
        /// overload takes them. The progress and alert dialogs are hidden only after the overload
        /// returns.
        /// </summary>
        public void StageAllMove(object objects)
        {
            object[] argobjects = objects as object[];

            StageAllMove((Global.STAGE_DIRECTION)argobjects[0],
                               (int)argobjects[1],
                               (Global.STAGE_DIRECTION)argobjects[2],
                               (int)argobjects[3],
                               (Global.STAGE_DIRECTION)argobjects[4],
                               (int)argobjects[5],
                               (bool)argobjects[6],
                               (bool)argobjects[7],
                               (bool)argobjects[8]);

            HideProgress(false);
            HideAlertMessage(false, DialogResult.OK);
        }
        #endregion
    }
}
