using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using BitmapHandler;
using Draw;
using Information;
using STATLibrary.Activation;
using STATLibrary.Control;
using STATLibrary.Message;
using Vessel;

namespace STATLibrary.Common
{
    /// <summary>
    /// The data viewer's state, its constructor and the members its other files call: the data
    /// folder chooser, the slide show, the image and Z-stack loaders, the licence check and the
    /// opener of the chosen analysis (m_Delegate.AnalysisSelectComplete).
    /// </summary>
    public partial class FormMain : Form
    {
        private ViewerInfo m_ViewerInfo = null;
        private ViewerInfo.ViewerType m_ViewType = ViewerInfo.ViewerType.STAT;
        private DelegateInfo m_Delegate = null;
        private MessageInfo m_MessageClass = null;
        private ClassActivation.DongleInfo m_Dongle = new ClassActivation.DongleInfo();
        private bool m_bAdminMode = false;
        private string m_SoftwareVersion = Application.ProductVersion;

        private ComponentInfo m_DrawComponentInfo = null;
        private PreviewImage m_Preview = null;
        private VIEWMODE m_ViewMode = VIEWMODE.IMAGE;
        private List<PlateInfo.Point> m_DefaultPointInfo = null;
        private FolderListInfo[] m_ImageList = new FolderListInfo[4];
        private ControlButton[] m_ChannelBtn = null;
        private bool[] m_PreviewMode = new bool[4];
        // Bright, GFP, RFP, DAPI: brightness 100 and contrast 0 are neutral.
        private byte[] m_SnapImageBrightness = new byte[4] { 100, 100, 100, 100 };
        private double[] m_SnapImageContrast = new double[4];
        private Size m_AllImageResolution = new Size(1536, 1024);
        private Size m_StitchResolution = new Size(1600, 1200);

        private int m_nImageSelectedIndex = 0;
        private bool m_bForceImageSeltctIndex = false;
        private int m_nForceImageSeltctIndex = 0;

        private bool m_bShowTimelapseImagesThread = false;
        private bool m_bShowTimelapseImagesThreadPause = false;
        private bool m_bShowTimelapseImagesThreadForceStop = false;
        private int m_nShowTimelapseImagesThreadSleep = 200;
        private int m_nShowTimelapseImagesThreadJump = 0;

        private bool m_bAllImageLoad = false;
        private bool m_bImageRendering = false;
        private bool m_bStopImageRendering = false;
        private bool m_bReadThread = false;
        private bool m_bViewDown = false;
        private bool m_bNaviDown = false;
        private bool m_bWheel = false;
        private bool m_bZStackSelectedContinue = false;
        private bool m_bPreviewShowThread = false;
        private MouseButtons m_MouseType = MouseButtons.None;

        // Open child windows of the chosen analysis.
        private FormConfluence m_FormConfluence = null;
        private MapEditor.FormDataView m_FormDataView = null;
        private MapEditor.FormPlateMapEditor m_FormPlateMapEditor = null;

        public FormMain(ViewerInfo.ViewerType viewType, string dataPath)
        {
            InitializeComponent();

            m_ViewType = viewType;
            m_ViewerInfo = new ViewerInfo();
            m_ViewerInfo.DataPath = dataPath;
            m_MessageClass = new MessageInfo(this);
            m_Preview = new PreviewImage(picView);
            m_ChannelBtn = new ControlButton[] { btnBright, btnGFP, btnRFP, btnDAPI };

            // The host side of the delegates the child windows call.
            m_Delegate = new DelegateInfo()
            {
                AnalysisSelectComplete = AnalysisSelectComplete,
                DrawComponentInfoGet = DrawComponentInfoGet,
                FolderListGet = FolderListGet,
                FolderListRefresh = FolderListRefresh,
                FormClosed = ChildFormClose,
                WoundHealingDataReload = (values, viewResolution) => ShowResults(AnalysisType.Scratch, view => view.DataRefresh(values, viewResolution)),
                SpheroidDataReload = (values, viewResolution) => ShowResults(AnalysisType.Single_Spheroid, view => view.DataRefresh(values, viewResolution)),
            };

            SliderCycle.Tag = 0;
            SliderCycle.SubTag = 0;
            SliderCycle.m_tooltipFormat = "00000";
            SliderCycle.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = CycleSliderSelectIndexChanged,
                SliderMoveIndexChanged = CycleSliderMoveIndexChanged
            };
            btnPlay.InitImageButton(new Bitmap[3] { Properties.Resources.data_player_재생_누르기전,
                                                    Properties.Resources.data_player_재생_누른후,
                                                    Properties.Resources.data_player_재생_비활성 });
            btnSelectAnalysis.SetImageEnable(false);

            // The dongle check runs once at the start; editions that need a licence stay
            // disabled when it finds none.
            LoadUSBDeviceList();
            CheckActivation(false);

            ThreadPool.QueueUserWorkItem(PreviewShowThread);
            SettingDrawCompoenetInfo();
            UpdateStatusStrip();
            // Closing or disposing the viewer ends its workers and disposes the windows it opened.
            this.FormClosed += (s, e) => { m_bPreviewShowThread = false; m_bShowTimelapseImagesThreadForceStop = true; };
            this.Disposed += (s, e) =>
            {
                m_bPreviewShowThread = false;
                m_bShowTimelapseImagesThreadForceStop = true;
                foreach (Form child in new Form[] { m_FormConfluence, m_FormDataView, m_FormPlateMapEditor })
                    if (child != null && !child.IsDisposed) child.Dispose();
            };
        }

        /// <summary>
        /// Asks for the data folder, then lists its projects.
        /// </summary>
        private void createFormFindWorkspace()
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select the data folder";
                if (m_ViewerInfo.DataPath != null && Directory.Exists(m_ViewerInfo.DataPath)) dlg.SelectedPath = m_ViewerInfo.DataPath;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                m_ViewerInfo.DataPath = dlg.SelectedPath;
            }
            UpdateStatusStrip();
            SettingDrawCompoenetInfo();
        }

        /// <summary>
        /// Lists the projects of the data folder and opens the first one.
        /// </summary>
        private void UpdateForm()
        {
            FolderList.SelectionChanged -= FolderList_SelectedIndexChanged;
            FolderList.Rows.Clear();
            if (m_DrawComponentInfo.workSpace.ProjectList != null)
                foreach (DirectoryInfo dir in m_DrawComponentInfo.workSpace.ProjectList)
                    FolderList.Rows.Add(dir.Name);
            FolderList.ClearSelection();
            FolderList.SelectionChanged += FolderList_SelectedIndexChanged;

            if (FolderList.Rows.Count > 0)
            {
                FolderList.Rows[0].Cells[0].Selected = true;
                // setWorkSpace already loaded the first project; the name is cleared so that
                // UpdateProjectInfo runs for it.
                m_DrawComponentInfo.m_workSpaceName = null;
                FolderList_SelectedIndexChanged(FolderList, EventArgs.Empty);
            }
            else
                btnSelectAnalysis.SetImageEnable(false);
        }

        /// <summary>
        /// Sets the channel buttons, the cycle slider and the preview from the loaded project.
        /// </summary>
        private void UpdateProjectInfoRelationControls()
        {
            Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
            for (int i = 0; i < 4; i++)
            {
                m_ChannelBtn[i].SetImageEnable(info.m_bChannelSave[i]);
                m_ChannelBtn[i].SetImageLock(info.m_bChannelSave[i]);
                m_PreviewMode[i] = info.m_bChannelSave[i];
            }
            m_nImageSelectedIndex = 0;
            SliderCycle.CalcLocation(1, 1, Math.Max(1, info.m_Cycle), 1, false);
            lblCurrCycleIndex.Text = (m_nImageSelectedIndex + 1).ToString("00000");
            lblTotalCycle.Text = info.m_Cycle.ToString("00000");
            m_Preview.m_ViewResolution = info.m_MagnificationInfo.ViewResolution;
            m_Preview.m_Magnification = info.m_MagnificationInfo.Magnification;
            m_Preview.ZoomInit();
        }

        /// <summary>
        /// Shows the loaded project's details beside the well picker.
        /// </summary>
        private void UpdateDetailProjectInfoData()
        {
            Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(m_DrawComponentInfo.projectManager.getProjectName());
            sb.AppendLine("Vessel: " + info.m_VesselType);
            sb.AppendLine("Cycles: " + info.m_Cycle);
            sb.AppendLine("Points: " + m_DrawComponentInfo.projectManager.PlatePointList.Count);
            sb.Append("Channels:");
            string[] names = new string[] { "BRIGHT", "GFP", "RFP", "DAPI" };
            for (int i = 0; i < 4; i++)
                if (info.m_bChannelSave[i]) sb.Append(" " + names[i]);
            lblProjectInfo.Text = sb.ToString();
        }

        /// <summary>
        /// Reads the selected cycle of the selected point for every channel on show, merges the
        /// channels and hands the result to the preview.
        /// </summary>
        private void ReadImageThread(object param)
        {
            m_bReadThread = true;
            try
            {
                if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;
                Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
                int nIndex = m_DrawComponentInfo.SelectedPointIndex();
                if (nIndex < 0) return;
                PlateInfo.Point point = m_DrawComponentInfo.projectManager.PlatePointList[nIndex];
                string pointPath = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");

                if (info.m_bScan)
                {
                    Size newSize;
                    PreviewScanImage(PROJECTMODE.SCAN, pointPath, out newSize);
                    return;
                }

                byte[][] buffer = new byte[4][];
                int nChannel = 0;
                CHANNEL channel = CHANNEL.NONE;
                Size imageSize = info.m_ImageResolution;
                for (int i = 0; i < 4; i++)
                {
                    if (!info.m_bChannelSave[i] || !m_PreviewMode[i]) continue;
                    if (m_ImageList[i] == null || m_ImageList[i].m_List.Count <= m_nImageSelectedIndex) continue;
                    string path = pointPath + SYSTEMPATH.GetChannelDirectory((CHANNEL)i) + "\\" + m_ImageList[i].m_List[m_nImageSelectedIndex].m_Name;
                    if (!File.Exists(path)) continue;
                    imageSize = Handler.GetBitmapBuffer(path, out buffer[i]);
                    nChannel++;
                    channel = (CHANNEL)i;
                }
                if (nChannel == 0) return;

                byte[] image = null;
                if (nChannel == 1)
                {
                    image = buffer[(int)channel].Clone() as byte[];
                    if (m_SnapImageBrightness[(int)channel] != 100 || m_SnapImageContrast[(int)channel] != 0)
                    {
                        if (channel != CHANNEL.BRIGHT) Handler.ChangeToChannel(ref image, imageSize, channel, CHANNEL.BRIGHT, false);
                        Handler.SetContrastAndBrightness(ref image, imageSize.Width, imageSize.Height, m_SnapImageBrightness[(int)channel] - 100, (int)m_SnapImageContrast[(int)channel]);
                        if (channel != CHANNEL.BRIGHT) Handler.ChangeToChannel(ref image, imageSize, CHANNEL.BRIGHT, channel, false);
                    }
                    else
                        Handler.SetChannelImage(ref image, imageSize, channel, false);
                }
                else
                    image = Handler.ImageMerge(imageSize, 1, buffer, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);

                if (image != null)
                {
                    m_Preview.m_PreImageSize = imageSize;
                    m_Preview.m_PreviewImage = image;
                    if (!m_bShowTimelapseImagesThread) m_Preview.SetSnapInfo(1);
                    m_Preview.m_bPreviewRefresh = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                m_bReadThread = false;
            }
        }

        /// <summary>
        /// Waits for the running image read, then closes the progress dialog ReadImage opened.
        /// </summary>
        private void ImageLoadWaitThread(object param)
        {
            while (m_bReadThread) Thread.Sleep(10);
            m_MessageClass.HideProgress();
        }

        /// <summary>
        /// Waits for the slide show to end after a stop request, then closes the progress dialog.
        /// </summary>
        private void SlideStopThread(object param)
        {
            while (m_bShowTimelapseImagesThread) Thread.Sleep(10);
            m_MessageClass.HideProgress();
        }

        /// <summary>
        /// Plays the cycles of the selected point one after another: one frame per
        /// m_nShowTimelapseImagesThreadSleep milliseconds, holding while paused, taking queued
        /// jumps, and stopping at the last cycle or on a stop request.
        /// </summary>
        private void SlideShowImageThread(object param)
        {
            m_bShowTimelapseImagesThread = true;
            try
            {
                int nCycle = m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle;
                if (m_nImageSelectedIndex >= nCycle - 1) m_nImageSelectedIndex = -1;
                while (!m_bShowTimelapseImagesThreadForceStop)
                {
                    if (m_bShowTimelapseImagesThreadPause) { Thread.Sleep(10); continue; }
                    int nNext = m_nImageSelectedIndex + (m_nShowTimelapseImagesThreadJump != 0 ? m_nShowTimelapseImagesThreadJump : 1);
                    m_nShowTimelapseImagesThreadJump = 0;
                    if (nNext < 0) nNext = 0;
                    if (nNext >= nCycle) break;
                    ImageListSelectIndex(nNext);
                    Thread.Sleep(m_nShowTimelapseImagesThreadSleep);
                }
            }
            catch (Exception)
            {
            }
            m_bShowTimelapseImagesThreadPause = false;
            m_bShowTimelapseImagesThread = false;
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(() =>
                {
                    btnPlay.InitImageButton(new Bitmap[3] { Properties.Resources.data_player_재생_누르기전,
                                                            Properties.Resources.data_player_재생_누른후,
                                                            Properties.Resources.data_player_재생_비활성 });
                }));
        }

        /// <summary>
        /// Lists the Z-stack slices of the loaded project (range * 2 + 1 rows, the top row is
        /// the representative image) and selects the representative row. param true: called
        /// on the window's thread after a well or point change.
        /// </summary>
        private void ZStackImageLoadThread(object param)
        {
            // InvokeRequired is false while the window has no handle yet, so the worker is told
            // by its thread.
            if (Thread.CurrentThread.IsThreadPoolThread)
            {
                // Queued from the constructor, the worker waits for the window's handle.
                while (!IsHandleCreated && !IsDisposed) Thread.Sleep(10);
                try { BeginInvoke(new MethodInvoker(() => ZStackImageLoadThread(param))); }
                catch (Exception) { }
                return;
            }
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return;
            Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
            m_bZStackSelectedContinue = true;
            ZStackList.Rows.Clear();
            if (info.m_bZStack)
            {
                int nDepth = info.m_nZStackRange * 2 + 1;
                for (int i = 0; i < nDepth; i++)
                    ZStackList.Rows.Add(i == 0 ? "Representative" : "Z " + (nDepth - i).ToString("00"));
            }
            m_bZStackSelectedContinue = false;
            if (ZStackList.Rows.Count > 0) SelectZStackList(0);
        }

        /// <summary>
        /// Zooms the view in or out around the wheel position and renders it again.
        /// </summary>
        private void picView_Zoom(MouseEventArgs e)
        {
            if (m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null || m_Preview.m_PreviewImage == null) return;
            m_bWheel = true;
            if (e.Delta > 0) m_Preview.ZoomIn(e.Location);
            else m_Preview.ZoomOut();
            m_bWheel = false;
            if (m_bAllImageLoad) ThreadPool.QueueUserWorkItem(new WaitCallback(AllImageRendering), null);
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan) ThreadPool.QueueUserWorkItem(new WaitCallback(StitchImageRendering), null);
            else m_Preview.m_bPreviewRefresh = true;
        }

        /// <summary>
        /// Draws the preview into the view whenever a refresh has been asked for.
        /// </summary>
        private void PreviewShowThread(object param)
        {
            m_bPreviewShowThread = true;
            while (m_bPreviewShowThread && !IsDisposed)
            {
                Thread.Sleep(5);
                // A refresh asked for while the window is hidden waits until it is shown.
                if (!m_Preview.m_bPreviewRefresh || !Visible) continue;
                try
                {
                    if (m_Preview.m_PreviewImage != null)
                        Invoke(new MethodInvoker(() => m_Preview.ChangePictureBoxImage(true)));
                }
                catch (Exception)
                {
                }
                finally
                {
                    m_Preview.m_bPreviewRefresh = false;
                }
            }
        }

        /// <summary>
        /// Looks for licence dongles on the removable drives.
        /// </summary>
        private void LoadUSBDeviceList()
        {
            m_Dongle.CheckDevice();
        }

        /// <summary>
        /// The SCRATCH and SPHEROID editions need an activated dongle; without one the analysis
        /// stays disabled.
        /// </summary>
        private bool CheckActivation(bool bShowMessage)
        {
            int nMaster = -1;
            if (m_ViewType == ViewerInfo.ViewerType.SCRATCH) nMaster = ClassActivation.SCRATCHSTAT;
            else if (m_ViewType == ViewerInfo.ViewerType.SPHEROID) nMaster = ClassActivation.SPHEROIDSTAT;
            if (nMaster < 0) return true;

            bool bActivated = m_Dongle.CheckAllMasterStatus(nMaster, true).Count > 0;
            if (!bActivated)
            {
                btnSelectAnalysis.SetImageEnable(false);
                if (bShowMessage) m_MessageClass.ShowAlertMessage("No activated licence key was found.", false, true, false);
            }
            return bActivated;
        }

        /// <summary>
        /// Opens the analysis chosen in FormAnalysisSelect for the loaded project: the analysis
        /// window for growth curve, wound healing, scratch and single spheroid; cell counting and
        /// whole intensity run over the project, save their results and open the results viewer;
        /// the plate-map maker opens the plate-map editor. Returns false when nothing was opened.
        /// </summary>
        private bool AnalysisSelectComplete(string selected, string selected2)
        {
            if (string.IsNullOrEmpty(selected) || m_DrawComponentInfo == null || m_DrawComponentInfo.projectManager == null) return false;
            AnalysisType analysis;
            if (!Enum.TryParse(selected, out analysis)) return false;

            switch (analysis)
            {
                case AnalysisType.Growth_Curve:
                case AnalysisType.Wound_Healing:
                case AnalysisType.Scratch:
                case AnalysisType.Single_Spheroid:
                    m_FormConfluence = new FormConfluence(analysis, m_Delegate, this);
                    m_FormConfluence.Show(this);
                    return true;
                case AnalysisType.Attached_Cell_Counting:
                case AnalysisType.Whole_Intensity_Level:
                    return RunProjectAnalysis(analysis);
                case AnalysisType.PlateMapMaker:
                    m_FormPlateMapEditor = new MapEditor.FormPlateMapEditor(false, UsedWells(), m_DrawComponentInfo.projectManager.ProjectInfo.m_VesselType);
                    m_FormPlateMapEditor.m_Delegate = new DelegateInfo() { FormClosed = ChildFormClose };
                    m_FormPlateMapEditor.Show(this);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The wells of the loaded project that hold points, by column and row.
        /// </summary>
        private bool[,] UsedWells()
        {
            bool[,] bUsed = new bool[m_DrawComponentInfo.m_VesselInfo.nX, m_DrawComponentInfo.m_VesselInfo.nY];
            foreach (PlateInfo.Point p in m_DrawComponentInfo.projectManager.PlatePointList)
            {
                int nWell = p.WellIndex - 1;
                if (nWell >= 0 && nWell < bUsed.Length) bUsed[nWell % m_DrawComponentInfo.m_VesselInfo.nX, nWell / m_DrawComponentInfo.m_VesselInfo.nX] = true;
            }
            return bUsed;
        }

        /// <summary>
        /// Counts the attached cells (ClassFindMaxima on each fluorescence image) or measures the
        /// whole intensity (IntensityCalculator) of every point and cycle, saves the result under
        /// Project Analysis\&lt;analysis&gt;\AnalysisData.osl and opens the results viewer on it.
        /// </summary>
        private bool RunProjectAnalysis(AnalysisType analysis)
        {
            string projectPath = m_DrawComponentInfo.projectManager.getProjectPath();
            Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
            Size viewResolution = info.m_MagnificationInfo.ViewResolution;
            MapEditor.PlateMap.GraphValues graphValues = new MapEditor.PlateMap.GraphValues(analysis);
            graphValues.m_DrawComponentInfo = m_DrawComponentInfo.Clone() as ComponentInfo;

            if (analysis == AnalysisType.Attached_Cell_Counting)
            {
                Method.FileSerialize<Dictionary<string, Algorithm.Confluence.CountValue>> file = new Method.FileSerialize<Dictionary<string, Algorithm.Confluence.CountValue>>(analysis, projectPath);
                Dictionary<string, Algorithm.Confluence.CountValue> values = new Dictionary<string, Algorithm.Confluence.CountValue>();
                Algorithm.Count.ClassFindMaxima findMaxima = new Algorithm.Count.ClassFindMaxima(info.m_ImageResolution, 1, analysis);
                foreach (PlateInfo.Point p in m_DrawComponentInfo.projectManager.PlatePointList)
                {
                    Algorithm.Confluence.CountValue value = new Algorithm.Confluence.CountValue() { WellIndex = p.WellIndex, PointIndex = p.MoveIndex };
                    string pointPath = projectPath + "\\" + p.WellString + "\\POINT " + p.MoveIndex.ToString("00000");
                    for (int nCycle = 0; nCycle < info.m_Cycle; nCycle++)
                        for (int ch = 1; ch < 4; ch++)
                        {
                            if (!info.m_bChannelSave[ch]) continue;
                            string path = pointPath + SYSTEMPATH.GetChannelDirectory((CHANNEL)ch) + "\\" + nCycle.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);
                            byte[] image = null;
                            if (File.Exists(path)) findMaxima.SetImageSize(Handler.GetBitmapBuffer(path, out image));
                            int nCount = 0;
                            if (image != null && findMaxima.GetFindMaximaProcess(image, (CHANNEL)ch)) nCount = findMaxima.m_AnalysisParam.m_AnalysisRes[ch].Count;
                            value.Values[ch].Add(nCount);
                            value.CountValues[ch].Add(nCount);
                        }
                    value.nValue = info.m_Cycle;
                    values[p.WellString + p.MoveIndex.ToString("00000")] = value;
                }
                file.SaveData(values);
                graphValues.ConvertValueFromCounting(file.LoadData(), viewResolution);
            }
            else
            {
                Method.FileSerialize<Algorithm.Intensity.IntensityOfProject> file = new Method.FileSerialize<Algorithm.Intensity.IntensityOfProject>(analysis, projectPath);
                Algorithm.Intensity.IntensityCalculator calculator = new Algorithm.Intensity.IntensityCalculator(m_DrawComponentInfo);
                calculator.StateMonitor.bExportChannel = info.m_bChannelSave.Clone() as bool[];
                calculator.StateMonitor.ExportPointInfo = PlateInfo.Point.COPY(m_DrawComponentInfo.projectManager.PlatePointList);
                calculator.StateMonitor.ExportPointInfo.ForEach(p => p.bSelected = true);
                Algorithm.Intensity.IntensityOfProject intensity = null;
                calculator.Run(ref intensity);
                if (intensity == null) return false;
                file.SaveData(intensity);
                graphValues.ConvertValueFromWholeIntensity(file.LoadData(), viewResolution);
            }

            OpenResultsViewer(analysis, graphValues);
            return true;
        }
    }
}
