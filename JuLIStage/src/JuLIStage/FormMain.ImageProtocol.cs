/*
 * Images one stage point in a timelapse cycle and saves the scan images. For each selected
 * channel, ImageProtocolFunction calls AutoFocusProtocolFunction to place Z. It then captures with
 * up to six tries, where a capture failure resets the camera and, from the second cycle on, a
 * brightness jump against the previous cycle counts as a failure. If a z-stack is on, it captures
 * the stack, and it hands the images to pool threads for saving. A channel counts as selected only
 * when both m_TimelapseInfo.m_bChannelSave and the point's bChannel are set. TimelapseStatusCheck
 * is polled between almost every hardware step, and a failed check leaves the stage, LED and
 * camera wherever they were. TimelapseScanImageSaveThread runs on its own: it saves queued scan
 * images per STITCH file and feeds them to the processing list.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Management;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;

using OpenCvSharp;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Images one point for one cycle. It returns false as soon as the timelapse status check
        /// fails, possibly partway through, and true after every selected channel has been
        /// processed, even if some captures failed.
        /// </summary>
        private Boolean ImageProtocolFunction(Object param)
        {
            // The argument must be an IMAGEPROTOCOLPARAM, or the cast throws. Its MovePoint is
            // both read and written here: Y after wound calibration and, through autofocus, the
            // channel focus values.
            IMAGEPROTOCOLPARAM pParam = (IMAGEPROTOCOLPARAM)param;

            // The point folder sits under the project path. For example, MoveIndex 3 gives
            // "<project>\<well>\POINT 00003".
            string strImgSavePath = m_TimelapseInfo.m_ProjectPath + "\\" + pParam.MovePoint.WellString + "\\POINT " + pParam.MovePoint.MoveIndex.ToString("00000");

            // Entries for channels that are not selected stay null in both arrays.
            string[] strXmlPath = new string[4], strPositionXmlPath = new string[4];
            for (int nChannel = 0; nChannel <= 3; nChannel++)
            {
                if (m_TimelapseInfo.m_bChannelSave[nChannel] == true && pParam.bChannel[nChannel] == true)
                {
                    // The path has no extension; the image format extension is added where the
                    // file is used. For cycle 12 it ends in "\00012" inside the channel's
                    // directory.
                    m_TimelapseImageInfo[pParam.PointIndex].ImagePath[nChannel] = strImgSavePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nChannel) + "\\" + pParam.Cycle.ToString("00000");
                    // This path points to the previous cycle's image, which the brightness check
                    // reads. In cycle 0 it points to cycle -1 and is never read, because the check
                    // only runs when Cycle != 0.
                    strXmlPath[nChannel] = strImgSavePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nChannel) + "\\" + (pParam.Cycle - 1).ToString("00000");
                    // The position record path for this cycle sits beside the image, named
                    // "Position 00012" for cycle 12.
                    m_TimelapseImageInfo[pParam.PointIndex].ImagePositionPath[nChannel] = strImgSavePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nChannel) + "\\" + "Position " + pParam.Cycle.ToString("00000");
                    // Holds only the channel's XML name from GetChannelXmlString, not a full path.
                    // It goes to the save thread as xmlpaths.
                    strPositionXmlPath[nChannel] = ClassFunctions.GetChannelXmlString((Global.CHANNEL)nChannel);
                }
            }

            // The confluence parameters carried along with the save.
            CONFLUENCEVALUEPARAM pConfluenceValueParam = new CONFLUENCEVALUEPARAM();
            pConfluenceValueParam.Channel = new bool[4];
            // This is the same array object as the point's ImagePath, not a copy, so the paths
            // written above are the ones the confluence step sees.
            pConfluenceValueParam.ImagePath = m_TimelapseImageInfo[pParam.PointIndex].ImagePath;
            pConfluenceValueParam.WellIndex = pParam.MovePoint.WellIndex;
            pConfluenceValueParam.nPointIndex = pParam.MovePoint.MoveIndex;
            pConfluenceValueParam.nMoveIndex = pParam.PointIndex;


            // For each selected channel 0..2, this records the next selected channel after it, or
            // NONE if there is none. Example: with channels 0, 2 and 3 selected, the entries
            // become 2, NONE, 3, NONE. Channel 3 never has a successor.
            Global.CHANNEL[] prefix = new Global.CHANNEL[]
            {Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE};
            for (int nChannel = 0; nChannel < 3; nChannel++)
            {
                prefix[nChannel] = Global.CHANNEL.NONE;

                if (m_TimelapseInfo.m_bChannelSave[nChannel] && pParam.bChannel[nChannel])
                {
                    for (int i = nChannel + 1; i <= 3; i++)
                        if (m_TimelapseInfo.m_bChannelSave[i] && pParam.bChannel[i])
                        {
                            prefix[nChannel] = (Global.CHANNEL)i;
                            break;
                        }
                }
            }

            // The status is checked again after the position read, because the read can take time
            // during which the run may end.
            if (TimelapseStatusCheck() == false)
            {
                return false;
            }

            bool blCurrStatus;
            // Reads the stage before any channel work. Its Z is the point's starting Z that the
            // z-stack returns to at the end.
            PLATEPOINT PBcurPoint = StagePositionRead(true, true, out blCurrStatus);
            if (TimelapseStatusCheck() == false)
            {
                return false;
            }
            // One buffer per channel. Unselected channels stay null.
            byte[][] snapImages = new byte[4][];

            // -1 marks an unknown starting Z. The z-stack moves back to it only if it is positive.
            double nCurrZ = blCurrStatus == true ? PBcurPoint.Z : -1;

            PrintLog(string.Format("ImageProtocolFunction [{0} - {1}]",
                    pParam.MovePoint.WellString,
                        pParam.MovePoint.MoveIndex.ToString("00000")));

            // Starts as true for every channel. Only selected channels are overwritten by the
            // capture loop, and the later result check reads only those.
            bool[] bSnapImage = { true, true, true, true };
            byte[] snapImage = null;
            byte[] prevImage = null;
            // Stays 0 for every channel unless a z-stack is on. It is read only in the z-stack
            // branch.
            int[] nPointZbyCHannel = new int[4];

            for (int nChannel = 0; nChannel <= 3; nChannel++)
            {
                if (TimelapseStatusCheck() == false)
                {
                    return false;
                }
                // Cleared on every pass, so a channel counts for confluence only when it is
                // selected and confluence is on.
                pConfluenceValueParam.Channel[nChannel] = false;
                if (m_TimelapseInfo.m_bChannelSave[nChannel] == true && pParam.bChannel[nChannel] == true) // 해당 채널 이미지 촬영 안하는 경우 먼저 AF 돌지 않도록...
                {
                    if (m_TimelapseInfo.m_bConfluence == true)
                    {
                        pConfluenceValueParam.Channel[nChannel] = true;
                    }

                    // Autofocus gets the point, cycle, channel and the point's AF skip flag. The
                    // call returns only after Z has been placed for this channel.
                    AUTOFOCUSPROTOCOLPARAM pAutofocusProtocolParam = new AUTOFOCUSPROTOCOLPARAM();
                    pAutofocusProtocolParam.m_nPointIndex = pParam.PointIndex;
                    pAutofocusProtocolParam.m_MovePoint = pParam.MovePoint;
                    pAutofocusProtocolParam.m_bAFSkip = pParam.bAFskip;
                    pAutofocusProtocolParam.m_nCycle = pParam.Cycle;
                    pAutofocusProtocolParam.m_Channel = (Global.CHANNEL)nChannel;
                    AutoFocusProtocolFunction(pAutofocusProtocolParam);

                    if (TimelapseStatusCheck() == false)
                    {
                        return false;
                    }
                    // This is the Z read after autofocus ran, the focused Z. The z-stack
                    // offsets for this channel are based on it, so it is read only for a z-stack.
                    if (m_TimelapseInfo.m_bZStack == true)
                    {
                        bool bFocusStatus;
                        PLATEPOINT pFocusPoint = StagePositionRead(true, true, out bFocusStatus);
                        // If the post-focus read fails, the stack for this channel is based on the
                        // Z read before imaging started.
                        nPointZbyCHannel[nChannel] = bFocusStatus == true ? pFocusPoint.Z : PBcurPoint.Z;
                    }

                    // Six tries per channel, shared by capture failures and brightness failures.
                    int nTryCount = 6;
                    int nTriedImaging = 0;
                    // Sleep during capture is skipped only when m_bSkipCaptureSleep is true and
                    // m_bPelmemexProcess is true together.
                    bool bCaptureSleep = m_bSkipCaptureSleep == false || m_bPelmemexProcess == false;

                    // Wound calibration runs once per point, in cycle 0 on the first channel. The
                    // Y it reads back replaces the point's Y from then on.
                    if (m_TimelapseInfo.m_bWoundCalibration == true && pParam.Cycle == 0 && nChannel == 0)
                    {
                        // The argument is false. Afterwards the stage is read again, so PBcurPoint
                        // now holds the post-calibration position.
                        WoundCalibrationThread(false);
                        bool bWoundStatus;
                        PBcurPoint = StagePositionRead(true, true, out bWoundStatus);
                        if (bWoundStatus == true)
                        {
                            // Only a good read replaces Y. A failed read leaves the point's Y
                            // unchanged.
                            pParam.MovePoint.Y = PBcurPoint.Y;
                        }
                    }

                    // True means the next pass captures. It becomes false after a failed camera
                    // reset, so the loop then only retries the reset.
                    bool bCapture = true;
                    do
                    {
                        // Set to false first, so only a good capture, and no stale value, can end
                        // the loop.
                        bSnapImage[nChannel] = false;
                        if (bCapture == true)
                        {
                            // The point's own camera values are used only when the point asks for
                            // them and exposure, gain and LED power are all above zero. A point
                            // with gain 0 uses the global settings for the channel instead.
                            if (pParam.MovePoint.m_bUseCameraSetValue == true && pParam.MovePoint.m_CameraSetValue[nChannel].EXPOSURE > 0 &&
                                pParam.MovePoint.m_CameraSetValue[nChannel].GAIN > 0 && pParam.MovePoint.m_CameraSetValue[nChannel].LEDPOWER > 0)
                            {
                                // TIFF projects capture through the TIFF variant, which fills
                                // snapImages with 16-bit data.
                                if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                                    bSnapImage[nChannel] = SnapCameraBufferForTIFF((Global.CHANNEL)nChannel, pParam.MovePoint.m_CameraSetValue[nChannel], out snapImages[nChannel], true, bCaptureSleep, false, false, false);
                                else
                                    bSnapImage[nChannel] = SnapCameraBuffer((Global.CHANNEL)nChannel, pParam.MovePoint.m_CameraSetValue[nChannel], true, out snapImages[nChannel], true, bCaptureSleep, false, false, false);
                            }
                            else
                            {
                                if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                                    bSnapImage[nChannel] = SnapCameraBufferForTIFF((Global.CHANNEL)nChannel, m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel), out snapImages[nChannel], true, bCaptureSleep, false, false, false);
                                else
                                    bSnapImage[nChannel] = SnapCameraBuffer((Global.CHANNEL)nChannel, m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel), true, out snapImages[nChannel], true, bCaptureSleep, false, false, false);
                            }
                        }

                        if (bSnapImage[nChannel] == true)
                        {
                            // From the second cycle on, each good capture is checked against the
                            // previous cycle's saved image for this channel. The last of the six
                            // tries skips the check, so that try is kept whatever its brightness.
                            if (pParam.Cycle != 0 && nTriedImaging < nTryCount - 1)
                            {
                                snapImage = null;
                                prevImage = null;
                                // If the previous cycle's file does not exist, nothing is compared
                                // and the good capture ends the loop as it is.
                                if (File.Exists(strXmlPath[nChannel] + Global.IMAGEFORMATSTRING.GetImageFormatString(m_TimelapseInfo.m_ImageFormat)) == true)
                                {
                                    // Loads the previous cycle's saved image and reduces it to
                                    // this channel's plane before taking its mean.
                                    ClassFunctions.GetBitmapBuffer(strXmlPath[nChannel] + Global.IMAGEFORMATSTRING.GetImageFormatString(m_TimelapseInfo.m_ImageFormat), out snapImage);
                                    if (snapImage != null)
                                    {
                                        ClassFunctions.GetChannelSplit(ref snapImage, CAMERA.CameraResolution, (Global.CHANNEL)nChannel, false);
                                        double dPrevIntens = 0;
                                        double dNewIntens = 0;
                                        foreach (byte bb in snapImage)
                                        {
                                            dPrevIntens += bb;
                                        }

                                        // This is the mean per pixel over one plane of
                                        // Width*Height bytes. It assumes GetChannelSplit left
                                        // exactly one byte per pixel.
                                        dPrevIntens /= (CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height);

                                        // Despite its name, this buffer receives the new capture's
                                        // single-channel pixels for the comparison.
                                        prevImage = new byte[CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height];
                                        if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                                        {
                                            // TIFF captures hold 16-bit data. They are reduced to
                                            // 8 bits and split to one channel, so they compare on
                                            // the same scale as the stored previous image.
                                            ClassFunctions.ConvertFrom16To8(snapImages[nChannel], CAMERA.CameraResolution, out prevImage);
                                            ClassFunctions.GetChannelSplit(ref prevImage, CAMERA.CameraResolution, (Global.CHANNEL)nChannel, false);
                                        }
                                        else
                                        {
                                            // Non-TIFF captures are not split. The first
                                            // Width*Height bytes of the capture are taken as they
                                            // are.
                                            Array.Copy(snapImages[nChannel], prevImage, CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height);
                                        }

                                        foreach (byte bb in prevImage)
                                        {
                                            dNewIntens += bb;
                                        }
                                        dNewIntens /= (CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height);

                                        // The mean pixel value must stay within 0.3 to 1.7 times
                                        // the previous cycle's mean. For example, a previous mean
                                        // of 100 accepts new means from 30 to 170; 25 or 180
                                        // counts as a failed try.
                                        if (dPrevIntens * 1.7 < dNewIntens || dPrevIntens * 0.3 > dNewIntens)
                                        {
                                            PrintLog(String.Format("### intensyty fail old {0} / new {1}", dPrevIntens, dNewIntens));
                                            // A brightness failure uses up one of the six tries.
                                            // The loop continues because bSnapImage is now false.
                                            nTriedImaging++;
                                            bSnapImage[nChannel] = false;

                                            if (TimelapseStatusCheck() == false)
                                            {
                                                return false;
                                            }
                                            // After a brightness failure the LED, filter and
                                            // camera settings for this channel are reapplied
                                            // before the loop captures again.
                                            LedChange(new LEDCHANGEPARAM((Global.CHANNEL)nChannel, (byte)m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel).LEDPOWER));
                                            FilterChange(new FILTERCHANGEPARAM((Global.CHANNEL)nChannel));
                                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel));
                                        }
                                        // The temporary buffers are dropped, so each pass rereads
                                        // the previous image.
                                        snapImage = null;
                                        prevImage = null;
                                    }
                                    else
                                    {
                                        // If the previous image exists but cannot be read, the try
                                        // counts as failed and the loop captures again.
                                        nTriedImaging++;
                                        bSnapImage[nChannel] = false;
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Waits a second before resetting the camera, then another second
                            // after the reset attempt.
                            Thread.Sleep(1000);
                            PrintLog(String.Format("### Camera capture failed. Try reconnect{0}.", nTriedImaging));
                            PrintCameraLog(String.Format("### Camera capture failed. Try reconnect{0}.", nTriedImaging));
                            // A failed capture resets the camera. The first argument becomes true
                            // from the fourth try onward.
                            FormMain.CameraResetResult nResetResult = CameraReset(nTriedImaging > 2, false, false);

                            if (TimelapseStatusCheck() == false)
                            {
                                return false;
                            }

                            // The try count goes up whether or not the reset works, so a camera
                            // that never recovers stops the loop after six tries.
                            nTriedImaging++;

                            if (nResetResult == CameraResetResult.Success)
                            {
                                if (TimelapseStatusCheck() == false)
                                {
                                    return false;
                                }

                                // After a successful reset, the filter, LED and camera settings
                                // for this channel are set again before the next capture.
                                FilterChange(new FILTERCHANGEPARAM((Global.CHANNEL)nChannel));
                                LedChange(new LEDCHANGEPARAM((Global.CHANNEL)nChannel, (byte)m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel).LEDPOWER));
                                m_Camera.SetCamera(m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel));
                                bCapture = true;
                            }
                            else
                            {
                                // If the reset does not succeed, later passes skip capturing and
                                // only retry the reset until the tries run out.
                                bCapture = false;
                            }

                            Thread.Sleep(1000);
                        }
                    } while (bSnapImage[nChannel] == false && nTriedImaging < nTryCount);
                    // Asks the controller for the filter position and then waits for the reply
                    // flag, so the coordinate log records the actual filter state.
                    m_Serial.FilterRead();
                    int nFilterRead = 0;
                    // This waits up to about 5 s (500 × 10 ms) for the filter position reply. It
                    // stops early if the serial link drops.
                    while (m_Serial.m_ResponseStatus.m_bFilterRead == false && nFilterRead++ < 500)
                    {
                        if (m_Serial == null || m_Serial.GetSerialStatus() == false)
                        {
                            break;
                        }

                        if (TimelapseStatusCheck() == false)
                        {
                            return false;
                        }
                        Thread.Sleep(10);
                    }

                    bool bCurrStatus;
                    // This position is read only for the coordinate log line below.
                    PLATEPOINT _PBcurPoint = StagePositionRead(true, true, out bCurrStatus);

                    m_Log.PrintCoordinateLog(this, m_TimelapseInfo, m_TimelapseStatusInfo, _PBcurPoint, m_Serial.m_ResponseStatus.m_FilterStatus, pParam.MovePoint.WellString, pParam.MovePoint.MoveIndex.ToString("00000"), (Global.CHANNEL)nChannel);

                    // The log shows whether the channel ended with a good capture and, if so, how
                    // many tries failed before it.
                    if (bSnapImage[nChannel] == true)
                    {
                        PrintLog(string.Format("3. SnapCameraBuffer  [{0} - {1}] cycle {2:00000} / point index {3:00000} channel[{4}] ok[{5}]",
                            pParam.MovePoint.WellString,
                            pParam.MovePoint.MoveIndex.ToString("00000"),
                            pParam.Cycle,
                            pParam.PointIndex + 1,
                            (Global.CHANNEL)nChannel,
                            nTriedImaging));
                    }
                    else
                    {
                        PrintLog(string.Format("3. SnapCameraBuffer  [{0} - {1}] cycle {2:00000} / point index {3:00000} channel[{4}] fail",
                            pParam.MovePoint.WellString,
                            pParam.MovePoint.MoveIndex.ToString("00000"),
                            pParam.Cycle,
                            pParam.PointIndex + 1,
                            (Global.CHANNEL)nChannel));
                    }

                    if (TimelapseStatusCheck() == false)
                    {
                        return false;
                    }
                    // After a channel, the LED and camera are set up for the next selected channel
                    // so the next one starts ready. Otherwise the camera returns to the
                    // bright-field settings.
                    if (nChannel != 3 && prefix[nChannel] != Global.CHANNEL.NONE && m_TimelapseInfo.m_bChannelSave[(int)prefix[nChannel]] == true && pParam.bChannel[(int)prefix[nChannel]] == true)
                    {
                        // Only the LED and camera settings are set up ahead of time; the filter
                        // for the next channel is not changed here.
                        LedChange(new LEDCHANGEPARAM(prefix[nChannel], (byte)m_CameraSetInfo.CameraValue(prefix[nChannel]).LEDPOWER));
                        m_Camera.SetCamera(m_CameraSetInfo.CameraValue(prefix[nChannel]));
                    }
                    else
                    {
                        m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                    }
                }

            }

            if (TimelapseStatusCheck() == false)
            {
                return false;
            }
            bool bFilterChangeResult = true;
            // Only the last selected channel decides this result, because each pass overwrites it.
            // If no channel is selected it stays true.
            for (int nChannel = 0; nChannel <= 3; nChannel++)
            {
                if (m_TimelapseInfo.m_bChannelSave[nChannel] && pParam.bChannel[nChannel])
                {
                    // The value is true only when the capture succeeded and a buffer exists. A
                    // channel that ran out of tries leaves it false if it is the last selected
                    // one.
                    bFilterChangeResult = (bSnapImage[nChannel] && snapImages[nChannel] != null);
                }
            }


            // SNAP
            if (m_TimelapseInfo.m_bZStack == true)
            {
                PrintLog(string.Format("#. SnapCameraBuffer ZStack step1 {0:00000}/{1:00000}", pParam.Cycle, pParam.PointIndex + 1));
                // One buffer variable serves each clone and then each stack slice. Each queued
                // save keeps its own reference, so reusing the variable does not touch queued
                // data.
                byte[] snapImage2 = null;
                string[] stackImagePath = new string[4];

                for (int nChannel = 0; nChannel <= 3; nChannel++)
                {
                    if(TimelapseStatusCheck() == false)
                    {
                        return false;
                    }
                    if (m_TimelapseInfo.m_bChannelSave[nChannel] == true && pParam.bChannel[nChannel] == true)
                    {
                        // One STACK_<cycle> folder per channel holds the stack slices. The slice
                        // index goes into each file name.
                        stackImagePath[nChannel] = strImgSavePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nChannel) + "\\" + "STACK_" + pParam.Cycle.ToString("00000");
                        // The folder is created only once per cycle and channel. A folder that
                        // already exists is reused.
                        if (!Directory.Exists(stackImagePath[nChannel]))
                        {
                            ClassFunctions.CreateDirectory(stackImagePath[nChannel]);

                            int nRepeatIndex = 0;
                            // This polls up to about 2000 × 1 ms until the new directory becomes
                            // visible, so queued saves can write into it.
                            while (!Directory.Exists(stackImagePath[nChannel]) && nRepeatIndex++ < 2000)
                                System.Threading.Thread.Sleep(1);
                        }
                        if (bSnapImage[nChannel] == true && snapImages[nChannel] != null)
                        {
                            // A copy is queued, because snapImages itself is handed to the main
                            // save thread as well.
                            snapImage2 = (byte[])snapImages[nChannel].Clone();

                            TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM pParam4 = new TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM();

                            pParam4.snapImages = snapImage2;
                            pParam4.nchannel = (Global.CHANNEL)nChannel;
                            // Both the focused image and every slice are queued with bPseudo set
                            // to true.
                            pParam4.bPseudo = true;
                            // The focused capture is stored as the middle slice for BOTH (index
                            // Range), as slice 0 for UP and as the last slice (2*Range) for DOWN.
                            if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.BOTH)
                                pParam4.path = stackImagePath[nChannel] + "\\" + m_TimelapseInfo.m_nZStackRange.ToString("00000");
                            else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP)
                                pParam4.path = stackImagePath[nChannel] + "\\" + 0.ToString("00000");
                            else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN)
                                pParam4.path = stackImagePath[nChannel] + "\\" + (m_TimelapseInfo.m_nZStackRange * 2).ToString("00000");

                            // Queued right away, so the focused slice can be saved while the stage
                            // moves through the others.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseImageSaveThreadForZStack), pParam4);
                        }
                    }
                }

                PrintLog(string.Format("#. SnapCameraBuffer ZStack step2 {0:00000}/{1:00000}", pParam.Cycle, pParam.PointIndex + 1));

                if (TimelapseStatusCheck() == false)
                {
                    return false;
                }

                // The focused images are queued for the main save before the stack sweep starts,
                // and only if the result check passed.
                TIMELAPSEIMAGESAVEPARAM pParam2 = new TIMELAPSEIMAGESAVEPARAM();

                // The capture array itself is handed over, not a copy. The z-stack already queued
                // clones of it.
                pParam2.snapImages = snapImages;
                pParam2.nCycle = pParam.Cycle;
                pParam2.nPointIndex = pParam.PointIndex;
                pParam2.xmlpaths = strPositionXmlPath;
                pParam2.confluenceValueParam = pConfluenceValueParam;
                // Set to false in both branches.
                pParam2.FindPositionPath = false;
                pParam2.bChannel = pParam.bChannel;

                if (bFilterChangeResult == true)
                    ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseImageSaveThread), pParam2);
                else
                    PrintLog(string.Format("* 4. SnapCameraBuffer [{0} - {1}] cycle {2:00000} / point index {3:00000} image null fail",
                        pParam.MovePoint.WellString,
                        pParam.MovePoint.MoveIndex.ToString("00000"),
                        pParam.Cycle,
                        pParam.PointIndex + 1));


                PrintLog(string.Format("#. SnapCameraBuffer ZStack step3 {0:00000}/{1:00000}", pParam.Cycle, pParam.PointIndex + 1));

                string[] strImagePath = new string[4];

                for (int nChannel = 0; nChannel <= 3; nChannel++)
                {
                    if (TimelapseStatusCheck() == false)
                    {
                        return false;
                    }
                    if (m_TimelapseInfo.m_bChannelSave[nChannel] == true && pParam.bChannel[nChannel] == true)
                    {
                        // Each channel's stack uses that channel's LED power and camera settings.
                        LedChange(new LEDCHANGEPARAM((Global.CHANNEL)nChannel, (byte)m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel).LEDPOWER));

                        if (TimelapseStatusCheck() == false)
                        {
                            return false;
                        }

                        if (m_Camera != null)
                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel));

                        // These defaults equal the BOTH bounds, so any other method value keeps
                        // the BOTH sweep.
                        int nStartV = m_TimelapseInfo.m_nZStackRange;
                        int nEndV = -m_TimelapseInfo.m_nZStackRange;

                        if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.BOTH)
                        {
                            nStartV = m_TimelapseInfo.m_nZStackRange;
                            nEndV = -m_TimelapseInfo.m_nZStackRange;
                        }
                        else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP)
                        {
                            // Example with Range 3: UP runs i from 5 down to 0, giving slices 1..6
                            // at base + 1..6 steps; slice 0 is the focused image. DOWN runs i from
                            // 0 to -6, skipping 0, giving slices 5..0 at base - 1..6 steps. BOTH
                            // runs i from 3 to -3, skipping 0, giving slices 6..0.
                            nStartV = m_TimelapseInfo.m_nZStackRange * 2 - 1;
                            nEndV = 0;
                        }
                        else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN)
                        {
                            nStartV = 0;
                            nEndV = -(m_TimelapseInfo.m_nZStackRange * 2);
                        }

                        // Counts down, so slices are taken from the highest i to the lowest.
                        for (int i = nStartV; i >= nEndV; i--)
                        {
                            if (TimelapseStatusCheck() == false)
                            {
                                return false;
                            }
                            // i == 0 is the focal plane, already captured, so BOTH and DOWN skip
                            // it. UP never reaches an i that maps to slice 0.
                            if ((m_TimelapseInfo.m_nZStackMethod != Global.ZSTACK_METHOD.BOTH && m_TimelapseInfo.m_nZStackMethod != Global.ZSTACK_METHOD.DOWN) || i != 0)
                            {
                                bool blStatus;
                                PBcurPoint = StagePositionRead(true, true, out blStatus);

                                if (TimelapseStatusCheck() == false)
                                {
                                    return false;
                                }
                                // This is an absolute Z. Each step is m_nZStackDepth, measured
                                // from the channel's focused Z.
                                int movePos = (nPointZbyCHannel[nChannel] + i * m_TimelapseInfo.m_nZStackDepth);
                                if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP)
                                    movePos = nPointZbyCHannel[nChannel] + (m_TimelapseInfo.m_nZStackRange * 2 - i) * m_TimelapseInfo.m_nZStackDepth;
                                // This overload takes a target position, unlike the
                                // direction-and-distance form used for focusing.
                                PBcurPoint = StageSingleMove(
                                    Global.STAGE_AXIS.Z,
                                    movePos,
                                    true, true, true, true);

                                if (TimelapseStatusCheck() == false)
                                {
                                    return false;
                                }
                                bool bStatus = false;
                                // Slices are captured with false where the focused capture passed
                                // bCaptureSleep.
                                if (m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                                    bStatus = SnapCameraBufferForTIFF((Global.CHANNEL)nChannel, m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel), out snapImage2, true, false, false, false, false);
                                else
                                    bStatus = SnapCameraBuffer((Global.CHANNEL)nChannel, m_CameraSetInfo.CameraValue((Global.CHANNEL)nChannel), true, out snapImage2, true, false, false, false, false);

                                // The slice number is fixed by the method. With Range 3, BOTH maps
                                // i = -3 to slice 0 and i = 3 to slice 6, and DOWN maps i = -1 to
                                // slice 5.
                                if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.BOTH)
                                    strImagePath[nChannel] = stackImagePath[nChannel] + "\\" + (m_TimelapseInfo.m_nZStackRange + i).ToString("00000");
                                else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP)
                                    strImagePath[nChannel] = stackImagePath[nChannel] + "\\" + (m_TimelapseInfo.m_nZStackRange * 2 - i).ToString("00000");
                                else if (m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN)
                                    strImagePath[nChannel] = stackImagePath[nChannel] + "\\" + (m_TimelapseInfo.m_nZStackRange * 2 + i).ToString("00000");

                                // A failed slice capture is not retried. Its slice number just
                                // gets no file.
                                if (bStatus == true)
                                {
                                    TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM pParam4 = new TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM();

                                    pParam4.snapImages = snapImage2;
                                    pParam4.nchannel = (Global.CHANNEL)nChannel;
                                    pParam4.bPseudo = true;
                                    pParam4.path = strImagePath[nChannel];

                                    ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseImageSaveThreadForZStack), pParam4);
                                }
                            }
                        }

                        if (TimelapseStatusCheck() == false)
                        {
                            return false;
                        }
                        // The same hand-over as in the main loop, but here the LED is also
                        // switched off when nothing follows.
                        if (nChannel != 3 && prefix[nChannel] != Global.CHANNEL.NONE && m_TimelapseInfo.m_bChannelSave[(int)prefix[nChannel]] == true && pParam.bChannel[(int)prefix[nChannel]] == true)
                        {
                            LedChange(new LEDCHANGEPARAM(prefix[nChannel], (byte)m_CameraSetInfo.CameraValue(prefix[nChannel]).LEDPOWER));
                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(prefix[nChannel]));

                        }
                        else
                        {
                            // The LED is switched off only when no selected channel follows.
                            LedChange(new LEDCHANGEPARAM((Global.CHANNEL)nChannel, 0));
                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                        }
                    }
                }

                if (TimelapseStatusCheck() == false)
                {
                    return false;
                }
                PrintLog(string.Format("#. SnapCameraBuffer ZStack step4 {0:00000}/{1:00000}", pParam.Cycle, pParam.PointIndex + 1));

                // The stage returns to the Z it had before this point was imaged. It stays where
                // it is when that Z could not be read.
                if (nCurrZ > 0)
                {
                    // This is an absolute move to the Z read before autofocus, undoing both the
                    // focus moves and the stack sweep.
                    PBcurPoint = StageSingleMove(
                        Global.STAGE_AXIS.Z, (int)nCurrZ, true, true, true, true);
                }
                PrintLog(string.Format("#. SnapCameraBuffer ZStack step5 {0:00000}/{1:00000}", pParam.Cycle, pParam.PointIndex + 1));
            }
            else
            {
                // Without a z-stack, the focused images are queued in the same way, after the same
                // result check.
                if (TimelapseStatusCheck() == false)
                {
                    return false;
                }
                TIMELAPSEIMAGESAVEPARAM pParam2 = new TIMELAPSEIMAGESAVEPARAM();

                pParam2.snapImages = snapImages;
                pParam2.nCycle = pParam.Cycle;
                pParam2.nPointIndex = pParam.PointIndex;
                pParam2.xmlpaths = strPositionXmlPath;
                pParam2.confluenceValueParam = pConfluenceValueParam;
                pParam2.FindPositionPath = false;
                pParam2.bChannel = pParam.bChannel;

                if (bFilterChangeResult == true)
                    ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseImageSaveThread), pParam2);
                else
                    PrintLog(string.Format("* 4. SnapCameraBuffer [{0} - {1}] cycle {2:00000} / point index {3:00000} image null fail",
                        pParam.MovePoint.WellString,
                        pParam.MovePoint.MoveIndex.ToString("00000"),
                        pParam.Cycle,
                        pParam.PointIndex + 1));
            }

            if (TimelapseStatusCheck() == false)
            {
                return false;
            }
            // Every point ends with the camera on the bright-field settings, whatever channel ran
            // last.
            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));

            // The stage position recorded here is the cached serial position, not a new read.
            m_PlateCompletePoint.Add(m_Serial.m_StagePosition.Clone() as PLATEPOINT);

            // The resolution is recorded after every point.
            m_SnapImageInfo.Width = CAMERA.CameraResolution.Width;
            m_SnapImageInfo.Height = CAMERA.CameraResolution.Height;

            // The point is marked complete once the status checks pass, even when some channel
            // captures failed.
            m_TimelapseImageInfo[pParam.PointIndex].bComplete = true;

            return true;
        }

        /// <summary>
        /// Puts Z at the focus for one channel. Manual per-channel focus takes precedence; then
        /// autofocus, either once in cycle 0 or in every cycle; then a fixed per-channel offset
        /// from the point's Z. If the position read fails, Z does not move.
        /// </summary>
        private void AutoFocusProtocolFunction(Object objects)
        {
            AUTOFOCUSPROTOCOLPARAM pParam = (AUTOFOCUSPROTOCOLPARAM)objects;

            bool blStatus;
            // Z is read first because every branch below compares against the current Z.
            PLATEPOINT pPoint = StagePositionRead(true, true, out blStatus);
            if (blStatus == false)
            {
                PrintLog("## AutoFocus position read fail");
                return;
            }

            // The manual branch needs both the point's flag and the global flag. A point flagged
            // manual while global manual focus is off matches neither branch, so Z stays where it
            // is.
            if (pParam.m_MovePoint.bManualFocus == true && m_TimelapseInfo.m_bManualFocus == true)
            {
                // Bright-field is left where it is. A stored focus of 0 or less counts as not set.
                if (pParam.m_Channel != Global.CHANNEL.BRIGHT && pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] > 0)
                {
                    // Any difference at all triggers a move.
                    if (Math.Abs(pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel]) > 0)
                    {
                        // The move goes in direction P when the current Z is below the target and
                        // M otherwise, by the absolute difference. For example, Z 5000 with a
                        // stored focus of 5200 moves P by 200.
                        pPoint = StageSingleMove(
                            Global.STAGE_AXIS.Z,
                            pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] < 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M,
                            (int)Math.Abs(pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel]),
                            true,
                            true,
                            true,
                            false);
                    }
                }
            }
            else if (pParam.m_MovePoint.bManualFocus == false && m_TimelapseInfo.m_bAutoFocus == true)
            {
                // Channel autofocus covers the fluorescence channels only. Bright-field, or a run
                // without channel focus, goes to the fixed-offset option below.
                if (m_TimelapseInfo.m_bChannelFocus == true && pParam.m_Channel != Global.CHANNEL.BRIGHT)
                {
                    if (pParam.m_bAFSkip == false && (pParam.m_nCycle == 0 || m_TimelapseInfo.m_bAllCycleFocus))
                    {
                        if (pParam.m_nCycle == 0 || m_TimelapseInfo.m_bAllCycleFocus == true)
                        {
                            // Builds the AF options from the current preview mode, the FFT filter
                            // and the run's magnification.
                            AUTOFOCUS.OPTION option = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);

                            // Three presets differ only in the position values passed. The
                            // extended one needs both all-position AF and extended-range AF.
                            if (m_TimelapseInfo.m_bAllPositionAF == true && m_TimelapseInfo.m_bExtendedRangeAF == true)
                            {
                                option.SetPosition(0, 0, 0, 14, 20, 4, 4);
                            }
                            else if (m_TimelapseInfo.m_bQuickModeAF == true)
                            {
                                option.SetPosition(0, PZ1, PZZ1, PZ2, PZZ2, PZ3, PZZ3);
                            }
                            else
                            {
                                option.SetPosition(0, 0, 0, 14, 5, 4, 4);
                            }
                            // The search is set relative to the Z read at entry.
                            option.SetOffset(false, pPoint.Z, true);
                            option.SetImageTouch(false, true, false, 2);
                            option.SetCameraSetting(true, 100, false, 40);
                            option.Channel = pParam.m_Channel;

                            // Applies this channel's camera values before autofocus starts
                            // imaging.
                            CameraValueSetting(option.Channel, false, false, true);

                            // The autofocus object gets only two callbacks, for single-axis stage
                            // moves and for camera status checks.
                            AUTOFOCUS AF = new AUTOFOCUS(
                                this,
                                new Global.DELEGATE()
                                {
                                    StageSingleMove = StageSingleMove,
                                    CameraStatusCheck = CameraStatusCheck,
                                });

                            AF.StartAF(option);

                            // Turns the camera LED off after the search.
                            CameraLedOff(false);

                            bool blCurrStatus;
                            PLATEPOINT pBBeforeAF = StagePositionRead(true, true, out blCurrStatus);
                        }
                        else
                        {
                            if (Math.Abs(pPoint.Z - (pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] + pParam.m_MovePoint.m_nAFoffset)) > 0)
                            {
                                pPoint = StageSingleMove(
                                    Global.STAGE_AXIS.Z,
                                    pPoint.Z - (pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] + pParam.m_MovePoint.m_nAFoffset) < 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M,
                                    (int)Math.Abs(pPoint.Z - (pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] + pParam.m_MovePoint.m_nAFoffset)),
                                    true,
                                    true,
                                    true,
                                    false);
                            }
                        }
                        // The Z after autofocus becomes the stored focus, which cycles without
                        // autofocus move back to.
                        pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] = m_Serial.m_StagePosition.Z;
                    }
                    else
                    {
                        // In cycles that skip autofocus, Z moves back to the stored focus. A
                        // stored value of 0 or less means no focus was stored, and Z stays.
                        if (pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] > 0)
                        {
                            if (Math.Abs(pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel]) > 0)
                            {
                                pPoint = StageSingleMove(
                                    Global.STAGE_AXIS.Z,
                                    pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel] < 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M,
                                    (int)Math.Abs(pPoint.Z - pParam.m_MovePoint.m_ChannelFocus[(int)pParam.m_Channel]),
                                    true,
                                    true,
                                    true,
                                    false);
                            }
                        }
                    }
                }
                else if (m_TimelapseInfo.m_bFocusOffset == true)
                {
                    // The target Z is the point's Z minus this channel's focus offset.
                    if (Math.Abs(pPoint.Z - (pParam.m_MovePoint.Z - m_TimelapseInfo.m_nFocusOffset[(int)pParam.m_Channel])) > 0)
                    {
                        // For example, a point Z of 5000 and an offset of 30 give a target of
                        // 4970. From a current Z of 5010 that is an M move of 40.
                        pPoint = StageSingleMove(
                            Global.STAGE_AXIS.Z,
                            pPoint.Z - (pParam.m_MovePoint.Z - m_TimelapseInfo.m_nFocusOffset[(int)pParam.m_Channel]) < 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M,
                            (int)Math.Abs(pPoint.Z - (pParam.m_MovePoint.Z - m_TimelapseInfo.m_nFocusOffset[(int)pParam.m_Channel])),
                            true,
                            true,
                            true,
                            false);
                    }
                }
            }
        }

        /// <summary>
        /// Groups the scan images by their STITCH output file. It saves each part, then queues that
        /// file for processing twice, using the first entry's metadata. On an exception the whole
        /// batch runs again, up to 10 times, 500 ms apart.
        /// </summary>
        private void TimelapseScanImageSaveThread(Object objects)
        {
            // The argument is a two-element array: the thread's name, used to clear its running
            // flag, and the list of images to save.
            object[] olist = (object[])objects;

            string nThreadName = (string)olist[0];
            List<TIMELAPSESCANIMAGESAVEPARAM> pParam = (List<TIMELAPSESCANIMAGESAVEPARAM>)olist[1];

            // Up to ten attempts. Only an exception leads to another attempt; a normal pass breaks
            // out after the first try.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // The grouping is rebuilt on every attempt, so a retry saves every image
                    // again, including ones that were saved before the exception.
                    Dictionary<string /*file path*/, List<TIMELAPSESCANIMAGESAVEPARAM>> dicParam = new Dictionary<string, List<TIMELAPSESCANIMAGESAVEPARAM>>();

                    foreach (TIMELAPSESCANIMAGESAVEPARAM param in pParam)
                    {
                        // All parts with the same m_StitchPath go under one key, such as "<stitch
                        // path>\STITCH" plus the project's image extension.
                        string filePath = param.m_StitchPath + "\\" + "STITCH" + Global.IMAGEFORMATSTRING.GetImageFormatString(m_TimelapseInfo.m_ImageFormat);
                        if (dicParam.ContainsKey(filePath) == false)
                            dicParam.Add(filePath, new List<TIMELAPSESCANIMAGESAVEPARAM>());

                        dicParam[filePath].Add(param);
                    }

                    foreach (KeyValuePair<string, List<TIMELAPSESCANIMAGESAVEPARAM>> keyPair in dicParam)
                    {
                        string imagePath = keyPair.Key;

                        if (keyPair.Value.Count > 0)
                        {
                            foreach (TIMELAPSESCANIMAGESAVEPARAM param in keyPair.Value)
                            {
                                TimelapseScanImageSave(param);
                            }

                            // The channel, point, X, Y and cycle for the processing entry come
                            // from the first part in the group only.
                            TIMELAPSESCANIMAGESAVEPARAM param2 = keyPair.Value[0];

                            // This gives the saves a short moment to finish before the file is
                            // queued for processing.
                            Thread.Sleep(250);
                            for (int j = 0; j < 2; j++)
                            {
                                // Each processing entry points at the project's TIMELINEIMAGES
                                // folder and carries the camera resolution at queue time.
                                m_AllImageSaveProcessParamInfo.m_ProcessValue.Add(new TIMELAPSECHPARAM
                                {
                                    m_Channel = param2.m_Channel,
                                    m_Path = m_TimelapseInfo.m_ProjectPath + "\\TIMELINEIMAGES",
                                    m_ImagePath = imagePath,
                                    m_ImageResolution = CAMERA.CameraResolution,
                                    m_nPointIndex = param2.m_nPointIndex,
                                    m_nX = param2.m_nX,
                                    m_nY = param2.m_nY,
                                    m_nCycle = param2.m_ScanInfo.m_nCycle
                                });
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the attempt number and stack trace. The pause before the next attempt
                    // lets the cause settle.
                    PrintLog(string.Format("TimelapseScanImageSaveThread image save fail[{0}]!!!!", i));
                    PrintLog(ex.StackTrace);
                    Thread.Sleep(500);
                    continue;
                }

                // Reached only after a pass without an exception.
                break;
            }

            // Clears this thread's running flag whether the batch succeeded or every try failed.
            if (m_bTimelapseScanImageSaveThread.ContainsKey(nThreadName))
                m_bTimelapseScanImageSaveThread[nThreadName] = false;
        }
    }
}
