/*
 * Saves timelapse images on worker threads and builds one overview mosaic per channel and cycle.
 * Capture code passes a parameter object to a save method. The method writes the image and queues
 * a tile entry, either into the after-process queue or straight into the all-image queue. Two
 * polling threads drain those queues: one moves entries marked bAllImageSave into the all-image
 * queue, and the other pastes each image as a scaled tile into a mosaic file named by point index
 * and cycle, drawing a labelled empty grid first when that file is missing. Both loops keep
 * running until the timelapse flag is false and their queue is empty. RecordProtocolFunction
 * instead focuses one point and records a brightfield movie, handing frames to encode threads in
 * batches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

using Information;
using static JuLIStage.ClassFunctions;
using static Lumenera.USB.dll;
using static JuLIStage.MOVIE;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The recording loop in RecordProtocolFunction copies a frame only while this is true and
        /// clears it after each copy, so each true value yields at most one recorded frame.
        /// </summary>
        public bool m_bCameraImageCheck = false;

        /// <summary>
        /// Used as the starting channel of the autofocus option in RecordProtocolFunction; the only
        /// branch that runs autofocus there sets the channel to BRIGHT first.
        /// </summary>
        public Global.CHANNEL m_PreviewMode = Global.CHANNEL.BRIGHT;

        #region Timelapse
        /// <summary>
        /// Checked at the top of each recording pass and again after each captured frame, so
        /// setting it ends the recording without waiting for the configured duration.
        /// </summary>
        public bool m_bTimelapseThreadUserStop = false;
        /// <summary>
        /// While true, the recording loop spins without capturing and without counting seconds, so
        /// the recording pauses and only the stop flag can end it.
        /// </summary>
        public bool m_bTimelapseThreadUserContinue = false;
        public SCANINFO m_ScanInfo = new SCANINFO();
        public bool m_bAutoFocus = false;

        /// <summary>
        /// Queue of images waiting for the after-process step; TimelapseScanImageSave and
        /// TimelapseImageSaveThread add to it and TimelapseImageAfterProcessSaveThread drains it.
        /// </summary>
        IMAGEAFTERPROCESSVALUEPARAMINFO m_ImageAfterProcessValueParamInfo = new IMAGEAFTERPROCESSVALUEPARAMINFO();
        /// <summary>
        /// Queue of mosaic tiles; TimelapseImageSaveThread adds to it directly,
        /// TimelapseImageAfterProcessSave forwards entries into it, and
        /// TimelapseAllProcessSaveThread drains it.
        /// </summary>
        ALLIMAGESAVEPROCESSPARAM m_AllImageSaveProcessParamInfo = new ALLIMAGESAVEPROCESSPARAM();
        /// <summary>
        /// Run flag of TimelapseImageAfterProcessSaveThread; clearing it elsewhere stops that loop
        /// at the next check, even if entries are still queued.
        /// </summary>
        bool m_bTimelapseImageAfterProcessSaveThread = false;
        /// <summary>
        /// True only while TimelapseImageAfterProcessSave runs, including its 200 ms wait.
        /// </summary>
        public bool m_bTimelapseImageAfterProcessSave = false;
        /// <summary>
        /// Run flag of TimelapseAllProcessSaveThread; clearing it elsewhere stops that loop at the
        /// next check.
        /// </summary>
        bool m_bTimelapseAllProcessSaveThread = false;
        /// <summary>
        /// True from the moment a non-null tile is taken from the queue until all its save tries
        /// have ended, whether they succeeded or not.
        /// </summary>
        public bool m_bTimelapseAllImageAddThread = false;







        #region scan image save

        /// <summary>
        /// Writes one scan image through AddScanImage, trying up to 10 times with 500 ms between
        /// failures. After the last failure only the log records it. The after-process entry below
        /// is queued whether or not any try succeeded.
        /// </summary>
        private void TimelapseScanImageSave(object objects)
        {
            // The thread argument must be a TIMELAPSESCANIMAGESAVEPARAM; any other type throws
            // InvalidCastException here.
            TIMELAPSESCANIMAGESAVEPARAM param = (TIMELAPSESCANIMAGESAVEPARAM)objects;

            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // The full path is m_ImagePath plus the format extension. The queued entry
                    // below builds the same string, so the two must stay in step.
                    AddScanImage(param.m_ScanInfo, param.m_nImageIndex, param.m_StitchPath, param.m_ImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                }
                catch
                {
                    PrintLog(string.Format("TimelapseScanImageSave image save fail[{0}]!!!!", i));
                    Thread.Sleep(500);
                    continue;
                }

                // Reached only when AddScanImage returned without throwing.
                break;
            }

            // if not confluence
            if (
                !m_TimelapseInfo.m_bConfluence && param.m_Channel != Global.CHANNEL.BRIGHT
                )
            {
                // Only non-bright channels are queued when confluence is off. No AllParam is
                // filled in here, so what later happens to this entry depends on how the
                // constructor sets bAllImageSave.
                var processValue = new IMAGEAFTERPROCESSVALUEPARAM(param.m_ImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString(), param.m_Channel, true);

                m_ImageAfterProcessValueParamInfo.m_ProcessValue.Add(processValue);
            }
        }

        /// <summary>
        /// TimelapseImageAfterProcessSaveThread check m_ImageAfterProcessValueParamInfo
        /// </summary>
        /// <param name="objects"></param>
        private void TimelapseImageAfterProcessSaveThread(object objects)
        {
            // Set on entry so the loop starts. An outside write of false ends the loop after the
            // current pass.
            m_bTimelapseImageAfterProcessSaveThread = true;

            while (m_bTimelapseImageAfterProcessSaveThread)
            {
                Thread.Sleep(50);

                // Exits only when the timelapse thread flag is false and the queue reports nothing
                // to use. For example, if the timelapse ends with three entries still queued, the
                // loop keeps draining them before it stops.
                if (!m_bTimelapseThread && !m_ImageAfterProcessValueParamInfo.bUse())
                {
                    break;
                }

                if (m_ImageAfterProcessValueParamInfo.bUse())
                {
                    // A null result is logged and still passed to Remove below.
                    var param = m_ImageAfterProcessValueParamInfo.Use();

                    if (param != null)
                    {
                        // Up to 10 tries, with a 500 ms wait after each exception. A try that
                        // returns normally ends the loop.
                        for (int i = 0; i < 10; i++)
                        {
                            try
                            {
                                if (param != null)
                                {
                                    TimelapseImageAfterProcessSave(param);
                                }
                            }
                            catch (Exception ex)
                            {
                                PrintLog(ex.StackTrace);
                                PrintLog(ex.Message);
                                PrintLog(string.Format("TimelapseImageAfterProcessSaveThread image save fail[{0}]!!!!", i));
                                Thread.Sleep(500);

                                continue;
                            }

                            break;
                        }
                    }
                    else
                    {
                        PrintLog(string.Format("TimelapseImageAfterProcessSaveThread image save fail - param null!!!!"));
                    }

                    // Called after the tries whether they succeeded, all failed, or the entry was
                    // null. A failing entry is therefore dropped rather than retried on the next
                    // pass.
                    m_ImageAfterProcessValueParamInfo.Remove(param);
                }
            }

            m_bTimelapseImageAfterProcessSaveThread = false;
        }

        /// <summary>
        /// image all save backup
        /// </summary>
        /// <param name="objects"></param>
        private void TimelapseImageAfterProcessSave(object objects)
        {
            m_bTimelapseImageAfterProcessSave = true;

            IMAGEAFTERPROCESSVALUEPARAM param = (IMAGEAFTERPROCESSVALUEPARAM)objects;

            // Only entries flagged bAllImageSave forward their AllParam into the mosaic queue.
            // Other entries do nothing but toggle the busy flag.
            if (param.bAllImageSave)
            {
                // Waits 200 ms before the entry becomes visible to the mosaic thread.
                Thread.Sleep(200);

                // add all backup image save param
                m_AllImageSaveProcessParamInfo.m_ProcessValue.Add(param.AllParam);
            }

            m_bTimelapseImageAfterProcessSave = false;
        }

        /// <summary>
        /// m_AllImageSaveProcessParamInfo check to backup all image
        /// </summary>
        /// <param name="objects"></param>
        private void TimelapseAllProcessSaveThread(object objects)
        {
            // Set on entry so the loop starts. An outside write of false ends the loop after the
            // current pass.
            m_bTimelapseAllProcessSaveThread = true;

            while (m_bTimelapseAllProcessSaveThread)
            {
                Thread.Sleep(50);

                // Same exit rule as the after-process thread: the loop stops only when the
                // timelapse flag is false and no tiles are waiting.
                if (!m_bTimelapseThread && !m_AllImageSaveProcessParamInfo.bUse())
                {
                    break;
                }

                if (m_AllImageSaveProcessParamInfo.bUse())
                {
                    int res;
                    // res is used only in the failure log when Use returns null.
                    var param = m_AllImageSaveProcessParamInfo.Use(out res);

                    if (param != null)
                    {
                        m_bTimelapseAllImageAddThread = true;

                        // have to wait until completed to save image (made by tif type)
                        Thread.Sleep(250);

                        // Up to 10 tries. A false result logs and retries at once, while an
                        // exception waits 500 ms first. After the tenth failure the tile is
                        // abandoned.
                        for (int i = 0; i < 10; i++)
                        {
                            try
                            {
                                if (TimelapseAllProcessSave(param))
                                {
                                    break;
                                }
                                else
                                {
                                    PrintLog(string.Format("TimelapseAllProcessSaveThread1 image save fail[{0}]!!!", i));
                                }
                            }
                            catch (Exception ex)
                            {
                                PrintLog(ex.StackTrace);
                                PrintLog(ex.Message);
                                PrintLog(string.Format("TimelapseAllProcessSaveThread2 image save fail[{0}]!!!", i));
                                Thread.Sleep(500);
                            }
                        }

                        m_bTimelapseAllImageAddThread = false;
                    }
                    else
                    {
                        PrintLog(string.Format("TimelapseAllProcessSaveThread3 image save fail[res: {0}] !!!", res));
                    }
                }
            }

            m_bTimelapseAllProcessSaveThread = false;
        }

        #endregion

        #region ZStack Image Save Thread

        private void TimelapseImageSaveThreadForZStack(object objects)
        {
            // For TIFF, the 16-bit buffer is written through the Lucam SDK, but only if
            // CameraStatusCheck passes; otherwise nothing is written and no log entry is made.
            // Other formats go to ImageSave8Bit with the path lacking its extension, together with
            // the format value.
            TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM param = (TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM)objects;

            if (m_TimelapseInfo.m_ImageFormat == IMAGEFORMAT.TIFF)
            {
                if (CameraStatusCheck())
                {
                    LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, LucamPixelFormat.PF_16, param.snapImages, param.path + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                }
            }
            else
            {
                ClassFunctions.ImageSave8Bit(param.snapImages, CAMERA.CameraResolution, param.path, false, m_TimelapseInfo.m_ImageFormat);
            }

            // Drops this object's reference to the image buffer once the save has been attempted.
            param.snapImages = null;
        }

        private void TimelapseStitchImageSaveThread(object objects)
        {
            // Same save rule as the Z-stack method, using the stitch parameter's buffer and path.
            TIMESTITCHIMAGESAVEPARAM param = (TIMESTITCHIMAGESAVEPARAM)objects;

            if (m_TimelapseInfo.m_ImageFormat == IMAGEFORMAT.TIFF)
            {
                if (CameraStatusCheck())
                {
                    LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, LucamPixelFormat.PF_16, param.buffer, param.Imagepath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                }
            }
            else
            {
                ClassFunctions.ImageSave8Bit(param.buffer, CAMERA.CameraResolution, param.Imagepath, false, m_TimelapseInfo.m_ImageFormat);
            }

            param.buffer = null;
        }

        private void TimelapseImageSaveThread(object objects)
        {
            // Handles channels 0 to 3. A channel is saved only when it is enabled in the timelapse
            // settings, present in this snapshot, and has a non-null buffer. Each saved channel
            // also queues a mosaic tile and updates the project XML.
            TIMELAPSEIMAGESAVEPARAM param = (TIMELAPSEIMAGESAVEPARAM)objects;

            for (int i = 0; i <= 3; i++)
            {
                if (m_TimelapseInfo.m_bChannelSave[i])
                {
                    if (param.bChannel[i])
                    {
                        if (param.snapImages[i] != null)
                        {
                            if (m_TimelapseInfo.m_ImageFormat == IMAGEFORMAT.TIFF)
                            {
                                if (CameraStatusCheck())
                                {
                                    if (param.FindPositionPath)
                                    {
                                        // Only the TIFF branch honours FindPositionPath, writing
                                        // to the "Position"-prefixed path. The 8-bit branch always
                                        // writes to ImagePath, as do the queued tile entries.
                                        LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, LucamPixelFormat.PF_16, param.snapImages[i],
                                            m_TimelapseImageInfo[param.nPointIndex].ImagePositionPath[i] + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                                    }
                                    else
                                    {
                                        LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, LucamPixelFormat.PF_16, param.snapImages[i],
                                            m_TimelapseImageInfo[param.nPointIndex].ImagePath[i] + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                                    }
                                }
                            }
                            else
                            {
                                ClassFunctions.ImageSave8Bit(param.snapImages[i], CAMERA.CameraResolution, m_TimelapseImageInfo[param.nPointIndex].ImagePath[i], false, m_TimelapseInfo.m_ImageFormat);
                            }

                            // Releases this channel's buffer as soon as it has been written.
                            param.snapImages[i] = null;

                            // if not confluence
                            if (
                                m_TimelapseInfo.m_ImageFormat != IMAGEFORMAT.TIFF && !m_TimelapseInfo.m_bConfluence && i != 0 && m_bChannelColor
                                )
                            {
                                // The after-process route is taken only for non-TIFF images of
                                // channels other than 0, with confluence off and m_bChannelColor
                                // set. Every TIFF image and every channel 0 image takes the direct
                                // route in the else branch.
                                var processValue = new IMAGEAFTERPROCESSVALUEPARAM(m_TimelapseImageInfo[param.nPointIndex].ImagePath[i] + m_TimelapseInfo.m_ImageFormat.GetImageFormatString(), (Global.CHANNEL)i, true);

                                processValue.bAllImageSave = true;
                                // bAllImageSave makes TimelapseImageAfterProcessSave forward this
                                // AllParam to the mosaic queue after its 200 ms wait. Row goes
                                // into m_nX and Column into m_nY, and TimelapseAllProcessSave
                                // computes the tile as m_nY * nX + m_nX. Unlike the direct route,
                                // m_nWellIndex is not set here.
                                processValue.AllParam = new TIMELAPSECHPARAM {
                                    m_Channel = (Global.CHANNEL)i,
                                    m_Path = m_TimelapseInfo.m_ProjectPath + @"\" + "TIMELINEIMAGES",
                                    m_ImagePath = m_TimelapseImageInfo[param.nPointIndex].ImagePath[i] + m_TimelapseInfo.m_ImageFormat.GetImageFormatString(),
                                    m_ImageResolution = CAMERA.CameraResolution,
                                    m_nPointIndex = m_PlateMovePoint[param.nPointIndex].MoveIndex,
                                    m_nX = m_PlateMovePoint[param.nPointIndex].Row,
                                    m_nY = m_PlateMovePoint[param.nPointIndex].Column,
                                    m_nCycle = param.nCycle,
                                };

                                m_ImageAfterProcessValueParamInfo.m_ProcessValue.Add(processValue);
                            }
                            else
                            {
                                var AllImageSaveParam = new TIMELAPSECHPARAM {
                                    m_Channel = (Global.CHANNEL)i,
                                    m_Path = m_TimelapseInfo.m_ProjectPath + @"\" + "TIMELINEIMAGES",
                                    m_ImagePath = m_TimelapseImageInfo[param.nPointIndex].ImagePath[i] + m_TimelapseInfo.m_ImageFormat.GetImageFormatString(),
                                    m_ImageResolution = CAMERA.CameraResolution,
                                    m_nWellIndex = param.nPointIndex,
                                    m_nPointIndex = m_PlateMovePoint[param.nPointIndex].MoveIndex,
                                    m_nX = m_PlateMovePoint[param.nPointIndex].Row,
                                    m_nY = m_PlateMovePoint[param.nPointIndex].Column,
                                    m_nCycle = param.nCycle,
                                };

                                m_AllImageSaveProcessParamInfo.m_ProcessValue.Add(AllImageSaveParam);
                            }

                            // Records how many cycles this channel has saved at this point. For
                            // example, after cycle 0 the count becomes 1.
                            m_PlateMovePoint[param.nPointIndex].ImageCount[i] = param.nCycle + 1;

                            // Xml File udpate for status
                            var res = false;

                            // Retries every 100 ms with no limit until the XML update returns
                            // true. A persistent failure keeps this thread in the loop, and later
                            // channels are not saved meanwhile.
                            do
                            {
                                res = m_TimelapseInfo.m_ProjectXml.SetProjectElapseImageIndex(m_PlateMovePoint[param.nPointIndex].WellString,
                                    m_PlateMovePoint[param.nPointIndex].MoveIndex, param.xmlpaths[i], param.nCycle + 1);
                                Thread.Sleep(100);
                            } while (!res);
                        }
                        else
                        {
                            // A null buffer only logs. No tile is queued, and the image count and
                            // XML are not updated for that channel.
                            PrintLog(string.Format("2. BytesToBitmapFor24bppRgb {0:00000}/{1:00000} channel[{2}] fail: image null", param.nCycle, param.nPointIndex + 1, (Global.CHANNEL)i));
                        }
                    }
                }
            }

            // Clears the remaining array references after every enabled channel has been handled.
            param.snapImages = null;
            param.xmlpaths = null;
        }

        /// <summary>
        /// Pastes one channel image into the mosaic for its cycle, creating an empty labelled
        /// mosaic first if needed. It returns true when the source image is missing, so the caller
        /// stops retrying. Otherwise it returns whether the rewritten mosaic was saved.
        /// </summary>
        private bool TimelapseAllProcessSave(object objects)
        {
            TIMELAPSECHPARAM param = (TIMELAPSECHPARAM)objects;
            var TotalImageResolution = FormMain.AllImageResolution;

            var SaveImagePath = param.m_Path + ClassFunctions.GetChannelDirectory(param.m_Channel);
            ClassFunctions.CreateDirectory(SaveImagePath, false);
            // For example, point index 12 in cycle 3 gives TIMELINE_POSITION00012_00003 inside the
            // channel directory. The format extension is added wherever the file is checked or
            // written.
            SaveImagePath = SaveImagePath + @"\" + "TIMELINE_POSITION" + param.m_nPointIndex.ToString("00000") + "_" + param.m_nCycle.ToString("00000");

            PrintLog(string.Format("TimelapseAllProcessSave source image process {0}", param.m_ImagePath));

            // The grid defaults to the vessel's nX by nY positions. Three vessel groups below
            // replace it with fixed grids, so the vessel positions are packed into fewer cells.
            var ImgCount = new System.Drawing.Size(
                m_PreviewVesselInfo.m_VesselInfo.nX,
                m_PreviewVesselInfo.m_VesselInfo.nY
                );

            if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH35)
            {
                ImgCount.Width = 18;
                ImgCount.Height = 9;
            }
            else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH60)
            {
                ImgCount.Width = 26;
                ImgCount.Height = 13;
            }
            else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.GLASS ||
                     m_TimelapseInfo.m_VesselType == VESSELTYPE.CCHIP
                )
            {
                ImgCount.Width = 22;
                ImgCount.Height = 16;
            }

            // Tiles start at the total size divided by the grid, then one side is shrunk to match
            // the camera aspect ratio. For example, a 1800x900 total on an 18x9 grid gives
            // 100x100. For a 1600x1200 image, the check 100*1200 > 100*1600 is false, so the
            // height becomes 100*1200/1600 = 75, and rounding to a multiple of 4 makes the tile
            // 100x72.
            var SingleResolution = new System.Drawing.Size(
                (int)(TotalImageResolution.Width / (float)ImgCount.Width),
                (int)(TotalImageResolution.Height / (float)ImgCount.Height)
                );

            // Compares the aspect ratios by cross-multiplying: if the tile is relatively wider
            // than the camera image, its width is reduced; otherwise its height is.
            if (SingleResolution.Width * param.m_ImageResolution.Height > SingleResolution.Height * param.m_ImageResolution.Width)
            {
                SingleResolution.Width = (int)((SingleResolution.Height * param.m_ImageResolution.Width) / (float)param.m_ImageResolution.Height);
            }
            else
            {
                SingleResolution.Height = (int)((SingleResolution.Width * param.m_ImageResolution.Height) / (float)param.m_ImageResolution.Width);
            }

            // Both sides are rounded down to multiples of 4 before the gaps are computed, so the
            // gaps absorb the lost pixels.
            if (SingleResolution.Width % 4 != 0) SingleResolution.Width = SingleResolution.Width - SingleResolution.Width % 4;
            if (SingleResolution.Height % 4 != 0) SingleResolution.Height = SingleResolution.Height - SingleResolution.Height % 4;

            // Spare space is divided evenly per cell and added after each tile. In the 1800x900
            // example with 100x72 tiles, the width gap is 0 and the height gap is (900 - 9*72)/9 =
            // 28.
            var GapResolution = new SizeF(
                (float)(TotalImageResolution.Width - ImgCount.Width * SingleResolution.Width) / (float)ImgCount.Width,
                (float)(TotalImageResolution.Height - ImgCount.Height * SingleResolution.Height) / (float)ImgCount.Height
                );

            // The empty mosaic is drawn only when no file exists yet. The first tile of a cycle
            // creates it, and later tiles read and rewrite that same file.
            if (!File.Exists(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString()))
            {
                // The background resource is scaled to the full mosaic size. Each vessel position
                // then gets a translucent grey box, an outline and its well label.
                using (var TotalBitmap = new Bitmap(Properties.Resources.preview_bg2, TotalImageResolution.Width, TotalImageResolution.Height))
                using (var g = Graphics.FromImage(TotalBitmap))
                using (var backBrush = new SolidBrush(Color.FromArgb(150, 100, 100, 100)))
                using (var font = new Font("Segoe UI", (float)(SingleResolution.Width * 0.2f), FontStyle.Regular, GraphicsUnit.Point, ((byte)(129))))
                using (var fontBrush = new SolidBrush(Color.FromArgb(201, 201, 201)))
                using (var forePen = new Pen(Color.FromArgb(201, 201, 201), 1.5f))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    // For GLASS and CCHIP, rows 8 to 11 are left out entirely. The position
                    // mapping below shifts later rows up by 4 grid rows to close that gap.
                    for (int y = 0; y < m_PreviewVesselInfo.m_VesselInfo.nY; y++)
                    {
                        if ((m_TimelapseInfo.m_VesselType != VESSELTYPE.GLASS &&
                            m_TimelapseInfo.m_VesselType != VESSELTYPE.CCHIP)
                            || (y <= 7 || y >= 12)
                            )
                        {
                            for (int x = 0; x < m_PreviewVesselInfo.m_VesselInfo.nX; x++)
                            {
                                // The default cell is the row-major position index wrapped at the
                                // grid width.
                                var index = y * m_PreviewVesselInfo.m_VesselInfo.nX + x;
                                int nx = index % ImgCount.Width;
                                int ny = index / ImgCount.Width;

                                // DISH35 skips x from 9 to 16 and subtracts 8 per earlier row,
                                // plus 8 more once x is 17 or above. If nX is 26, each row keeps
                                // 18 positions, filling one grid row. For example, y=1, x=17 gives
                                // index 43, minus 16 is 27, so nx=9 and ny=1.
                                if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH35)
                                {
                                    if (x > 8 && x < 17)
                                        continue;

                                    if (x >= 17)
                                    {
                                        nx = (index - (y + 1) * 8) % ImgCount.Width;
                                        ny = (index - (y + 1) * 8) / ImgCount.Width;
                                    }
                                    else
                                    {
                                        nx = (index - y * 8) % ImgCount.Width;
                                        ny = (index - y * 8) / ImgCount.Width;
                                    }
                                }
                                else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH60)
                                {
                                    // DISH60 skips x from 13 to 16 and subtracts 4 per earlier
                                    // row, plus 4 more from x=17. If nX is 30, each row keeps 26
                                    // positions. For example, y=1, x=17 gives index 47, minus 8 is
                                    // 39, so nx=13 and ny=1.
                                    if (x > 12 && x < 17)
                                        continue;

                                    if (x >= 17)
                                    {
                                        nx = (index - (y + 1) * 4) % ImgCount.Width;
                                        ny = (index - (y + 1) * 4) / ImgCount.Width;
                                    }
                                    else
                                    {
                                        nx = (index - y * 4) % ImgCount.Width;
                                        ny = (index - y * 4) / ImgCount.Width;
                                    }
                                }
                                else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.GLASS ||
                                    m_TimelapseInfo.m_VesselType == VESSELTYPE.CCHIP)
                                {
                                    // From row 8 onward the index is moved back by 4 full grid
                                    // rows. If nX is 22, y=12, x=0 gives index 264, minus 88 is
                                    // 176, so nx=0 and ny=8.
                                    if (y >= 8)
                                    {
                                        nx = (index - ImgCount.Width * 4) % ImgCount.Width;
                                        ny = (index - ImgCount.Width * 4) / ImgCount.Width;
                                    }
                                    else
                                    {
                                        nx = index % ImgCount.Width;
                                        ny = index / ImgCount.Width;
                                    }
                                }

                                // The cell's top-left corner is its grid position times the tile
                                // size plus the gap.
                                float xposition = nx * (GapResolution.Width + SingleResolution.Width);
                                float yposition = ny * (GapResolution.Height + SingleResolution.Height);

                                g.FillRectangle(backBrush, xposition, yposition, SingleResolution.Width, SingleResolution.Height);
                                g.DrawRectangle(forePen, xposition, yposition, SingleResolution.Width, SingleResolution.Height);

                                // A label is drawn only when the index falls inside
                                // m_PlateDefaultPoint; it is centred in the tile using the
                                // measured string size.
                                if (m_PlateDefaultPoint.Count > index && 0 <= index)
                                {
                                    var SingleResolutionStringWell = m_PlateDefaultPoint[index].WellString;

                                    var sizest = g.MeasureString(SingleResolutionStringWell, font);
                                    var orgseg = new PointF(xposition + (SingleResolution.Width - sizest.Width) / 2f, yposition + (SingleResolution.Height - sizest.Height) / 2f);

                                    g.DrawString(SingleResolutionStringWell, font, fontBrush, orgseg);
                                }
                            }
                        }
                    }

                    // The empty mosaic is handed to VaryQualityLevel with the extensionless path.
                    // Later steps expect the file at that path plus the format extension.
                    ClassFunctions.VaryQualityLevel(TotalBitmap, m_TimelapseInfo.m_ImageFormat, SaveImagePath);

                    Thread.Sleep(250);
                }
            }

            // A missing source image is logged and reported as success, so the caller does not
            // retry it.
            if (!File.Exists(param.m_ImagePath))
            {
                PrintLog(string.Format("TimelapseAllProcessSave source image error {0}", param.m_ImagePath));
                return true;
            }

            // All Image Resize and Save
            var Donechk = false;
            // Uses the same cell mapping as the grid loop, but without its skipped ranges. The
            // tile's X and Y must therefore already be a kept position, or the tile lands in
            // another cell.
            int index1 = param.m_nY * m_PreviewVesselInfo.m_VesselInfo.nX + param.m_nX;
            int nx1 = index1 % ImgCount.Width;
            int ny1 = index1 / ImgCount.Width;

            if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH35)
            {
                if (param.m_nX >= 17)
                {
                    nx1 = (index1 - (param.m_nY + 1) * 8) % ImgCount.Width;
                    ny1 = (index1 - (param.m_nY + 1) * 8) / ImgCount.Width;
                }
                else
                {
                    nx1 = (index1 - param.m_nY * 8) % ImgCount.Width;
                    ny1 = (index1 - param.m_nY * 8) / ImgCount.Width;
                }
            }
            else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.DISH60)
            {
                if (param.m_nX >= 17)
                {
                    nx1 = (index1 - (param.m_nY + 1) * 4) % ImgCount.Width;
                    ny1 = (index1 - (param.m_nY + 1) * 4) / ImgCount.Width;
                }
                else
                {
                    nx1 = (index1 - param.m_nY * 4) % ImgCount.Width;
                    ny1 = (index1 - param.m_nY * 4) / ImgCount.Width;
                }
            }
            else if (m_TimelapseInfo.m_VesselType == VESSELTYPE.GLASS ||
                m_TimelapseInfo.m_VesselType == VESSELTYPE.CCHIP)
            {
                if (param.m_nY >= 8)
                {
                    nx1 = (index1 - ImgCount.Width * 4) % ImgCount.Width;
                    ny1 = (index1 - ImgCount.Width * 4) / ImgCount.Width;
                }
                else
                {
                    nx1 = index1 % ImgCount.Width;
                    ny1 = index1 / ImgCount.Width;
                }
            }

            float xposition1 = nx1 * (GapResolution.Width + SingleResolution.Width);
            float yposition1 = ny1 * (GapResolution.Height + SingleResolution.Height);

            // Up to 10 outer tries. When the mosaic file is absent, each try logs and waits 500
            // ms.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    if (File.Exists(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString()))
                    {
                        byte[] TotalImageBuffer = null;

                        // Both images are read into memory before being decoded. The mosaic file
                        // is therefore not held open by the Bitmap and can be renamed below.
                        using (var bitmap1 = new Bitmap(new MemoryStream(File.ReadAllBytes(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString()))))
                        {
                            using (Graphics g = Graphics.FromImage(bitmap1))
                            {
                                using (Bitmap img = new Bitmap(new MemoryStream(File.ReadAllBytes(param.m_ImagePath))))
                                {
                                    // The source image is scaled into the tile rectangle computed
                                    // above, replacing whatever that cell held before.
                                    g.DrawImage(img, new RectangleF(xposition1, yposition1, SingleResolution.Width, SingleResolution.Height));
                                }

                                g.Dispose();
                            }

                            // The mosaic's pixel buffer is taken before the bitmap is disposed,
                            // and it is what ImageSave writes.
                            ClassFunctions.GetBitmapBuffer(bitmap1, out TotalImageBuffer);
                            bitmap1.Dispose();
                        }

                        // The current overview is renamed to a timestamped temp name before the
                        // new buffer is written under the real name. The temp file is deleted
                        // after a good write and restored after a failed one. The name has
                        // one-second resolution, so an existing temp name is skipped and the loop
                        // tries again.
                        for (int j = 0; j < 10; j++)
                        {
                            Thread.Sleep(50);
                            var tmpFile = SaveImagePath + string.Format("_tmp_{0}", DateTime.Now.ToString("yyMMdd_hhmmss")) + m_TimelapseInfo.m_ImageFormat.GetImageFormatString();

                            if (!File.Exists(tmpFile))
                            {
                                File.Move(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString(), tmpFile);

                                Thread.Sleep(50);

                                // Writes the whole mosaic buffer under the real name; its result
                                // decides whether the temp copy is deleted or moved back.
                                Donechk = ImageSave(TotalImageBuffer,
                                            new Size(TotalImageResolution.Width, TotalImageResolution.Height),
                                            SaveImagePath, false, m_TimelapseInfo.m_ImageFormat);

                                // Errors while deleting or restoring the temp file are swallowed,
                                // and the result of ImageSave alone decides what happens next.
                                try
                                {
                                    if (File.Exists(tmpFile))
                                    {
                                        if (Donechk)
                                        {
                                            File.Delete(tmpFile);
                                        }
                                        else
                                        {
                                            if (File.Exists(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString()))
                                            {
                                                File.Delete(SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                                            }
                                            File.Move(tmpFile, SaveImagePath + m_TimelapseInfo.m_ImageFormat.GetImageFormatString());
                                        }
                                    }
                                }
                                catch
                                {

                                }

                                // A failed save lets the inner loop try again, up to 10 times,
                                // each with a new temp name.
                                if (Donechk)
                                {
                                    break;
                                }
                                else
                                {
                                    PrintLog(string.Format("TimelapseAllProcessSave1 image save fail {0} / {1} !!!", SaveImagePath, param.m_ImagePath));
                                }
                            }
                        }

                        // A successful inner save also ends the outer retry loop. After an inner
                        // failure the whole read, paste and write sequence is repeated.
                        if (!Donechk)
                            continue;
                        else
                            break;
                    }
                    else
                    {
                        PrintLog(string.Format("TimelapseAllProcessSave3 image save fail {0} / {1} !!!", SaveImagePath, param.m_ImagePath));
                        Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    PrintLog(ex.StackTrace);
                    PrintLog(ex.Message);
                    PrintLog(string.Format("TimelapseAllProcessSave2 image save fail {0} / {1} !!!", SaveImagePath, param.m_ImagePath));
                    Thread.Sleep(500);
                }
            }

            return Donechk;
        }

        #endregion

        private void RecordProtocolFunction(object objects)
        {
            // The argument is an object array holding the point index as an int, then that point's
            // PLATEPOINT.
            var index = (int)((object[])objects)[0];
            var moveitem = (PLATEPOINT)((object[])objects)[1];

            // For example, well string W and move index 3 give ProjectPath\W\POINT 00003; each
            // channel directory is added below.
            var SaveResultpath = m_TimelapseInfo.m_ProjectPath + @"\" + m_PlateMovePoint[index].WellString + @"\" + "POINT " + m_PlateMovePoint[index].MoveIndex.ToString("00000");

            var xmlpaths = new string[4];
            for (int i = 0; i <= 3; i++)
            {
                // Both paths end in the current timelapse index. The position variant adds a
                // "Position " prefix to the file name.
                m_TimelapseImageInfo[index].ImagePath[i] = SaveResultpath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i) + @"\" + m_TimelapseStatusInfo.m_Index.ToString("00000");
                m_TimelapseImageInfo[index].ImagePositionPath[i] = SaveResultpath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i) + @"\" + "Position " + m_TimelapseStatusInfo.m_Index.ToString("00000");

                xmlpaths[i] = GetChannelXmlString((Global.CHANNEL)i);
            }

            bool bhr;

            // The Z read before any focusing is also kept in fnOrgAtZpos, which the focus offset
            // below is measured from.
            var orgzpos = StagePositionRead(true, true, out bhr);

            //**************************************
            // af
            //**************************************

            var aop = new AUTOFOCUS.OPTION(
                m_PreviewMode, FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);

            aop.SetPosition(0, 0, 0, 14,
                4, 4, 4);
            aop.SetOffset(false, orgzpos.Z, true);
            aop.SetImageTouch(false, true, false, 2);
            aop.SetCameraSetting(true, 100, false, 40);

            var af = new AUTOFOCUS(
                this,
                new DELEGATE
                {
                    StageSingleMove = StageSingleMove,
                    CameraStatusCheck = CameraStatusCheck
                });

            // Manual focus moves to the stored focus of channel 0 when it is positive. Autofocus
            // with channel focus set runs brightfield autofocus. Autofocus with a stored offset
            // moves to the point's Z minus that offset. Otherwise Z is left unchanged.
            var fnOrgAtZpos = orgzpos.Z;
            if (m_TimelapseInfo.m_bManualFocus)
            {
                orgzpos = StagePositionRead(true, true, out bool bhr1);

                if (moveitem.m_ChannelFocus[0] > 0)
                {
                    // The difference is current minus target, and a negative value moves in the P
                    // direction. For example, current 1000 and target 1200 give -200, a P move of
                    // 200.
                    var poschange = orgzpos.Z - moveitem.m_ChannelFocus[0];

                    if (Math.Abs(poschange) > 0)
                    {
                        StageSingleMove(STAGE_AXIS.Z, poschange < 0 ? STAGE_DIRECTION.P : STAGE_DIRECTION.M, (int)(Math.Abs(poschange)), true, true, true, false);
                    }
                }
            }
            else
            {
                if (m_TimelapseInfo.m_bAutoFocus)
                {
                    if (m_TimelapseInfo.m_bChannelFocus)
                    {
                        orgzpos = StagePositionRead(true, true, out bool bhr2);

                        aop.Channel = Global.CHANNEL.BRIGHT;
                        CameraValueSetting(aop.Channel, false, false, true);
                        af.StartAF(aop);
                        CameraLedOff(false);

                        orgzpos = StagePositionRead(true, true, out bool bhr3);

                        if (!m_TimelapseInfo.m_bAllCycleFocus)
                        {
                            // The offset is the Z before autofocus minus the Z after it. For
                            // example, 5000 before and 4950 after gives 50. Clearing
                            // m_bChannelFocus sends later points to the offset branch, so a point
                            // at Z 6000 moves to 5950.
                            m_TimelapseInfo.m_nFocusOffset[0] = fnOrgAtZpos - m_Serial.m_StagePosition.Z;
                            m_TimelapseInfo.m_bFocusOffset = true;
                            m_TimelapseInfo.m_bChannelFocus = false;
                        }
                    }
                    else
                    {
                        if (m_TimelapseInfo.m_bFocusOffset)
                        {
                            orgzpos = StagePositionRead(true, true, out bool bhr4);

                            // Same sign rule as the manual branch, with the target being the
                            // point's stored Z minus the saved offset.
                            var poschange = orgzpos.Z - (moveitem.Z - m_TimelapseInfo.m_nFocusOffset[0]);

                            if (Math.Abs(poschange) > 0)
                            {
                                StageSingleMove(STAGE_AXIS.Z, poschange < 0 ? STAGE_DIRECTION.P : STAGE_DIRECTION.M, (int)(Math.Abs(poschange)), true, true, true, false);
                            }
                        }
                    }
                }
            }

            // Brightfield camera settings are applied for recording whichever focus branch ran.
            CameraValueSetting(Global.CHANNEL.BRIGHT, false, false, true);

            // The AVI path uses the brightfield directory and current index. The frame size is the
            // camera size divided by m_nRealResizeImage, so 1600 wide with factor 2 gives 800.
            // Each encode thread covers 200 frames.
            var param = new TIMELAPSERECORDENCODETHREADPARAM()
            {
                m_VideoSet = new List<FRAMEINFO>(),
                m_AviPath = SaveResultpath + ClassFunctions.GetChannelDirectory(Global.CHANNEL.BRIGHT) + @"\" + m_TimelapseStatusInfo.m_Index.ToString("00000"),
                m_VideoSize = new System.Drawing.Size(
                    CAMERA.CameraResolution.Width / m_TimelapseInfo.m_nRealResizeImage,
                    CAMERA.CameraResolution.Height / m_TimelapseInfo.m_nRealResizeImage
                    ),
                m_nIndex = index,
                m_WellIndex = m_PlateMovePoint[index].WellIndex,
                m_PointIndex = m_PlateMovePoint[index].MoveIndex,
                m_EncodingThreadNo = -1,
                m_EncodeFrameLength = 200,
                m_EncodeThreadFlag = new List<bool>(),
                m_nFrameIndex = 0,
                m_XmlPaths = xmlpaths,
                m_Codec = MOVIE.Codec.Xvid,
                m_bTimelapseRecordMergeThread = false
            };
            m_TimelapseStatusInfo.m_RecordWellIndex = param.m_WellIndex;
            m_TimelapseStatusInfo.m_RecordPointIndex = param.m_PointIndex;

            m_TimelapseImageInfo[index].bComplete = false;

            // The merge thread is queued before any frame is captured and receives the same
            // parameter object that the loop below keeps filling.
            ThreadPool.QueueUserWorkItem(TimelapseRecordMergeThread, param);

            // The recording lasts this many counted seconds. Seconds are counted only on captured
            // frames, as described below.
            int totalsec = m_TimelapseInfo.m_nRealAVIRecord;
            int cursec = 0;
            var comparetime_sec = DateTime.Now;

            var saveTime = DateTime.Now;

            var nowTime = DateTime.Now;

            m_bCameraImageCheck = false;

            LucamConversion lucamconversion = new LucamConversion(LucamDemosaicMethod.HIGHER_QUALITY, LucamCorrectionMatrix.FLUORESCENT);

            // A single buffer sized as stride times height receives every frame copy.
            var cbgbuffer = new byte[CAMERA.CameraStride * CAMERA.CameraResolution.Height];

            while (true)
            {
                Thread.Sleep(1);
                if (m_bTimelapseThreadUserStop)
                    break;

                if (!m_bTimelapseThreadUserContinue)
                {
                    if (m_bCameraImageCheck)
                    {
                        // real capture
                        nowTime = DateTime.Now;

                        // Frames are spaced at least 1000/(fps+1) ms apart, using integer
                        // division. For example, 10 fps gives 90 ms, so slightly more than 10
                        // frames per second can be taken.
                        if ((nowTime.Subtract(saveTime).TotalMilliseconds) < (1000 / (m_TimelapseInfo.m_nRealAVIFPS + 1)))
                        {
                            continue;
                        }

                        saveTime = nowTime;

                        //*********************************
                        //  add record Timelapsing
                        m_Camera.m_bCallback = false;

                        // An encode thread is queued for frame 0, 200, 400 and so on. Each time,
                        // the thread number rises by one and a false flag is appended for it.
                        if (param.m_nFrameIndex % param.m_EncodeFrameLength == 0)
                        {
                            param.m_EncodingThreadNo++;
                            param.m_EncodeThreadFlag.Add(false);

                            ThreadPool.QueueUserWorkItem(TimelapseRecordEncodeThread, param);
                        }

                        // The copy happens while m_bCallback is false and is switched back on
                        // straight after, so the frame is copied as one piece.
                        Array.Copy(m_Camera.m_Image, cbgbuffer, CAMERA.CameraStride * CAMERA.CameraResolution.Height);
                        m_Camera.m_bCallback = true;

                        m_bCameraImageCheck = false;

                        param.m_VideoSet.Add(new FRAMEINFO(cbgbuffer, param.m_nFrameIndex++, CAMERA.CameraResolution, m_TimelapseInfo.m_nRealResizeImage,
                            Global.CHANNEL.BRIGHT, nowTime, true, true));

                        // cursec rises when a captured frame falls in a different clock second
                        // from the last counted one. A second with no captured frame is not
                        // counted.
                        if (comparetime_sec.Second != DateTime.Now.Second)
                        {
                            comparetime_sec = DateTime.Now;
                            cursec++;

                            // Once per counted second, the latest frame is shown in the progress
                            // form if its handle is set and resolves to a control.
                            if (m_ProgressTimelapseHandle != IntPtr.Zero)
                            {
                                FormProgressForTimelapse form = (FormProgressForTimelapse)(Control)(Control.FromHandle(m_ProgressTimelapseHandle));
                                if (form != null)
                                {
                                    form.CameraPreviewForRealmovie(cbgbuffer, CAMERA.CameraResolution, true);
                                }
                            }
                        }


                        // Ends once the counted seconds reach m_nRealAVIRecord, or when the stop
                        // flag is set.
                        if (totalsec <= cursec || m_bTimelapseThreadUserStop)
                        {
                            break;
                        }
                    }
                }
            }

            bool bhrEnd;
            var pointstg = StagePositionRead(true, true, out bhrEnd);

            // The completed point is a clone of m_Serial.m_StagePosition, so later stage moves do
            // not change the stored point.
            m_PlateCompletePoint.Add(m_Serial.m_StagePosition.Clone() as PLATEPOINT);

            m_SnapImageInfo.Width = CAMERA.CameraResolution.Width;
            m_SnapImageInfo.Height = CAMERA.CameraResolution.Height;

            // Marks this point as recorded. bComplete was set false before recording and is not
            // set back here.
            m_TimelapseImageInfo[index].bRecord = true;
        }

        #endregion
    }
}
