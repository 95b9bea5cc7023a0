/*
 * Runs the main window's map mode. It enters and leaves the mode, loads saved per-well map data,
 * sizes whole-well scan and map ranges, and starts map making. btnMapMode_MouseUp switches the
 * mode; on entry LoadMapUseInfo fills m_LoadMapInfo on a pool thread while a progress dialog
 * shows. btnMakeMap_MouseUp copies the chosen range and view settings into m_MapInfo and queues
 * one of two map-making threads. It then calls MapNaviOpen or opens the modal position editor,
 * depending on view mode. The open windows are tracked only by m_MapNaviHandle and
 * m_MapPositionHandle, which MapNaviClose and MapPositionEditOpen reset to IntPtr.Zero.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using OpenCvSharp;

namespace JuLIStage;

public partial class FormMain : Form
{
    /// <summary>
    /// Shows the map position editor as a modal dialog over a faded capture of this window, then
    /// turns the positions it returns into selected option points. If an editor is already open, it
    /// is only re-initialized with both flags true and the method returns.
    /// </summary>
    private void MapPositionEditOpen()
    {
        // When called off the UI thread, the call is re-sent through Invoke and this pass returns
        // without doing anything else.
        if (base.InvokeRequired)
        {
            Invoke((MethodInvoker)delegate
            {
                this.MapPositionEditOpen();
            });
            return;
        }
        // A non-zero handle means an editor is still up. FromHandle can still give null, and then
        // nothing happens beyond the return.
        if (this.m_MapPositionHandle != IntPtr.Zero)
        {
            if (Control.FromHandle(this.m_MapPositionHandle) is FormMapPositionEditor formMapPositionEditor)
            {
                formMapPositionEditor.m_delegateNaviInitialize(this.m_MapInfo, this.m_SnapImageInfo, true, true);
            }
            return;
        }
        FormMapPositionEditor formMapPositionEditor2 = new FormMapPositionEditor(this, new Global.DELEGATE
        {
            ShowProgressMessage = ShowProgressMessage,
            ProgessMessageCancel = ProgessMessageCancel,
            ProgessMessageHandle = ProgessMessageHandle,
            ChangeProgressMessage = ChangeProgressMessage,
            ChangeProgressMessageStep = ChangeProgressMessageStep,
            HideProgressMessage = HideProgressMessage,
            ShowAlertMessage = ShowAlertMessage,
            HideAlertMessage = HideAlertMessage,
            ShowDialogProgress = ShowDialogProgress,
            HideProgress = HideProgress,
            GetCaption = GetCaption,
            PrintLog = PrintLog
        });
        // MapNaviClose replaces whatever is in the editor's close delegate, while the minimize and
        // move handlers are added to theirs.
        formMapPositionEditor2.m_delegateNaviClose = MapNaviClose;
        formMapPositionEditor2.m_delegateNaviMinimize += MapNaviMinimize;
        formMapPositionEditor2.m_delegateMapNaviViewMove += MapNaviViewMove;
        formMapPositionEditor2.m_delegateMapNaviSelectedMove += MapNaviSelectedMove;
        // First initialization passes false for both flags, unlike the re-initialization of an
        // already open editor above.
        formMapPositionEditor2.m_delegateNaviInitialize(this.m_MapInfo, this.m_SnapImageInfo, false, false);
        // The handle is stored before ShowDialog, so calls made while the modal editor is open
        // find it and either re-initialize it or close it through MapNaviClose.
        this.m_MapPositionHandle = formMapPositionEditor2.Handle;
        formMapPositionEditor2.Size = base.Size;
        formMapPositionEditor2.StartPosition = FormStartPosition.CenterParent;
        formMapPositionEditor2.TopMost = true;
        // The capture of this window is disposed when the block ends; the background is the image
        // SetImageOpacity returns for 0.15.
        using (Image capturedWindow = ClassFunctions.CaptureWindow(base.Handle))
        {
            formMapPositionEditor2.BackgroundImage = ClassFunctions.SetImageOpacity(capturedWindow, 0.15f);
        }
        // ShowDialog blocks until the editor closes; only an OK result with at least one position
        // changes the option points.
        if (formMapPositionEditor2.ShowDialog() == DialogResult.OK)
        {
            List<FormMapPositionEditor.PositionInfo> positionList = formMapPositionEditor2.m_PositionList;
            if (positionList.Count > 0)
            {
                // Editor positions are relative to the map's top-left corner, while MapLoadPoint
                // is taken as the map centre. Shifting by half the map size in each axis converts
                // between them. Example: a view width of 1000 and ScanRangeX 5 move X back by
                // 2500.
                // A copy: the shift below is for the picks only, the map keeps its load point.
                PLATEPOINT mapLoadPoint = this.m_MapInfo.MapLoadPoint.Clone() as PLATEPOINT;
                mapLoadPoint.X -= (int)((float)this.m_MagnificationInfo.ViewResolution.Width * this.m_MapInfo.ScanRangeX / 2f);
                mapLoadPoint.Y -= (int)((float)this.m_MagnificationInfo.ViewResolution.Height * this.m_MapInfo.ScanRangeY / 2f);
                foreach (FormMapPositionEditor.PositionInfo item in positionList)
                {
                    // Each pick becomes a selected PLATEPOINT at the shifted load point plus its
                    // offset, with -1 for the other numeric arguments. Example: load X 10000
                    // shifted by 2500 to 7500, pick X 320, point X 7820. Points are appended, so
                    // earlier option points stay.
                    PLATEPOINT item2 = new PLATEPOINT((int)(mapLoadPoint.X + item.m_Position.X), (int)(mapLoadPoint.Y + item.m_Position.Y), -1, -1, this.m_PreviewVesselInfo.m_VesselInfo, -1, null)
                    {
                        bSelected = true
                    };
                    this.m_PlateOptionPoint.Add(item2);
                }
                // Redraws the plate and recomputes move time for the grown list, then relabels the
                // position-edit button with the list caption.
                PlateViewDraw(this.m_PreviewVesselInfo.m_VesselInfo, this.m_PlateDefaultPoint, this.m_Serial.m_StagePosition, true);
                CalculateMoveTime();
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
            }
        }
        // Runs whatever the dialog result: a locked load-map button goes through its own handler.
        // The handle is then cleared so the next call builds a new editor.
        if (this.btnLoadMap.m_bLock)
        {
            btnLoadMap_MouseUp(null, null);
        }
        this.m_MapPositionHandle = IntPtr.Zero;
    }

    /// <summary>
    /// Closes the navigator and the position editor, whichever handles are set, and brings the two
    /// load-map buttons back in step.
    /// </summary>
    private void MapNaviClose()
    {
        if (this.m_MapNaviHandle != IntPtr.Zero)
        {
            if (Control.FromHandle(this.m_MapNaviHandle) is FormMapNavigator formMapNavigator)
            {
                // The navigator's location is kept in m_LastMapNaviLocation before it closes.
                m_LastMapNaviLocation = formMapNavigator.Location;
                // Map data is released first, then the slide animation plays, then the form is
                // closed and disposed.
                formMapNavigator.MapInfoUninitialization();
                Global.Win32.Animate(formMapNavigator, Global.Win32.Effect.Slide, 150, 180);
                formMapNavigator.Close();
                formMapNavigator.Dispose();
                // Taken out of the window's controls before the reference is dropped (Mono's Dispose leaves it there).
                if (base.Controls.Contains(formMapNavigator))
                {
                    base.Controls.Remove(formMapNavigator);
                }
                formMapNavigator = null;
            }
            // Cleared even when FromHandle found no form, so a handle with no form behind it
            // cannot hold the slot.
            this.m_MapNaviHandle = IntPtr.Zero;
        }
        if (this.m_MapPositionHandle != IntPtr.Zero)
        {
            if (Control.FromHandle(this.m_MapPositionHandle) is FormMapPositionEditor formMapPositionEditor)
            {
                formMapPositionEditor.MapInfoUninitialization();
                Global.Win32.Animate(formMapPositionEditor, Global.Win32.Effect.Slide, 150, 180);
                formMapPositionEditor.Close();
                formMapPositionEditor.Dispose();
                // Taken out of the window's controls before the reference is dropped (Mono's Dispose leaves it there).
                if (base.Controls.Contains(formMapPositionEditor))
                {
                    base.Controls.Remove(formMapPositionEditor);
                }
                formMapPositionEditor = null;
            }
            this.m_MapPositionHandle = IntPtr.Zero;
            // A locked load-map button is put through its handler here only when an editor handle
            // was set.
            if (this.btnLoadMap.m_bLock)
            {
                btnLoadMap_MouseUp(null, null);
            }
        }
        // btnLoadMap2 stays enabled only while btnLoadMap is both enabled and locked, and it
        // always ends unlocked.
        this.btnLoadMap2.SetImageEnable(this.btnLoadMap.Enabled && this.btnLoadMap.m_bLock);
        if (this.btnLoadMap2.m_bLock)
        {
            this.btnLoadMap2.SetImageLock(false);
        }
    }

    private void MapNaviMinimize()
    {
    }

    /// <summary>
    /// Toggles map mode on m_bMapMode. Overlay channel controls are disabled on both paths.
    /// </summary>
    private void btnMapMode_MouseUp(object sender, MouseEventArgs e)
    {
        this.SetOverRayChannelControlEnable(Global.CHANNEL.ALL, false);
        if (!this.m_bMapMode)
        {
            // Open vessel-type and label-list panels are closed through their own handlers before
            // the map controls appear.
            if (this.btnVesselType.m_bLock)
            {
                btnVesselType_MouseUp(null, null);
            }
            if (this.btnLabelList.m_bLock)
            {
                btnLabelList_MouseUp(null, null);
            }
            if (this.m_ViewMode == Global.VIEWMODE.OPTION)
            {
                this.btnAllWellSelect.Visible = false;
                this.btnAddPoint.Visible = false;
                this.btnDefaultAdd.Visible = false;
                this.btnPositionEdit.Visible = false;
                this.btnPointUndo.Visible = false;
            }
            // Entering map mode drops all well point picks and user selections, so map making
            // starts with nothing selected.
            this.m_WellPointInfo.InitializePoint();
            foreach (PLATEPOINT item in this.m_PlateUserSelectPoint)
            {
                item.bSelected = false;
            }
            this.btnMapMode.SetImageLock(true);
            this.panRealMovie.Visible = false;
            this.btnMakeMapLoad.Visible = true;
            this.btnMakeMapLoad.SetImageLock(false);
            this.btnLoadMap.Visible = true;
            this.btnLoadMap2.Visible = true;
            // Both load-map buttons are shown but disabled.
            this.btnLoadMap.SetImageEnable(false);
            this.btnLoadMap2.SetImageEnable(false);
            this.btnPointUndo.SetImageEnable(false);
            this.m_LoadMapInfo = null;
            // One MAPINFO slot per well in row-major order; 8 rows by 12 columns gives 96 slots.
            // The old array is dropped, not reused.
            this.m_LoadMapInfo = new MAPINFO[this.m_PreviewVesselInfo.m_VesselInfo.nX * this.m_PreviewVesselInfo.m_VesselInfo.nY];
            // An empty map file is created when none exists, so LoadMapBasicInfo has a file to
            // read.
            if (!File.Exists(this.m_MapXml.XmlPath))
            {
                this.m_MapXml.MapFileCreate();
            }
            MAPINFO BasicMapInfo = new MAPINFO();
            this.m_MapXml.LoadMapBasicInfo(ref BasicMapInfo);
            // m_bMapMode is set before loading starts, so it is already true while the pool thread
            // runs.
            this.m_bMapMode = true;
            this.LoadMapUseInfo(BasicMapInfo);
        }
        else
        {
            // Leaving map mode hides the map buttons and shows the option-mode point buttons
            // again.
            this.btnMapMode.SetImageLock(false);
            this.btnMakeMapLoad.Visible = false;
            this.btnLoadMap.Visible = false;
            this.btnLoadMap2.Visible = false;
            if (this.m_ViewMode == Global.VIEWMODE.OPTION)
            {
                this.btnAllWellSelect.Visible = true;
                this.btnAddPoint.Visible = true;
                this.btnDefaultAdd.Visible = true;
                this.btnPositionEdit.Visible = true;
                this.btnPointUndo.Visible = true;
            }
            this.m_bShowMakePannel = (this.panMapmode.Visible = false);
            this.panRealMovie.Visible = false;
            if (this.m_ViewMode == Global.VIEWMODE.OPTION && this.m_bReadyForProtocolSetting)
            {
                this.btnPointUndo.Visible = true;
                this.btnDefaultAdd.Visible = true;
            }
            // The preview mode reads NONE only for the SetCameraPlay call. It is then restored and
            // applied again with its channel control locked.
            Global.CHANNEL pREVIEW_MODE = m_PreviewMode;
            m_PreviewMode = Global.CHANNEL.NONE;
            SetCameraPlay(true);
            m_PreviewMode = pREVIEW_MODE;
            SetCameraChannelControlLock(m_PreviewMode, true);
            ChangePreviewMode(m_PreviewMode, true, true);
            // Selection is cleared and both load-map buttons are unlocked before the plate is
            // redrawn with map mode off.
            this.m_nSelectedPlateIndex = -1;
            this.btnLoadMap.SetImageLock(false);
            this.btnLoadMap2.SetImageEnable(false);
            this.btnLoadMap2.SetImageLock(false);
            this.m_bMapMode = false;
            PlateViewDraw(this.m_PreviewVesselInfo.m_VesselInfo, this.m_PlateDefaultPoint, this.m_Serial.m_StagePosition, true);
            // The four channel map images and the camera snap are released, then any open
            // navigator or editor is closed.
            for (int i = 0; i < 4; i++)
            {
                this.m_MapInfo.MapImage[i] = null;
            }
            this.m_CameraSnap = null;
            MapNaviClose();
        }
    }

    /// <summary>
    /// Queues the per-well load on the thread pool, then shows the progress dialog; the worker ends
    /// by calling HideProgress.
    /// </summary>
    private void LoadMapUseInfo(MAPINFO BasicMapInfo)
    {
        ThreadPool.QueueUserWorkItem(LoadMapUseInfoThread, BasicMapInfo);
        ShowDialogProgress();
    }

    private void LoadMapUseInfoThread(object objects)
    {
        MAPINFO mAPINFO = (MAPINFO)objects;
        Thread.Sleep(150);
        // Selection state is reset on this worker thread before the wells are read.
        this.m_nSelectedPlateIndex = -1;
        foreach (PLATEPOINT item in this.m_PlateUserSelectPoint)
        {
            item.bSelected = false;
        }
        for (int i = 0; i < this.m_PreviewVesselInfo.m_VesselInfo.nY; i++)
        {
            for (int j = 0; j < this.m_PreviewVesselInfo.m_VesselInfo.nX; j++)
            {
                // Row-major index: row i, column j, row width nX. With nX 12, row 1 column 3 gives
                // 15.
                int num = i * this.m_PreviewVesselInfo.m_VesselInfo.nX + j;
                // Wells with no default point at that index keep a null slot in m_LoadMapInfo.
                if (this.m_PlateDefaultPoint.Count > num && 0 <= num)
                {
                    string wellString = this.m_PlateDefaultPoint[num].WellString;
                    int nWellIndex = i * this.m_PreviewVesselInfo.m_VesselInfo.nX + j;
                    this.m_LoadMapInfo[nWellIndex] = new MAPINFO();
                    this.m_LoadMapInfo[nWellIndex].Magnification = mAPINFO.Magnification;
                    // Each well gets a fresh MAPINFO carrying the basic magnification, and
                    // bMakeMap takes the bool LoadMapInfo returns for the well string. WellIndex
                    // is written after the load, so it ends up holding that well string.
                    this.m_LoadMapInfo[nWellIndex].bMakeMap = this.m_MapXml.LoadMapInfo(ref this.m_LoadMapInfo[nWellIndex], wellString);
                    this.m_LoadMapInfo[nWellIndex].WellIndex = wellString;
                }
            }
        }
        // Redraws with the loaded data, then hides the progress dialog opened by LoadMapUseInfo,
        // with bProgressStop false.
        PlateViewDraw(this.m_PreviewVesselInfo.m_VesselInfo, this.m_PlateDefaultPoint, this.m_Serial.m_StagePosition, true);
        HideProgress(bProgressStop: false);
    }

    /// <summary>
    /// Toggles whole-well scanning. Turning it on sets the scan range to cover a whole well and
    /// reduces each well's option points to its default position.
    /// </summary>
    private void btnWholeWell_MouseUp(object sender, MouseEventArgs e)
    {
        this.btnWholeWell.SetImageLock(!this.btnWholeWell.m_bLock);
        this.m_bWholeWell = this.btnWholeWell.m_bLock;
        if (this.m_bWholeWell)
        {
            this.m_WellPointInfo.InitializePoint();
            ApplyWholeWellOption();
            if (this.m_PlateOptionPoint.Count > 0)
            {
                // For any vessel other than the eight dish, flask, slide, glass and chip types,
                // the user must confirm first. Cancel turns the mode off again and re-enables the
                // stitch panel, while the range just applied stays.
                if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.DISH35 && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.DISH60 && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.DISH100 && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.FLASK25 && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.FLASK75 && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.SLIDER && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.GLASS && this.m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.CCHIP)
                {
                    string message = "In the whole well mode, only the default position is available. Press ok to continue, otherwise press cancel.";
                    if (ShowAlertMessage(message, false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.Cancel)
                    {
                        this.btnWholeWell.SetImageLock(false);
                        this.m_bWholeWell = false;
                        this.panStitchOption.Enabled = true;
                        return;
                    }
                }
                // Per well, list holds points exactly at the default spot and list2 the other
                // points in that well. A well with no other points is skipped, including one with
                // no points at all.
                foreach (PLATEPOINT defaultpoint in this.m_PlateDefaultPoint)
                {
                    List<PLATEPOINT> list = this.m_PlateOptionPoint.Where((PLATEPOINT pp) => pp.WellIndex == defaultpoint.WellIndex && pp.X == defaultpoint.X && pp.Y == defaultpoint.Y).ToList();
                    List<PLATEPOINT> list2 = this.m_PlateOptionPoint.Where((PLATEPOINT pp) => pp.WellIndex == defaultpoint.WellIndex && (pp.X != defaultpoint.X || pp.Y != defaultpoint.Y)).ToList();
                    if (list2.Count == 0)
                    {
                        continue;
                    }
                    foreach (PLATEPOINT item in list2)
                    {
                        this.m_PlateOptionPoint.Remove(item);
                    }
                    // If the well had no point at the default spot, a selected one is added at the
                    // default X and Y.
                    if (list.Count == 0)
                    {
                        PLATEPOINT pLATEPOINT = new PLATEPOINT(defaultpoint.X, defaultpoint.Y, 0, 0, this.m_PreviewVesselInfo.m_VesselInfo, -1, null)
                        {
                            bSelected = true
                        };
                        // With manual focus, the default's Z and four channel focuses are copied
                        // when its Z is above 0; otherwise the current stage Z fills Z and all
                        // four. Without manual focus, all five are -1.
                        if (this.m_TimelapseInfo.m_bManualFocus)
                        {
                            if (defaultpoint.Z > 0)
                            {
                                pLATEPOINT.Z = defaultpoint.Z;
                                pLATEPOINT.m_ChannelFocus[0] = defaultpoint.m_ChannelFocus[0];
                                pLATEPOINT.m_ChannelFocus[1] = defaultpoint.m_ChannelFocus[1];
                                pLATEPOINT.m_ChannelFocus[2] = defaultpoint.m_ChannelFocus[2];
                                pLATEPOINT.m_ChannelFocus[3] = defaultpoint.m_ChannelFocus[3];
                            }
                            else
                            {
                                pLATEPOINT.Z = this.m_Serial.m_StagePosition.Z;
                                pLATEPOINT.m_ChannelFocus = new int[4] { pLATEPOINT.Z, pLATEPOINT.Z, pLATEPOINT.Z, pLATEPOINT.Z };
                            }
                        }
                        else
                        {
                            pLATEPOINT.Z = -1;
                            pLATEPOINT.m_ChannelFocus = new int[4] { -1, -1, -1, -1 };
                        }
                        this.m_PlateOptionPoint.Add(pLATEPOINT);
                        // The first added point sets the selected plate index, as its 1-based
                        // WellIndex minus 1; WellIndex 5 gives 4.
                        if (this.m_nSelectedPlateIndex == -1)
                        {
                            this.m_nSelectedPlateIndex = pLATEPOINT.WellIndex - 1;
                        }
                    }
                }
                // Points are repositioned for the stage and move time recomputed only when option
                // points existed.
                PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, this.m_Serial.m_StagePosition, this.m_PlateDefaultPoint);
                CalculateMoveTime();
            }
            // The stitch panel is disabled while whole-well mode is on and enabled when it is off.
            this.panStitchOption.Enabled = false;
        }
        else
        {
            this.panStitchOption.Enabled = true;
        }
    }

    /// <summary>
    /// Reapplies the whole-well scan range without changing the whole-well toggle.
    /// </summary>
    private void btnStitchHoleWell_MouseUp(object sender, MouseEventArgs e)
    {
        ApplyWholeWellOption();
    }

    /// <summary>
    /// Sizes the scan range as well diameter (2 × UpRadius) over view size, plus 0.5, rounded. With
    /// UpRadiusX 3200 and width 1000, that is 6.4 + 0.5 = 6.9, which rounds to 7.
    /// </summary>
    private void ApplyWholeWellOption()
    {
        int nRangeX = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusX * 2.0 / (double)this.m_MagnificationInfo.ViewResolution.Width + 0.5);
        int nRangeY = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusY * 2.0 / (double)this.m_MagnificationInfo.ViewResolution.Height + 0.5);
        // For these eight types, the result is replaced by diameter × a per-type factor over view
        // size, rounded with no 0.5 added. DISH35 with UpRadiusX 1000 and width 1000 gives 2000 ×
        // 9 / 1000 = 18.
        if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35 || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60 || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100 || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK25 || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK75 || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.SLIDER || this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
        {
            int nFactorX = 0;
            int nFactorY = 0;
            if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
            {
                nFactorX = 9;
                nFactorY = 9;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
            {
                nFactorX = 13;
                nFactorY = 13;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100)
            {
                nFactorX = 20;
                nFactorY = 20;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK25)
            {
                nFactorX = 15;
                nFactorY = 7;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK75)
            {
                nFactorX = 15;
                nFactorY = 7;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS)
            {
                nFactorX = 22;
                nFactorY = 8;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.SLIDER)
            {
                nFactorX = 9;
                nFactorY = 9;
            }
            else if (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
            {
                nFactorX = 9;
                nFactorY = 9;
            }
            nRangeX = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusX * 2.0 * (double)nFactorX / (double)this.m_MagnificationInfo.ViewResolution.Width);
            nRangeY = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusY * 2.0 * (double)nFactorY / (double)this.m_MagnificationInfo.ViewResolution.Height);
        }
        // Capped at 99 because the value is split into a tens combo and a units combo.
        if (nRangeX > 99)
        {
            nRangeX = 99;
        }
        if (nRangeY > 99)
        {
            nRangeY = 99;
        }
        // m_bComboBoxSelectIndexChange is true only while these four indices are set from code.
        this.m_bComboBoxSelectIndexChange = true;
        // 37 becomes tens index 3 and units index 7; the scan counts are then rebuilt from the
        // combos as 7 + 3 × 10 = 37.
        this.cmbScanRangeX10.SelectedIndex = nRangeX / 10;
        this.cmbScanRangeX.SelectedIndex = nRangeX % 10;
        this.cmbScanRangeY10.SelectedIndex = nRangeY / 10;
        this.cmbScanRangeY.SelectedIndex = nRangeY % 10;
        this.m_TimelapseInfo.m_nScanX = this.cmbScanRangeX.SelectedIndex;
        this.m_TimelapseInfo.m_nScanX += this.cmbScanRangeX10.SelectedIndex * 10;
        this.m_TimelapseInfo.m_nScanY = this.cmbScanRangeY.SelectedIndex;
        this.m_TimelapseInfo.m_nScanY += this.cmbScanRangeY10.SelectedIndex * 10;
        this.m_bComboBoxSelectIndexChange = false;
        // Points are repositioned for the new range and move time recomputed.
        PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, this.m_Serial.m_StagePosition, this.m_PlateDefaultPoint);
        CalculateMoveTime();
    }

    /// <summary>
    /// Fills the map range combos with the default whole-well size, using the same formula and 99
    /// cap as the scan range. It updates neither m_TimelapseInfo nor the points.
    /// </summary>
    private void btnMapHoleWell_MouseUp(object sender, MouseEventArgs e)
    {
        int nRangeX = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusX * 2f / (float)this.m_MagnificationInfo.ViewResolution.Width + 0.5);
        int nRangeY = (int)Math.Round(this.m_PreviewVesselInfo.m_VesselInfo.UpRadiusY * 2f / (float)this.m_MagnificationInfo.ViewResolution.Height + 0.5);
        if (nRangeX > 99)
        {
            nRangeX = 99;
        }
        if (nRangeY > 99)
        {
            nRangeY = 99;
        }
        this.m_bComboBoxSelectIndexChange = true;
        this.cmbMapRangeX10.SelectedIndex = nRangeX / 10;
        this.cmbMapRangeX.SelectedIndex = nRangeX % 10;
        this.cmbMapRangeY10.SelectedIndex = nRangeY / 10;
        this.cmbMapRangeY.SelectedIndex = nRangeY % 10;
        this.m_bComboBoxSelectIndexChange = false;
    }

    /// <summary>
    /// Starts map making for the selected wells with the locked channels, then opens the navigator
    /// or the position editor.
    /// </summary>
    private void btnMakeMap_MouseUp(object sender, MouseEventArgs e)
    {
        this.m_bDisplaySize = false;
        bool DONT_TOUCH_THIS_VALUE = false;
        bool flag = false;
        // At least one of the four map channel buttons must be locked; otherwise the user is told
        // and nothing else happens.
        for (int i = 0; i < 4; i++)
        {
            if (this.m_MapButton[i].m_bLock)
            {
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            ShowAlertMessage("Select one or more channels to create map. Please check.", false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
            return;
        }
        int num = 0;
        // num counts the selected wells and becomes the well count of the progress message.
        foreach (PLATEPOINT item in this.m_PlateUserSelectPoint)
        {
            if (item.bSelected)
            {
                DONT_TOUCH_THIS_VALUE = true;
                num++;
            }
        }
        // With no well selected, OK selects the first user point whose WellIndex equals the
        // vessel's PointIndex. num is set to 1 even if no point matched, and Cancel aborts.
        if (!DONT_TOUCH_THIS_VALUE)
        {
            string message = GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_MAKE_SELECT);
            if (ShowAlertMessage(message, false, true, false, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.Cancel)
            {
                return;
            }
            foreach (PLATEPOINT item2 in this.m_PlateUserSelectPoint)
            {
                if (item2.WellIndex == this.m_PreviewVesselInfo.m_VesselInfo.PointIndex)
                {
                    item2.bSelected = true;
                    break;
                }
            }
            num = 1;
            PlateViewDraw(this.m_PreviewVesselInfo.m_VesselInfo, this.m_PlateDefaultPoint, this.m_Serial.m_StagePosition, true);
        }
        this.m_bShowMakePannel = (this.panMapmode.Visible = false);
        this.panRealMovie.Visible = false;
        this.btnMakeMapLoad.SetImageLock(this.m_bShowMakePannel);
        // Map settings come from the current magnification, vessel, map range combos (units + tens
        // × 10), and camera and view resolutions; SetSelectArea then runs on them.
        this.m_MapInfo.Magnification = this.m_MagnificationInfo.Magnification;
        this.m_MapInfo.VesselType = this.m_PreviewVesselInfo.m_VesselInfo.VesselType;
        this.m_MapInfo.ScanRangeX = this.cmbMapRangeX.SelectedIndex;
        this.m_MapInfo.ScanRangeX += this.cmbMapRangeX10.SelectedIndex * 10;
        this.m_MapInfo.ScanRangeY = this.cmbMapRangeY.SelectedIndex;
        this.m_MapInfo.ScanRangeY += this.cmbMapRangeY10.SelectedIndex * 10;
        this.m_MapInfo.CameraResolution = CAMERA.CameraResolution;
        this.m_MapInfo.ViewResolution = this.m_MagnificationInfo.ViewResolution;
        this.m_MapInfo.SetSelectArea();
        this.m_PreviewInfo.ZoomLevel = 1.0;
        // A PointIndex below 1 or above the default point count returns here, after m_MapInfo is
        // filled and the make panel hidden.
        if (this.m_PreviewVesselInfo.m_VesselInfo.PointIndex < 1 || this.m_PreviewVesselInfo.m_VesselInfo.PointIndex > this.m_PlateDefaultPoint.Count)
        {
            return;
        }
        PLATEPOINT plateOriPoint = StagePositionRead(false, false, out var _);
        PLATEPOINT pLATEPOINT = this.m_PlateDefaultPoint[this.m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1];
        // WellIndex is overwritten for each selected point, so with several selected, the last one
        // in the list is kept.
        foreach (PLATEPOINT item3 in this.m_PlateUserSelectPoint)
        {
            if (item3.bSelected)
            {
                PLATEPOINT pLATEPOINT2 = this.m_PlateDefaultPoint[item3.WellIndex - 1];
                this.m_MapInfo.WellIndex = pLATEPOINT2.WellString;
            }
        }
        // Snap zoom and offset, completed points and overlap size are reset before a thread
        // starts.
        this.m_SnapImageInfo.ZoomLevel = 1.0;
        this.m_SnapImageInfo.Y = (this.m_SnapImageInfo.X = 0);
        this.m_PlateCompletePoint.Clear();
        this.m_MapInfo.nOverlapSize = SizeF.Empty;
        // The separate-channel button picks MakeMapThread2 over MakeMapThread1; both get the
        // autofocus lock state as their argument.
        if (this.btnMakeMapSeperateCh.m_bLock)
        {
            ThreadPool.QueueUserWorkItem(MakeMapThread2, this.btnMakeMapAF.m_bLock);
        }
        else
        {
            ThreadPool.QueueUserWorkItem(MakeMapThread1, this.btnMakeMapAF.m_bLock);
        }
        // Progress steps are ScanRangeX × ScanRangeY, plus one with autofocus: a 5 × 4 map is 20
        // steps, or 21 with autofocus.
        ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_MAKE_PROGRESS), true, true, false, true, false, this.btnMakeMapAF.m_bLock ? (this.m_MapInfo.ScanRangeX * this.m_MapInfo.ScanRangeY + 1) : (this.m_MapInfo.ScanRangeX * this.m_MapInfo.ScanRangeY), num, false);
        // In OPTION view, the method waits inside MapPositionEditOpen until the modal editor
        // closes.
        if (this.m_ViewMode == Global.VIEWMODE.DEFAULT)
        {
            MapNaviOpen();
        }
        else if (this.m_ViewMode == Global.VIEWMODE.OPTION)
        {
            MapPositionEditOpen();
        }
        // Runs after the editor has closed; a load-map button still locked then goes through its
        // handler.
        if (this.m_ViewMode == Global.VIEWMODE.OPTION && this.btnLoadMap.m_bLock)
        {
            btnLoadMap_MouseUp(null, null);
        }
    }

    /// <summary>
    /// Flips the autofocus option that btnMakeMap_MouseUp passes to the map thread and counts as an
    /// extra progress step.
    /// </summary>
    private void btnMakeMapAF_MouseUp(object sender, MouseEventArgs e)
    {
        this.btnMakeMapAF.SetImageLock(!this.btnMakeMapAF.m_bLock);
    }

    /// <summary>
    /// Flips the option that makes btnMakeMap_MouseUp queue MakeMapThread2.
    /// </summary>
    private void btnMakeMapSeperateCh_MouseUp(object sender, MouseEventArgs e)
    {
        this.btnMakeMapSeperateCh.SetImageLock(!this.btnMakeMapSeperateCh.m_bLock);
    }
}
