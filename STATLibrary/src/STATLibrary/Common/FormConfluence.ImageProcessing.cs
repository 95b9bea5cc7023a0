/*
 * Runs the scratch analysis for one image set. Each channel image is filtered, segmented and
 * turned into an intersection mask, which is compared with wound masks. The resulting area rates
 * go into the shared m_FindMaxima.m_AnalysisParam.m_Values table. Channel 0 goes through the
 * confluence algorithm and defines the region that channels 1–3 are clipped to, while channels 1–3
 * go through the maxima finder. A call with mskCycle set builds the reference masks and, with
 * bSaveFile, writes them to disk; later calls read those files back and measure change against
 * them, so a mask cycle must run first for the same paths. Three contour helpers fill the largest
 * gap, fill holes in place and measure the largest object's bounding box, and the result list is
 * updated on the form's thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenCvSharp;

using Information;
using STATLibrary.Message;
using Algorithm;
using STATLibrary.Draw;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Takes an object so it can serve as a thread or pool entry point; the argument must be a
        /// ConfluenceParam or the cast throws InvalidCastException. The per-channel arrays of the
        /// param (imgPath, mskPath, bChannel, scanPath) are indexed 0–3, and every result written
        /// below is addressed as [metric][index][channel].
        /// </summary>
        private void ImageProcessingForScratch(object objects)
        {
            ConfluenceParam param = (ConfluenceParam)objects;
            m_bConfluence = true;
            // Ends as the last channel actually processed; if no channel image exists it stays -1
            // and is still cast to CHANNEL for the result refresh and CheckInformation below.
            int nselnChannel = -1;
            bool bConfluence = false;

            #region Init
            // m_AnalysisParam belongs to m_FindMaxima, so the tables reset here are the same
            // objects the maxima finder and the result list work with.
            Algorithm.Count.ClassFindMaxima.ClassAnalysisParam analysisParam = m_FindMaxima.m_AnalysisParam;
            if (analysisParam.m_Values == null)
                analysisParam.m_Values = new Dictionary<int, Dictionary<int, double[]>>();
            Dictionary<int, Dictionary<int, double[]>> valuesOfAnalysisData = analysisParam.m_Values;
            // Each metric key gets its index slots replaced by new zeroed double[4] arrays, one
            // element per channel 0–3, so no value from a previous image survives; a key stored
            // with a null dictionary is rebuilt as well. This key, WOUND_CONFLUENCE and WOUND_AREA
            // get indices 0–2.
            int nKey = MapEditor.PlateMap.CELL_CONFLUENCE;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            int nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 1;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 2;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            nKey = MapEditor.PlateMap.WOUND_CONFLUENCE;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 1;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 2;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            nKey = MapEditor.PlateMap.WOUND_AREA;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 1;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 2;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            // SPEED_CLOSURE gets indices 0–5, which are only reset here; nothing in this method
            // writes them afterwards.
            nKey = MapEditor.PlateMap.SPEED_CLOSURE;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 1;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 2;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 3;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 4;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];
            nIndex = 5;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            // RELATIVE_DENSITY and WOUND_WIDTH only use index 0.
            nKey = MapEditor.PlateMap.RELATIVE_DENSITY;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            nKey = MapEditor.PlateMap.WOUND_WIDTH;
            if (!valuesOfAnalysisData.ContainsKey(nKey)) valuesOfAnalysisData.Add(nKey, new Dictionary<int, double[]>());
            if (valuesOfAnalysisData[nKey] == null) valuesOfAnalysisData[nKey] = new Dictionary<int, double[]>();
            nIndex = 0;
            if (!valuesOfAnalysisData[nKey].ContainsKey(nIndex)) valuesOfAnalysisData[nKey].Add(nIndex, new double[4]);
            else valuesOfAnalysisData[nKey][nIndex] = new double[4];

            #endregion

            double fArea = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Width / 2d * (m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Height / 2d);
            byte[] imgBuffer = null;

            // Channel 0 is processed whenever its image file exists, while channels 1–3 also need
            // their bChannel flag. Channel 0 must come first because in a mask cycle it fills
            // analysisParam.m_Region, which channels 1–3 are clipped against.
            for (int nCh = 0; nCh <= 3; nCh++)
            {
                bool bConfluenceCh = (nCh == 0);

                if (!bConfluenceCh && !param.bChannel[nCh]) continue;
                // imgPath carries no extension; the project's image format supplies it, and a
                // missing file skips the channel without any message.
                string imgPath = param.imgPath[nCh] + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                if (!File.Exists(imgPath)) continue;

                //Original Image Processing (Filtering)
                imgBuffer = null;
                BitmapHandler.Handler.GetBitmapBuffer(imgPath, out imgBuffer);
                // Channels 1–3 are converted to a single bright plane before the contrast step and
                // back to their own channel after it. The stored brightness is shifted by 100, so
                // a stored 130 is applied as +30.
                if (!bConfluenceCh) BitmapHandler.Handler.ChangeToChannel(ref imgBuffer, param.imgSize, (Information.CHANNEL)nCh, CHANNEL.BRIGHT, false);
                BitmapHandler.Handler.SetContrastAndBrightness(ref imgBuffer, param.imgSize.Width, param.imgSize.Height, m_SnapImageBrightness[nCh] - 100, (int)m_SnapImageContrast[nCh]);
                if (!bConfluenceCh) BitmapHandler.Handler.SetChannelImage(ref imgBuffer, param.imgSize, (Information.CHANNEL)nCh, false);

                // One byte per pixel, width × height; the mask check image at the end of the loop
                // is built from this buffer.
                m_SegmentedImages[nCh] = null;
                m_SegmentedImages[nCh] = new byte[param.imgSize.Width * param.imgSize.Height];

                if (bConfluenceCh)
                {
                    Algorithm.Confluence.CONFLUENCE objConfluence = new Algorithm.Confluence.CONFLUENCE();
                    // Both settings are passed as 11 minus the stored value, so a stored range of
                    // 3 is passed as 8.
                    bool res = objConfluence.GetConfluence(imgBuffer, param.imgSize, 11 - m_ConfluenceInfo.m_Range, 11 - m_ConfluenceInfo.m_Base, true);

                    // In a mask cycle the raw confluence mask becomes the clipping region for now;
                    // it is replaced further down by the hole-filled mask.
                    if (param.mskCycle) analysisParam.m_Region = objConfluence.m_RegionMask;

                    // Rates in this method are kept in units of 1/10000 of the whole, so a region
                    // rate of 0.42 is stored as 4200.
                    analysisParam.m_nTotalCellConfluence[nCh] = objConfluence.m_RegionRate * 10000d;
                    Array.Copy(objConfluence.m_RegionMask, m_SegmentedImages[nCh], param.imgSize.Width * param.imgSize.Height);

                    objConfluence.UnInitialize();
                    objConfluence = null;
                    bConfluence = true;
                }
                else
                {
                    // A failed maxima search stores an empty result list for the channel before
                    // CountResult runs.
                    if (!m_FindMaxima.GetFindMaximaProcess(imgBuffer, (Information.CHANNEL)nCh))
                        analysisParam.m_AnalysisRes[nCh] = new List<Algorithm.Count.ClassFindMaxima.ClassMaximaInfo>();
                    CountResult((Information.CHANNEL)nCh);

                    // Without segmentation or a mark image the segmented buffer stays all zero.
                    if (analysisParam.m_bSegmentProcess[nCh] && m_FindMaxima.m_MarkImage != null)
                        Array.Copy(m_FindMaxima.m_MarkImage, m_SegmentedImages[nCh], param.imgSize.Width * param.imgSize.Height);
                }

                #region Save
                string outImgPath = param.mskPath[nCh];
                // Outputs go to a mirror of the mask folder under "Project Analysis\Scratch STAT"
                // inside the project; if mskPath does not contain the project path it is used
                // unchanged.
                outImgPath = outImgPath.Replace(m_DrawComponentInfo.projectManager.getProjectPath(), m_DrawComponentInfo.projectManager.getProjectPath() + "\\Project Analysis\\Scratch STAT");

                ParseFolderCreate(outImgPath);

                string savePath_IWM = outImgPath + "\\WOUND_IWM.JPG";
                string savePath_WAM = outImgPath + "\\WOUND_WAM.JPG";
                string savePath_IWL = outImgPath + "\\WOUND_IWL.JPG";

                // These deletions act on the original mskPath folder. The relocated files under
                // outImgPath are left in place, which matters because non-mask cycles read
                // savePath_WAM and savePath_IWM from there.
                if (File.Exists(param.mskPath[nCh] + "\\WOUND_IWM.JPG")) File.Delete(param.mskPath[nCh] + "\\WOUND_IWM.JPG");
                if (File.Exists(param.mskPath[nCh] + "\\WOUND_WAM.JPG")) File.Delete(param.mskPath[nCh] + "\\WOUND_WAM.JPG");
                if (File.Exists(param.mskPath[nCh] + "\\WOUND_IWL.JPG")) File.Delete(param.mskPath[nCh] + "\\WOUND_IWL.JPG");
                #endregion

                // results_IWM is indexed with param.imgSize throughout, so MakeOutlineImage must
                // return at least width × height bytes.
                byte[] results_IWM = MakeOutlineImage((CHANNEL)nCh, m_SegmentedImages[nCh], param.imgSize, m_analysis, param.areaIntersect, param.bScan, param.bFirst);

                byte[] results_WAM = null;
                byte[] results_IWL = null;
                Size origImgSize = Size.Empty;

                // A mask cycle builds the reference wound from this frame; any other cycle
                // restricts this frame to the wound saved earlier.
                if (param.mskCycle)
                {
                    // Keeps the unfilled outline image so that foreground inside the gap can be
                    // restored after the filling.
                    byte[] temp = new byte[param.imgSize.Width * param.imgSize.Height];
                    Array.Copy(results_IWM, temp, param.imgSize.Width * param.imgSize.Height);

                    //Fill Holes of the image IWM
                    using (IplImage patternImg = new IplImage(new CvSize(param.imgSize.Width, param.imgSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(results_IWM, 0, patternImg.ImageData, patternImg.ImageSize);
                        IplImage filledImg = null;
                        // The helper fills the largest connected region of the inverted image,
                        // i.e. the largest zero area of results_IWM. It returns null when there is
                        // no such region, and results_IWM is then left as it was.
                        FillCellHolesImage(patternImg, out filledImg);

                        if (filledImg != null)
                        {
                            // For channels 1–3 the filled region first grows by a 3×3 ellipse.
                            // After inversion the largest gap is 0 and everything else is 255,
                            // written to both results_IWM and the segmented buffer; the image is
                            // released here because the helper hands ownership to the caller.
                            if (!bConfluenceCh) Cv.Dilate(filledImg, filledImg, Cv.CreateStructuringElementEx(3, 3, 1, 1, ElementShape.Ellipse));
                            filledImg.Not(filledImg);
                            Marshal.Copy(filledImg.ImageData, results_IWM, 0, filledImg.ImageSize);
                            Marshal.Copy(filledImg.ImageData, m_SegmentedImages[nCh], 0, filledImg.ImageSize);
                            Cv.ReleaseImage(filledImg);
                            filledImg = null;
                        }
                    }

                    // Pixels that became 0 through the filling but were foreground in the outline
                    // image are set back to MaximumIntensityGationLevel. The gap therefore keeps
                    // its original foreground while everything outside it is saturated.
                    for (int i = 0; i < param.imgSize.Width * param.imgSize.Height; i++) if (results_IWM[i] == 0 && temp[i] == MaximumIntensityGationLevel) results_IWM[i] = m_SegmentedImages[nCh][i] = MaximumIntensityGationLevel;
                    temp = null;

                    if (bConfluenceCh)
                    {
                        // Channel 0's result becomes the shared region, allocated on first use,
                        // and replaces the raw confluence mask stored earlier.
                        if (analysisParam.m_Region == null) analysisParam.m_Region = new byte[param.imgSize.Width * param.imgSize.Height];
                        Array.Copy(results_IWM, analysisParam.m_Region, param.imgSize.Width * param.imgSize.Height);
                    }
                    else
                    {
                        // Channels 1–3 are cleared wherever the channel 0 region is 0, so this
                        // depends on m_Region having been filled by channel 0 in this or an
                        // earlier mask cycle.
                        for (int i = 0; i < param.imgSize.Width * param.imgSize.Height; i++) if (analysisParam.m_Region[i] == 0) results_IWM[i] = 0;
                        Array.Copy(results_IWM, m_SegmentedImages[nCh], param.imgSize.Width * param.imgSize.Height);
                    }
                }
                else
                {
                    // Reads the WAM mask written by the mask cycle; its pixels are indexed with
                    // param.imgSize, so the saved file has to match the current image size.
                    // Wherever that mask is 0, results_IWM is saturated, leaving only the saved
                    // wound area with this frame's values.
                    origImgSize = BitmapHandler.Handler.GetBitmapBuffer(savePath_WAM, out results_WAM);
                    BitmapHandler.Handler.GetChannelSplit(ref results_WAM, origImgSize, CHANNEL.BRIGHT, false);
                    for (int i = 0; i < param.imgSize.Width * param.imgSize.Height; i++) if (results_WAM[i] == 0) results_IWM[i] = MaximumIntensityGationLevel;
                    Array.Copy(results_IWM, m_SegmentedImages[nCh], param.imgSize.Width * param.imgSize.Height);
                }

                // Pixel counts below become rates over this total, ×10000: on a 1000×1000 image,
                // 250000 counted pixels give 2500.
                double dTotalAreaRate = param.imgSize.Width * param.imgSize.Height;
                double dWAMAreaRate = 0;
                double dIWMAreaRate = 0;

                using (IplImage iwm = new IplImage(new CvSize(param.imgSize.Width, param.imgSize.Height), BitDepth.U8, 1))
                {
                    Marshal.Copy(results_IWM, 0, iwm.ImageData, iwm.ImageSize);
                    // Counted before any inversion; after scaling this becomes the CELL_CONFLUENCE
                    // rate and also enters the relative density of later cycles.
                    dIWMAreaRate = Cv.CountNonZero(iwm);

                    using (IplImage wam = new IplImage(new CvSize(param.imgSize.Width, param.imgSize.Height), BitDepth.U8, 1)) {
                        // wam receives the plain complement of the intersection mask. iwm is then
                        // complemented as well and passed to FillHolesImage, which draws every
                        // contour filled in white; results_IWM then holds the filled iwm.
                        iwm.Not(wam);
                        iwm.Not(iwm);
                        FillHolesImage(iwm);
                        Marshal.Copy(iwm.ImageData, results_IWM, 0, iwm.ImageSize);

                        // dWAMAreaRate here is the filled iwm's share of the image.
                        dWAMAreaRate = Cv.CountNonZero(iwm);
                        dWAMAreaRate = dWAMAreaRate / dTotalAreaRate * 10000d;
                        dIWMAreaRate = dIWMAreaRate / dTotalAreaRate * 10000d;

                        // Indices 0–2 of CELL_CONFLUENCE all receive the same rate for this
                        // channel.
                        valuesOfAnalysisData[MapEditor.PlateMap.CELL_CONFLUENCE][0][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.CELL_CONFLUENCE][1][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.CELL_CONFLUENCE][2][nCh] = dIWMAreaRate;

                        if (param.mskCycle) {
                            // dWAMPure keeps the filled area rate for the width formula, while
                            // dIWMPure is the raw filled pixel count that the covered share is
                            // divided by.
                            double dWAMPure = dWAMAreaRate;
                            double dIWMPure = Cv.CountNonZero(iwm);

                            // Subtracting 8-bit images saturates at 0, so for 0/255 masks imgXor
                            // is white where iwm is white and wam is black.
                            IplImage imgXor = iwm - wam;
                            results_WAM = new byte[param.imgSize.Width * param.imgSize.Height];

                            Marshal.Copy(imgXor.ImageData, results_WAM, 0, imgXor.ImageSize);
                            dWAMAreaRate = Cv.CountNonZero(imgXor);
                            Cv.ReleaseImage(imgXor);
                            imgXor = null;

                            double dAreaXOR = dWAMAreaRate;

                            // The count becomes a share of the filled area: 30000 of 120000 pixels
                            // gives 2500. A zero count stays 0 and skips the division.
                            if (dWAMAreaRate != 0) dWAMAreaRate = dWAMAreaRate / dIWMPure * 10000d;
                            SizeF szWAM_ObjSize;

                            // The outline is a band: the filled mask dilated by a 9×9 ellipse
                            // minus its 3×3 erosion, then widened by a 3×3 ellipse. It is only
                            // written to disk when bSaveFile is set.
                            using (IplImage imgMaximaDilate = new IplImage(new CvSize(param.imgSize.Width, param.imgSize.Height), BitDepth.U8, 1)) {
                                using (IplImage imgMaximaErode = new IplImage(new CvSize(param.imgSize.Width, param.imgSize.Height), BitDepth.U8, 1)) {
                                    Marshal.Copy(results_IWM, 0, imgMaximaDilate.ImageData, imgMaximaDilate.ImageSize);
                                    Cv.Dilate(imgMaximaDilate, imgMaximaDilate, Cv.CreateStructuringElementEx(9, 9, 1, 1, ElementShape.Ellipse));
                                    Cv.Erode(imgMaximaDilate, imgMaximaErode, Cv.CreateStructuringElementEx(3, 3, 1, 1, ElementShape.Ellipse));
                                    IplImage imgOutline = imgMaximaDilate - imgMaximaErode;
                                    Cv.Dilate(imgOutline, imgOutline, Cv.CreateStructuringElementEx(3, 3, 1, 1, ElementShape.Ellipse));
                                    if (param.bSaveFile) Cv.SaveImage(savePath_IWL, imgOutline);
                                    Cv.ReleaseImage(imgOutline);
                                    imgOutline = null;
                                }
                            }

                            Array.Clear(results_IWM, 0, param.imgSize.Width * param.imgSize.Height);

                            // The masks are written as PNG under their .JPG names (the readers go
                            // by the content): the later cycles test them for exact zeros and count
                            // their non-zero pixels, which JPEG's noise at the edges would change.
                            if (param.bSaveFile)
                            {
                                File.WriteAllBytes(savePath_IWM, iwm.ToBytes(".png"));
                                File.WriteAllBytes(savePath_WAM, wam.ToBytes(".png"));
                            }

                            // iwm is complemented again before FindObjectSize, which measures the
                            // bounding box of the largest contour left in it.
                            iwm.Not(iwm);
                            szWAM_ObjSize = FindObjectSize(iwm);

                            // 100 / (rate / 100) equals 10000 / rate, so this is the filled area
                            // in pixels divided by the image side along the longer box dimension.
                            // On 1000×800 with a rate of 2500, 200000 pixels give 200 when the box
                            // is wider than tall, else 250. A rate of 0 divides by infinity and
                            // yields 0.
                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_WIDTH][0][nCh] = (double)(param.imgSize.Width * param.imgSize.Height) / (100d / (dWAMPure / 100d)) / ((szWAM_ObjSize.Width > szWAM_ObjSize.Height) ? param.imgSize.Width : param.imgSize.Height);
                            if (!param.mskCycle && dWAMAreaRate == 0)
                            {
                                valuesOfAnalysisData[MapEditor.PlateMap.WOUND_WIDTH][0][nCh] = 0;
                            }
                            // Index 0 holds the covered share of the filled area and its remainder
                            // to 10000. Indices 1 and 2 hold the covered pixels and the uncovered
                            // filled pixels as shares of the whole image.
                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][0][nCh] = dWAMAreaRate;
                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][0][nCh] = 10000d - dWAMAreaRate;
                            dWAMPure = dAreaXOR / (param.imgSize.Width * param.imgSize.Height) * 10000d;
                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][1][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][2][nCh] = dWAMPure;
                            dIWMPure = (dIWMPure - dAreaXOR) / (param.imgSize.Width * param.imgSize.Height) * 10000d;
                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][1][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][2][nCh] = dIWMPure;

                            // The mask cycle is the reference itself, so its relative density is
                            // 0.
                            valuesOfAnalysisData[MapEditor.PlateMap.RELATIVE_DENSITY][0][nCh] = 0;
                        }
                        else
                        {
                            // results_WAM is the saved WAM loaded earlier in this iteration;
                            // imgWAM_Last takes the saved file's own size rather than
                            // param.imgSize.
                            if (results_WAM != null)
                            {
                                using (IplImage imgWAM_Last = new IplImage(new CvSize(origImgSize.Width, origImgSize.Height), BitDepth.U8, 1))
                                {
                                    Marshal.Copy(results_WAM, 0, imgWAM_Last.ImageData, imgWAM_Last.ImageSize);
                                    results_WAM = null;

                                    double dMaximaIWMArea = 0;
                                    double dOrigMaximaIWMArea = 0;

                                    // Without the saved IWM file, dOrigMaximaIWMArea stays 0 and
                                    // WOUND_WIDTH keeps its reset value of 0.
                                    if (File.Exists(savePath_IWM))
                                    {
                                        byte[] results_IWM_last = null;
                                        Size origImgSize_Max = BitmapHandler.Handler.GetBitmapBuffer(savePath_IWM, out results_IWM_last);
                                        BitmapHandler.Handler.GetChannelSplit(ref results_IWM_last, origImgSize_Max, CHANNEL.BRIGHT, false);

                                        using (IplImage imgIWM_Last = new IplImage(new CvSize(origImgSize_Max.Width, origImgSize_Max.Height), BitDepth.U8, 1))
                                        {
                                            Marshal.Copy(results_IWM_last, 0, imgIWM_Last.ImageData, imgIWM_Last.ImageSize);
                                            // The saved filled pixels missing from the saved WAM,
                                            // as a share of the saved filled area, give the
                                            // coverage measured at mask time; this is the baseline
                                            // for relative density. A saved IWM with no non-zero
                                            // pixels makes this 0/0, which gives NaN.
                                            dMaximaIWMArea = Cv.CountNonZero(imgIWM_Last);

                                            IplImage imgTempIWM = imgIWM_Last - imgWAM_Last;
                                            dOrigMaximaIWMArea = Cv.CountNonZero(imgTempIWM);
                                            dOrigMaximaIWMArea = dOrigMaximaIWMArea / dMaximaIWMArea * 10000d;

                                            Cv.ReleaseImage(imgTempIWM);
                                            imgTempIWM = null;

                                            imgIWM_Last.Not(imgIWM_Last);
                                            SizeF szWAM_ObjSize = FindObjectSize(imgIWM_Last);
                                            // Same width formula as in the mask cycle, but the box
                                            // comes from the saved mask and the rate from this
                                            // frame's filled area.
                                            valuesOfAnalysisData[MapEditor.PlateMap.WOUND_WIDTH][0][nCh] = (double)(param.imgSize.Width * param.imgSize.Height) / (100d / (dWAMAreaRate / 100d)) / ((szWAM_ObjSize.Width > szWAM_ObjSize.Height) ? param.imgSize.Width : param.imgSize.Height);
                                        }
                                    }

                                    // dMaximaIWMArea is reused for the pixel count of the saved
                                    // WAM, which is the base of the rate below.
                                    dMaximaIWMArea = Cv.CountNonZero(imgWAM_Last);

                                    // Saturating subtraction leaves white where the saved WAM is
                                    // white and this frame's wam is black. The count as a share of
                                    // the saved WAM: 15000 of 60000 pixels gives 2500.
                                    IplImage imgWAMPure = imgWAM_Last - wam;
                                    results_WAM = new byte[param.imgSize.Width * param.imgSize.Height];
                                    Marshal.Copy(imgWAMPure.ImageData, results_WAM, 0, imgWAMPure.ImageSize);
                                    dWAMAreaRate = Cv.CountNonZero(imgWAMPure);

                                    double dWAMPure = dWAMAreaRate;
                                    if (dWAMAreaRate != 0) dWAMAreaRate = dWAMAreaRate / dMaximaIWMArea * 10000d;
                                    // Once nothing is left of the original wound (every pixel of
                                    // the earlier wound mask is covered), the width is zeroed as
                                    // well, which overrides any value written from the earlier
                                    // outline.
                                    if (dWAMPure == dMaximaIWMArea) valuesOfAnalysisData[MapEditor.PlateMap.WOUND_WIDTH][0][nCh] = 0;

                                    valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][0][nCh] = dWAMAreaRate;
                                    valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][0][nCh] = 10000d - dWAMAreaRate;

                                    // Indices 1 and 2 take the same counts over the whole image:
                                    // the changed pixels, and the saved WAM pixels that are left.
                                    double dWAMPureRate = dWAMPure / (param.imgSize.Width * param.imgSize.Height) * 10000d;
                                    valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][1][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.WOUND_CONFLUENCE][2][nCh] = dWAMPureRate;
                                    double dIWMPure = (dMaximaIWMArea - dWAMPure) / (param.imgSize.Width * param.imgSize.Height) * 10000d;
                                    valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][1][nCh] = valuesOfAnalysisData[MapEditor.PlateMap.WOUND_AREA][2][nCh] = dIWMPure;

                                    Cv.ReleaseImage(imgWAMPure);
                                    imgWAMPure = null;

                                    // With a rate of 4000, a baseline of 1000 and dIWMAreaRate
                                    // 6000, this gives (4000 − 1000) / (6000 − 1000) × 10000 =
                                    // 6000. If dIWMAreaRate equals the baseline, the double
                                    // division gives infinity or NaN instead of throwing.
                                    valuesOfAnalysisData[MapEditor.PlateMap.RELATIVE_DENSITY][0][nCh] = (dWAMAreaRate - dOrigMaximaIWMArea) / (dIWMAreaRate - dOrigMaximaIWMArea) * 10000d;
                                }
                            }
                        }
                    }
                }

                //Create Image (for mask check)
                if (param.bSaveFile)
                {
                    // A copy is binarised so every non-zero label becomes
                    // MaximumIntensityGationLevel, leaving m_SegmentedImages itself untouched.
                    byte[] tempMark = new byte[param.imgSize.Width * param.imgSize.Height];
                    Array.Copy(m_SegmentedImages[nCh], tempMark, param.imgSize.Width * param.imgSize.Height);

                    for (int i = 0; i < param.imgSize.Width * param.imgSize.Height; i++) if (tempMark[i] != 0) tempMark[i] = MaximumIntensityGationLevel;

                    // Scan arguments are only forwarded when bScan is set; otherwise scanning is
                    // passed as false with no scan path. results_WAM carries the difference mask
                    // computed above for this channel.
                    if (param.bScan)
                        SaveOutlineImageScratch((Information.CHANNEL)nCh, tempMark, results_WAM, param.imgSize, param.imgPath[nCh], m_analysis, param.areaIntersect, m_DrawComponentInfo.projectManager.getProjectPath(), param.bScan, param.scanPath[nCh], param.bFirst);
                    else
                        SaveOutlineImageScratch((Information.CHANNEL)nCh, tempMark, results_WAM, param.imgSize, param.imgPath[nCh], m_analysis, param.areaIntersect, m_DrawComponentInfo.projectManager.getProjectPath(), false, null, false);

                    tempMark = null;
                }

                results_IWM = null;

                nselnChannel = nCh;
            }

            imgBuffer = null;

            #region Show Result Table
            if (param.bShowResult)
            {
                // Invoke runs the list update on the form's thread and blocks until it finishes.
                // The key joins the selected well string with the point's MoveIndex padded to five
                // digits, and rows are added for channels flagged in analysisParam.m_bChannel, a
                // separate set from param.bChannel.
                this.Invoke(new MethodInvoker(() =>
                {
                    string strImgKey = m_DrawComponentInfo.GetCurrentSeletedWellString() + "_" + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");
                    for (int nCh = 0; nCh <= 3; nCh++) if (analysisParam.m_bChannel[nCh]) AddListResult(strImgKey, (m_nImageSelectedIndex + 1).ToString("00000"), analysisParam, (CHANNEL)nCh);
                    RefreshListResult((CHANNEL)nselnChannel);
                }));

                // Runs on this method's own thread, after the list refresh has completed.
                CheckInformation((CHANNEL)nselnChannel, param.bHideProgress);
            }
            #endregion

            // The progress message is only hidden when the caller asks for it.
            if (param.bHideProgress)
            {
                m_MessageClass.HideProgressMessage();
            }
        }
        /// <summary>
        /// Builds a new image holding only the largest external region of the inverted input,
        /// measured by absolute contour area and filled white. Returns null through processImg2
        /// when the inverse has no contours, e.g. for an all-white input. The caller owns the
        /// returned image and must release it.
        /// </summary>
        private void FillCellHolesImage(IplImage processImg1, out IplImage processImg2)
        {
            CvSeq<CvPoint> MaxContour = null;

            CvPoint pt = new CvPoint(0, 0);
            using (IplImage iplUp = new IplImage(new CvSize(processImg1.Width, processImg1.Height), processImg1.Depth, processImg1.NChannels))
            {
                // Because iplUp is the complement, zero areas of the input become the regions
                // searched.
                processImg1.Not(iplUp);

                using (CvMemStorage storage = new CvMemStorage(0))
                {
                    CvSeq<CvPoint> contoursUp = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                    Cv.FindContours(iplUp, storage, out contoursUp, CvContour.SizeOf, ContourRetrieval.External, ContourChain.ApproxSimple, pt);

                    //Find Max Area Space
                    double largest_area = 0;

                    // Only a strictly larger area replaces the current best, so among equal areas
                    // the first contour found is kept.
                    using (CvContourScanner scanner = new CvContourScanner(iplUp, storage, CvContour.SizeOf, ContourRetrieval.External, ContourChain.ApproxSimple))
                    {
                        foreach (CvSeq<CvPoint> c in scanner)
                        {
                            double dblAreaC = Math.Abs(c.ContourArea(CvSlice.WholeSeq)); // c의 면적을 절대값으로
                            if (largest_area < dblAreaC)
                            {
                                largest_area = dblAreaC;
                                MaxContour = c;
                            }
                        }
                    }

                    //Pattern Image       
                    if (MaxContour != null)
                    {
                        // Drawing has to happen inside the storage's using block, because
                        // MaxContour's points live in that storage. A max level of -1 with
                        // thickness -1 draws just this contour, filled.
                        processImg2 = new IplImage(processImg1.Width, processImg1.Height, processImg1.Depth, processImg1.NChannels);
                        processImg2.Zero();
                        Cv.DrawContours(processImg2, MaxContour, CvColor.White, CvColor.White, -1, -1, LineType.Link8, new CvPoint(-pt.X, -pt.Y));
                    }
                    else processImg2 = null;
                }
            }
        }
        /// <summary>
        /// Fills holes in place. Each contour from a two-level search (outer boundaries and their
        /// holes) is drawn filled with white for both outer and hole colour, so enclosed black
        /// areas turn white. The image passed in is modified and nothing is returned.
        /// </summary>
        private void FillHolesImage(IplImage processImg)
        {
            using (CvMemStorage storage = new CvMemStorage())
            {
                CvSeq<CvPoint> contours = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                Cv.FindContours(processImg, storage, out contours, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple, new CvPoint(0, 0));

                using (CvContourScanner scanner = new CvContourScanner(processImg, storage, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple))
                {
                    foreach (CvSeq<CvPoint> c in scanner)
                    {
                        // contourIdx is passed as the thickness argument, and -1 means filled.
                        int contourIdx = -1;
                        Cv.DrawContours(processImg, c, CvColor.White, CvColor.White, 1, contourIdx, LineType.Link8);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the size of the largest bounding box, by box area, among the image's contours,
        /// or SizeF.Empty (0 × 0) when there are none. Boxes of 100×40 (4000) and 30×200 (6000)
        /// give 30×200, so callers then divide by the image height, as they also do for 0 × 0.
        /// </summary>
        private SizeF FindObjectSize(IplImage processImg)
        {
            SizeF szWAM_ObjSize = SizeF.Empty;

            using (CvMemStorage storage = new CvMemStorage())
            {
                CvSeq<CvPoint> contours = new CvSeq<CvPoint>(SeqType.EltypePoint, CvSeq.SizeOf, storage);
                Cv.FindContours(processImg, storage, out contours, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple, new CvPoint(0, 0));

                using (CvContourScanner scanner = new CvContourScanner(processImg, storage, CvContour.SizeOf, ContourRetrieval.CComp, ContourChain.ApproxSimple))
                {
                    float _maximaArea = 0;

                    foreach (CvSeq<CvPoint> c in scanner)
                    {
                        CvRect rect = c.BoundingRect();

                        // Only a strictly larger box replaces the current one, so among equal
                        // areas the first box found is kept.
                        if (_maximaArea < (rect.Size.Width * rect.Size.Height))
                        {
                            _maximaArea = (rect.Size.Width * rect.Size.Height);
                            szWAM_ObjSize.Width = (float)rect.Size.Width;
                            szWAM_ObjSize.Height = (float)rect.Size.Height;
                        }
                    }
                }
            }

            return szWAM_ObjSize;
        }
    }
}
