/*
 * Time-lapse recording is split into numbered chunk movies that several encoder threads write at
 * the same time, and one merge thread joins those chunks into a single movie, writes a per-frame
 * timing file and updates the project XML. The threads share the frame list m_VideoSet, the
 * per-chunk done flags m_EncodeThreadFlag and the point's bRecord and bComplete flags. An encoder
 * sets its flag only after its file is closed, and the merge thread takes the chunks strictly in
 * order 0, 1, 2 and so on. The same partial class also runs the protocol autofocus, switches the
 * main window layout between modes and closes the hosted data, system and admin forms.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using OpenCvSharp;


using System.Runtime.InteropServices;
using System.Reflection.Emit;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Thread entry for one encoder. Thread n owns frames n*L up to (n+1)*L-1, where L is
        /// m_EncodeFrameLength. It polls m_VideoSet until each of those frames exists, processes
        /// the frame, writes it and frees its buffer. It then raises its done flag so the merge
        /// thread can take this chunk.
        /// </summary>
        private void TimelapseRecordEncodeThread(object objects)
        {
            
            TIMELAPSERECORDENCODETHREADPARAM param = (TIMELAPSERECORDENCODETHREADPARAM)objects;

            int nThreadNo = param.m_EncodingThreadNo;

            // The chunk name is the base path plus a five-digit thread number, so thread 3 gives
            // "<path>_00003.AVI". The MPEG codec changes only the extension; the writer below
            // still uses the XVID FourCC.
            string strFileName = String.Format("{0}_{1}.AVI", param.m_AviPath, nThreadNo.ToString("00000"));

            if (param.m_Codec == MOVIE.Codec.MPEG)
            {
                strFileName = String.Format("{0}_{1}.MPEG", param.m_AviPath, nThreadNo.ToString("00000"));

            }
            
            // Every encoder and the merge writer take their frame rate from the same
            // m_TimelapseInfo.m_nEncodingFPS, so the chunks and the final movie share one rate.
            using (CvVideoWriter videoWriter = new CvVideoWriter(strFileName, FourCC.XVID, (uint)(m_TimelapseInfo.m_nEncodingFPS), new CvSize(param.m_VideoSize.Width, param.m_VideoSize.Height)))
            {
                // Example: with L = 100, thread 2 covers frame indexes 200 to 299. A later frame
                // that falls outside this range belongs to another thread.
                int nFrameIndex = nThreadNo * param.m_EncodeFrameLength;
                int nFrameIndexEnd = (nThreadNo + 1) * param.m_EncodeFrameLength;

                while (nFrameIndex < nFrameIndexEnd)
                {
                    // The loop is a 1 ms poll, because frames are appended to m_VideoSet by
                    // another thread while this one runs.
                    Thread.Sleep(1);

                    // This is the early end for a last, short chunk. Once bRecord is set for this
                    // point and the list holds exactly nFrameIndex frames, no frame for this index
                    // will arrive, so the chunk is closed with fewer than L frames.
                    if ((m_TimelapseImageInfo[param.m_nIndex].bRecord == true) && (param.m_VideoSet.Count == nFrameIndex))
                            break;

                    // When the next frame is not there yet, the loop polls again without advancing
                    // nFrameIndex.
                    if (param.m_VideoSet.Count > nFrameIndex)
                    {
                        try
                        {
                            // The buffer is changed in place through ref. The bright-channel split
                            // comes first, and the phase drawing comes second, only when the
                            // bright channel's DPHASE option is not NONE.
                            ClassFunctions.SetChannelSplit(ref param.m_VideoSet[nFrameIndex].m_buffer, param.m_VideoSize, Global.CHANNEL.BRIGHT);
                            if (m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).DPHASE != (int)Global.DPHASEOPTION.NONE)
                            {
                                ClassFunctions.GetDPhaseImageDraw(ref param.m_VideoSet[nFrameIndex].m_buffer, param.m_VideoSize, m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).DPHASE, Global.CHANNEL.BRIGHT);
                            }

                            // The image is 8-bit with 3 channels. Marshal.Copy moves ImageSize
                            // bytes out of the managed buffer, so the buffer must hold at least
                            // that many bytes or the copy throws.
                            using (IplImage iplImageResult = new IplImage(new CvSize(param.m_VideoSize.Width, param.m_VideoSize.Height), BitDepth.U8, 3))
                            {
                                Marshal.Copy(param.m_VideoSet[nFrameIndex].m_buffer, 0, iplImageResult.ImageData, iplImageResult.ImageSize);

                                videoWriter.WriteFrame(iplImageResult);
                            }

                            // After a frame is written, its buffer is released so a long time-lapse
                            // does not keep every frame in memory; the slot keeps its record time
                            // for the timing file.
                            param.m_VideoSet[nFrameIndex].m_bUse = true;
                            param.m_VideoSet[nFrameIndex].Dispose();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in processing or writing ends this chunk early. Control
                            // still reaches the done flag below, so the merge thread is not left
                            // waiting on this chunk.
                            PrintLog(string.Format("## movie encode thread exception [{0}]", ex.StackTrace));
                            break;
                        }

                        nFrameIndex++;
                    }
                }
            }

            // The flag is set only when the list already has a slot for this thread number.
            // Whoever starts the encoders must size m_EncodeThreadFlag first, or the merge thread
            // never sees this chunk as done.
            if (nThreadNo < param.m_EncodeThreadFlag.Count)
                param.m_EncodeThreadFlag[nThreadNo] = true;
        }

        /// <summary>
        /// Thread entry for the merge. It opens the final movie and then takes the chunks in order,
        /// waiting for each chunk's done flag. Each chunk is read to its end, flipped, appended to
        /// the final movie and deleted. When the loop ends, the thread writes the timing file,
        /// records the image index in the project XML and marks the point complete.
        /// </summary>
        private void TimelapseRecordMergeThread(object objects)
        {
            TIMELAPSERECORDENCODETHREADPARAM param = (TIMELAPSERECORDENCODETHREADPARAM)objects;

            // The flag is raised before the loop starts. Clearing it from elsewhere makes the loop
            // below exit on its next pass.
            param.m_bTimelapseRecordMergeThread = true;

            int nThreadNo = 0;


            // The final file is always .AVI, even when the chunks were written with the .MPEG
            // extension.
            string strFileName = String.Format("{0}.AVI", param.m_AviPath);


            using (CvVideoWriter videoWriter = new CvVideoWriter(strFileName, FourCC.XVID,
                (uint)(m_TimelapseInfo.m_nEncodingFPS), new CvSize(param.m_VideoSize.Width, param.m_VideoSize.Height)))
            {
                while (param.m_bTimelapseRecordMergeThread == true)
                {
                    System.Threading.Thread.Sleep(1);
                    // The merge stops once bRecord is set and every chunk number up to
                    // m_EncodingThreadNo has been merged. For example, with m_EncodingThreadNo =
                    // 4, the loop exits when nThreadNo reaches 5.
                    if ((m_TimelapseImageInfo[param.m_nIndex].bRecord == true) && (param.m_EncodingThreadNo < nThreadNo))
                        break;

                    {

                        // nThreadNo moves forward only when the flag for that exact chunk is true.
                        // A later chunk that finishes first waits until all earlier ones have been
                        // merged.
                        if (param.m_EncodeThreadFlag.Count > nThreadNo)
                        {
                            if (param.m_EncodeThreadFlag[nThreadNo] == true)
                            {

                                string strFullFileName = string.Format("{0}_{1}.AVI", param.m_AviPath, nThreadNo.ToString("00000"));

                                if (param.m_Codec == MOVIE.Codec.MPEG)
                                {
                                    strFullFileName = string.Format("{0}_{1}.MPEG", param.m_AviPath, nThreadNo.ToString("00000"));

                                }

                                if (File.Exists(strFullFileName))
                                {
                                    if (File.Exists(strFullFileName))
                                    {
                                        // Frames are read until QueryFrame returns null, which
                                        // ends this chunk.
                                        using (CvCapture videoReader = new CvCapture((string)strFullFileName))
                                        {

                                            while (true)
                                            {
                                                // Each frame read is preceded by a 5 ms pause.
                                                Thread.Sleep(5);

                                                IplImage img = videoReader.QueryFrame();
                                                if (img == null)
                                                    break;
                                                using (IplImage iplImageResult = new IplImage(new CvSize(param.m_VideoSize.Width, param.m_VideoSize.Height), BitDepth.U8, 3))
                                                {
                                                    // FlipMode.X mirrors the frame around the horizontal
                                                    // axis, turning it upside down, before it is
                                                    // appended to the final movie.
                                                    Cv.Flip(img, iplImageResult, FlipMode.X);
                                                    videoWriter.WriteFrame(iplImageResult);
                                                }
                                                img.Dispose();
                                                img = null;

                                            }
                                        }
                                    }
                                    else
                                    {
                                        PrintLog(string.Format("## movie merge open fail [{0}]", strFullFileName));
                                    }
                                    // The chunk file is deleted once it has been merged. nThreadNo
                                    // then advances even if the file was missing, so a missing
                                    // chunk is skipped rather than blocking the merge.
                                    if (File.Exists(strFullFileName))
                                    {
                                        File.Delete(strFullFileName);
                                    }
                                    nThreadNo++;

                                }
                            }
                        }
                    }
                }
            }

            // bRecord is cleared for this point and the running flag is dropped once the final
            // movie is closed.
            m_TimelapseImageInfo[param.m_nIndex].bRecord = false;
            param.m_bTimelapseRecordMergeThread = false;

            // The timing file is opened in append mode, so a second run on the same path adds to
            // it. It gets one line per frame: a 1-based five-digit index and the record time as
            // hh:mm:ss:mmm, for example "00001, 09:05:03:042". The record time is still readable
            // after the frame's buffer was disposed.
            using (StreamWriter sw4 = new StreamWriter(param.m_AviPath + ".INF", true))
            {
                sw4.WriteLine(string.Format("record time info"));

                for (int i = 0; i < param.m_VideoSet.Count; i++)
                {
                    sw4.WriteLine(string.Format("{0:00000}, {1:00}:{2:00}:{3:00}:{4:000}", i + 1, 
                      param.m_VideoSet[i].m_RecordTime.Hour, param.m_VideoSet[i].m_RecordTime.Minute, param.m_VideoSet[i].m_RecordTime.Second , param.m_VideoSet[i].m_RecordTime.Millisecond));
                }
                sw4.Close();
            }


            // The frame list is released only here, after the timing file has read every entry.
            // Moving this earlier would lose the record times.
            param.m_VideoSet.Clear();
            param.m_VideoSet = null;


            // The XML update repeats every 100 ms until SetProjectElapseImageIndex returns true,
            // with no limit on retries. The value stored is m_TimelapseStatusInfo.m_Index + 1.
            bool bResult = false;
            do
            {
                bResult = m_TimelapseInfo.m_ProjectXml.SetProjectElapseImageIndex(m_PlateMovePoint[param.m_nIndex].WellString, m_PlateMovePoint[param.m_nIndex].MoveIndex, param.m_XmlPaths[0], m_TimelapseStatusInfo.m_Index + 1);
                Thread.Sleep(100);
            }
            while (bResult == false);


            // bComplete is set last, so a reader of it can count on the movie, the timing file and
            // the XML update being finished.
            m_TimelapseImageInfo[param.m_nIndex].bComplete = true;
        }

        /// <summary>
        /// Autofocus for one protocol point on the bright channel. When bZAxisInit is set, it first
        /// re-homes the Z axis, with up to three tries, and then moves Z back by the distance the
        /// homing travelled. It then runs the autofocus and copies the focused Z into the caller's
        /// movepoint, but only if the final stage read succeeds.
        /// </summary>
        private void ProtocolAutoFocusFunction(int n, ref AUTOFOCUS.OPTION option, ref PLATEPOINT movepoint, bool bZAxisInit)
        {
            option.Channel = Global.CHANNEL.BRIGHT;
            CameraValueSetting(option.Channel);
            bool autofocus = false;
            bool bRead;
            // If this first position read fails, the method returns and movepoint is left as it
            // was.
            StagePositionRead(true, true, out bRead);
            if (!bRead)
            {
                PrintLog("ProtocolAutoFocus position read fail");
                return;
            }

            if (bZAxisInit)
            {
                int nBeforeInitZ = m_Serial.m_StagePosition.Z;

                // m_bZAxisInitialize stays true for the whole homing. Every return inside the loop
                // clears it first, and so does the normal exit after the loop.
                m_TimelapseInfo.m_bZAxisInitialize = true;

                int ninitretry = 0;
                // Each try issues the Z init and then waits for a move response, giving up on that
                // wait after 10 seconds. A try counts as good when Z lands strictly between
                // INITZ-20 and INITZ+20. After three tries the method goes on even if Z never
                // landed there.
                do
                {
                    if (!TimelapseStatusCheck())
                    {
                        m_TimelapseInfo.m_bZAxisInitialize = false;
                        return;
                    }
                    m_Serial.AxisInitialize(false, false, true);
                    DateTime dtStart = DateTime.Now;
                    do
                    {
                        Thread.Sleep(10);
                        // A false TimelapseStatusCheck aborts the autofocus right away, even in
                        // the middle of a homing wait.
                        if (!TimelapseStatusCheck())
                        {
                            m_TimelapseInfo.m_bZAxisInitialize = false;
                            return;
                        }
                        if (m_Serial.m_ResponseStatus.m_bStageMoveReponse == true)
                            break;
                        DateTime dtEnd = DateTime.Now;
                        TimeSpan ts = dtEnd.Subtract(dtStart);
                        // The elapsed time is compared as an absolute value, so a backwards change
                        // of the clock still ends the wait.
                        if (Math.Abs(ts.TotalSeconds) >= 10)
                            break;

                    } while (true);

                    if (m_Serial.m_StagePosition.Z > INITZ - 20 && m_Serial.m_StagePosition.Z < INITZ + 20)
                    {
                        break;
                    }
                } while (++ninitretry < 3);

                m_TimelapseInfo.m_bZAxisInitialize = false;


                if (!TimelapseStatusCheck())
                {
                    return;
                }

                // The move back uses the opposite direction of the homing travel. Example: before
                // 5000, after 1000 gives dDiff = -4000, so the stage moves 4000 in direction P.
                // Had Z risen instead, the move would go in direction M.
                double dDiff = m_Serial.m_StagePosition.Z - nBeforeInitZ;

                StageSingleMove(Global.STAGE_AXIS.Z, (dDiff > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P), (int)Math.Abs(dDiff), true);


                // The read result stored in autofocus here is replaced by the read after the
                // autofocus below.
                StagePositionRead(true, true, out autofocus);
            }

     
            // A paused time-lapse skips the autofocus itself, even when the Z homing has already
            // been done.
            if (TimelapsePauseCheck())
            {
                PrintLog("ProtocolAutoFocusFunction / return : TimelapseThreadUserStop");
                return;
            }


            // The autofocus object gets its stage move and its camera status check as delegates
            // from this form.
            AUTOFOCUS webcam = new AUTOFOCUS(this, new Global.DELEGATE() { StageSingleMove = new Global.DELEGATE.DelegateStageSingleMove(this.StageSingleMove), CameraStatusCheck = CameraStatusCheck });
            option.SetCameraSetting(true, 100, false, 0);
            option.bHideProgress = false;
            webcam.StartAF(option);

            CameraLedOff();

            // The focused Z is taken from a fresh position read after the LEDs are turned off.
            // Because movepoint is passed by ref, the caller's point changes in place.
            PLATEPOINT afResult = StagePositionRead(true, true, out autofocus);

            if (autofocus)
            {
                movepoint.Z = afResult.Z;
            }
        }

        /// <summary>
        /// Sends one holding request to the stage controller.
        /// </summary>
        private void btnHolding_Click(object sender, EventArgs e)
        {
            m_Serial.StageJustHoldingRequest(true);
        }

        /// <summary>
        /// main 화면을 모드별로 변경해준다. (preview, option, data)
        /// </summary>
        /// <param name="viewmode"></param>
        /// <param name="bOptionInit"></param>
        public void ChangeMainMode(Global.VIEWMODE viewmode, bool bOptionInit = false)
        {
            //Delegate될때 Invoke가 없다고 오류가 날때가 있어 수정, Invoke가 필요하면 한번더 된다.

            if (InvokeRequired)
            {
                // Called from another thread, the method re-enters itself on the UI thread through
                // Invoke and then returns. All the control changes below therefore run on the UI
                // thread.
                this.Invoke(new MethodInvoker(delegate ()
                {
                    ChangeMainMode(viewmode, bOptionInit);
                }));
                return;
            }

            // Layout stays suspended through every mode branch and is resumed once at the end.
            this.SuspendLayout();
            // bCamera is true when the camera is missing or not initialized. The map-mode reset
            // and several button states below depend on it.
            bool bCamera = (m_Camera == null || m_Camera.m_bInit == false);


            //camera를 close시
            if (!bCamera)
            {
                // With a ready camera, leaving any mode hides the overlay panel and, if map mode
                // is on, turns it off. That means unlocking its button, hiding the map controls,
                // dropping the four map images, redrawing the plate and closing the map navigator.
                if (panOverRay.Visible)
                {
                    panOverRay.Visible = false;
                }

                //map기능이 on 되어잇을시 modechange되면 원상복귀시킴

                if (m_bMapMode)
                {
                    m_bMapMode = false;

                    btnMapMode.SetImageLock(false);


                    btnMakeMapLoad.Visible = false;
                    btnLoadMap.Visible = false;
                    btnLoadMap2.Visible = false;
                    if (panMapmode.Visible)
                    {
                        panMapmode.Visible = false;
                        
                    }
                    for (int ind = 0; ind < 4; ind++)
                    {
                        m_MapInfo.MapImage[ind] = null;
                    }


                    PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                    m_CameraSnap = null;

                    MapNaviClose();
                }

            }

            // Zoom goes back to 1.0 on every mode change, whichever branch follows.
            m_PreviewInfo.ZoomLevel = 1.0f;
            SetPreviewInfo();

            // PREVIEW mode clears m_bCameraPreview while the layout changes and sets it again at
            // the end of the branch.
            if (viewmode == Global.VIEWMODE.PREVIEW)
            {
                m_bCameraPreview = false;
                BackgroundImage = JuLIStage.Properties.Resources.main_bg;
                m_ViewMode = Global.VIEWMODE.PREVIEW;

                //버튼 상태 setting한다
                //panel을 setting한다.
                btnPreviewMode.SetImageEnable(true);
                if (!btnPreviewMode.m_bLock)
                    btnPreviewMode.SetImageLock(true);
                if (btnPreviewMode.Enabled)
                    btnPreviewMode.Enabled = false;
                if (btnOptionMode.m_bLock)
                    btnOptionMode.SetImageLock(false);
                if (btnDataMode.m_bLock)
                    btnDataMode.SetImageLock(false);
                if (btnSystemMode.m_bLock)
                    btnSystemMode.SetImageLock(false);

                // This corrects the option button only when its state is wrong. It is enabled
                // exactly when the camera is ready.
                if (btnOptionMode.Enabled == bCamera)
                    btnOptionMode.SetImageEnable(!bCamera);

                if (!btnDataMode.Enabled)
                    btnDataMode.SetImageEnable(true);
                if (!btnSystemMode.Enabled)
                    btnSystemMode.SetImageEnable(true);

                // The navigator rectangle is derived from the picture size. For 1396x1050 the
                // calculation gives location (1041, 14) and size (323, 243), because each quotient
                // is truncated to int.
                picView.Size = m_ViewPictureSize = new Size(1396, 1050);
                m_NaviArea = new Rectangle(new Point((int)(m_ViewPictureSize.Width / 1.34F), (int)(m_ViewPictureSize.Height / 70.5F)),
                    new Size((int)(m_ViewPictureSize.Width / 4.3174F), (int)(m_ViewPictureSize.Height / 4.3174F)));

                btnCapture.SetImageEnable(true);
                btnMergeSave.SetImageEnable(true);
                btnOverRay.SetImageEnable(true);

                panPlate.Size = new Size(416, 455);
                panPlate.Location = new Point(1420, 19);
                btnVesselType.Location = new Point(14, 276);
                panSubplate.Location = new Point(10, 314);
                panSubPlate2.Location = new Point(236, 270);
                panSubControl.BackgroundImage = JuLIStage.Properties.Resources.panSubControlBg1;
                panSubControl.Size = new Size(415, 580);
                panSubControl.Location = new Point(1419, 480);

                panCameraSetting.Location = new Point(3, 2);
                panStageControl.Location = new Point(77, 206);

                panMethod.Location = new Point(3, 378);
                panMethod1.Location = new Point(12, panMethod1.Location.Y);
                panMethod3.Visible = true;
                panOverRay.Location = new Point(963, 472);
                panVesselType.Location = new Point(1010, 16);
                panLabelList.Location = new Point(1143, 16);

                btnSetToPosition.SetImageEnable(false);
                btnSetToAllPosition.SetImageEnable(false);
                btnSetToPosition.Visible = false;
                btnSetToAllPosition.Visible = false;
                panFulidigm.Visible = false;

                LabelList.SelectionMode = SelectionMode.One;
                btnMultiSelect.Visible = false;

                btnAFManualSet.Visible = false;
                btnFocusInfo.Visible = false;

                // Closing the option form with Cancel only re-reads the stage position; it does
                // not start a time-lapse. The data and system forms are closed, and any stage move
                // is stopped.
                FormOptionClose(DialogResult.Cancel);
                FormDataClose();
                FormSystemClose();
                m_Serial.StageMoveStopRequest();

                m_bCameraPreview = true;
            }
            else if (viewmode == Global.VIEWMODE.RECORDMODE)
            {
                // RECORDMODE keeps the current panel layout and picture size. It locks the other
                // mode buttons, shows the capture controls and hides the z-stack and focus
                // options.
                m_ViewMode = Global.VIEWMODE.RECORDMODE;

                //버튼 상태 setting한다
                //panel을 setting한다.

                if (!btnPreviewMode.m_bLock)
                    btnPreviewMode.SetImageLock(true);
                if (btnPreviewMode.Enabled)
                    btnPreviewMode.Enabled = false;
                if (btnOptionMode.m_bLock)
                    btnOptionMode.SetImageLock(false);
                if (btnDataMode.m_bLock)
                    btnDataMode.SetImageLock(false);
                if (btnSystemMode.m_bLock)
                    btnSystemMode.SetImageLock(false);


                if (btnOptionMode.Enabled)
                    btnOptionMode.SetImageEnable(false);


                if (btnDataMode.Enabled)
                    btnDataMode.SetImageEnable(false);
                if (btnSystemMode.Enabled)
                    btnSystemMode.SetImageEnable(false);

                btnScaleBar.Visible = true;
                lblScaleBar.Visible = true;
                btnTimeStamp.Visible = true;
                lblTimeStamp.Visible = true;
                btnCapture.Visible = true;
                btnMergeSave.Visible = true;
                btnOverRay.Visible = true;
                btnCapture.SetImageEnable(true);
                btnMergeSave.SetImageEnable(true);
                btnOverRay.SetImageEnable(true);

                lblZStack.Visible = false;
                chkZStack.Visible = false;
                panZStackOption.Visible = false;

                lblManualFocus.Visible = false;
                chkManualFocus.Visible = false;

                lblAutoFocus.Visible = false;
                chkAutoFocus.Visible = false;
                panAFOption.Visible = false;

                cmbAutoFocusInterval.Visible = false;



                FormOptionClose(DialogResult.Cancel);
            }
            else if (viewmode == Global.VIEWMODE.OPTION)
            {
                // OPTION mode uses the smaller 1212x912 view. Here the navigator rectangle works
                // out to (904, 12) with size (280, 211).
                m_bCameraPreview = false;
                BackgroundImage = JuLIStage.Properties.Resources.main_bg2;

                m_ViewMode = Global.VIEWMODE.OPTION;
                m_LastTimeType = TimeLapseTimeType.None;

                lblWoundMode.Visible = m_bScratchModeEnable;
                chkWoundCalibration.Visible = m_bScratchModeEnable;


                //버튼 상태 setting한다
                //panel을 setting한다.
                if (!btnOptionMode.m_bLock)
                    btnOptionMode.SetImageLock(true);
                btnOptionMode.SetImageEnable(true);
                if (btnOptionMode.Enabled)
                    btnOptionMode.Enabled = false;
                if (btnPreviewMode.m_bLock)
                    btnPreviewMode.SetImageLock(false);
                if (btnDataMode.m_bLock)
                    btnDataMode.SetImageLock(false);
                if (btnSystemMode.m_bLock)
                    btnSystemMode.SetImageLock(false);

                if (!btnPreviewMode.Enabled)
                    btnPreviewMode.SetImageEnable(true);
                if (!btnDataMode.Enabled)
                    btnDataMode.SetImageEnable(true);
                if (!btnSystemMode.Enabled)
                    btnSystemMode.SetImageEnable(true);

                FormDataClose();
                FormSystemClose();

                picView.Size = m_ViewPictureSize = new Size(1212, 912);
                m_NaviArea = new Rectangle(new Point((int)(m_ViewPictureSize.Width / 1.34F), (int)(m_ViewPictureSize.Height / 70.5F)),
                    new Size((int)(m_ViewPictureSize.Width / 4.3174F), (int)(m_ViewPictureSize.Height / 4.3174F)));

                //panel을 setting한다.
                panPlate.Size = new Size(605, 455);
                panPlate.Location = new Point(1231, 19);
                btnVesselType.Location = new Point(418, 11);
                panSubplate.Location = new Point(10, 273);
                panSubPlate2.Location = new Point(415, 76);
                panSubControl.BackgroundImage = JuLIStage.Properties.Resources.panSubControlBg2;
                panSubControl.Size = new Size(1212, 205);
                panSubControl.Location = new Point(15, 861);

                btnAllWellSelect.Visible = true;
                btnAddPoint.Visible = true;
                btnDefaultAdd.Visible = true;
                btnPositionEdit.Visible = true;
                btnPointUndo.Visible = true;


                panCameraSetting.Location = new Point(3, 8);
                panStageControl.Location = new Point(428, 21);

                panMethod.Location = new Point(782, 6);
                panMethod1.Location = new Point(143, panMethod1.Location.Y);
                panMethod3.Visible = false;
                panOverRay.Location = new Point(16, 267);
                panVesselType.Location = new Point(823, 16);
                panLabelList.Location = new Point(956, 16);
                btnSetToPosition.SetImageEnable(true);
                btnSetToAllPosition.SetImageEnable(true);
                btnSetToPosition.Visible = true;
                btnSetToAllPosition.Visible = true;

                // With bOptionInit false, the option points start empty. With it true, the
                // existing points are kept and all of them are selected.
                if (bOptionInit == false)
                {
                    m_PlateOptionPoint.Clear();
                }
                else
                {
                    foreach (PLATEPOINT p in m_PlateOptionPoint)
                    {
                        p.bSelected = true;
                    }
                }
                foreach (PLATEPOINT p in m_PlateUserSelectPoint)
                {
                    p.bSelected = false;
                }

                // -1 marks that no plate position is selected.
                m_nSelectedPlateIndex = -1;

                //표준 방식으로 돌아감
                m_OptionButton[(int)Global.OPTIONMODE.STANDARD].SetImageLock(true);

                // The move time is cleared for a fresh start and recalculated when existing points
                // were kept.
                if(!bOptionInit)
                    this.txtMoveTime2.Text = "";
                else
                    CalculateMoveTime(); //positioneditor로부터 돌아왔을때 코트 표기시간 계산

                btnDefaultAdd.SetImageEnable(true);

                chkImageMatch.Visible = false;
                lblCorrectImage.Visible = false;

                m_TimelapseInfo.m_bSeperateCh = true;
                m_TimelapseInfo.m_bImageMatch = false;
                // The default name is made of the year, month, day, hour, minute and second,
                // followed by an underscore. The "00" format pads each part to at least two
                // digits, so the year keeps all of its digits.
                if (!bOptionInit)
                    txtName.Text = String.Format("{0:00}{1:00}{2:00}{3:00}{4:00}{5:00}_", DateTime.Now.Year,
                        DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                else
                    txtName.Text = m_TimelapseInfo.m_ProjectName;
                m_TimelapseInfo.m_ProjectMode = Global.PROJECTMODE.TIMELAPSE;

                //default 값 셋팅

                m_bFluidigmProcess = false;
                m_bSkipCaptureSleep = false;

                // The last option points can be reused only when the prompt has not yet been
                // passed, the vessel type matches the last one and saved points exist. Choosing OK
                // copies each saved point with Clone and selects all of them. Any other answer
                // sets the pass flag, so the prompt is not shown again, and starts a new
                // PROJECTINFO unless bOptionInit is set.
                if (m_bOverWrittenCheckPass == false &&  m_PlateLastOptionVessel == m_PreviewVesselInfo.m_VesselInfo.VesselType &&
                    m_PlateLastOptionPoint.Count > 0)
                {
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_APPLY_PREVIOUSOPTIONS),
                        false, true, true, false, false, false, false,"OK","Cancel","Abort") == DialogResult.OK)
                    {
                        m_PlateOptionPoint = m_PlateLastOptionPoint.Select(i => i.Clone() as PLATEPOINT).ToList();
                        foreach (PLATEPOINT p in m_PlateOptionPoint)
                        {
                            p.bSelected = true;
                        }
                        CalculateMoveTime();
                    }
                    else
                    {
                        m_bOverWrittenCheckPass = true;
                        if(!bOptionInit)
                            m_TimelapseInfo = new PROJECTINFO();
                    }
                }
                else
                {
                    m_bOverWrittenCheckPass = true;
                    if (!bOptionInit)
                        m_TimelapseInfo = new PROJECTINFO();    
                }

                btnMultiSelect.SetImageEnable(true);

                btnMultiSelect.Visible = true;

                // This is set again because the PROJECTINFO may have been replaced after the
                // earlier assignment.
                m_TimelapseInfo.m_bSeperateCh = true;

                if(m_bScratchModeEnable)
                    chkWoundCalibration.SetImageLock(m_TimelapseInfo.m_bWoundCalibration);
                


                // Camera and protocol settings are prepared before the plate is redrawn and
                // preview is turned back on.
                ReadyForCameraSetting();
                ReadyForProtocolSetting();

                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);

                m_bCameraPreview = true;
            }
            else if (viewmode == Global.VIEWMODE.DATA)
            {
                // In DATA mode the preview and option buttons work only with a ready camera. A
                // ready camera is paused and the option form is cancelled.
                BackgroundImage = JuLIStage.Properties.Resources.main_bg;

                if (!btnDataMode.m_bLock)
                    btnDataMode.SetImageLock(true);
                if (btnDataMode.Enabled)
                    btnDataMode.Enabled = false;
                if (btnPreviewMode.m_bLock && (!bCamera))
                    btnPreviewMode.SetImageLock(false);
                if (btnOptionMode.m_bLock && (!bCamera))
                    btnOptionMode.SetImageLock(false);

                btnPreviewMode.SetImageEnable(!bCamera);
                btnOptionMode.SetImageEnable(!bCamera);

                if (btnSystemMode.m_bLock)
                    btnSystemMode.SetImageLock(false);
                if (!btnSystemMode.Enabled)
                    btnSystemMode.SetImageEnable(true);

                if(!bCamera)
                {
                    SetCameraPause(true);
                    FormOptionClose(DialogResult.Cancel);
                }
                FormSystemClose();

                m_ViewMode = Global.VIEWMODE.DATA;
            }
            else if (viewmode == Global.VIEWMODE.SYSTEM)
            {
                BackgroundImage = JuLIStage.Properties.Resources.main_bg;
                // SYSTEM mode restores the preview-size layout. It calls the MouseUp handlers of
                // locked toggles with null arguments to close the vessel, map and label panels.
                m_bCameraPreview = false;
                //버튼 상태 setting한다
                //panel을 setting한다.

                if (!btnSystemMode.m_bLock)
                    btnSystemMode.SetImageLock(true);
                if (btnSystemMode.Enabled)
                    btnSystemMode.Enabled = false;
                if (btnPreviewMode.m_bLock && (!bCamera))
                    btnPreviewMode.SetImageLock(false);
                if (btnOptionMode.m_bLock && (!bCamera))
                    btnOptionMode.SetImageLock(false);

                btnPreviewMode.SetImageEnable(!bCamera);
                btnOptionMode.SetImageEnable(!bCamera);

                if (btnDataMode.m_bLock)
                    btnDataMode.SetImageLock(false);
                if (!btnDataMode.Enabled)
                    btnDataMode.SetImageEnable(true);

                //panel을 setting한다.

                picView.Size = m_ViewPictureSize = new Size(1396, 1050);
                panSubControl.BackgroundImage = JuLIStage.Properties.Resources.panSubControlBg1;
                panSubControl.Size = new Size(415, 580);
                panSubControl.Location = new Point(1419, 480);

                panCameraSetting.Location = new Point(3, 2);
                panStageControl.Location = new Point(77, 206);

                panMethod.Location = new Point(3, 378);
                panMethod1.Location = new Point(12, panMethod1.Location.Y);
                panMethod3.Visible = true;

                if (btnVesselType.m_bLock)
                    btnVesselType_MouseUp(null, null);
                if (btnMapMode.m_bLock)
                    btnMapMode_MouseUp(null, null);
                if (btnLabelList.m_bLock)
                    btnLabelList_MouseUp(null, null);
                if (!bCamera)
                {
                    FormOptionClose(DialogResult.Cancel);
                }
                FormDataClose();

                m_ViewMode = Global.VIEWMODE.SYSTEM;
            }
            else if (viewmode == Global.VIEWMODE.ADMINSYSTEM)
            {
                // ADMINSYSTEM creates the admin form only when no handle is stored. The form is
                // hosted as a non-top-level child and subscribed to activation status events. Its
                // handle is stored so that FormSystemClose can find it and unsubscribe it.
                BackgroundImage = JuLIStage.Properties.Resources.main_bg;
                //panel을 관리자용으로 setting한다.
                FormSystemClose();


                if (m_AdminSystemHandle == IntPtr.Zero)
                {
                    m_bCameraPreview = true;
                    FormAdminSystemSetting webcam = new FormAdminSystemSetting(this,
                        new Global.DELEGATE()
                        {
                            ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                            ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                            ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                            ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                            ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                            HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),
                            ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                            HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),
                            ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                            HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),
                            GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                            PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),
                            DoActivation = new Global.DELEGATE.DelegateDoActivate(this.ActivationProcess),
                            ActivationStatus = new Global.DELEGATE.DelegatActivationStatus(this.ActivationStatus)
                        });
                    m_Delegate.AlertActivationStatus += new Global.DELEGATE.DelegateAlertActivationStatus(webcam.AlertActivationStatus);
                    webcam.TopLevel = false;
                    this.Controls.Add(webcam);

                    webcam.BringToFront();


                    webcam.Show();
                    // Read once shown, as the settings tab does (under Mono the hosted form's handle changes until then).
                    m_AdminSystemHandle = webcam.Handle;
                }

                m_bAdminMode = true;
                m_ViewMode = Global.VIEWMODE.ADMINSYSTEM;
            }
            else if (viewmode == Global.VIEWMODE.TIMELAPSE)
            {
                // During a time-lapse all four mode buttons are disabled, so the user cannot
                // switch modes.
                btnPreviewMode.SetImageEnable(false);
                btnOptionMode.SetImageEnable(false);
                btnDataMode.SetImageEnable(false);
                btnSystemMode.SetImageEnable(false);

                m_ViewMode = Global.VIEWMODE.TIMELAPSE;
            }

            // Layout is resumed with a layout pass, and Update then repaints at once instead of
            // waiting for the message loop.
            this.ResumeLayout(true);
  
            this.Update();
        }

        //protocol option form을 닫음
        public DialogResult FormOptionClose(DialogResult result)
        {
            // With OK, the self-check counter is reset, the time-lapse preparation is queued on
            // the thread pool and a progress dialog is shown. With any other result, the stage
            // position is read again. The given result is always returned.
            if (panProtocolOption.Visible == true)
                panProtocolOption.Visible = false;



            if (result == DialogResult.OK)
            {
                //count를 초기화해서 자가진단하지않게함
                m_SerialReadFail = 0;

                ThreadPool.QueueUserWorkItem(new WaitCallback(ReadyTimelapseThread));
                ShowDialogProgress();
            }
            else
            {
                bool bRead;
                StagePositionRead(true, false, out bRead);
            }
            return result;
        }

        public void FormDataClose()
        {
            // The data form is found from its stored handle. The handle is reset even when the
            // lookup finds no form.
            if (m_DataHandle != IntPtr.Zero)
            {
                FormData webcam = (FormData)Control.FromHandle(m_DataHandle);

                if (webcam != null)
                {
                    // A running slide thread is stopped on the thread pool while a progress dialog
                    // is shown, and the form is closed after that.
                    if (webcam.m_bShowTimelapseImagesThread == true)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(webcam.SlideStopThread));
                        ShowDialogProgress();
                    }

                    Global.Win32.Animate(webcam, Global.Win32.Effect.Slide, 150, 180);
                    // Out of the window first: Mono's close of a child form that is also owned drops its parent while
                    // it is still listed, and the focus search that follows then never ends. The focus goes back to the
                    // window first: Mono's removal of a child that holds it loops the same way.
                    this.ActiveControl = picView;
                    this.Controls.Remove(webcam);
                    webcam.Close();
                    webcam.Dispose();
                    webcam = null;
                }
                m_DataHandle = IntPtr.Zero;
            }
        }

        public void FormSystemClose()
        {

            // Each block clears both handles. When a system form was open, the admin block is
            // skipped, because its handle is already zero by then.
            if (m_SystemHandle != IntPtr.Zero)
            {
                FormSystemSetting webcam = (FormSystemSetting)Control.FromHandle(m_SystemHandle);
                if (webcam != null)
                {
                    // Removing a new delegate for the same method on the same form works, because
                    // delegate equality compares the target and the method.
                    m_Delegate.AlertActivationStatus -= new Global.DELEGATE.DelegateAlertActivationStatus(webcam.AlertActivationStatus);
                    Global.Win32.Animate(webcam, Global.Win32.Effect.Slide, 150, 180);
                    // Out of the window first: Mono's close of a child form that is also owned drops its parent while
                    // it is still listed, and the focus search that follows then never ends.
                    this.Controls.Remove(webcam);
                    webcam.Close();
                    webcam.Dispose();
                    webcam = null;
                }
                m_SystemHandle = IntPtr.Zero;
                m_AdminSystemHandle = IntPtr.Zero;
            }
            if (m_AdminSystemHandle != IntPtr.Zero)
            {
                FormAdminSystemSetting webcam = (FormAdminSystemSetting)Control.FromHandle(m_AdminSystemHandle);
                if (webcam != null)
                {
                    m_Delegate.AlertActivationStatus -= new Global.DELEGATE.DelegateAlertActivationStatus(webcam.AlertActivationStatus);
                    Global.Win32.Animate(webcam, Global.Win32.Effect.Slide, 150, 180);
                    // Out of the window first: Mono's close of a child form that is also owned drops its parent while
                    // it is still listed, and the focus search that follows then never ends.
                    this.Controls.Remove(webcam);
                    webcam.Close();
                    webcam.Dispose();
                    webcam = null;
                }
                m_SystemHandle = IntPtr.Zero;
                m_AdminSystemHandle = IntPtr.Zero;
            }


        }

        /// <summary>
        /// The mode buttons are locked here first, then the main mode is switched.
        /// ChangePreviewMode then restores the last preview sub-mode.
        /// </summary>
        private void btnPreviewMode_MouseUp(object sender, MouseEventArgs e)
        {
            btnPreviewMode.SetImageLock(true);
            btnOptionMode.SetImageLock(false);
            btnDataMode.SetImageLock(false);
            btnSystemMode.SetImageLock(false);

            ChangeMainMode(Global.VIEWMODE.PREVIEW, false);

            ChangePreviewMode(m_PreviewMode);
        }
    }
}
