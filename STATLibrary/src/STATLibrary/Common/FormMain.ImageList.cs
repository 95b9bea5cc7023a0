/*
 * Builds the analysis picker for the current viewer type, fills the per-channel image lists behind
 * the cycle slider, and renders preview images for one selected point. LoadImageList must run
 * first. It fills m_ImageList and sets the slider range from channel 0. Slider events and
 * ImageListSelectIndex then set m_nImageSelectedIndex and hand off to either DrawAllImageLoad or
 * ReadImage, depending on m_bAllImageLoad. DrawAllImageLoad builds a whole-plate composite for one
 * timelapse cycle, while PreviewScanImage tiles or reuses a stitched mosaic of scan images. Both
 * finish by putting a byte buffer into m_Preview and setting m_bPreviewRefresh. m_bReadThread
 * marks a DrawAllImageLoad that is in progress, and ReadImage checks it before starting.
 */
using BitmapHandler;
using STATLibrary.Activation;
using STATLibrary.Control;
using Draw;
using Information;
using STATLibrary.Message;
using Vessel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Point = Vessel.PlateInfo.Point;

namespace STATLibrary.Common
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a list of analysis buttons that depends on m_ViewType and on which channels are
        /// saved. It shows them in a modal FormAnalysisSelect and passes the two selection strings
        /// from the dialog to m_Delegate.AnalysisSelectComplete. A view type that matches none of
        /// the four branches returns without showing a dialog.
        /// </summary>
        private void btnSelectAnalysis_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Set before the selection check, so timelapse playback is asked to stop even when the
            // method returns early.
            this.m_bShowTimelapseImagesThreadForceStop = true;
            // Counts only selected cells. With zero selected, no dialog is built.
            int allCount = FolderList.GetCellCount(DataGridViewElementStates.Selected);
            if (allCount <= 0) return;

            FormAnalysisSelect AnalysisForm = null;
            // bScan stays true only when none of channels 1 to 3 is saved; channel 0 is not
            // checked. Example: m_bChannelSave = {true, false, false, false} leaves bScan true, so
            // the Attached_Cell_Counting and Whole_Intensity_Level buttons are left out.
            bool bScan = true;
            for (int i = 1; i <= 3; ++i)
            {
                if (this.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i])
                {
                    bScan = false;
                    break;
                }
            }

            AnalysisInfo normalAI = new AnalysisInfo();
            Analysis analysis = null;

            if (m_ViewType == ViewerInfo.ViewerType.STAT)
            {
                analysis = new Analysis();
                // Each button carries three bitmaps. Here the second and third slots hold the same
                // "on" image.
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Growth_Curve.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.growth_curve_off,
                            STATLibrary.Properties.Resources.growth_curve_on,
                            STATLibrary.Properties.Resources.growth_curve_on,
                        }
                };
                normalAI.AnalysisList.Add(analysis);

                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Wound_Healing.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.wound_healing_off,
                            STATLibrary.Properties.Resources.wound_healing_on,
                            STATLibrary.Properties.Resources.wound_healing_on,
                        }
                };
                normalAI.AnalysisList.Add(analysis);

                // Added only when at least one of channels 1 to 3 is saved.
                if (!bScan)
                {
                    analysis = new Analysis();
                    analysis.MainBtn = new AnalysisButton
                    {
                        Name = AnalysisType.Attached_Cell_Counting.ToString(),
                        ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.attached_cellcounting_off,
                            STATLibrary.Properties.Resources.attached_cellcounting_on,
                            STATLibrary.Properties.Resources.attached_cellcounting_on,
                        }
                    };
                    normalAI.AnalysisList.Add(analysis);
                }
                // Whole_Intensity_Level needs both a non-scan project and a saved channel among 1
                // to 3.
                if (!this.m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                {
                    if (!bScan)
                    {
                        analysis = new Analysis();
                        // Unlike the other buttons, its first image is the "on" resource, and the
                        // two later slots use the pressed resource.
                        analysis.MainBtn = new AnalysisButton
                        {
                            Name = AnalysisType.Whole_Intensity_Level.ToString(),
                            ButtonImages = new Bitmap[]
                            {
                                STATLibrary.Properties.Resources.whole_intensity_level_on,
                                STATLibrary.Properties.Resources.Whle_intensity_pressed,
                                STATLibrary.Properties.Resources.Whle_intensity_pressed,
                            }
                        };
                        normalAI.AnalysisList.Add(analysis);
                    }
                }
                // PlateMapMaker is always appended last, so the STAT list holds 3 to 5 buttons
                // depending on the two conditions above.
                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.PlateMapMaker.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.plate_editor_off,
                            STATLibrary.Properties.Resources.plate_editor_on,
                            STATLibrary.Properties.Resources.plate_editor_off,
                        }
                };
                normalAI.AnalysisList.Add(analysis);
            }
            else if (m_ViewType == ViewerInfo.ViewerType.EDIT)
            {
                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Image_Editor.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.image_editor,
                            STATLibrary.Properties.Resources.image_editor2,
                            STATLibrary.Properties.Resources.image_editor2,
                        }
                };
                normalAI.AnalysisList.Add(analysis);

                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Movie_Maker.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.movie_maker,
                            STATLibrary.Properties.Resources.movie_maker2,
                            STATLibrary.Properties.Resources.movie_maker2,
                        }
                };

                // Movie_Maker is the only entry with a sub-list. Its three movie modes are
                // attached as SubList buttons instead of top-level entries.
                analysis.bSubList = true;
                analysis.SubList = new List<AnalysisButton>();
                analysis.SubList.Add(new AnalysisButton
                {
                    Name = AnalysisType.Single_Movie.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.single_movie,
                            STATLibrary.Properties.Resources.single_movie2,
                            STATLibrary.Properties.Resources.single_movie2,
                        }
                });
                analysis.SubList.Add(new AnalysisButton
                {
                    Name = AnalysisType.Train_Movie.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.train_movie,
                            STATLibrary.Properties.Resources.train_movie2,
                            STATLibrary.Properties.Resources.train_movie2,
                        }
                });
                analysis.SubList.Add(new AnalysisButton
                {
                    Name = AnalysisType.Matrix_Movie.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.matrix_movie,
                            STATLibrary.Properties.Resources.matrix_movie2,
                            STATLibrary.Properties.Resources.matrix_movie2,
                        }
                });
                normalAI.AnalysisList.Add(analysis);
            }
            else if (m_ViewType == ViewerInfo.ViewerType.SPHEROID)
            {
                // The SPHEROID view offers exactly two buttons: Single_Spheroid and PlateMapMaker.
                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Single_Spheroid.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources._3D_Spheroid_off,
                            STATLibrary.Properties.Resources._3D_Spheroid_on,
                            STATLibrary.Properties.Resources._3D_Spheroid_off,
                        }
                };
                normalAI.AnalysisList.Add(analysis);

                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.PlateMapMaker.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.plate_editor_off,
                            STATLibrary.Properties.Resources.plate_editor_on,
                            STATLibrary.Properties.Resources.plate_editor_off,
                        }
                };
                normalAI.AnalysisList.Add(analysis);
            }
            else if (m_ViewType == ViewerInfo.ViewerType.SCRATCH)
            {
                // The SCRATCH view offers exactly two buttons: Scratch and PlateMapMaker.
                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.Scratch.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.scratch_off,
                            STATLibrary.Properties.Resources.scratch_on,
                            STATLibrary.Properties.Resources.scratch_off,
                        }
                };
                normalAI.AnalysisList.Add(analysis);

                analysis = new Analysis();
                analysis.MainBtn = new AnalysisButton
                {
                    Name = AnalysisType.PlateMapMaker.ToString(),
                    ButtonImages = new Bitmap[]
                        {
                            STATLibrary.Properties.Resources.plate_editor_off,
                            STATLibrary.Properties.Resources.plate_editor_on,
                            STATLibrary.Properties.Resources.plate_editor_off,
                        }
                };
                normalAI.AnalysisList.Add(analysis);
            }
            else
            {
                // Nothing
                return;
            }

            // Both values are copied from the dialog's fields after ShowDialog returns. They hold
            // whatever the dialog left there when it closed.
            string analysisselectedIndex = null;
            string analysisselectedIndex2 = null;

            // The using block disposes the dialog once the two selections have been copied out.
            using (AnalysisForm = new FormAnalysisSelect(normalAI, this.m_bAdminMode))
            {
                AnalysisForm.StartPosition = FormStartPosition.CenterScreen;
                AnalysisForm.Location = this.Location;
                AnalysisForm.ShowDialog(this);
                analysisselectedIndex = AnalysisForm.m_SelectednIndex;
                analysisselectedIndex2 = AnalysisForm.m_SelectednIndex2;
            }

            // The return value is not acted on; any follow-up work happens inside the delegate.
            if (this.m_Delegate.AnalysisSelectComplete(analysisselectedIndex, analysisselectedIndex2))
            {
                // nothing
            }
        }

        private ComponentInfo DrawComponentInfoGet()
        {
            return this.m_DrawComponentInfo;
        }

        /// <summary>
        /// Returns the field's own array, not a copy. LoadImageList later replaces its elements in
        /// place, and holders of this reference see those replacements.
        /// </summary>
        private FolderListInfo[] FolderListGet()
        {
            return this.m_ImageList;
        }

        /// <summary>
        /// Rebuilds the workspace from the viewer's DataPath. The form is redrawn only when a
        /// workspace resulted.
        /// </summary>
        private void FolderListRefresh()
        {
            this.m_DrawComponentInfo.setWorkSpace(this.m_ViewerInfo.DataPath);
            if (m_DrawComponentInfo.workSpace != null)
                this.UpdateForm();
        }

        /// <summary>
        /// Resets the draw state to the current sizes of the plate and well picture boxes. It then
        /// forces a full collection, waits for finalizers, and collects again, so objects released
        /// by finalizers are reclaimed in the second pass.
        /// </summary>
        private void ChildFormClose(System.Windows.Forms.Control control)
        {
            this.m_DrawComponentInfo.InitDrawComponentInfo(this.picPlate.Size, this.picWell.Size);

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        private void ImportProject_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts Explorer without a path argument.
            System.Diagnostics.Process.Start("explorer.exe");
        }

        /// <summary>
        /// Maps the view type to an activation constant; a type outside the four branches keeps -1.
        /// After the info dialog closes, the USB device list is reloaded and activation is checked
        /// again, still inside the using block.
        /// </summary>
        private void InformationToolStripMenuItem_MouseUp(object sender, MouseEventArgs e)
        {
            int nActivationPermission = -1;

            if (this.m_ViewType == ViewerInfo.ViewerType.STAT)
            {
                nActivationPermission = ClassActivation.BASICSTAT;
            }
            else if (this.m_ViewType == ViewerInfo.ViewerType.EDIT)
            {
                nActivationPermission = ClassActivation.EDIT;
            }
            else if (this.m_ViewType == ViewerInfo.ViewerType.SCRATCH)
            {
                nActivationPermission = ClassActivation.SCRATCHSTAT;
            }
            else if (this.m_ViewType == ViewerInfo.ViewerType.SPHEROID)
            {
                nActivationPermission = ClassActivation.SPHEROIDSTAT;
            }

            using (FormSoftwareInfo ifs = new FormSoftwareInfo(nActivationPermission, this.m_SoftwareVersion))
            {
                ifs.StartPosition = FormStartPosition.CenterParent;
                ifs.ShowDialog(this);

                // Activation 확인
                this.LoadUSBDeviceList();
                this.CheckActivation(true);
            }
        }

        /// <summary>
        /// Refills the four channel entries of m_ImageList for the selected plate point, then
        /// resets the cycle slider and labels from channel 0's list.
        /// </summary>
        private void LoadImageList()
        {
            int nIndex = this.m_DrawComponentInfo.SelectedPointIndex();
            // With no selected point, the lists, slider and labels keep their previous contents.
            if (nIndex == -1) return;

            Point info = this.m_DrawComponentInfo.projectManager.PlatePointList[nIndex];
            IMAGECOUNTINFO ici = info.m_ImageCount;
            // A point without image-count info leaves m_ImageList untouched.
            if (ici == null) return;

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                // Scan projects get placeholder entries instead of files: the path is the string
                // "null" and the name is the 1-based cycle number. Example: COUNT[0] = 3 gives
                // names 00001, 00002 and 00003 with indices 0, 1 and 2. ici.COUNT must have at
                // least m_ImageList.Length entries.
                for (int i = 0; i < m_ImageList.Length; ++i)
                {
                    m_ImageList[i] = new FolderListInfo();
                    for (int j = 0; j < ici.COUNT[i]; ++j)
                        m_ImageList[i].m_List.Add(new FolderListInfo.PATH("null", (j + 1).ToString("00000"), j, FolderListInfo.FILETYPE.STRING));
                }
            }
            else
            {
                DirectoryInfo directoryinfo = null;
                // Builds the point folder as <project>\<WellString>\POINT <MoveIndex>\. For
                // example, MoveIndex 12 gives "POINT 00012\".
                StringBuilder path = new StringBuilder();
                path.Append(m_DrawComponentInfo.projectManager.getProjectPath());
                path.Append("\\");
                path.Append(info.WellString);
                path.Append("\\POINT");
                path.Append(" ");
                path.Append(info.MoveIndex.ToString("00000"));
                path.Append("\\");
                StringBuilder CurrentPath = new StringBuilder();

                for (int i = 0; i < m_ImageList.Length; ++i)
                {
                    CurrentPath.Clear();
                    CurrentPath.Append(path);
                    // Each loop index i is used as the CHANNEL value to pick the channel
                    // subfolder.
                    CurrentPath.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                    directoryinfo = null;
                    directoryinfo = new DirectoryInfo(CurrentPath.ToString());
                    m_ImageList[i] = new FolderListInfo();
                    // A missing channel folder leaves that channel with an empty list, not null,
                    // so later Count reads stay valid.
                    if (directoryinfo.Exists)
                    {
                        int index = 0;
                        // Files are sorted by name, so zero-padded cycle names come out in cycle
                        // order. index grows only for accepted files, so accepted entries get
                        // consecutive indices starting at 0.
                        foreach (FileInfo fileInfo in directoryinfo.GetFiles().OrderBy(f => f.Name))
                        {
                            // The extension is uppercased before it is compared with the project's
                            // image-format string. Files that do not match are skipped.
                            if (fileInfo.Extension.ToUpper().CompareTo(IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat)) != 0) continue;
                            // Skips names with an underscore after the first character. A leading
                            // underscore gives IndexOf 0, which is not greater than 0, so such a
                            // file is kept.
                            if (fileInfo.Name.IndexOf("_") > 0) continue;
                            m_ImageList[i].m_List.Add(new FolderListInfo.PATH(fileInfo.FullName, fileInfo.Name, index++, FolderListInfo.FILETYPE.FILE));
                        }
                    }
                }
            }

            // 슬라이더 .....
            SliderCycle.CalcLocation(1, 1, m_ImageList[0].m_List.Count, 1, false);

            // The total label and slider reflect channel 0 only, even if other channels hold more
            // or fewer files.
            this.lblTotalCycle.Text = m_ImageList[0].m_List.Count.ToString("00000");
            // When channel 0 is empty, m_nImageSelectedIndex keeps its previous value, and the
            // current-cycle label shows that old value plus one.
            if (m_ImageList[0].m_List.Count > 0)
                this.m_nImageSelectedIndex = 0;
            this.lblCurrCycleIndex.Text = (m_nImageSelectedIndex + 1).ToString("00000");
        }

        /// <summary>
        /// Takes an object[] of {cycle, point index}, so it can also serve as a ThreadPool
        /// callback. For one timelapse cycle, it loads each saved channel's image, adjusts or
        /// merges the channels, and draws them over a vessel background. The result is stored in
        /// m_Preview with a refresh request. The selected index is updated only on success.
        /// </summary>
        private void DrawAllImageLoad(object objects)
        {
            m_ViewMode = VIEWMODE.IMAGE;
            Size PreviewSize = this.m_AllImageResolution;
            object[] param = objects as object[];
            int nCurrentCycle = (int)param[0];
            int PointIndex = (int)param[1];
            // A negative point index hides the progress display and returns before m_bReadThread
            // is set.
            if (PointIndex < 0)
            {
                this.m_MessageClass.HideProgress();
                return;
            }

            // Stays true while files are being read. ReadImage checks it to queue
            // ImageLoadWaitThread and show the progress dialog.
            this.m_bReadThread = true;
            Point currPoint = this.m_DrawComponentInfo.projectManager.PlatePointList[PointIndex];

            try
            {
                // One slot per channel index 0 to 3. Unsaved channels stay null.
                byte[][] buffer = new byte[4][];

                // Timelapse
                if (nCurrentCycle > -1)
                {
                    // c:\user\~~~~~~~~~~~~~~~~~~~\TIMELINEIMAGES\CHANNEL_F2\TIMELINE_00001.JPG
                    StringBuilder directory = new StringBuilder();
                    // Reached only when the cycle is 0 or more. A negative cycle skips drawing but
                    // still reaches the end, where it is stored as the selected index and the
                    // progress display is hidden.
                    StringBuilder path = new StringBuilder();
                    StringBuilder pathMinimum = new StringBuilder();
                    directory.Append(m_DrawComponentInfo.projectManager.getProjectPath());
                    directory.Append(@"\TIMELINEIMAGES");

                    int TotalChannel = 0;
                    CHANNEL currentChannel = CHANNEL.NONE;
                    for (int i = 0; i <= 3; ++i)
                    {
                        if (!m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i]) continue;
                        // Shared per-cycle image: cycle 7 gives <project>\TIMELINEIMAGES<channel
                        // dir>\TIMELINE_00007 plus the format extension.
                        path.Clear();
                        path.Append(directory);
                        path.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                        path.Append(@"\");
                        path.Append("TIMELINE");
                        path.Append("_");
                        path.Append(nCurrentCycle.ToString("00000"));
                        path.Append(IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));

                        // Position-specific image: MoveIndex 3 and cycle 7 give
                        // TIMELINE_POSITION00003_00007 plus the extension. It is checked first, so
                        // it wins over the shared per-cycle file.
                        pathMinimum.Clear();
                        pathMinimum.Append(directory);
                        pathMinimum.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                        pathMinimum.Append(@"\");
                        pathMinimum.Append("TIMELINE");
                        pathMinimum.Append("_");
                        pathMinimum.Append("POSITION");
                        pathMinimum.Append(currPoint.MoveIndex.ToString("00000"));
                        pathMinimum.Append("_");
                        pathMinimum.Append(nCurrentCycle.ToString("00000"));
                        pathMinimum.Append(IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));

                        if (File.Exists(pathMinimum.ToString()))
                        {
                            try
                            {
                                BitmapHandler.Handler.GetBitmapBuffer(pathMinimum.ToString(), out buffer[i]);
                            }
                            catch (Exception e)
                            {
                                // A read failure clears the flag, hides progress and abandons the
                                // whole composite, including channels already loaded.
                                this.m_bReadThread = false;
                                this.m_MessageClass.HideProgress();

                                return;
                            }
                        }
                        else if (File.Exists(path.ToString()))
                        {
                            try
                            {

                                BitmapHandler.Handler.GetBitmapBuffer(path.ToString(), out buffer[i]);
                            }
                            catch (Exception e)
                            {
                                this.m_bReadThread = false;
                                this.m_MessageClass.HideProgress();

                                return;
                            }
                        }
                        else
                        {
                            // When neither file exists, a placeholder resized to the preview size
                            // fills the slot. The channel still counts toward TotalChannel.
                            using (Bitmap bmp = new Bitmap(Properties.Resources.preview_bg2, PreviewSize.Width, PreviewSize.Height))
                                BitmapHandler.Handler.GetBitmapBuffer(bmp, out buffer[i]);
                        }
                        // After the loop, currentChannel holds the last saved channel. It is used
                        // only when exactly one channel was found.
                        ++TotalChannel;
                        currentChannel = (CHANNEL)i;
                    }

                    if (TotalChannel > 0)
                    {
                        this.m_Preview.m_PreImageSize = PreviewSize;
                        byte[] mergeBuffer = null;
                        // With exactly one channel, the image is cloned and adjusted alone; two or
                        // more go to ImageMerge with the per-channel brightness and contrast
                        // arrays and m_PreviewMode. Brightness 100 and contrast 0 are the neutral
                        // values, and brightness is passed as an offset from 100. Example:
                        // brightness 120 and contrast 10 are passed as 20 and 10. A non-BRIGHT
                        // channel is converted to BRIGHT before the adjustment and back
                        // afterwards.
                        if (TotalChannel == 1 && currentChannel != CHANNEL.NONE)
                        {
                            mergeBuffer = buffer[(int)currentChannel].Clone() as byte[];
                            if (m_SnapImageBrightness[(int)currentChannel] != 100d || m_SnapImageContrast[(int)currentChannel] != 0d)
                            {
                                if ((int)currentChannel != (int)CHANNEL.BRIGHT) BitmapHandler.Handler.ChangeToChannel(ref mergeBuffer, this.m_Preview.m_PreImageSize, currentChannel, CHANNEL.BRIGHT, false);
                                BitmapHandler.Handler.SetContrastAndBrightness(ref mergeBuffer, this.m_Preview.m_PreImageSize.Width, this.m_Preview.m_PreImageSize.Height, this.m_SnapImageBrightness[(int)currentChannel] - 100, (int)this.m_SnapImageContrast[(int)currentChannel]);
                                if ((int)currentChannel != (int)CHANNEL.BRIGHT) BitmapHandler.Handler.ChangeToChannel(ref mergeBuffer, this.m_Preview.m_PreImageSize, CHANNEL.BRIGHT, currentChannel, false);
                            }
                            else
                            {
                                // With neutral settings, only the channel colouring is applied.
                                BitmapHandler.Handler.SetChannelImage(ref mergeBuffer, this.m_Preview.m_PreImageSize, currentChannel, false);
                            }
                        }
                        else mergeBuffer = BitmapHandler.Handler.ImageMerge(m_Preview.m_PreImageSize, 1, buffer, this.m_SnapImageBrightness, this.m_SnapImageContrast, this.m_PreviewMode);


                        // Drops the per-channel arrays before the larger background and composite
                        // buffers are allocated.
                        for (int i = 0; i <= 3; ++i)
                            if (buffer[i] != null) buffer[i] = null;

                        // Draws the vessel layout at the preview size. DrawAllImageMerge then
                        // places the merged image on it, using the plate point list, the current
                        // point's MoveIndex and the cycle.
                        byte[] backBuffer = BitmapHandler.Handler.DrawAllImageBackground(this.m_DrawComponentInfo.m_VesselInfo, this.m_DrawComponentInfo.projectManager.ProjectInfo, PreviewSize, this.m_DefaultPointInfo);
                        byte[] afterBuffer = BitmapHandler.Handler.DrawAllImageMerge(m_DrawComponentInfo.m_VesselInfo, this.m_DrawComponentInfo.projectManager.ProjectInfo, PreviewSize, backBuffer, mergeBuffer, this.m_DefaultPointInfo, m_DrawComponentInfo.projectManager.PlatePointList, true, currPoint.MoveIndex, this.m_PreviewMode, nCurrentCycle);
                        // If the composite comes back null, mergeBuffer keeps the merged image
                        // without the background.
                        if (afterBuffer != null) mergeBuffer = afterBuffer.Clone() as byte[];
                        afterBuffer = null;
                        backBuffer = null;

                        if (mergeBuffer != null)
                        {
                            this.m_Preview.m_PreviewImage = null;
                            this.m_Preview.m_PreImageSize = new Size(PreviewSize.Width, PreviewSize.Height);
                            this.m_Preview.m_PreviewImage = mergeBuffer;
                            mergeBuffer = null;
                            // The snap info is set only while the timelapse playback thread is not
                            // running.
                            if (!m_bShowTimelapseImagesThread) this.m_Preview.SetSnapInfo(1);
                            this.m_Preview.m_bPreviewRefresh = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any other exception clears the read flag and returns, leaving
                // m_nImageSelectedIndex unchanged.
                this.m_bReadThread = false;
                return;
            }

            this.m_bReadThread = false;
            // Recorded only after a complete pass, so the selected index matches the image now in
            // m_Preview.
            this.m_nImageSelectedIndex = nCurrentCycle;
            this.m_MessageClass.HideProgress();
        }

        /// <summary>
        /// A forced index, when its flag is set, wins over the slider. Otherwise the slider value
        /// is returned as is, without subtracting one.
        /// </summary>
        private int GetImageListSelectIndex()
        {
            int nIndex = -1;
            if (m_bForceImageSeltctIndex) nIndex = m_nForceImageSeltctIndex;
            else nIndex = (int)SliderCycle.Value;
            return nIndex;
        }

        /// <summary>
        /// The slider reports 1-based values, and the list index is 0-based. Example: nvalue 5
        /// selects index 4, and the label shows 00005.
        /// </summary>
        private void CycleSliderSelectIndexChanged(int tag, int subtag, int nvalue)
        {
            ImageListSelectIndex(nvalue - 1);
            lblCurrCycleIndex.Text = nvalue.ToString("00000");
        }

        /// <summary>
        /// While the slider is dragged, only the label follows. Images load when the selected value
        /// changes.
        /// </summary>
        private void CycleSliderMoveIndexChanged(int tag, int subtag, int nvalue)
        {
            lblCurrCycleIndex.Text = nvalue.ToString("00000");
        }
        /// <summary>
        /// Re-runs itself on the UI thread through a blocking Invoke. A negative index is raised to
        /// 0. The method then moves the slider to the 1-based value and loads the cycle, either as
        /// a whole-plate composite (run synchronously here) or through ReadImage.
        /// </summary>
        public void ImageListSelectIndex(int nIndex)
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() => { ImageListSelectIndex(nIndex); }));
            else
            {
                if (nIndex < 0) nIndex = 0;
                int nRealIndex = nIndex;
                if (nRealIndex < 0) return;

                // 현재 Cellction보여주기 : Preview.Mode 4개중에 하나로 호출..
                m_nImageSelectedIndex = nRealIndex;

                SliderCycle.MoveToValue(m_nImageSelectedIndex + 1);
                if (m_bAllImageLoad)
                    DrawAllImageLoad(new[] { (object)m_nImageSelectedIndex, (object)this.m_DrawComponentInfo.SelectedPointIndex() });
                else
                {
                    if (m_bShowTimelapseImagesThread)
                        // false, false : 복사 시간을 줄이기 위해 
                        ReadImage(false, false);
                    else
                        // true, true : 이미지 최초 선택시 
                        ReadImage(true, true);
                }
                // Refreshed after the load, because DrawAllImageLoad may have changed
                // m_nImageSelectedIndex.
                lblCurrCycleIndex.Text = (m_nImageSelectedIndex + 1).ToString("00000");
            }

        }

        /// <summary>
        /// Shows the selected cycle in the current mode, either the whole-plate composite or a
        /// single-point read, on a worker thread when bThread is true.
        /// </summary>
        private void PreviewByMode(bool bShowProgress, Boolean bThread)
        {
            if (m_nImageSelectedIndex < 0) return;

            // The first call during rendering raises the stop flag and carries on. A later call,
            // made while that stop request is still pending, returns at once.
            if (m_bImageRendering)
            {
                if (m_bStopImageRendering) return;
                this.m_bStopImageRendering = true;
            }

            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has synced the all-image lock and moved the
                // slider, so both are updated before loading starts.
                this.Invoke((MethodInvoker)delegate
                {
                    if (this.chkAllImage.m_bLock != m_bAllImageLoad)
                    {
                        this.chkAllImage.SetImageLock(m_bAllImageLoad);
                    }
                    SliderCycle.MoveToValue(m_nImageSelectedIndex + 1);
                });
            }
            else
            {
                if (this.chkAllImage.m_bLock != m_bAllImageLoad)
                {
                    this.chkAllImage.SetImageLock(m_bAllImageLoad);
                }
                SliderCycle.MoveToValue(m_nImageSelectedIndex + 1);
            }

            if (m_bAllImageLoad)
            {
                // DrawAllImageLoad takes a single object parameter, so it matches WaitCallback and
                // can be queued directly with the {cycle, point} array.
                if (bThread)
                    ThreadPool.QueueUserWorkItem(DrawAllImageLoad, new[] { (object)m_nImageSelectedIndex, (object)this.m_DrawComponentInfo.SelectedPointIndex() });
                else
                    DrawAllImageLoad(new[] { (object)m_nImageSelectedIndex, (object)this.m_DrawComponentInfo.SelectedPointIndex() });
            }
            else
            {
                // ReadImage turns m_bAllImageLoad off, so later selections take this path until
                // all-image mode is turned on again.
                ReadImage(bShowProgress, bThread);
            }
        }

        /// <summary>
        /// Shorthand that never shows progress.
        /// </summary>
        private void ReadImage(bool bThread)
        {
            ReadImage(false, bThread);
        }
        /// <summary>
        /// Switches to single-image mode by clearing m_bAllImageLoad, then runs ReadImageThread
        /// with bShowProgress as its argument.
        /// </summary>
        private void ReadImage(bool bShowProgress, bool bThread)
        {
            this.m_ViewMode = VIEWMODE.IMAGE;
            this.m_bAllImageLoad = false;

            // If a DrawAllImageLoad read is still flagged, a waiting worker is queued and the
            // progress dialog is shown before this read starts.
            if (this.m_bReadThread)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ImageLoadWaitThread));
                this.m_MessageClass.ShowDialogProgress();
            }

            // 70.19/0827 현재 보여지고 있을 경우(Visible프로퍼티) 쓰레드 또는 Invoke처리...
            // 70.19/0827 그렇치 않은 경우 그냥 바로 처리
            if (this.Visible)
            {
                // bShowProgress travels as the ThreadPool state object. When the form is hidden,
                // the read always runs synchronously, whatever bThread says.
                if (bThread)
                    ThreadPool.QueueUserWorkItem(ReadImageThread, bShowProgress);
                else
                    this.ReadImageThread(bShowProgress);
            }
            else
                this.ReadImageThread(bShowProgress);
        }

        /// <summary>
        /// Builds a preview at m_StitchResolution for scan or timelapse-scan projects. For each
        /// saved channel with an entry at the selected index, it uses a cached STITCH image if one
        /// exists. Otherwise it tiles the numbered images into a grid and writes the result as that
        /// STITCH file. newSize stays Size.Empty when project info or the list is missing.
        /// </summary>
        private void PreviewScanImage(PROJECTMODE projectmode, string path, out Size newSize)
        {
            newSize = Size.Empty;
            if (this.m_DrawComponentInfo.projectManager.ProjectInfo == null || m_ImageList == null) return;

            this.m_Preview.m_PreImageSize = this.m_StitchResolution;
            newSize = m_StitchResolution;

            // !!! -> Mosaic이미지는 명확하게 가로로 나누어 떨어지지 않고 미세하게 늘어나는 부분이 존재함...
            int nUnitWidth = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
            int nUnitHeight = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
            if (nUnitWidth % 4 != 0 ) nUnitWidth += 4 - (nUnitWidth % 4);
            if (nUnitHeight % 4 != 0) nUnitHeight += 4 - (nUnitHeight %4 );

            byte[][] buffer = new byte[4][];
            bool bDrawMerge = false;

            StringBuilder root = new StringBuilder();
            StringBuilder stitchpath = new StringBuilder();
            StringBuilder path2 = new StringBuilder();
            for (int i = 0; i < 4; ++i)
            {
                // 해당 포인트에 올이미지가 존재하는지 판단하고 Length[채널]의 FileList가 0보다 큰지 판단......
                if (m_ImageList[i] == null) continue;
                // Channels whose list does not reach the selected index are skipped, and their
                // buffer slot stays null.
                if (m_ImageList[i].m_List.Count <= m_nImageSelectedIndex || m_nImageSelectedIndex < 0) continue;

                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i])
                {
                    // The slot is first filled with the placeholder, so a channel whose folder is
                    // missing still holds a background image.
                    using(Bitmap bmp = new Bitmap(Properties.Resources.preview_bg, m_Preview.m_PreImageSize.Width, m_Preview.m_PreImageSize.Height))
                        BitmapHandler.Handler.GetBitmapBuffer(bmp, out buffer[i]);
                    root.Clear();
                    // SCAN mode always reads folder "SCAN 00001". TIMELAPSE uses the selected
                    // index plus one, so index 4 reads "SCAN 00005\". Any other mode leaves root
                    // empty, and the directory check below skips the channel.
                    if (projectmode == PROJECTMODE.SCAN )
                    {
                        root.Append(path);
                        root.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                        root.Append(@"\SCAN");
                        root.Append(String.Format(" {0:00000}\\", 1));
                    }
                    else if (projectmode == PROJECTMODE.TIMELAPSE)
                    {
                        root.Append(path);
                        root.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                        root.Append(@"\SCAN");
                        root.Append(String.Format(" {0:00000}\\", m_nImageSelectedIndex + 1));
                    }
                    
                    if (!Directory.Exists(root.ToString())) continue;
                    stitchpath.Clear();
                    stitchpath.Append(root);
                    stitchpath.Append(@"STITCH");
                    stitchpath.Append(IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                    // A cached STITCH file is resized straight to the preview size, and no tiling
                    // is done.
                    if (File.Exists(stitchpath.ToString()))
                    {
                        BitmapHandler.Handler.GetResizeImage(stitchpath.ToString(), out buffer[i], this.m_Preview.m_PreImageSize);
                        bDrawMerge = true;
                    }
                    else
                    {

                        // Tile sizes start from an even split of the preview, and the remainders
                        // decide which side drives the final tile size.
                        Size UnitSize = new Size(this.m_Preview.m_PreImageSize.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX, this.m_Preview.m_PreImageSize.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY);
                        // Miscellaneous....
                        int nWidthMiscellaneous = this.m_Preview.m_PreImageSize.Width - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * UnitSize.Width;
                        int nHeightMiscellaneous = this.m_Preview.m_PreImageSize.Height - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * UnitSize.Height;

                        // 기존 이미지 유지 
                        if (nWidthMiscellaneous > nHeightMiscellaneous || UnitSize.Width <= UnitSize.Height)
                        {
                            // The width drives the tile size, and the height follows the preview's
                            // aspect ratio. Example: preview 1000x800 with a 3x2 grid gives a
                            // first tile of 333x400 and remainders 1 and 0. This branch then gives
                            // width 333 and height 800*333/1000 = 266.
                            UnitSize.Width = (this.m_Preview.m_PreImageSize.Width - nWidthMiscellaneous) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                            UnitSize.Height = this.m_Preview.m_PreImageSize.Height * UnitSize.Width / this.m_Preview.m_PreImageSize.Width;
                        }
                        else
                        {
                            // The height drives the tile size, and the width is scaled to the
                            // preview's aspect ratio.
                            UnitSize.Height = (this.m_Preview.m_PreImageSize.Height - nHeightMiscellaneous) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                            UnitSize.Width = this.m_Preview.m_PreImageSize.Width * UnitSize.Height / this.m_Preview.m_PreImageSize.Height;
                        }
                        
                        // Both sides are rounded down to a multiple of 4. In the example, 333x266
                        // becomes 332x264.
                        if (UnitSize.Width % 4 != 0) UnitSize.Width -= UnitSize.Width % 4;
                        if (UnitSize.Height % 4 != 0) UnitSize.Height -= UnitSize.Height % 4;
                        // Half of the leftover space becomes the margin that centres the grid. In
                        // the example, (1000-996)/2 = 2 and (800-528)/2 = 136.
                        nWidthMiscellaneous = (this.m_Preview.m_PreImageSize.Width - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * UnitSize.Width) / 2;
                        nHeightMiscellaneous = (this.m_Preview.m_PreImageSize.Height - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * UnitSize.Height) / 2;
                        // Tile files are numbered from 1 in row-major order. With a 3-column grid,
                        // j = 4 (file 00005) lands in column 1 of row 1.
                        int nTotalImage = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                        // 1~ n;
                        using (Bitmap bmp = new Bitmap(Properties.Resources.preview_bg, m_Preview.m_PreImageSize.Width, m_Preview.m_PreImageSize.Height))
                        {
                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                for (int j = 0; j < nTotalImage; ++j)
                                {
                                    path2.Clear();
                                    path2.Append(root);
                                    path2.Append((j + 1).ToString("00000"));
                                    path2.Append(IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                                    // A missing tile file leaves its cell showing the background.
                                    if (!File.Exists(path2.ToString())) continue;
                                    int nXIndex = j % m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                                    int nYIndex = j / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;

                                    Bitmap ImageSmall = null;
                                    BitmapHandler.Handler.GetResizeImage(path2.ToString(), out ImageSmall, UnitSize);
                                    if (ImageSmall == null) continue;
                                    g.DrawImage(ImageSmall, new System.Drawing.Point(
                                        nWidthMiscellaneous + UnitSize.Width * nXIndex,
                                        nHeightMiscellaneous + UnitSize.Height * nYIndex));
                                    // Each resized tile is disposed right after it is drawn.
                                    if (ImageSmall != null) ImageSmall.Dispose();
                                    ImageSmall = null;
                                }
                            }

                            // The tiled bitmap becomes the channel buffer and is also written to
                            // stitchpath, so the next call for this folder takes the cached STITCH
                            // branch.
                            BitmapHandler.Handler.GetBitmapBuffer(bmp, out buffer[i]);
                            BitmapHandler.Handler.VaryQualityLevel(bmp, this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat, stitchpath.ToString());
                        }
                        bDrawMerge = true;
                    }
                }
            }

            // Preview Mode가 아닌 Snap모드 일 경우에만 그림...
            if (!m_Preview.m_bPreviewRefresh & bDrawMerge)
            {
                // Runs only if at least one channel produced a stitched image and no refresh is
                // pending. All four slots are passed, including nulls for skipped channels, with
                // the per-channel brightness and contrast arrays.
                byte[] mergetBuffer = BitmapHandler.Handler.ImageMerge(this.m_Preview.m_PreImageSize, 1, buffer,
                                    this.m_SnapImageBrightness, this.m_SnapImageContrast, this.m_PreviewMode);

                if (mergetBuffer != null)
                {
                    this.m_Preview.m_PreviewImage = null;
                    this.m_Preview.m_PreviewImage = mergetBuffer;
                    mergetBuffer = null;
                    // As in DrawAllImageLoad, the snap info is set only while timelapse playback
                    // is not running.
                    if (!m_bShowTimelapseImagesThread) this.m_Preview.SetSnapInfo(1);
                    this.m_Preview.m_bPreviewRefresh = true;
                }
            }

            // 메모리 해제
            for (int i = 0; i < 4; ++i)
                buffer[i] = null;
        }
    }
}
