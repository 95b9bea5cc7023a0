/*
 * Runs scratch-wound analysis over every selected plate point and every imaging cycle, then
 * computes closure speed and offers to save the results. It builds one result object per point,
 * keyed by well string plus a five-digit move index, and replaces these with earlier results from
 * LoadAnalysisScratch where they carry data. For each cycle and point it loads each tile's channel
 * images and calls WoundAnalysisProcess through the shared m_FindMaxima object. It then averages
 * that object's per-tile metric values into the point's result. The m_FindMaxima state must be
 * reset and refilled per tile in that order. After the cycle loop it derives closure speed from
 * wound confluence, saves on confirmation and restores the view and the well highlight states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Expects objects to be an object array whose first element is a bool array of at least
        /// four channel flags, in the order bright, GFP, RFP, DAPI. The channel index k used below
        /// follows the same order.
        /// </summary>
        private void AnalysisDataProcessScratch(object objects)
        {
            // Add throws if two selected points share the same well string and move index, because
            // both would map to one key.
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> m_Results = new Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>();
            object[] argarray = ((object[])objects);
            bool[] bChannel = (bool[])argarray[0];
            Size imgSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;

            for (int i = 0; i < m_ExportPointInfo.Count; i++)
            {
                if (!m_ExportPointInfo[i].bSelected) continue;

                Algorithm.Count.ClassFindMaxima.ClassWoundResult2 woundResult = new Algorithm.Count.ClassFindMaxima.ClassWoundResult2();
                // The key is the well string followed by the move index padded to five digits, so
                // index 7 in well A1 gives "A100007". The same format is rebuilt in every later
                // loop to find this entry.
                string wellName = string.Format("{0}{1}", m_ExportPointInfo[i].WellString, m_ExportPointInfo[i].MoveIndex.ToString("00000"));
                woundResult.WellIndex = m_ExportPointInfo[i].WellIndex;
                woundResult.PointIndex = m_ExportPointInfo[i].MoveIndex;
                woundResult.InitValues();

                m_Results.Add(wellName, woundResult);
            }

            //// confluence

            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> m_results = LoadAnalysisScratch();
            // Loaded entries replace the fresh ones only when their m_DataValues is non-null. The
            // indexer assignment also inserts loaded entries for points that are not selected.
            if (m_results != null)
            {
                foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo)
                {
                    string wellName = string.Format("{0}{1}", p.WellString, p.MoveIndex.ToString("00000"));
                    if (m_results.ContainsKey(wellName))
                    {
                        if (m_results[wellName].m_DataValues == null) continue;
                        m_Results[wellName] = m_results[wellName];
                    }
                }
            }

            // Computes the tile size of a stitched scan image. It shrinks a tile to fit m_nScanX
            // by m_nScanY tiles inside the image while keeping the image's aspect ratio, then
            // trims each side to a multiple of 4. When scanning is off, the tile is the whole
            // image. Scanning requires both scan counts to be non-zero, since they are used as
            // divisors.
            Size size = imgSize;
            Rectangle areaIntersect = new Rectangle(0, 0, size.Width, size.Height);
            int restWidth = size.Width;
            int restHeight = size.Height;

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                restWidth = (size.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * size.Width / size.Height);
                restHeight = (size.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * size.Height / size.Width);
                // Worked case for 2000×1500 with 3×2 tiles. The first guesses are 4000 and 4500.
                // Since 6000 > 4000, the tile becomes 666 wide, and 1500×666/2000 gives a height
                // of 499.
                if (size.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX > restWidth)
                {
                    restWidth = size.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    restHeight = size.Height * restWidth / size.Width;
                }
                else
                {
                    restHeight = size.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    restWidth = size.Width * restHeight / size.Height;
                }

                int imgGabX = size.Width - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * restWidth;
                int imgGabY = size.Height - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * restHeight;

                // Continuing the example, the gaps are 2000−1998 = 2 and 1500−998 = 502. Neither
                // test holds, so the height stays (1500−502)/2 = 499 and the width becomes
                // 2000×499/1500 = 665.
                if (imgGabX > imgGabY || restWidth <= restHeight)
                {
                    restWidth = (size.Width - imgGabX) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    restHeight = size.Height * restWidth / size.Width;
                }
                else
                {
                    restHeight = (size.Height - imgGabY) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    restWidth = size.Width * restHeight / size.Height;
                }
                // Trimming to multiples of 4 turns 665×499 into 664×496.
                if (restWidth % 4 != 0) restWidth -= (restWidth % 4);
                if (restHeight % 4 != 0) restHeight -= (restHeight % 4);
            }
            // The leftover margin is split evenly on both sides, so the tile grid is centred. In
            // the example this gives (2000−1992)/2 = 4 and (1500−992)/2 = 254.
            int gabX = (size.Width - restWidth * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX) / 2;
            int gabY = (size.Height - restHeight * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY) / 2;
            // A negative gap, where the tiles would overrun the image, is clamped to zero.
            if (gabX < 0) gabX = 0;
            if (gabY < 0) gabY = 0;

            // Scale factors from preview pixels to full-image pixels, used to map the crop
            // rectangle drawn on the preview.
            float ratioWidth = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / (float)m_Preview.m_ViewSize.Width;
            float ratioHeight = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / (float)m_Preview.m_ViewSize.Height;

            // Scale factors from tile pixels to the confluence image resolution, applied to
            // tile-local crop coordinates below.
            float ratioAreaWidth = m_ConfluenceInfo.m_ImageResolution.Width / (float)restWidth;
            float ratioAreaHeight = m_ConfluenceInfo.m_ImageResolution.Height / (float)restHeight;

            // With an area set, the crop rectangle is converted from preview coordinates into
            // full-image coordinates. Without one, areaIntersect stays the whole image.
            if (m_bConfluenceAreaSetting)
            {
                areaIntersect = new Rectangle(
                    (int)(m_MoveRect.m_AreaRectangle.X * ratioWidth),
                    (int)(m_MoveRect.m_AreaRectangle.Y * ratioHeight),
                    (int)(m_MoveRect.m_AreaRectangle.Width * ratioWidth),
                    (int)(m_MoveRect.m_AreaRectangle.Height * ratioHeight));

                DisableCropAreaControl();
            }

            bool bStop = false;
            // Accumulators indexed by metric id, then sub-index, then channel (four entries).
            // SPEED_CLOSURE has six sub-indices, RELATIVE_DENSITY and WOUND_WIDTH have one each,
            // and the other metrics have three. Only ids present here are accumulated from the
            // analysis output.
            var values = new Dictionary<int, Dictionary<int, double[]>>();

            int id = MapEditor.PlateMap.CELL_CONFLUENCE;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]); values[id].Add(1, new double[4]); values[id].Add(2, new double[4]);

            id = MapEditor.PlateMap.WOUND_CONFLUENCE;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]); values[id].Add(1, new double[4]); values[id].Add(2, new double[4]);

            id = MapEditor.PlateMap.WOUND_AREA;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]); values[id].Add(1, new double[4]); values[id].Add(2, new double[4]);

            id = MapEditor.PlateMap.SPEED_CLOSURE;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]); values[id].Add(1, new double[4]); values[id].Add(2, new double[4]); values[id].Add(3, new double[4]); values[id].Add(4, new double[4]); values[id].Add(5, new double[4]);

            id = MapEditor.PlateMap.RELATIVE_DENSITY;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]);

            id = MapEditor.PlateMap.WOUND_WIDTH;
            values.Add(id, new Dictionary<int, double[]>());
            values[id].Add(0, new double[4]);

            /// count

            var counts = new Dictionary<int, Dictionary<int, int[]>>();
            // Builds a counts table with the same shape as values, to hold the number of tiles
            // added into each cell.
            foreach (var id2 in values.Keys.ToList())
            {
                if (!counts.ContainsKey(id2)) counts.Add(id2, new Dictionary<int, int[]>());
                foreach (var id3 in values[id2].Keys.ToList())
                {
                    values[id2][id3] = new double[4];
                    if (!counts[id2].ContainsKey(id3)) counts[id2].Add(id3, new int[4]);
                }
            }

            var results = new Dictionary<string, int[]>();
            // Outer loop over imaging cycles. A cancel sets bStop, and this loop ends at its next
            // iteration.
            for (int p = 0; p < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; p++)
            {
                if (bStop) break;

                // The progress form is found from its window handle, and its main index shows the
                // one-based cycle number.
                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                {
                    Message.FormProgressMessage form = ((Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2));
                    form.m_ProgessMessageMainIndex = p + 1;
                    form.m_ProgessMessageSubIndex = 1;
                }

                string[] imgPath = new string[4];
                string[] scanPath = new string[4];
                double[] sums = new double[4];
                int[] cnts = new int[4];

                // Unselected points are skipped, so every point processed here has an entry in
                // m_Results created above.
                foreach (Vessel.PlateInfo.Point pp in m_ExportPointInfo)
                {
                    if (!pp.bSelected) continue;

                    // Per-point folder is project path, well string, then "POINT " with the padded
                    // move index. The channel subfolders below are appended to it.
                    string path = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + pp.WellString + "\\POINT " + pp.MoveIndex.ToString("00000") + "\\";
                    string wellName = string.Format("{0}{1}", pp.WellString, pp.MoveIndex.ToString("00000"));
                    if (!results.ContainsKey(wellName))
                        results.Add(wellName, new int[4]);

                    Algorithm.Count.ClassFindMaxima.ClassWoundResult2 rr = m_Results[wellName];

                    // WellIndex is one-based. This marks the current well as SELECT and every
                    // other used well as USED, leaving NOTUSED wells unchanged.
                    int nSelectIndex = pp.WellIndex - 1;
                    for (int i = 0; i < m_bWellStatus.Length; i++)
                        if (m_bWellStatus[i] != Information.WELLSTATUS.NOTUSED)
                            m_bWellStatus[i] = (i == nSelectIndex) ? Information.WELLSTATUS.SELECT : Information.WELLSTATUS.USED;

                    int nScanCount = 1;
                    int nScanVCount = 1;

                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                    {
                        nScanCount = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                        nScanVCount = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    }

                    // For scans, each channel's stitched image folder for this cycle is recorded
                    // and passed on as param.scanPath.
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            scanPath[i] = path + "\\BRIGHT";
                            if (i == 1) scanPath[i] = path + "\\GFP";
                            else if (i == 2) scanPath[i] = path + "\\RFP";
                            else if (i == 3) scanPath[i] = path + "\\DAPI";

                            scanPath[i] += "\\SCAN " + (p + 1).ToString("00000");
                            scanPath[i] += "\\STITCH";
                        }
                    }

                    // The accumulators are cleared per point, so each point's averages come only
                    // from its own tiles in this cycle.
                    foreach (var id2 in values.Keys.ToList())
                    {
                        foreach (var id3 in values[id2].Keys.ToList())
                        {
                            values[id2][id3] = new double[4];
                            counts[id2][id3] = new int[4];
                        }
                    }

                    for (int j = 0; j < nScanVCount; j++)
                    {
                        for (int i = 0; i < nScanCount; i++)
                        {
                            if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                            {
                                Message.FormProgressMessage form = ((Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2));
                                // A cancel breaks the column loop. Every later tile of this point
                                // checks the flag again and breaks at once.
                                if (form != null && form.m_bCancel)
                                {
                                    bStop = true;
                                    break;
                                }
                            }


                            // The tile number is one-based and counts row by row. With 3 columns,
                            // row 1 and column 2 give 1×3+2+1 = 6, which matches the tile file
                            // names below.
                            int nTileIndex = j * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX + i + 1;
                            // The tile's rectangle in full-image coordinates, offset by the
                            // centring gaps.
                            Rectangle tileIntersect = new Rectangle(gabX + restWidth * i, gabY + restHeight * j, restWidth, restHeight);
                            // Rectangle.Intersect returns Rectangle.Empty when the tile and the
                            // crop area do not overlap.
                            Rectangle tileIntersect2 = Rectangle.Intersect(tileIntersect, areaIntersect);
                            if (m_bConfluenceAreaSetting)
                            {
                                // Tiles outside the crop area are skipped. For the rest, the
                                // overlap is moved into tile-local coordinates and scaled to
                                // confluence resolution, rounding to nearest. For example, an
                                // overlap at (300,400) in a tile at (4,254) becomes (296,146) at
                                // ratio 1.
                                if (tileIntersect2 == Rectangle.Empty) continue;
                                tileIntersect = new Rectangle(
                                (int)((tileIntersect2.X - tileIntersect.X) * ratioAreaWidth + 0.5f),
                                (int)((tileIntersect2.Y - tileIntersect.Y) * ratioAreaHeight + 0.5f),
                                (int)(tileIntersect2.Width * ratioAreaWidth + 0.5f),
                                (int)(tileIntersect2.Height * ratioAreaHeight + 0.5f));

                                // Width and height are trimmed down to multiples of 4, so 202
                                // becomes 200.
                                if (tileIntersect.Width % 4 != 0) tileIntersect.Width = tileIntersect.Width - (tileIntersect.Width % 4);
                                if (tileIntersect.Height % 4 != 0) tileIntersect.Height = tileIntersect.Height - (tileIntersect.Height % 4);
                                // With a divide factor above 1, the divided size is itself trimmed
                                // to a multiple of 4 and the tile shrinks to that times the
                                // factor. A width of 200 with factor 3 gives 66, trimmed to 64, so
                                // the width becomes 192.
                                if (m_FindMaxima.m_AnalysisParam.m_nDivide != 1)
                                {
                                    Size countSize = new Size(tileIntersect.Width / m_FindMaxima.m_AnalysisParam.m_nDivide, tileIntersect.Height / m_FindMaxima.m_AnalysisParam.m_nDivide);
                                    if (countSize.Width % 4 != 0) countSize.Width = countSize.Width - (countSize.Width % 4);
                                    if (countSize.Height % 4 != 0) countSize.Height = countSize.Height - (countSize.Height % 4);

                                    tileIntersect.Width = countSize.Width * m_FindMaxima.m_AnalysisParam.m_nDivide;
                                    tileIntersect.Height = countSize.Height * m_FindMaxima.m_AnalysisParam.m_nDivide;
                                }
                            }
                            else tileIntersect = new Rectangle(0, 0, areaIntersect.Width, areaIntersect.Height);


                            // Parameters handed to WoundAnalysisProcess for this tile.
                            // areaIntersect receives the overlap in full-image coordinates, not
                            // the tile-local rectangle.
                            ConfluenceParam param = new ConfluenceParam();

                            param.imgSize = tileIntersect.Size;
                            param.bSaveFile = true;
                            param.bShowResult = false;
                            param.bHideProgress = false;
                            // Elapsed time is the interval multiplied by the cycle index. The
                            // mask is built only on cycle 0.
                            param.elapsedTime = m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * p;
                            param.bChannel = bChannel;
                            param.mskCycle = (p == 0);
                            param.bScan = m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan;
                            param.areaIntersect = tileIntersect2;
                            param.scanPath = scanPath;
                            // bFirst is true only for tile 1 of a point.
                            param.bFirst = (nTileIndex == 1) ? true : false;

                            // Each tile starts with every analysis channel off and no images
                            // loaded. The bright channel is always loaded, and each other channel
                            // is loaded only when its flag is set.
                            for (int k = 0; k < 4; k++)
                            {
                                m_FindMaxima.m_AnalysisParam.m_bChannel[k] = false;
                                m_Images[k] = null;
                                if (k != 0 && !bChannel[k]) continue;

                                imgPath[k] = path + "\\BRIGHT";
                                string woundPath = null;
                                string mskPath = null;
                                if (k == 1) imgPath[k] = path + "\\GFP";
                                else if (k == 2) imgPath[k] = path + "\\RFP";
                                else if (k == 3) imgPath[k] = path + "\\DAPI";

                                // For scans, the wound and mask paths point to the same tile in
                                // the first scan folder, while the image path uses this cycle's
                                // scan folder. Without scanning, the wound path is image 00000,
                                // the mask path is the channel folder and the image path is the
                                // image numbered p.
                                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                                {
                                    woundPath = imgPath[k] + "\\SCAN " + 1.ToString("00000") + "\\" + nTileIndex.ToString("00000");
                                    mskPath = imgPath[k] + "\\SCAN " + 1.ToString("00000") + "\\" + nTileIndex.ToString("00000");
                                    imgPath[k] += "\\SCAN " + (p + 1).ToString("00000") + "\\" + nTileIndex.ToString("00000");
                                }
                                else
                                {
                                    woundPath = imgPath[k] + "\\" + 0.ToString("00000");
                                    mskPath = imgPath[k] + "\\";
                                    imgPath[k] += "\\" + p.ToString("00000");
                                }

                                // Paths are stored in param before the file extension is appended,
                                // so they carry no extension.
                                param.imgPath[k] = imgPath[k];
                                param.woundPath[k] = woundPath;
                                param.mskPath[k] = mskPath;
                                imgPath[k] += Information.IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

                                // The image buffer holds 3 bytes per pixel. When its size differs
                                // from the tile, the tile rectangle is cropped out using a row
                                // stride of m_ImageSize.Width×3.
                                BitmapHandler.Handler.GetBitmapBuffer(imgPath[k], out m_Images[k]);
                                if (m_Images[k] != null && !m_ImageSize.Equals(tileIntersect.Size))
                                    m_Images[k] = BitmapHandler.Handler.GetCropBitmapBuffer(m_Images[k], m_ImageSize.Width * 3, tileIntersect);

                                // The bright channel is analysed only if its flag is set. Any
                                // fluorescence channel that reaches this line is enabled.
                                if (k == 0)
                                    m_FindMaxima.m_AnalysisParam.m_bChannel[k] = bChannel[k];
                                else m_FindMaxima.m_AnalysisParam.m_bChannel[k] = true;
                            }

                            // The image size must be set before WoundAnalysisProcess, which reads
                            // m_Images and fills m_AnalysisParam.
                            m_FindMaxima.SetImageSize(tileIntersect.Size);

                            WoundAnalysisProcess(param);

                            for (int k = 1; k < 4; k++)
                            {
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[k]) continue;
                                // Each enabled fluorescence channel's total cell area is divided
                                // by the tile's pixel count and scaled by 10000.
                                m_FindMaxima.m_AnalysisParam.m_nTotalCellConfluence[k] = m_FindMaxima.m_AnalysisParam.m_nTotalCellArea[k] / (tileIntersect.Width * tileIntersect.Height) * 10000d;
                            }

                            // Sums the pixel bytes of each loaded fluorescence channel that has a
                            // segmented image. Channels without both images stay at zero.
                            sums[0] = 0;
                            for (int k = 1; k < 4; k++)
                            {
                                sums[k] = 0;
                                cnts[k] = 0;
                                if (k != 0 && !bChannel[k]) continue;
                                if (m_Images[k] == null || m_SegmentedImages[k] == null) continue;

                                for (int ii = 0; ii < tileIntersect.Height; ii++)
                                {
                                    for (int jj = 0; jj < tileIntersect.Width; jj++)
                                    {
                                        // The pixel offset assumes a tight row of Width×3 bytes.
                                        // GFP reads byte 1 of each pixel, RFP byte 2 and DAPI byte
                                        // 0.
                                        int nIndex = ii * tileIntersect.Width * 3 + jj * 3;
                                        int idx = 1;
                                        if (k == 1) idx = 1;
                                        else if (k == 2) idx = 2;
                                        else if (k == 3) idx = 0;

                                        sums[k] += m_Images[k][nIndex + idx];
                                        cnts[k]++;
                                    }
                                }
                            }

                            // The per-tile image buffers are released before the next tile loads
                            // new ones.
                            m_FindMaxima.m_Image = null;
                            m_FindMaxima.m_MarkImage = null;
                            m_FindMaxima.m_ProcessImage = null;
                            m_FindMaxima.m_SegmentedImage = null;
                            for (int k = 0; k < 4; k++) m_Images[k] = null;

                            // When the analysis flagged an exception, this tile adds nothing to
                            // the averages.
                            if (!m_FindMaxima.m_bExeption)
                            {
                                foreach (var f in m_FindMaxima.m_AnalysisParam.m_Values)
                                {
                                    int index = f.Key;
                                    // Only metric ids set up in values are collected. For each
                                    // sub-index the value is added per enabled channel, and the
                                    // tile count goes up by one.
                                    if (!values.ContainsKey(index)) continue;

                                    var dic = f.Value;
                                    foreach (var id2 in dic.Keys.ToList())
                                    {
                                        for (int c = 0; c < 4; c++)
                                        {
                                            if (!m_FindMaxima.m_AnalysisParam.m_bChannel[c]) continue;
                                            values[index][id2][c] += dic[id2][c];
                                            counts[index][id2][c]++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    /// Result 

                    rr.m_Range = m_ConfluenceInfo.m_Range;
                    // The range, base and analysis parameters from m_ConfluenceInfo and
                    // m_FindMaxima are attached to the point's result object.
                    rr.m_Base = m_ConfluenceInfo.m_Base;
                    rr.m_Params = m_FindMaxima.m_AnalysisParam;


                    foreach (var id3 in values.Keys.ToList())
                        foreach (var id4 in values[id3].Keys)
                        {
                            for (int c = 0; c < 4; c++)
                            {
                                // Sums become means over tiles, so 40 and 60 from two tiles give
                                // 50. A cell with a count of zero or a sum of zero or less is left
                                // as it is.
                                if (counts[id3][id4][c] > 0 && values[id3][id4][c] > 0) values[id3][id4][c] /= counts[id3][id4][c];
                            }
                        }

                    for (int c = 0; c < 4; c++)
                    {
                        if (!m_FindMaxima.m_AnalysisParam.m_bChannel[c]) continue;
                        // Stores this cycle's averaged metrics into the point's result for each
                        // enabled channel.
                        rr.AddValue(p, c, values);
                    }

                    // Advances the progress sub-step after each point. A cancel here breaks the
                    // point loop, and the cycle loop then stops.
                    if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                    {
                        Message.FormProgressMessage form = ((Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2));
                        form.m_ProgessMessageMainIndex = p + 1;
                        form.m_ProgessMessageSubIndex++;
                        if (form != null && form.m_bCancel) { bStop = true; break; }
                    }

                    // Redraws the graph with all results so far after each point, unless a preview
                    // refresh is in progress.
                    if (!m_Preview.m_bPreviewRefresh)
                        AnalysisScratchGraphDrawThread(new object[] { p, m_Results, bChannel });
                }
            }

            // Closure speed is computed only after all cycles finish, since it reads the stored
            // wound confluence series of each selected point.
            foreach (Vessel.PlateInfo.Point pp in m_ExportPointInfo)
            {
                if (!pp.bSelected) continue;

                string path = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + pp.WellString + "\\POINT " + pp.MoveIndex.ToString("00000") + "\\";
                string wellName = string.Format("{0}{1}", pp.WellString, pp.MoveIndex.ToString("00000"));
                if (!results.ContainsKey(wellName))
                    results.Add(wellName, new int[4]);

                Algorithm.Count.ClassFindMaxima.ClassWoundResult2 rr = m_Results[wellName];

                // Closure speed starts at cycle 1. Cycle p's wound confluence percent, per hour,
                // over an elapsed time of m_Interval×p, is stored as is. For example, 30 at
                // p 2 with an interval of 1800 gives 0.3×3600/3600 = 0.3.
                for (int p = 1; p < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; p++)
                {
                    int pre_p = p - 1;
                    for (int k = 0; k < 4; k++)
                    {
                        if (!m_FindMaxima.m_AnalysisParam.m_bChannel[k])
                            continue;

                        // d[0] is the wound confluence series indexed by cycle and then channel.
                        // All six SPEED_CLOSURE sub-series in e receive the same value.
                        var d = rr.m_DataValues[MapEditor.PlateMap.WOUND_CONFLUENCE];
                        var e = rr.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE];

                        // The cycle must already be stored in the series. Cycle 0 is never
                        // reached, because the loop starts at 1, which keeps the divisor
                        // m_Interval×p above zero for a positive interval.
                        if (d.ContainsKey(0) && d[0].Count > pre_p && d[0].Count > p)
                        {
                            double num = d[0][p][k];
                            e[0][p][k] = e[1][p][k] = e[2][p][k] = e[3][p][k] = e[4][p][k] = e[5][p][k] = (num / 100.0 * 3600.0 / (m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * p));
                        }
                    }
                }
            }

            m_MessageClass.HideProgressMessage();

            // Marks the project as analysed and copies the wound-healing flag, whether or not the
            // user saves.
            m_DrawComponentInfo.projectManager.ProjectInfo.m_bConfluence = true;
            m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling = m_bWoundHeling;

            // A cancelled run is never saved. Otherwise the results are saved and reloaded through
            // the delegate only when the user confirms the prompt.
            if (!bStop && m_MessageClass.ShowAlertMessage("Do you want to save?", false, true, true) == DialogResult.OK)
            {
                SaveConfluenceDataScratch(m_Results);
                if (m_Delegate.WoundHealingDataReload != null) m_Delegate.WoundHealingDataReload(m_Results, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);

                // Invoke runs the button change on the form's UI thread.
                this.Invoke(new MethodInvoker(() => { btnDataCountGraph.SetImageEnable(true); }));
            }

            // Switches back to image view on the UI thread, then reloads the image if a well is
            // selected (GetSelectedWellIndex is one-based).
            this.Invoke(new MethodInvoker(() => { if (m_ViewMode != VIEWMODE.IMAGE) { m_ViewMode = VIEWMODE.IMAGE; panelTimeSlide.Visible = true; panelTimeSlide.Refresh(); } }));
            if (m_DrawComponentInfo.GetSelectedWellIndex() > 0) LoadImage(true);

            // Rebuilds well states from the project's plate point list, which undoes the per-point
            // SELECT marks set during the analysis: every well starts NOTUSED, wells with points
            // become USED and the selected well becomes SELECT.
            m_bWellStatus = new Information.WELLSTATUS[m_DrawComponentInfo.m_VesselInfo.nX * m_DrawComponentInfo.m_VesselInfo.nY];
            for (int i = 0; i < m_bWellStatus.Length; i++) m_bWellStatus[i] = Information.WELLSTATUS.NOTUSED;
            foreach (Vessel.PlateInfo.Point p in m_DrawComponentInfo.projectManager.PlatePointList)
            {
                int nIndex = p.WellIndex - 1;
                m_bWellStatus[nIndex] = Information.WELLSTATUS.USED;
                if (nIndex == m_DrawComponentInfo.GetSelectedWellIndex() - 1) m_bWellStatus[nIndex] = Information.WELLSTATUS.SELECT;
            }
        }
    }
}
