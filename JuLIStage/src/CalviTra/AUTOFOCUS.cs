/*
 * Runs camera-based autofocus on a motorised Z stage. The stage sweeps through a range of Z
 * positions, each frame gets a sharpness score, and the stage returns to the position with the
 * best score. OPTION carries the settings. StartAF is the thread entry: it moves to an optional
 * start height, calls AutoFocus, then applies an optional offset. AutoFocus runs up to three
 * sweeps through GetFocusLocation2, and each sweep scores frames with GetCalculateVariance and
 * finds local peaks with ParabolicInterpolate. The sweep is paced by flags that other code sets on
 * m_main and m_Serial: the user stop and continue flags, the camera-image flag and the stage-move
 * response.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lumenera.USB;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using OpenCvSharp;
using ClassFourier = Method.ClassFourier;

namespace JuLIStage
{
    /// <summary>
    /// Each instance works on the form and serial link it was given. Every public entry point
    /// except GetCalculateVariance dereferences m_main, so the constructor needs a non-null form
    /// for autofocus to run.
    /// </summary>
    public class AUTOFOCUS
    {
        /// <summary>
        /// One settings object is passed through a whole run and is also written during it:
        /// m_nIndex, m_nOffset and m_path are updated as the run progresses.
        /// </summary>
        public class OPTION
        {
            /// <summary>
            /// These properties have private setters, so callers can change them only through
            /// SetPosition, SetOffset, SetImageTouch and SetCameraSetting.
            /// </summary>
            public int StartPosition { get; private set; }
            public int Step1 { get; private set; }
            public int Step1Distance { get; private set; }
            public int Step2 { get; private set; }
            public int Step2Distance { get; private set; }
            public int Step3 { get; private set; }
            public int Step3Distance { get; private set; }
            public bool m_bInvert { get; private set; }
            public bool m_bShape { get; private set; }
            public bool m_bResize { get; private set; }
            public int m_nDivide { get; private set; }

            public bool m_bOffset { get; private set; }
            public bool m_bOffsetMove { get; private set; }
            public double m_nOffsetValue { get; private set; }
            public bool m_bAutoExposure { get; private set; }
            public int m_nAutoExposure { get; private set; }
            public bool m_bCompareIntensity { get; private set; }
            public int m_nCompareIntensityRate { get; private set; }

            /// <summary>
            /// Holds the result of the offset step in StartAF: the configured offset target minus
            /// the Z read before focusing.
            /// </summary>
            public double m_nOffset = 0.0f;
            public string m_path = null;
            public Global.FILTERTYPE FilterType;
            public Global.CHANNEL Channel;
            public Global.MAGNIFICATION m_Magnification;
            public bool bHideProgress = false;
            public bool bDoublePeak = false;
            public bool bDorvenor = false;
            public bool bFulidigm = false;

            /// <summary>
            /// Holds the index of the sample currently being taken in the sweep, starting from 0,
            /// and stays at -1 until the first sample.
            /// </summary>
            public double m_nIndex = -1.0f;
            public bool m_bROIAF = false;
            public Rectangle m_AFROI = Rectangle.Empty;
            /// <summary>
            /// Starts with every switch off, m_nDivide and m_nOffsetValue at -1, an auto-exposure
            /// value of 80 and a compare-intensity rate of 70.
            /// </summary>
            public OPTION(Global.CHANNEL channel, Global.FILTERTYPE filter, Global.MAGNIFICATION magnification) 
            {
                m_bInvert = false;
                m_bShape = false;
                m_bResize = false;
                m_nDivide = -1;

                FilterType = filter;
                Channel = channel;
                m_bOffset = false;
                m_nOffsetValue = -1;
                m_bOffsetMove = false;
                m_bAutoExposure = false;
                m_nAutoExposure = 80;
                m_bCompareIntensity = false;
                m_nCompareIntensityRate = 70;
                m_Magnification = magnification;
            }

            /// <summary>
            /// A StepNDistance of 0 makes AutoFocus skip that pass. StepN sets the number of steps
            /// on each side of the pass centre.
            /// </summary>
            public void SetPosition(int nstartposition, int nstep1distance, int nstep1, int nstep2distance, int nstep2, int nstep3distance, int nstep3)
            {
                StartPosition = nstartposition;
                Step1Distance = nstep1distance;
                Step1 = nstep1;
                Step2Distance = nstep2distance;
                Step2 = nstep2;
                Step3Distance = nstep3distance;
                Step3 = nstep3;
            }

            public void SetOffset(bool bOffset, double nOffsetValue, bool bOffsetMove)
            {
                m_bOffset = bOffset;
                m_nOffsetValue = nOffsetValue;
                m_bOffsetMove = bOffsetMove;
            }

            public void SetImageTouch(bool bInvert, bool bShape, bool bResize, int nDivide)
            {
                m_bInvert = bInvert;
                m_bShape = bShape;
                m_bResize = bResize;
                m_nDivide = nDivide;
            }

            public void SetCameraSetting(bool bAutoExposure, int nAutoExposure, bool bCompareIntensity, int nCompareIntensityRate)
            {
                m_bAutoExposure = bAutoExposure;
                m_nAutoExposure = nAutoExposure;
                m_bCompareIntensity = bCompareIntensity;
                m_nCompareIntensityRate = nCompareIntensityRate;
            }
        }

        /// <summary>
        /// Holds one local maximum of the score curve: its sample index, its score and the
        /// sub-sample offset c from ParabolicInterpolate.
        /// </summary>
        private struct PeakInfo
        {
            public Int32 nIndex;
            public double nValue;
            public double c;
            public double Zpoint;
        }

        private FormMain m_main = null;
        private SERIAL m_Serial = null;
        public Global.DELEGATE m_Delegate = null;
        private Int32 m_CameraNo = -1;
        /// <summary>
        /// With a null form, m_main and m_Serial both stay null.
        /// </summary>
        public AUTOFOCUS(FormMain main, Global.DELEGATE _delegate)
        {
            if (main != null)
            {
                m_main = main;
                m_Serial = m_main.m_Serial;
            }
            m_Delegate = _delegate;
        }

        /// <summary>
        /// Takes object so it can serve as a thread start routine. The stop and continue flags are
        /// cleared first, so a stop request left over from an earlier run cannot end this run at
        /// once.
        /// </summary>
        public void StartAF(object objects)
        {
            m_main.m_bAutoFocusThreadUserStop = false;
            m_main.m_bAutoFocusThreadUserContinue = false;

            AUTOFOCUS.OPTION option = objects as AUTOFOCUS.OPTION;
            PLATEPOINT P = null;
            // A StartPosition of 0 means focusing starts from the current Z, and P is read only for the offset.
            if (option.StartPosition != 0)
            {
                ClassFunctions.StagePositionRead(m_Serial, true, out P);
                Int32 ziaxis = P.Z;
                Int32 deltaZ = option.StartPosition - ziaxis;
                // Moves by the difference between the target and the current Z. For example, a
                // start of 5000 and a current Z of 5300 gives a 300-step move in the M direction.
                m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, deltaZ > 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M, Math.Abs(deltaZ), true, true, false, false);
            }
            else if (option.m_bOffset)
            {
                ClassFunctions.StagePositionRead(m_Serial, true, out P);
            }

            int nPower = m_main.m_CameraSetInfo.CameraValue(option.Channel).LEDPOWER;

            // AutoFocus is synchronous, so every sweep and the final return move are done before
            // the lines below run.
            AutoFocus(option);

            // 입력값 초기화
            m_main.m_LastMotorDirection = Global.MOTORDIRECTION.FocusUp2;
            // Saves the Z reached after focusing, together with the motor direction, in shared
            // form state.
            m_main.m_nAFManualSet = m_Serial.m_StagePosition.Z;

            if (option.m_bOffset)
            {
                // P.Z is the height read before any start move or focusing. With an offset target
                // of 5000 and a P.Z of 4800, m_nOffset is 200, and if m_bOffsetMove is set the
                // stage moves 200 in the P direction.
                option.m_nOffset = option.m_nOffsetValue - P.Z;

                if (option.m_bOffsetMove)
                {
                    double Z = option.m_nOffset;
                    m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Z > 0.0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M, (Int32)Math.Abs(Z), true, true, false, false);
                }
            }
            if (option.bHideProgress)
            {
                m_main.m_MessageClass.HideProgressMessage(DialogResult.OK);
            }
        }

        /// <summary>
        /// Static scoring function, so it can be called without an instance. Only the FFT filter
        /// type is scored; for any other FILTERTYPE the variance stays 0 and 0 is returned.
        /// </summary>
        public static ulong GetCalculateVariance(byte[] srcBuffer, Int32 srcWidth, Int32 srcHeight, AUTOFOCUS.OPTION option)
        {
            int nResizeScale = 1;
            Int32 nNewWidth = srcWidth / nResizeScale;
            Int32 nNewHeight = srcHeight / nResizeScale;

            #region new Image 0 padding
            // Rounds each size up to a multiple of 4. For example, a width of 1390 becomes 1392.
            if (nNewWidth % 4 != 0) nNewWidth += (4 - nNewWidth % 4);
            if (nNewHeight % 4 != 0) nNewHeight += (4 - nNewHeight % 4);
            byte[] srcAryBuffer = new byte[nNewWidth * nNewHeight];
            Bitmap srcBitmap = null;
            #endregion

            double variance = 0.0f;

            #region FFT
            if (option.FilterType == Global.FILTERTYPE.FFT)
            {
                // Without bDorvenor or an ROI, the frame is resized to 680x512. The centred 512x512
                // crop then starts at x = 84, y = 0.
                int nFFTWidth = CAMERA.CameraResolution.Width;
                int nFFTHeight = CAMERA.CameraResolution.Height;
                if ((!option.bDorvenor) && (!option.m_bROIAF))
                {
                    nFFTWidth = 680;
                    nFFTHeight = 512;
                    ClassFunctions.GetResizeImage(srcBuffer, new Size(srcWidth, srcHeight), out srcBuffer, new Size(nFFTWidth, nFFTHeight), false);
                }
                Size fftROI = new Size(512, 512);
                // With ROI autofocus on, these centred values are replaced below by the ROI
                // rectangle.
                Int32 startX = (nFFTWidth - fftROI.Width) / 2;
                Int32 startY = (nFFTHeight - fftROI.Height) / 2;
                if (option.m_bROIAF)
                {
                    // The divisor is the source size divided by the FFT size, using integer
                    // division. Both calls in this class pass the camera resolution, and in ROI
                    // mode the FFT size is also the camera resolution, so the divisor is 1 and the
                    // ROI is used unchanged.
                    fftROI.Width = option.m_AFROI.Size.Width / (srcWidth / nFFTWidth);
                    fftROI.Height = option.m_AFROI.Size.Height / (srcHeight / nFFTHeight);
                    startX = option.m_AFROI.X / (srcWidth / nFFTWidth);
                    startY = option.m_AFROI.Y / (srcHeight / nFFTHeight);
                }
                // The stride uses the full FFT frame width at 3 bytes per pixel. For the 680-wide
                // frame that is 2040 bytes per row.
                int nROIStride = nFFTWidth * (Image.GetPixelFormatSize(PixelFormat.Format24bppRgb) / 8);
                byte[] srcCropData = new byte[fftROI.Width * (Image.GetPixelFormatSize(PixelFormat.Format24bppRgb) / 8) * fftROI.Height];
                Int32 croppedWidth = fftROI.Width;
                Int32 croppedHeight = fftROI.Height;
                ClassFunctions.GetSubBitmap(srcBuffer, startX, startY, nROIStride, ref croppedWidth, ref croppedHeight, out srcCropData);

                // At X20 on channel 0, the crop is replaced by a Roberts edge image. It is made
                // from the grey version of the crop and expanded back to three identical channels,
                // so the rest of the pipeline still sees 24-bit data.
                if (option.m_Magnification == Global.MAGNIFICATION.X20)
                {
                    if (option.Channel == 0)
                    {
                        using (IplImage src = new IplImage(croppedWidth, croppedHeight, BitDepth.U8, 3))
                        using (IplImage temp1 = new IplImage(croppedWidth, croppedHeight, BitDepth.U8, 1))
                        {
                            // The copy length is the IplImage's ImageSize, so srcCropData must
                            // hold at least that many bytes.
                            Marshal.Copy(srcCropData, 0, src.ImageData, src.ImageSize);

                            Cv.CvtColor(src, temp1, ColorConversion.BgrToGray);  //1channel image
                            using (IplImage robert = ClassFunctions.RobertsEdgeDetection(temp1))
                            using (IplImage robert1 = new IplImage(croppedWidth, croppedHeight, BitDepth.U8, 3))
                            {
                                Cv.CvtColor(robert, robert1, ColorConversion.GrayToRgb);   //3channel image
                                Marshal.Copy(robert1.ImageData, srcCropData, 0, robert1.ImageSize);
                            }
                        }
                    }
                }
                // The GetDPhaseImageDraw parameter depends on magnification and channel. X20 uses
                // 5 for channel 0 and 3 for other channels. Other magnifications use 5 for
                // non-zero channels and skip the step on channel 0.
                if (option.m_Magnification == Global.MAGNIFICATION.X20)
                {
                    if (option.Channel == 0) ClassFunctions.GetDPhaseImageDraw(ref srcCropData, new Size(croppedWidth, croppedHeight), 5, Global.CHANNEL.BRIGHT); //DPhase시각화 밝기값
                    else ClassFunctions.GetDPhaseImageDraw(ref srcCropData, new Size(croppedWidth, croppedHeight), 3, Global.CHANNEL.BRIGHT); //DPhase시각화 밝기값
                }
                else
                {
                    if (option.Channel != 0) ClassFunctions.GetDPhaseImageDraw(ref srcCropData, new Size(croppedWidth, croppedHeight), 5, Global.CHANNEL.BRIGHT); //DPhase시각화 밝기값
                }
                ClassFourier.CImage c = new ClassFourier.CImage(srcCropData, fftROI.Width, fftROI.Height);

                // 0,0 for Image Center
                float fScale = 1f / (float)Math.Sqrt(c.Width * c.Height);
                ClassFourier.ComplexF[] data = c.Data;
                int nOffset = 0;
                // Flipping the sign of every pixel where x + y is odd is the usual way to move the
                // zero-frequency term of a 2-D DFT to the centre of the spectrum.
                for (int y = 0; y < c.Height; y++)
                {
                    for (int x = 0; x < c.Width; x++)
                    {
                        if (((x + y) & 1) != 0) data[nOffset] *= -1f;
                        nOffset++;
                    }
                }

                ClassFourier.FFT2(data, c.Width, c.Height, ClassFourier.FourierDirection.Forward);
                c.FrequencySpace = false;
                // Scales the result by 1/sqrt(width × height). For a 512×512 crop that is 1/512.
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] *= fScale;
                }

                // The score is the number of non-zero bytes in this buffer. GetFocusLocation2
                // treats a larger count as sharper focus.
                byte[] buffer = c.ToBuffer();
                variance = 0.0f;

                if (option.m_bROIAF == false)
                {
                    // Only rows and columns 28 to 126 and 276 to 374 of the spectrum are counted.
                    for (int image_y = 27; image_y < c.Height - 27; image_y++)
                    {
                        for (int image_x = 27; image_x < c.Width - 27; image_x++)
                        {
                            if ((image_y > 27 && image_y < 127) || (image_y > 275 && image_y < 375))
                            {
                                if ((image_x > 27 && image_x < 127) || (image_x > 275 && image_x < 375))
                                {
                                    if (buffer[image_y * c.Width + image_x] != 0) variance++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In ROI mode every byte of the buffer is counted, with no band limits.
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        if (buffer[i] != 0) variance++;                        
                    }
                }               
            }
            #endregion

            if (srcBitmap != null) { srcBitmap.Dispose(); }
            srcBitmap = null;
            // The double count is truncated to an unsigned integer.
            return (ulong)variance;
        }

        /// <summary>
        /// Each pass starts from wherever the previous pass left the stage, so the passes are meant
        /// to run from coarse to fine. Any pass with a distance of 0 is skipped, and so are all
        /// remaining passes once the user stop flag is set. nResult is overwritten by each pass.
        /// </summary>
        public Int32 AutoFocus(AUTOFOCUS.OPTION option)
        {
            int nResult = 0;
            int nZaxis = 0;

            // Builds a path under the software folder from the current time, with hours, minutes
            // and seconds.
            option.m_path = m_main.m_softwarepath + "\\AF\\AF" + DateTime.Now.ToString("HHmmss");
            // m_bAutoFocus stays true while the passes run and is cleared afterwards.
            m_main.m_bAutoFocus = true;
            DateTime startTime = DateTime.Now;
            if (option.Step1Distance != 0 && !m_main.m_bAutoFocusThreadUserStop)
            {
                GetFocusLocation2(true, option.Step1Distance, option.Step1, ref nResult, option);
            }

            if (option.Step2Distance != 0 && !m_main.m_bAutoFocusThreadUserStop)
            {
                GetFocusLocation2(true, option.Step2Distance, option.Step2, ref nResult, option);
            }

            if (option.Step3Distance != 0 && !m_main.m_bAutoFocusThreadUserStop)
            {
                GetFocusLocation2(true, option.Step3Distance, option.Step3, ref nResult, option);
            }

            m_main.m_bAutoFocus = false;
            DateTime endTime = DateTime.Now;
            return nZaxis;
        }

        /// <summary>
        /// Thread-start overload. The computed value is discarded.
        /// </summary>
        public void GetFocusValue(object objects)
        {
            AUTOFOCUS.OPTION option = objects as AUTOFOCUS.OPTION;
            GetFocusValue(option);
        }
        /// <summary>
        /// Returns -1 if the camera is null. Otherwise it returns the score of one frame that
        /// arrives after the call.
        /// </summary>
        public double GetFocusValue(AUTOFOCUS.OPTION option)
        {
            byte[] buffer = new byte[CAMERA.CameraStride * CAMERA.CameraResolution.Height];
            double value = -1;

            int nTrycount = 0;
            // Waits until the camera-image flag has been seen twice. The first time the flag is
            // seen it is cleared, so the frame that is scored is one signalled after this call
            // began.
            while (true)
            {
                System.Threading.Thread.Sleep(1);
                if (m_main.m_bCameraImageCheck)
                {
                    if (nTrycount++ >= 1) break;
                    m_main.m_bCameraImageCheck = false;
                }
            }
            nTrycount = 0;
            // Then waits for one exposure time of the current preview mode before copying the
            // camera image.
            System.Threading.Thread.Sleep((int)m_main.m_Camera.ExposureTimeValue((ulong)m_main.m_CameraSetInfo.CameraValue(m_main.m_PreviewMode).EXPOSURE));
            if (m_main.m_Camera != null)
            {
                Array.Copy(m_main.m_Camera.m_Image, buffer, buffer.Length);
                value = GetCalculateVariance(buffer, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, option);
            }
            return value;
        }

        /// <summary>
        /// Runs one sweep of nTotalStep × 2 + 1 samples, nValue apart, centred on the current Z. It
        /// stores the best sample index in nBestPosition, moves the stage back to that Z and
        /// returns its score.
        /// </summary>
        private double GetFocusLocation2(bool bFirstContinue, Int32 _nValue, Int32 nTotalStep, ref Int32 nBestPosition, AUTOFOCUS.OPTION option)
        {
            int nValue = _nValue;
            // For example, 5 steps of 10 give 11 samples. The stage first moves 50 in one
            // direction and then takes 10 steps back, covering from -50 to +50 around the start.
            double[] Variance = new double[nTotalStep * 2 + 1];
            double[] Gradiant = new double[nTotalStep * 2 + 1];
            double[] ZStage = new double[nTotalStep * 2 + 1];

            byte[] buffer = new byte[CAMERA.CameraStride * CAMERA.CameraResolution.Height];
            byte[] rawBuffer = new byte[CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height];

            m_Serial.m_ResponseStatus.m_bStageMoveReponse = false;
            // Keeps the sweep between Z = 200 and Z = 11800 by shifting the centre. For example,
            // at Z 11790 with a half-range of 50, the end would reach 11840, so the stage first
            // moves 40 in the M direction.
            if ((m_Serial.m_StagePosition.Z + nValue * nTotalStep) > 11800) m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, Math.Abs((m_Serial.m_StagePosition.Z + nValue * nTotalStep) - 11800), true, true, false, false);
            if ((m_Serial.m_StagePosition.Z - nValue * nTotalStep) < 200) m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, Math.Abs((m_Serial.m_StagePosition.Z - nValue * nTotalStep) - 200), true, true, false, false);

            Global.STAGE_DIRECTION Direction = Global.STAGE_DIRECTION.M;
            if (option.bDorvenor)
                Direction = Global.STAGE_DIRECTION.P;

            // The stage first goes to one end of the range, then steps back the other way. The
            // direction is reversed when bDorvenor is set.
            m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Direction, nValue * nTotalStep, true, true, false, false);

            // Clearing both flags here means the loop waits for a fresh stage response and a fresh
            // camera frame before taking the first sample.
            m_main.m_bCameraImageCheck = false;
            nBestPosition = 0;
            // Max starts at 0, so the first positive score is the one that meets the
            // bFirstContinue rule below.
            double Max = 0.0f;
            double fLastVarThreshold = 0.0f;

            int nCount = 0;

            dll.LucamConversion param = new dll.LucamConversion(dll.LucamDemosaicMethod.HIGHER_QUALITY, dll.LucamCorrectionMatrix.FLUORESCENT);

            List<PeakInfo> findPeak = new List<PeakInfo>();
            DateTime tInterval1 = DateTime.Now;
            DateTime tInterval2 = DateTime.Now;

            // The step direction is the opposite of the pre-move above, so the sweep goes back
            // across the range.
            if (option.bDorvenor) Direction = Global.STAGE_DIRECTION.M;
            else Direction = Global.STAGE_DIRECTION.P;

            while (!m_main.m_bAutoFocusThreadUserStop)
            {
                Thread.Sleep(1);
                // While the continue flag is set, the loop idles without sampling.
                if (m_main.m_bAutoFocusThreadUserContinue) continue;
                // Waits up to 5 seconds after the last step for the stage response and for a new
                // camera frame. When either wait times out, sampling goes ahead anyway.
                if ((m_Serial.m_ResponseStatus.m_bStageMoveReponse == false) && (Math.Abs((DateTime.Now.Subtract(tInterval1)).TotalSeconds) < 5)) continue;
                if ((m_main.m_bCameraImageCheck == false) && (Math.Abs((DateTime.Now.Subtract(tInterval2)).TotalSeconds) < 5)) continue;
                if (m_main.m_Camera == null) break;
                // Grabs one raw frame directly and converts it to RGB24 into buffer. If the grab
                // fails, buffer keeps the previous frame.
                if (dll.LucamTakeVideo(m_main.m_Camera.m_hLT365, 1, rawBuffer))
                {
                    dll.LucamConvertFrameToRgb24(m_main.m_Camera.m_hLT365, buffer, rawBuffer, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, dll.LucamPixelFormat.PF_8, ref param);
                }

                option.m_nIndex = nCount;

                // The Z is recorded before the next step is sent, so ZStage[n] is the height at
                // which frame n was taken.
                ZStage[nCount] = m_Serial.m_StagePosition.Z;
                m_Serial.m_ResponseStatus.m_bStageMoveReponse = false;
                // No step is sent after the last sample. The score is computed while the stage is
                // moving to the next position.
                if (nCount < Variance.Length - 1) m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Direction, nValue, true, true, false, false);

                m_main.m_bCameraImageCheck = false;
                tInterval1 = DateTime.Now;
                tInterval2 = DateTime.Now;

                Variance[nCount] = GetCalculateVariance(buffer, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, option);

                // Gradiant Analysis
                findPeak.Clear();
                // Limits peak analysis to the samples taken so far. For example, with 11 slots and
                // nCount 3, nAnalyzeCount is 7, so only i = 1 and i = 2 are tested, using
                // Variance[0..3].
                int nAnalyzeCount = 0;
                if (Variance.Length <= nCount)
                    nAnalyzeCount = 0;
                else
                    nAnalyzeCount = Variance.Length - (nCount + 1);

                for (int i = 1; i < Variance.Length - 1 - nAnalyzeCount; i++)
                {
                    double c = 0;
                    if (ParabolicInterpolate(Variance[i - 1], Variance[i], Variance[i + 1], out c))
                    {
                        PeakInfo p = default(PeakInfo);
                        p.nIndex = i;
                        p.nValue = Variance[i];
                        p.c = c;
                        findPeak.Add(p);
                    }
                }
                // In double-peak mode the sweep ends as soon as three peaks exist, and the second
                // peak in index order is chosen.
                if (findPeak.Count >= 3 && option.bDoublePeak == true)
                {
                    nBestPosition = findPeak[1].nIndex;
                    break;
                }

                if (Variance[nCount] > Max)
                {
                    // The first score above Max only clears bFirstContinue and is not recorded.
                    // Usually this is sample 0, which therefore cannot become the best position.
                    if (bFirstContinue)
                    {
                        bFirstContinue = false;
                    }
                    else
                    {
                        Max = Variance[nCount];
                        nBestPosition = nCount;
                    }
                }

                // Stops early once it is past the middle sample, at least two peaks exist and the
                // score has dropped below 90% of the best. For example, with a best of 1000, a
                // score of 850 ends the sweep.
                if (nCount > nTotalStep + 1 && findPeak.Count >= 2 &&
                    Variance[nCount] < Max * 0.9)
                {
                    break;
                }

                if (Variance[nCount] < fLastVarThreshold || nCount == 0)
                {
                    fLastVarThreshold = Variance[nCount];
                }

                if (++nCount >= Variance.Length) break;
            }

            // An early stop leaves a step move still running, so this waits up to 5 seconds for
            // that move to finish before the position is read.
            if (nCount < Variance.Length - 1)
            {
                tInterval1 = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bStageMoveReponse == false && Math.Abs((DateTime.Now.Subtract(tInterval1)).TotalSeconds) < 5) Thread.Sleep(1);
            }

            if (m_Serial != null)
            {
                m_Serial.StagePositionReadRequest(true);
                // The difference between the current Z and the best sample's Z sets the return
                // move. A positive difference moves in the M direction. For example, current 5060
                // and best 5020 give a 40-step move in M.
                double Z = m_Serial.m_StagePosition.Z - ZStage[nBestPosition];
                m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Z > 0.0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, (Int32)Math.Abs(Z), true, true, false, false);
            }
            // If no sample was ever recorded as best, nBestPosition stays 0, so the first sample's
            // score is returned and the stage returns to its Z.
            return Variance[nBestPosition];
        }

        /// <summary>
        /// Fits a parabola through three equally spaced samples and reports whether the middle one
        /// is a local maximum whose vertex lies within half a sample of it. c is the vertex offset,
        /// and it is positive towards hp.
        /// </summary>
        private bool ParabolicInterpolate(double hm, double h0, double hp, out double c)
        {
            c = 0.0;

            double a = hm - 2 * h0 + hp;
            // A value of a at or above zero means the parabola is not concave, or the three points
            // are flat or collinear, so there is no maximum.
            if (a >= 0.0) return false;

            // For example, hm 1, h0 3 and hp 2 give a = -3 and c ≈ 0.167, which is accepted. With
            // hm 1, h0 2 and hp 2.9, a is -0.1 and c = 9.5, which is rejected.
            c = 0.5 * (hm - hp) / a;
            if (c <= -0.5 || c >= 0.5) return false;

            return true;
        }
    }
}
