/*
 * Computes, for every selected plate point and every time cycle, a per-channel confluence value
 * and a mean channel intensity, and stores both in ConfluenceValue records keyed by well string
 * plus a five-digit move index. Saved results from LoadAnalysisBasic replace the fresh records
 * first, so a run overwrites or extends them cycle by cycle. For scan projects each point's image
 * is split into a grid of tiles, each tile is loaded, optionally cropped to the user's area, run
 * through ImageProcessingForConfluence and the shared m_FindMaxima state, then averaged across
 * tiles. Progress and cancellation go through the progress form found by m_ProgressHandle2. Graphs
 * are redrawn after each point, saving is offered at the end, and controls are changed through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing; 
using System.Windows.Forms; 

using BitmapHandler;
using Information;
using STATLibrary.Message;
using STATLibrary.Control;
using Draw;
using Project;
using Vessel;
using Algorithm.Count;
using Algorithm.Confluence;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        //Analysisbasic 수행시 Processing하는 함수이다.
        private void AnalysisDataProcessBasic(object objects)
        {
            // One record per export point, holding the current range, base and level settings;
            // keys look like W00007 for a well string W and move index 7.
            Dictionary<string, ConfluenceValue> analysis_value = new Dictionary<string, ConfluenceValue>();

            for (int i = 0; i < m_ExportPointInfo.Count; i++)
            {
                ConfluenceValue value = new ConfluenceValue();
                value.WellIndex = m_ExportPointInfo[i].WellIndex;
                value.PointIndex = m_ExportPointInfo[i].MoveIndex;
                value.ConfluenceRange = m_ConfluenceInfo.m_Range;
                value.ConfluenceBase = m_ConfluenceInfo.m_Base;
                value.ConfluenceFLevel = m_ConfluenceInfo.m_FLevel;
                string well_index = string.Concat(m_ExportPointInfo[i].WellString, m_ExportPointInfo[i].MoveIndex.ToString("00000"));
                // Dictionary.Add throws if two export points share the same well string and move
                // index.
                analysis_value.Add(well_index, value);
            }

            object[] info = (object[])objects;
            bool[] bChannelAnalsis = (bool[])info[0];
            Size size = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;

            // Loaded records replace the fresh ones only for keys present in both; loaded keys
            // with no export point are ignored.
            Dictionary<string, ConfluenceValue> analysis_value_before = LoadAnalysisBasic();
            if (analysis_value_before != null)
            {
                foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo)
                {
                    var key = string.Concat(p.WellString, p.MoveIndex.ToString("00000"));
                    if (analysis_value_before.ContainsKey(key)) analysis_value[key] = analysis_value_before[key];
                }
            }

            Size tileSize = size;
            Rectangle orgImageRoi = new Rectangle(0, 0, tileSize.Width, tileSize.Height);

            // Without scanning the tile is the whole image; with scanning nwidth and nheight
            // become one tile of the ScanX by ScanY grid.
            int nwidth = tileSize.Width;
            int nheight = tileSize.Height;
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                // In integer arithmetic these come out near Width*ScanY and Height*ScanX, so the
                // test below splits the width when ScanX exceeds ScanY and the height otherwise.
                nwidth = tileSize.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * tileSize.Width / tileSize.Height;
                nheight = tileSize.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * tileSize.Height / tileSize.Width;
                if (tileSize.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX > nwidth)
                {
                    nwidth = tileSize.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    nheight = tileSize.Height * nwidth / tileSize.Width;
                }
                else
                {
                    nheight = tileSize.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    nwidth = tileSize.Width * nheight / tileSize.Height;
                }
                // The axis with the larger leftover, or the width when tiles are not wider than
                // tall, is divided again, and the other side follows the image aspect ratio.
                // Example: 2000x1500 with a 4x3 grid gives 500x375, then 500x372 after rounding to
                // a multiple of 4.
                int remain_width = tileSize.Width - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * nwidth;
                int remain_height = tileSize.Height - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * nheight;
                if (remain_width > remain_height || nwidth <= nheight)
                {
                    nwidth = (tileSize.Width - remain_width) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    nheight = tileSize.Height * nwidth / tileSize.Width;
                }
                else
                {
                    nheight = (tileSize.Height - remain_height) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    nwidth = tileSize.Width * nheight / tileSize.Height;
                }
                // A width that is a multiple of 4 makes each 3-byte-per-pixel row a multiple of 4
                // bytes.
                if (nwidth % 4 != 0) nwidth -= nwidth % 4;
                if (nheight % 4 != 0) nheight -= nheight % 4;
            }
            // Offsets centre the tile grid in the image; in the 2000x1500 example nsx is 0 and nsy
            // is (1500-1116)/2 = 192. Negative values are clamped to 0.
            int nsx = (tileSize.Width - nwidth * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX) / 2;
            int nsy = (tileSize.Height - nheight * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY) / 2;
            if (nsx < 0) nsx = 0;
            if (nsy < 0) nsy = 0;

            // Preview-to-image scale, used to map the area drawn in the preview into image pixels.
            float nRate_xp = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / (float)m_Preview.m_ViewSize.Width;
            float nRate_yp = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / (float)m_Preview.m_ViewSize.Height;
            // Image-to-analysis scale, used to map a tile region into the pixel grid of the loaded
            // tile image.
            float nRate_x = (float)m_ConfluenceInfo.m_ImageResolution.Width / (float)nwidth;
            float nRate_y = (float)m_ConfluenceInfo.m_ImageResolution.Height / (float)nheight;

            if (m_bConfluenceAreaSetting)
            {
                // The crop area is given in preview coordinates, so it is scaled to project image
                // pixels before it is intersected with tiles.
                orgImageRoi = new Rectangle(
                    (int)(m_MoveRect.m_AreaRectangle.X * nRate_xp),
                    (int)(m_MoveRect.m_AreaRectangle.Y * nRate_yp),
                    (int)(m_MoveRect.m_AreaRectangle.Width * nRate_xp),
                    (int)(m_MoveRect.m_AreaRectangle.Height * nRate_yp)
                );
                DisableCropAreaControl();
            }
                
            bool bExit = false;

            // Per point, the first-cycle coverage of each channel, kept across cycles as the
            // wound-healing baseline.
            Dictionary<string, int[]> nWoundArea = new Dictionary<string, int[]>();

            for (int curr = 0; curr < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; curr++)
            {
                if (bExit) { break; }
                // A new cycle sets the main progress index and restarts the sub index at 1.
                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                {
                    FormProgressMessage pmsg = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                    pmsg.m_ProgessMessageMainIndex = curr + 1;
                    pmsg.m_ProgessMessageSubIndex = 1;
                }
                foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo)
                {
                    // Unselected points are not processed and keep their loaded or default values.
                    if (!p.bSelected) continue;
                    string strSaveFilePath = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + p.WellString + "\\POINT " + p.MoveIndex.ToString("00000") + "\\";

                    string sKey = p.WellString + p.MoveIndex.ToString("00000");
                    if (!nWoundArea.ContainsKey(sKey)) nWoundArea.Add(sKey, new int[4]);
                    var value = analysis_value[sKey];

                    // WellIndex is 1-based while the status array is 0-based.
                    int nWellIndex = p.WellIndex - 1;
                    // Mark the well being processed as PROGRESS and the other used wells as USED.
                    // NOTUSED wells are left unchanged.
                    for (int i = 0; i < m_bWellStatus.Length; i++) if (m_bWellStatus[i] != WELLSTATUS.NOTUSED) m_bWellStatus[i] = (i == nWellIndex) ? WELLSTATUS.PROGRESS : WELLSTATUS.USED;
                    
                    int scanx = 1, scany = 1;
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan) { scanx = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX; scany = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY; }
                    double[] dTotalCcf = new double[4];
                    int[] nTotalCount = new int[4];

                    double[] dTotalIntensity = new double[4];
                    int[] nTotalIntensityCount = new int[4];

                    string[] imgFileName = new string[4];
                    string[] strFilepath = new string[4];
                    // Stitched image folders per channel, passed to ImageProcessingForConfluence
                    // for scan projects.
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            strFilepath[i] = strSaveFilePath + "\\BRIGHT";
                            if (i == COLORVALUE.GFP) strFilepath[i] = strSaveFilePath + "\\GFP"; else if (i == COLORVALUE.RFP) strFilepath[i] = strSaveFilePath + "\\RFP"; else if (i == COLORVALUE.DAPI) strFilepath[i] = strSaveFilePath + "\\DAPI";
                            strFilepath[i] += "\\SCAN " + (curr + 1).ToString("00000");
                            strFilepath[i] += "\\STITCH";
                        }
                    }
                    for (int iReadY = 0; iReadY < scany; iReadY++)
                    {
                        for (int iReadX = 0; iReadX < scanx; iReadX++)
                        {
                            if(m_MessageClass.m_ProgressHandle2 != IntPtr.Zero )
                            {
                                FormProgressMessage pmsg = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                                // Cancelling stops the tile loops, but the partial tile results
                                // for this point are still averaged and stored below.
                                if (pmsg.m_bCancel) { bExit = true; break; }
                            }
                            // Tiles are numbered row-major from 1; with ScanX 4, row 1 column 2 is
                            // tile 7.
                            int scanindex = iReadY * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX + iReadX + 1;
                            Rectangle validTileRect = new Rectangle(nsx + nwidth * iReadX, nsy + nheight * iReadY, nwidth, nheight);
                            // The part of this tile inside the crop area, in project image pixels.
                            Rectangle roirect = Rectangle.Intersect(validTileRect, orgImageRoi);
                            if (m_bConfluenceAreaSetting)
                            {
                                // Tiles with no overlap with the crop area are skipped entirely.
                                if (roirect == Rectangle.Empty) continue;
                                // The overlap is made relative to the tile origin and scaled to
                                // the tile image, rounding to the nearest pixel.
                                validTileRect.X = (int)((roirect.X - validTileRect.X) * nRate_x + 0.5f);
                                validTileRect.Y = (int)((roirect.Y - validTileRect.Y) * nRate_y + 0.5f);
                                validTileRect.Width = (int)(roirect.Width * nRate_x + 0.5f);
                                validTileRect.Height = (int)(roirect.Height * nRate_y + 0.5f);
                                if (validTileRect.Width % 4 != 0) validTileRect.Width = validTileRect.Width - (validTileRect.Width % 4);
                                if (validTileRect.Height % 4 != 0) validTileRect.Height = validTileRect.Height - (validTileRect.Height % 4);
                                // With m_nDivide parts per side, each part is kept a multiple of 4
                                // and the rectangle rebuilt from it; width 1000 with divide 3
                                // gives 333, then 332, then 996.
                                if (m_FindMaxima.m_AnalysisParam.m_nDivide != 1)
                                {
                                    Size divSize = new Size(validTileRect.Width / m_FindMaxima.m_AnalysisParam.m_nDivide, validTileRect.Height / m_FindMaxima.m_AnalysisParam.m_nDivide);
                                    if (divSize.Width % 4 != 0) divSize.Width = divSize.Width - (divSize.Width % 4);
                                    if (divSize.Height % 4 != 0) divSize.Height = divSize.Height - (divSize.Height % 4);
                                    validTileRect.Width = divSize.Width * m_FindMaxima.m_AnalysisParam.m_nDivide;
                                    validTileRect.Height = divSize.Height * m_FindMaxima.m_AnalysisParam.m_nDivide;
                                }
                            }
                            else validTileRect = new Rectangle(0, 0, orgImageRoi.Width, orgImageRoi.Height);

                            for (int i = 0; i < 4; i++)
                            {
                                m_FindMaxima.m_AnalysisParam.m_bChannel[i] = false;
                                m_Images[i] = null;
                                // The bright channel is always loaded, while its analysis flag
                                // follows the caller's selection; other channels load only when
                                // selected.
                                if(i != COLORVALUE.NBRIGHT && !bChannelAnalsis[i]) continue;

                                string filepath = strSaveFilePath + "\\BRIGHT";
                                if (i == COLORVALUE.GFP) filepath = strSaveFilePath + "\\GFP"; else if (i == COLORVALUE.RFP) filepath = strSaveFilePath + "\\RFP"; else if (i == COLORVALUE.DAPI) filepath = strSaveFilePath + "\\DAPI";

                                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                                {
                                    // Scan images are named by tile index under a 1-based cycle
                                    // folder; single images are named by the 0-based cycle.
                                    filepath += "\\SCAN " + (curr + 1).ToString("00000") + "\\" + scanindex.ToString("00000");
                                }
                                else
                                {
                                    filepath += "\\" + curr.ToString("00000");
                                }
                                // Path without the image extension, handed to the image processing
                                // step.
                                imgFileName[i] = filepath;
                                filepath += IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                                Handler.GetBitmapBuffer(filepath, out m_Images[i]);

                                // Cropping reads the source with a stride of m_ImageSize.Width *
                                // 3, that is 3 bytes per pixel.
                                if (m_Images[i] != null && !m_ImageSize.Equals(validTileRect.Size)) m_Images[i] = Handler.GetCropBitmapBuffer(m_Images[i], m_ImageSize.Width * 3, validTileRect);
                                
                                if (i == COLORVALUE.NBRIGHT) m_FindMaxima.m_AnalysisParam.m_bChannel[i] = bChannelAnalsis[i]; else m_FindMaxima.m_AnalysisParam.m_bChannel[i] = true; 
                            }

                            //New Analysis
                            m_FindMaxima.SetImageSize(validTileRect.Size);

                            // The final flag marks the first tile of the point.
                            ImageProcessingForConfluence(new object[] { validTileRect.Size, false, imgFileName, m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan, strFilepath, roirect, (scanindex == 1) });

                            for (int i = 1; i < 4; i++)
                            {
                                if(!m_FindMaxima.m_AnalysisParam.m_bChannel[i]) continue;

                                // Covered area divided by tile area, scaled so full coverage gives
                                // 10000; 2500 covered pixels in a 100x100 tile give 2500.
                                m_FindMaxima.m_AnalysisParam.m_nTotalCellConfluence[i] = (((double)m_FindMaxima.m_AnalysisParam.m_nTotalCellArea[i] / (validTileRect.Width * validTileRect.Height)) * 10000);
                            }  
                            
                            if (scanindex == 1) dTotalIntensity[COLORVALUE.NBRIGHT] = 0;
                            // Intensity is summed for the fluorescence channels only, over every
                            // pixel of the tile; the segmented image only decides whether the
                            // channel is measured.
                            for (int k = COLORVALUE.NBRIGHT + 1; k < 4; k++)
                            {
                                if (scanindex == 1) { dTotalIntensity[k] = 0; nTotalIntensityCount[k] = 0; }
                                if (k != COLORVALUE.NBRIGHT && !bChannelAnalsis[k]) { continue; }

                                if (m_Images[k] == null || m_SegmentedImages[k] == null) continue;

                                for (int y = 0; y < validTileRect.Height; y++)
                                {
                                    for (int x = 0; x < validTileRect.Width; x++)
                                    {
                                        // Pixels are packed row-major with 3 bytes each and no
                                        // padding; the channel picks which byte is read.
                                        int nPos = ((y * validTileRect.Width) * 3) + x * 3;
                                        int sPos = COLORVALUE.GREEN;
                                        if (k == COLORVALUE.GFP) sPos = COLORVALUE.GREEN;
                                        else if (k == COLORVALUE.RFP) sPos = COLORVALUE.RED;
                                        else if (k == COLORVALUE.DAPI) sPos = COLORVALUE.BLUE;
                                        dTotalIntensity[k] += m_Images[k][nPos + sPos];
                                        nTotalIntensityCount[k]++;
                                    }
                                }
                            }

                            // Images are cleared after each tile so the next tile starts without
                            // leftover buffers.
                            m_FindMaxima.m_Image = null;
                            m_FindMaxima.m_MarkImage = null;
                            m_FindMaxima.m_ProcessImage = null;
                            m_FindMaxima.m_SegmentedImage = null;
                            for (int i = 0; i < 4; i++)
                            {
                                m_Images[i] = null;
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[i]) continue;

                                // A tile whose processing set the exception flag adds zero but is
                                // still counted, which lowers the average.
                                if (m_FindMaxima.m_bExeption) dTotalCcf[i] += 0;
                                else dTotalCcf[i] += m_FindMaxima.m_AnalysisParam.m_nTotalCellConfluence[i];

                                nTotalCount[i]++;
                            }
                        }
                        if (bExit) break;
                    }
                    // Channel flags here come from the last tile processed for this point.
                    for (int i = 0; i < 4; i++)
                    {
                        if (!m_FindMaxima.m_AnalysisParam.m_bChannel[i]) continue;
                        // Tile values are averaged only when some coverage was found; otherwise
                        // the total stays as it is.
                        if (nTotalCount[i] > 0 && dTotalCcf[i] > 0) dTotalCcf[i] = dTotalCcf[i] / nTotalCount[i];
                        if (m_bWoundHeling)
                        {
                            // Wound healing reports the first cycle as 0 and keeps its coverage as
                            // a baseline; later cycles report closure of the uncovered area, e.g.
                            // baseline 4000 and coverage 7000 give 3000, then 10000*3000/6000 =
                            // 5000.
                            if (curr == 0) { nWoundArea[sKey][i] = (int)dTotalCcf[i]; dTotalCcf[i] = 0; }
                            else
                            {
                                dTotalCcf[i] -= nWoundArea[sKey][i];
                                dTotalCcf[i] = Math.Min(10000, Math.Max(0, dTotalCcf[i]));
                                if (dTotalCcf[i] != 0) dTotalCcf[i] = (int)(10000 * (dTotalCcf[i]) / (10000 - nWoundArea[sKey][i]));
                            }
                        }

                        if (nTotalIntensityCount[i] > 0) dTotalIntensity[i] /= nTotalIntensityCount[i];
                        else dTotalIntensity[i] = 0;

                        // An existing entry for this cycle is replaced, otherwise one is appended,
                        // so a run over loaded data updates it in place.
                        if (value.AvgIntensity[i].Count > curr)
                            value.AvgIntensity[i][curr] = (int)dTotalIntensity[i];
                        else
                            value.AvgIntensity[i].Add((int)dTotalIntensity[i]);

                        if (value.Values[i].Count > curr)
                            value.Values[i][curr] = (int)dTotalCcf[i];
                        else
                            value.Values[i].Add((int)dTotalCcf[i]);
                    }
                    // Counts how many times the point was processed, once per cycle.
                    value.nValue = value.nValue + 1;
                    if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                    {
                        FormProgressMessage pmsg = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                        pmsg.m_ProgessMessageMainIndex = curr + 1;
                        pmsg.m_ProgessMessageSubIndex++;
                        // Cancelling here stops the point loop, and bExit stops the cycle loop at
                        // its next pass.
                        if (pmsg.m_bCancel) { bExit = true; break; }
                    }
                    // Graphs are redrawn with everything gathered so far unless the preview is
                    // refreshing.
                    if (!m_Preview.m_bPreviewRefresh) AnalysisBasicGraphDrawThread(new object[] { curr, analysis_value, bChannelAnalsis });
                }
            }

            m_MessageClass.HideProgressMessage();
            // Project flags are set even after a cancelled run.
            m_DrawComponentInfo.projectManager.ProjectInfo.m_bConfluence = true;
            m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling = m_bWoundHeling;
            if (!bExit)
            {
                // Saving is offered only when the run finished without cancelling.
                if (m_MessageClass.ShowAlertMessage("Do you want to save?", false, true, true) == DialogResult.OK)
                {
                    SaveConfluenceDataBasic(analysis_value);
                    // Control changes go through Invoke because this method reads its arguments
                    // from an object parameter and runs apart from the form's own thread.
                    this.Invoke(new MethodInvoker(delegate { btnDataCountGraph.SetImageEnable(true); }));
                }
            }
            this.Invoke(new MethodInvoker(delegate
            {
                if (m_ViewMode != VIEWMODE.IMAGE)
                {
                    m_ViewMode = VIEWMODE.IMAGE;
                    panelTimeSlide.Visible = true;
                    panelTimeSlide.Refresh();
                }
            })); 
            if (m_DrawComponentInfo.GetSelectedWellIndex() > 0) LoadImage(true);
            // Rebuild the well states from the project's point list. The well selected in the view
            // becomes SELECT, replacing the PROGRESS marks set during the run.
            m_bWellStatus = new WELLSTATUS[m_DrawComponentInfo.m_VesselInfo.nX * m_DrawComponentInfo.m_VesselInfo.nY];
            for (int i = 0; i < m_bWellStatus.Length; i++) m_bWellStatus[i] = WELLSTATUS.NOTUSED;
            foreach (Vessel.PlateInfo.Point p in m_DrawComponentInfo.projectManager.PlatePointList)
            {
                int nWellIndex = p.WellIndex - 1;
                m_bWellStatus[nWellIndex] = WELLSTATUS.USED;
                if (nWellIndex == m_DrawComponentInfo.GetSelectedWellIndex() - 1) m_bWellStatus[nWellIndex] = WELLSTATUS.SELECT;
            }
        }
	}
}
