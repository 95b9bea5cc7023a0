using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Algorithm.Confluence;
using Algorithm.Count;
using Draw;
using Information;
using MapEditor;
using OpenCvSharp;

namespace STATLibrary.Common
{
    /// <summary>
    /// The workers btnConfluence_MouseUp and the AnalysisDataProcess* loops queue, and the image,
    /// result and graph helpers they call. Growth curve and wound healing measure confluence
    /// (CONFLUENCE on the bright field, ConfluenceInfo on the fluorescence channels), scratch
    /// runs ImageProcessingForScratch (CONFLUENCE and ClassFindMaxima), single spheroid runs
    /// SingleSpheroid on the bright field.
    /// </summary>
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// One scratch pass: the image of each channel (path without extension), the initial
        /// wound image and the folder of the wound masks, with what to save and show.
        /// </summary>
        private class ConfluenceParam
        {
            public Size imgSize;
            public bool bSaveFile;
            public bool bShowResult;
            public bool bHideProgress;
            public double elapsedTime;
            public bool bScan;
            public bool[] bChannel = new bool[4];
            public bool mskCycle;
            public bool bFirst;
            public bool bCalibration;
            public Rectangle areaIntersect = Rectangle.Empty;
            public string[] imgPath = new string[4];
            public string[] woundPath = new string[4];
            public string[] mskPath = new string[4];
            public string[] scanPath = new string[4];
        }

        /// <summary>
        /// What RunAnalysis* does once its single-image worker has finished (it marks the
        /// channel's result as present and reads the saved results), and whether the worker
        /// finished before RunAnalysis* handed that over.
        /// </summary>
        private Action m_AfterAnalysis = null;
        private bool m_bAnalysisFinished = false;
        private readonly object m_AfterAnalysisLock = new object();

        /// <summary>
        /// RunAnalysis*: runs after now when the worker has already finished, else leaves it for
        /// the worker.
        /// </summary>
        private void RunAfterAnalysis(Action after)
        {
            lock (m_AfterAnalysisLock)
            {
                if (!m_bAnalysisFinished) { m_AfterAnalysis = after; return; }
                m_bAnalysisFinished = false;
            }
            after();
        }

        /// <summary>
        /// The single-image worker has finished: runs what RunAnalysis* left, on the window's
        /// thread.
        /// </summary>
        private void RunAfterAnalysis()
        {
            Action after;
            lock (m_AfterAnalysisLock)
            {
                after = m_AfterAnalysis;
                m_AfterAnalysis = null;
                if (after == null) { m_bAnalysisFinished = true; return; }
            }
            try
            {
                if (InvokeRequired) Invoke(after); else after();
            }
            catch (InvalidOperationException)
            {
                // The window was closed while the worker ran.
            }
        }

        private void initRelatedItemOfPreviewImage()
        {
            m_Preview = new PreviewImage(picView);
            m_Preview.m_ViewResolution = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution;
            m_Preview.m_Magnification = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification;
            ThreadPool.QueueUserWorkItem(PreviewShowThread);
            LoadImage(true);

            // The state of every well position (the runs over the plate mark the well they work
            // on): wells with points are USED, the selected one SELECT.
            m_bWellStatus = new WELLSTATUS[m_DrawComponentInfo.m_VesselInfo.nX * m_DrawComponentInfo.m_VesselInfo.nY];
            foreach (Vessel.PlateInfo.Point p in m_DrawComponentInfo.projectManager.PlatePointList)
                if (p.WellIndex > 0 && p.WellIndex <= m_bWellStatus.Length)
                    m_bWellStatus[p.WellIndex - 1] = p.WellIndex == m_DrawComponentInfo.GetSelectedWellIndex() ? WELLSTATUS.SELECT : WELLSTATUS.USED;
        }

        /// <summary>
        /// Draws the preview (with the scale bar when it is on) whenever a refresh is asked for.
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
                        Invoke(new MethodInvoker(() =>
                        {
                            // The preview draws the scale bar in the colour btnScaleBar chose.
                            m_Preview.m_bScalebar = m_bScaleBar;
                            m_Preview.ChangePictureBoxImage(true);
                        }));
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
        /// The image of one channel for the selected cycle of the selected point: the cycle file,
        /// or the stitched image of a scan project. Null when it does not exist.
        /// </summary>
        private string ImagePathOfSelectedCycle(int ch)
        {
            Project.ProjectInfo info = m_DrawComponentInfo.projectManager.ProjectInfo;
            int nIndex = m_DrawComponentInfo.SelectedPointIndex();
            if (nIndex < 0) return null;
            Vessel.PlateInfo.Point p = m_DrawComponentInfo.projectManager.PlatePointList[nIndex];
            string path = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + p.WellString + "\\POINT " + p.MoveIndex.ToString("00000") + SYSTEMPATH.GetChannelDirectory((CHANNEL)ch);
            if (info.m_bScan) path += "\\SCAN " + (m_nImageSelectedIndex + 1).ToString("00000") + "\\STITCH";
            else path += "\\" + m_nImageSelectedIndex.ToString("00000");
            return path + IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);
        }

        /// <summary>
        /// Reads (bReload, or when nothing is loaded) the images of the selected cycle into
        /// m_Images and shows the selected channel with its brightness and contrast, with the
        /// analysed region drawn over it when a result is present.
        /// </summary>
        private void LoadImage(bool bReload)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => LoadImage(bReload))); return; }
            if (m_Images == null) m_Images = new byte[4][];
            Size size = m_ImageSize;
            bool bEmpty = m_Images[0] == null && m_Images[1] == null && m_Images[2] == null && m_Images[3] == null;
            if (bReload || bEmpty)
            {
                for (int ch = 0; ch < 4; ch++)
                {
                    m_Images[ch] = null;
                    if (!m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[ch]) continue;
                    string path = ImagePathOfSelectedCycle(ch);
                    if (path != null && File.Exists(path)) size = BitmapHandler.Handler.GetBitmapBuffer(path, out m_Images[ch]);
                }
            }

            CHANNEL sel = SelectedChannel();
            if (sel == CHANNEL.NONE) sel = CHANNEL.BRIGHT;
            if (m_Images[(int)sel] == null) return;

            byte[] image = m_Images[(int)sel].Clone() as byte[];
            if (m_SnapImageBrightness[(int)sel] != 100 || m_SnapImageContrast[(int)sel] != 0)
            {
                if (sel != CHANNEL.BRIGHT) BitmapHandler.Handler.ChangeToChannel(ref image, size, sel, CHANNEL.BRIGHT, false);
                BitmapHandler.Handler.SetContrastAndBrightness(ref image, size.Width, size.Height, m_SnapImageBrightness[(int)sel] - 100, (int)m_SnapImageContrast[(int)sel]);
                if (sel != CHANNEL.BRIGHT) BitmapHandler.Handler.ChangeToChannel(ref image, size, CHANNEL.BRIGHT, sel, false);
            }
            else if (sel != CHANNEL.BRIGHT)
                BitmapHandler.Handler.SetChannelImage(ref image, size, sel, false);

            if (btnConfluence.m_bLock && m_FindMaxima.m_AnalysisParam.m_bResult[(int)sel] && m_SegmentedImages != null && m_SegmentedImages[(int)sel] != null)
                DrawRegionOver(image, size, m_SegmentedImages[(int)sel], sel == CHANNEL.RFP ? Color.Lime : Color.Red);

            m_Preview.m_PreImageSize = size;
            m_Preview.m_PreviewImage = image;
            m_Preview.m_bPreviewRefresh = true;
            DrawIntensityGraph(m_Images);
        }

        /// <summary>
        /// Colours the edge pixels of a one-byte-per-pixel region mask into a 24-bit image.
        /// </summary>
        private static void DrawRegionOver(byte[] image, Size size, byte[] mask, Color color)
        {
            if (mask.Length < size.Width * size.Height || image.Length < size.Width * size.Height * 3) return;
            for (int y = 1; y < size.Height - 1; y++)
                for (int x = 1; x < size.Width - 1; x++)
                {
                    int i = y * size.Width + x;
                    if (mask[i] == 0) continue;
                    if (mask[i - 1] != 0 && mask[i + 1] != 0 && mask[i - size.Width] != 0 && mask[i + size.Width] != 0) continue;
                    image[i * 3] = color.B; image[i * 3 + 1] = color.G; image[i * 3 + 2] = color.R;
                }
        }

        /// <summary>
        /// Counts the found cells of a channel that pass the size gate (m_nMin..m_nMax; larger
        /// cells are left out when m_bSizeMaxZero, else counted at the maximum) into the cell
        /// count, area and confluence of the analysis parameters.
        /// </summary>
        private void CountResult(CHANNEL channel)
        {
            ClassFindMaxima.ClassAnalysisParam param = m_FindMaxima.m_AnalysisParam;
            int ch = (int)channel;
            param.m_nTotalCellCount[ch] = 0;
            param.m_nTotalCellArea[ch] = 0;
            if (param.m_AnalysisRes[ch] == null) return;
            foreach (ClassFindMaxima.ClassMaximaInfo cell in param.m_AnalysisRes[ch])
            {
                int nSize = cell.nSize;
                if (nSize < param.m_nMin[ch]) continue;
                if (nSize > param.m_nMax[ch])
                {
                    if (param.m_bSizeMaxZero[ch]) continue;
                    nSize = param.m_nMax[ch];
                }
                param.m_nTotalCellCount[ch]++;
                param.m_nTotalCellArea[ch] += nSize;
            }
            param.m_nTotalCellConfluence[ch] = param.m_nTotalCellArea[ch] / (double)(m_ImageSize.Width * m_ImageSize.Height) * 10000d;
        }

        /// <summary>
        /// Shows the result of a channel: for growth curve and wound healing its row in the result
        /// list, and (bShow) the image with the analysed region drawn over it.
        /// </summary>
        private void CheckInformation(CHANNEL channel, bool bShow)
        {
            if (channel == CHANNEL.NONE) return;
            if (InvokeRequired) { Invoke(new MethodInvoker(() => CheckInformation(channel, bShow))); return; }
            if (m_analysis == AnalysisType.Growth_Curve || m_analysis == AnalysisType.Wound_Healing)
            {
                string position = m_DrawComponentInfo.GetCurrentSeletedWellString() + "_" + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");
                AddListResult(position, (m_nImageSelectedIndex + 1).ToString("00000"), m_FindMaxima.m_AnalysisParam.m_nTotalCellConfluence[(int)channel] / 100d, channel);
            }
            if (bShow) LoadImage(false);
        }

        /// <summary>
        /// Confluence of the loaded images (m_Images): the bright field through CONFLUENCE (its
        /// region is also the cell mask of the fluorescence channels), each fluorescence channel
        /// through ConfluenceInfo inside that mask. objects: { Size, bool show result, ... }.
        /// Results go to m_nTotalCellConfluence (hundredths of a percent), m_nTotalCellArea and
        /// m_SegmentedImages.
        /// </summary>
        private void ImageProcessingForConfluence(object objects)
        {
            object[] param = (object[])objects;
            Size size = (Size)param[0];
            bool bShowResult = (bool)param[1];
            ClassFindMaxima.ClassAnalysisParam analysisParam = m_FindMaxima.m_AnalysisParam;
            CHANNEL shown = CHANNEL.NONE;
            m_FindMaxima.m_bExeption = false;
            try
            {
                int nPixels = size.Width * size.Height;
                byte[] mask = null;
                if (m_Images[0] != null)
                {
                    CONFLUENCE confluence = new CONFLUENCE();
                    confluence.GetConfluence(m_Images[0], size, 11 - m_ConfluenceInfo.m_Range, 11 - m_ConfluenceInfo.m_Base, true);
                    mask = new byte[nPixels];
                    Array.Copy(confluence.m_RegionMask, mask, nPixels);
                    if (analysisParam.m_bChannel[0])
                    {
                        analysisParam.m_nTotalCellConfluence[0] = confluence.m_RegionRate * 10000d;
                        analysisParam.m_nTotalCellArea[0] = confluence.m_RegionRate * nPixels;
                        m_SegmentedImages[0] = mask;
                        shown = CHANNEL.BRIGHT;
                    }
                    confluence.UnInitialize();
                }
                if (mask == null)
                {
                    // Without a bright field every pixel counts as cell region.
                    mask = new byte[nPixels];
                    for (int i = 0; i < nPixels; i++) mask[i] = 1;
                }

                for (int ch = 1; ch < 4; ch++)
                {
                    m_SegmentedImages[ch] = null;
                    if (!analysisParam.m_bChannel[ch] || m_Images[ch] == null) continue;
                    m_ConfluenceInfo.m_MaskImg = Array.ConvertAll(mask, v => v != 0 ? (byte)1 : (byte)0);
                    m_ConfluenceInfo.FlouscenceConfluence((CHANNEL)ch, size, m_Images[ch]);
                    m_ConfluenceInfo.FlouscenceConfluenceDraw((CHANNEL)ch, size, m_ConfluenceInfo.m_FLevel);
                    byte[] region = new byte[nPixels];
                    int nArea = 0;
                    for (int i = 0; i < nPixels; i++)
                        if (m_ConfluenceInfo.m_FlouresenceImg[i * 3] != 0 || m_ConfluenceInfo.m_FlouresenceImg[i * 3 + 1] != 0 || m_ConfluenceInfo.m_FlouresenceImg[i * 3 + 2] != 0)
                        {
                            region[i] = MaximumIntensityGationLevel;
                            nArea++;
                        }
                    m_SegmentedImages[ch] = region;
                    analysisParam.m_nTotalCellArea[ch] = nArea;
                    analysisParam.m_nTotalCellConfluence[ch] = nArea / (double)nPixels * 10000d;
                    shown = (CHANNEL)ch;
                }
            }
            catch (Exception)
            {
                m_FindMaxima.m_bExeption = true;
            }

            if (bShowResult)
            {
                try
                {
                    for (int ch = 0; ch < 4; ch++)
                        if (analysisParam.m_bChannel[ch]) CheckInformation((CHANNEL)ch, false);
                    m_MessageClass.HideProgressMessage();
                    if (shown != CHANNEL.NONE) LoadImage(false);
                }
                catch (InvalidOperationException)
                {
                    // The window was closed while the worker ran.
                }
                RunAfterAnalysis();
            }
        }

        /// <summary>
        /// Confluence of the stitched image of a scan project's selected cycle.
        /// </summary>
        private void ScanImageProcessingForConfluence(object objects)
        {
            ImageProcessingForConfluence(new object[] { m_Preview.m_PreImageSize, (bool)((object[])objects)[1], false, true });
        }

        /// <summary>
        /// Scratch analysis of the stitched image of a scan project's selected cycle.
        /// </summary>
        private void ScanImageProcessingForScratch(object objects)
        {
            ConfluenceParam param = new ConfluenceParam();
            param.imgSize = m_Preview.m_PreImageSize;
            param.bShowResult = (bool)((object[])objects)[1];
            param.bHideProgress = true;
            param.bScan = true;
            param.bChannel = m_FindMaxima.m_AnalysisParam.m_bChannel;
            param.mskCycle = param.bFirst = (m_nImageSelectedIndex == 0);
            for (int ch = 0; ch < 4; ch++)
            {
                string path = ImagePathOfSelectedCycle(ch);
                if (path == null) continue;
                param.imgPath[ch] = path.Substring(0, path.LastIndexOf('.'));
                param.mskPath[ch] = Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar)).Replace(Path.DirectorySeparatorChar, '\\');
                param.scanPath[ch] = param.mskPath[ch];
            }
            WoundAnalysisProcess(param);
        }

        /// <summary>
        /// Scratch analysis of one image set (ImageProcessingForScratch); a single-image run then
        /// reads its results.
        /// </summary>
        private void WoundAnalysisProcess(object objects)
        {
            ConfluenceParam param = (ConfluenceParam)objects;
            m_FindMaxima.m_bExeption = false;
            try
            {
                ImageProcessingForScratch(param);
            }
            catch (Exception)
            {
                m_FindMaxima.m_bExeption = true;
                if (param.bHideProgress) m_MessageClass.HideProgressMessage();
            }
            if (param.bShowResult) RunAfterAnalysis();
        }

        /// <summary>
        /// Single spheroid of the bright-field image (SingleSpheroid with the user levels): its
        /// diameter, perimeter, area, volume and circularity (times 10000, the scale the unit
        /// factor of PlateMap reads), and the mean intensity of every selected channel inside it,
        /// into m_FindMaxima.m_AnalysisParam.m_Values; the mask into
        /// m_SegmentedImages. objects: { Size, bool show result, string[] image paths, bool scan,
        /// string[] result names, Rectangle, bool first }.
        /// </summary>
        private void SpheroidAnalysisProcess(object objects)
        {
            object[] param = (object[])objects;
            Size size = (Size)param[0];
            bool bShowResult = (bool)param[1];
            ClassFindMaxima.ClassAnalysisParam analysisParam = m_FindMaxima.m_AnalysisParam;
            analysisParam.m_Values = new Dictionary<int, Dictionary<int, double[]>>();
            foreach (int key in new int[] { PlateMap.DIAMETER, PlateMap.INTENSITY, PlateMap.AREA, PlateMap.VOLUME, PlateMap.CIRCULARITY, PlateMap.PERIMETER })
            {
                analysisParam.m_Values.Add(key, new Dictionary<int, double[]>());
                analysisParam.m_Values[key].Add(0, new double[4]);
                if (key != PlateMap.INTENSITY && key != PlateMap.CIRCULARITY) analysisParam.m_Values[key].Add(1, new double[4]);
            }
            m_FindMaxima.m_bExeption = false;
            try
            {
                if (m_Images[0] != null)
                {
                    Algorithm.SingleSpheroid.SingleSpheroid spheroid = new Algorithm.SingleSpheroid.SingleSpheroid(null);
                    spheroid.user_circularity = m_ConfluenceInfo.m_Range / 10d;
                    spheroid.user_level = m_ConfluenceInfo.m_Base;
                    spheroid.user_erosonlevel = m_BG2Level;
                    spheroid.user_shrinklevel = m_ShrinkLevel;
                    spheroid.user_contrastlevel = m_ContrastLevel;
                    spheroid.user_smoothlevel = m_SmoothLevel;
                    if (spheroid.Run2(m_Images[0], size) && spheroid.m_List.ContainsKey(spheroid.m_SelectedIndex))
                    {
                        Algorithm.SingleSpheroid.SingleSpheroid.SingleSpheroidInfo found = spheroid.m_List[spheroid.m_SelectedIndex];
                        byte[] mask = spheroid.m_Mask;
                        for (int ch = 0; ch < 4; ch++)
                        {
                            if (!analysisParam.m_bChannel[ch]) continue;
                            foreach (int id in new int[] { 0, 1 })
                            {
                                if (analysisParam.m_Values[PlateMap.DIAMETER].ContainsKey(id)) analysisParam.m_Values[PlateMap.DIAMETER][id][ch] = found.m_Radius * 2d;
                                if (analysisParam.m_Values[PlateMap.AREA].ContainsKey(id)) analysisParam.m_Values[PlateMap.AREA][id][ch] = found.m_Area;
                                if (analysisParam.m_Values[PlateMap.VOLUME].ContainsKey(id)) analysisParam.m_Values[PlateMap.VOLUME][id][ch] = found.m_Volume;
                                if (analysisParam.m_Values[PlateMap.PERIMETER].ContainsKey(id)) analysisParam.m_Values[PlateMap.PERIMETER][id][ch] = found.m_Perimeter;
                            }
                            analysisParam.m_Values[PlateMap.CIRCULARITY][0][ch] = found.m_Circularity * 10000d;
                            double sum = 0; int n = 0;
                            int offset = ch == 2 ? 2 : ch == 3 ? 0 : 1;
                            if (m_Images[ch] != null && mask != null)
                                for (int i = 0; i < size.Width * size.Height && i < mask.Length; i++)
                                    if (mask[i] != 0) { sum += m_Images[ch][i * 3 + offset]; n++; }
                            analysisParam.m_Values[PlateMap.INTENSITY][0][ch] = n > 0 ? sum / n : 0;
                            m_SegmentedImages[ch] = mask;
                        }
                    }
                    else
                        m_FindMaxima.m_bExeption = true;
                }
            }
            catch (Exception)
            {
                m_FindMaxima.m_bExeption = true;
            }

            // A batch run (paths given) also saves the marks the results viewer shows.
            string[] paths = param.Length > 2 ? param[2] as string[] : null;
            if (paths != null && !m_FindMaxima.m_bExeption)
                for (int ch = 0; ch < 4; ch++)
                    if (analysisParam.m_bChannel[ch] && paths[ch] != null && m_SegmentedImages[ch] != null)
                        SaveOutlineImageSpheroid((CHANNEL)ch, null, m_SegmentedImages[ch], size, paths[ch].Substring(0, paths[ch].LastIndexOf('.')), m_analysis, Rectangle.Empty, m_DrawComponentInfo.projectManager.getProjectPath(), false, null, false);

            if (bShowResult)
            {
                try
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        string position = m_DrawComponentInfo.GetCurrentSeletedWellString() + "_" + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");
                        CHANNEL last = CHANNEL.NONE;
                        for (int ch = 0; ch < 4; ch++)
                            if (analysisParam.m_bChannel[ch]) { AddListResult(position, (m_nImageSelectedIndex + 1).ToString("00000"), analysisParam, (CHANNEL)ch); last = (CHANNEL)ch; }
                        if (last != CHANNEL.NONE) RefreshListResult(last);
                    }));
                    m_MessageClass.HideProgressMessage();
                    LoadImage(false);
                }
                catch (InvalidOperationException)
                {
                    // The window was closed while the worker ran.
                }
                RunAfterAnalysis();
            }
        }

        /// <summary>
        /// The cell layer of a segmentation as a binary (0 or 255) mask, one byte per pixel: the
        /// found cells closed over the gaps between neighbouring cells (narrower than a fortieth
        /// of the image width), so that a wider cell-free area, the wound, is left open as one
        /// region.
        /// </summary>
        private byte[] MakeOutlineImage(CHANNEL channel, byte[] segmented, Size size, AnalysisType analysis, Rectangle areaIntersect, bool bScan, bool bFirst)
        {
            byte[] result = new byte[size.Width * size.Height];
            if (segmented == null) return result;
            for (int i = 0; i < result.Length && i < segmented.Length; i++)
                result[i] = segmented[i] != 0 ? (byte)MaximumIntensityGationLevel : (byte)0;
            int d = size.Width / 80 * 2 + 1;
            IplConvKernel kernel = Cv.CreateStructuringElementEx(d, d, d / 2, d / 2, ElementShape.Ellipse);
            using (IplImage layer = new IplImage(new CvSize(size.Width, size.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(result, 0, layer.ImageData, layer.ImageSize);
                Cv.Dilate(layer, layer, kernel);
                Cv.Erode(layer, layer, kernel);
                Marshal.Copy(layer.ImageData, result, 0, layer.ImageSize);
            }
            return result;
        }

        /// <summary>
        /// The file beside an image under the project's Project Analysis\&lt;folder&gt; mirror
        /// tree (where the results viewer reads the marks), its folder created.
        /// </summary>
        private static string MarkPath(string imgPath, string projectPath, string folder, string suffix)
        {
            string path = imgPath.Replace(projectPath, projectPath + "\\Project Analysis\\" + folder) + suffix;
            string local = path.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            return local;
        }

        /// <summary>
        /// Saves a one-byte-per-pixel mask as a grey JPEG.
        /// </summary>
        private static void SaveMask(byte[] mask, Size size, string path)
        {
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[data.Stride];
                for (int y = 0; y < size.Height; y++)
                {
                    for (int x = 0; x < size.Width; x++)
                        row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = mask[y * size.Width + x];
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
                }
                bitmap.UnlockBits(data);
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Saves the scratch marks of an image for the results viewer: the cell confluence mask
        /// (_CCM) and, when given, the wound confluence mask (_WCM).
        /// </summary>
        private void SaveOutlineImageScratch(CHANNEL channel, byte[] cellMask, byte[] woundMask, Size size, string imgPath, AnalysisType analysis, Rectangle areaIntersect, string projectPath, bool bScan, string scanPath, bool bFirst)
        {
            if (cellMask != null) SaveMask(cellMask, size, MarkPath(imgPath, projectPath, "Scratch STAT", "_CCM.JPG"));
            if (woundMask != null) SaveMask(woundMask, size, MarkPath(imgPath, projectPath, "Scratch STAT", "_WCM.JPG"));
        }

        /// <summary>
        /// Saves the spheroid marks of an image for the results viewer: the area mask (_SSM) and
        /// its outline (_SSL).
        /// </summary>
        private void SaveOutlineImageSpheroid(CHANNEL channel, byte[] unused, byte[] areaMask, Size size, string imgPath, AnalysisType analysis, Rectangle areaIntersect, string projectPath, bool bScan, string scanPath, bool bFirst)
        {
            if (areaMask == null) return;
            byte[] line = new byte[size.Width * size.Height];
            for (int y = 1; y < size.Height - 1; y++)
                for (int x = 1; x < size.Width - 1; x++)
                {
                    int i = y * size.Width + x;
                    if (areaMask[i] != 0 && (areaMask[i - 1] == 0 || areaMask[i + 1] == 0 || areaMask[i - size.Width] == 0 || areaMask[i + size.Width] == 0))
                        line[i] = MaximumIntensityGationLevel;
                }
            SaveMask(areaMask, size, MarkPath(imgPath, projectPath, "Single Spheroid", "_SSM.JPG"));
            SaveMask(line, size, MarkPath(imgPath, projectPath, "Single Spheroid", "_SSL.JPG"));
        }

        /// <summary>
        /// Saves growth curve or wound healing results where LoadAnalysisBasic reads them.
        /// </summary>
        public void SaveConfluenceDataBasic(Dictionary<string, ConfluenceValue> confluenceValueList)
        {
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis";
            if (m_analysis == AnalysisType.Growth_Curve)
                directory = directory + @"\Groth Curve";
            else if (m_analysis == AnalysisType.Wound_Healing)
                directory = directory + @"\Wound Healing";
            DirectoryInfo di = new DirectoryInfo(directory);
            if (!di.Exists) di.Create();

            using (Stream writeFileStream = File.Open(directory + @"\" + FileName, FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter writeBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                writeBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                writeBinaryFormatter.Serialize(writeFileStream, confluenceValueList);
            }
        }

        /// <summary>
        /// The growth curve or wound healing values so far, one line per point over the cycles.
        /// objects: { int cycle, Dictionary of ConfluenceValue, bool[] channels }.
        /// </summary>
        private void AnalysisBasicGraphDrawThread(object objects)
        {
            object[] param = (object[])objects;
            Dictionary<string, ConfluenceValue> values = (Dictionary<string, ConfluenceValue>)param[1];
            int ch = FirstChannel((bool[])param[2]);
            List<List<double>> series = new List<List<double>>();
            foreach (ConfluenceValue value in values.Values)
            {
                List<double> line = new List<double>();
                foreach (double v in value.Values[ch]) line.Add(v / 100d);
                series.Add(line);
            }
            DrawCountGraph(series, "Confluence (%)");
        }

        /// <summary>
        /// The wound confluence values so far. objects: { int cycle, results, bool[] channels }.
        /// </summary>
        private void AnalysisScratchGraphDrawThread(object objects)
        {
            object[] param = (object[])objects;
            Dictionary<string, ClassFindMaxima.ClassWoundResult2> values = (Dictionary<string, ClassFindMaxima.ClassWoundResult2>)param[1];
            DrawCountGraph(SeriesOf(values.Values, PlateMap.WOUND_CONFLUENCE, FirstChannel((bool[])param[2]), 100d), "Wound confluence (%)");
        }

        /// <summary>
        /// The spheroid diameters so far. objects: { int cycle, results, bool[] channels }.
        /// </summary>
        private void AnalysisSpheroidGraphDrawThread(object objects)
        {
            object[] param = (object[])objects;
            Dictionary<string, ClassFindMaxima.ClassSpheroidResult2> values = (Dictionary<string, ClassFindMaxima.ClassSpheroidResult2>)param[1];
            List<Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>> data = new List<Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>>();
            foreach (ClassFindMaxima.ClassSpheroidResult2 v in values.Values) data.Add(v.m_DataValues);
            DrawCountGraph(SeriesOf(data, PlateMap.DIAMETER, FirstChannel((bool[])param[2]), 1d), "Diameter");
        }

        private static int FirstChannel(bool[] channels)
        {
            for (int ch = 0; ch < channels.Length; ch++) if (channels[ch]) return ch;
            return 0;
        }

        private static List<List<double>> SeriesOf(IEnumerable<ClassFindMaxima.ClassWoundResult2> results, int key, int ch, double divide)
        {
            List<Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>> data = new List<Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>>();
            foreach (ClassFindMaxima.ClassWoundResult2 v in results) data.Add(v.m_DataValues);
            return SeriesOf(data, key, ch, divide);
        }

        private static List<List<double>> SeriesOf(List<Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>> results, int key, int ch, double divide)
        {
            List<List<double>> series = new List<List<double>>();
            foreach (var dataValues in results)
            {
                List<double> line = new List<double>();
                if (dataValues != null && dataValues.ContainsKey(key) && dataValues[key].ContainsKey(0))
                    foreach (KeyValuePair<int, double[]> cycle in dataValues[key][0]) line.Add(cycle.Value[ch] / divide);
                series.Add(line);
            }
            return series;
        }

        /// <summary>
        /// Draws the series as lines over the cycles into the image view.
        /// </summary>
        private void DrawCountGraph(List<List<double>> series, string title)
        {
            if (IsDisposed) return;
            Size size = picView.Size;
            if (size.Width < 10 || size.Height < 10) return;
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                int nCycle = Math.Max(2, m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle);
                double max = 1;
                foreach (List<double> line in series) foreach (double v in line) max = Math.Max(max, v);
                Rectangle area = new Rectangle(40, 20, size.Width - 60, size.Height - 50);
                g.DrawRectangle(Pens.Gray, area);
                g.DrawString(title, Font, Brushes.Black, 40, 2);
                foreach (List<double> line in series)
                    for (int i = 1; i < line.Count; i++)
                        g.DrawLine(Pens.Blue,
                            area.Left + (float)(i - 1) * area.Width / (nCycle - 1), area.Bottom - (float)(line[i - 1] / max * area.Height),
                            area.Left + (float)i * area.Width / (nCycle - 1), area.Bottom - (float)(line[i] / max * area.Height));
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                Image old = picView.Image;
                picView.Image = bitmap;
                if (old != null) old.Dispose();
            }));
        }

        /// <summary>
        /// Shows the export panel, where the wells, channels and the run over all cycles are
        /// chosen.
        /// </summary>
        private void btnStartAnalysis_MouseUp(object sender, MouseEventArgs e)
        {
            btnStartAnalysis.SetImageLock(!btnStartAnalysis.m_bLock);
            panDataExport.Visible = btnStartAnalysis.m_bLock;
            if (panDataExport.Visible) panDataExport.BringToFront();
        }

        /// <summary>
        /// Runs the analysis over every cycle of the chosen wells and channels.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            bool[] channels = new bool[] { btnBrightExport.m_bLock, btnGFPExport.m_bLock, btnRFPExport.m_bLock, btnDAPIExport.m_bLock };
            int nPoints = 0;
            foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo) if (p.bSelected) nPoints++;
            if (nPoints == 0) return;
            panDataExport.Visible = false;
            btnStartAnalysis.SetImageLock(false);
            SetParameter();
            ThreadPool.QueueUserWorkItem(AnalysisDataProcess, new object[] { channels });
            m_MessageClass.ShowProgressMessage("Calculating...", true, true, false, true, nPoints, m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle);
        }

        /// <summary>
        /// Picks the channel shown and analysed: the clicked channel button is locked, the
        /// others released.
        /// </summary>
        private void btnChannel_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (STATLibrary.Control.ControlButton btn in new STATLibrary.Control.ControlButton[] { btnBright, btnGFP, btnRFP, btnDAPI })
                btn.SetImageLock(btn == sender);
            SetChannelEdit();
            btnConfluence.SetImageLock(false);
            if (m_ViewMode != VIEWMODE.IMAGE)
            {
                m_ViewMode = VIEWMODE.IMAGE;
                panelTimeSlide.Visible = true;
            }
            LoadImage(false);
        }

        /// <summary>
        /// Shows the saved results of the analysis over the cycles.
        /// </summary>
        private void btnDataCountGraph_MouseUp(object sender, MouseEventArgs e)
        {
            bool[] channels = new bool[] { btnBright.m_bLock, btnGFP.m_bLock, btnRFP.m_bLock, btnDAPI.m_bLock };
            m_ViewMode = VIEWMODE.COUNTGRAPH;
            panelTimeSlide.Visible = false;
            if (m_analysis == AnalysisType.Growth_Curve || m_analysis == AnalysisType.Wound_Healing)
            {
                Dictionary<string, ConfluenceValue> values = LoadAnalysisBasic();
                if (values != null) AnalysisBasicGraphDrawThread(new object[] { 0, values, channels });
            }
            else if (m_analysis == AnalysisType.Scratch)
            {
                Dictionary<string, ClassFindMaxima.ClassWoundResult2> values = LoadAnalysisScratch();
                if (values != null) AnalysisScratchGraphDrawThread(new object[] { 0, values, channels });
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                Dictionary<string, ClassFindMaxima.ClassSpheroidResult2> values = LoadAnalysisSpheroid();
                if (values != null) AnalysisSpheroidGraphDrawThread(new object[] { 0, values, channels });
            }
        }
    }
}
