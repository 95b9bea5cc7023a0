/*
 * Captures microscope camera frames after setting the serial-controlled LED and filter for a
 * channel, and draws the stitched-scan mosaic and the vessel plate view. SnapCameraSet applies LED
 * power (LedChange), camera settings and filter position (FilterChange) in that order, then sleeps
 * for the exposure. SnapCameraBuffer and SnapCameraBufferForTIFF call it and then take an 8-bit
 * RGB or 16-bit frame. ScanSnapCameraBuffer retries those captures with camera resets during
 * timelapse scans. The hardware waits poll flags in m_Serial.m_ResponseStatus every 100 ms, and
 * they stop early when m_bOccurLimitSensorError is set or TimelapsePauseCheck reports a pause.
 */
#define CONSOLE_LOG
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Information;
using System.Management;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Blocks the calling thread until the filter matches the requested channel or the retries
        /// run out. Phase one reads the filter position up to 3 times. Phase two sends a move, up
        /// to 3 times, if the read failed or the position differs. A failed move falls back to a
        /// filter initialization before the next try.
        /// </summary>
        public void FilterChange(object objects)
        {
            DateTime current = DateTime.Now;
            // The argument must be a FILTERCHANGEPARAM; any other object makes this cast throw
            // InvalidCastException.
            FILTERCHANGEPARAM param = (FILTERCHANGEPARAM)objects;
            int nTry = 0;
            DateTime start = DateTime.Now;
            // Read phase: each try waits up to 3 s for m_bFilterRead, so a device that never
            // answers costs about 9 s over the 3 tries.
            do
            {
                if (m_bOccurLimitSensorError)
                {
                    break;
                }
                // With no serial object or a closed port, no read is attempted; m_bFilterRead then
                // decides the move phase below.
                if (m_Serial == null || !m_Serial.GetSerialStatus())
                {
                    break;
                }
                if (TimelapsePauseCheck())
                {
                    break;
                }
                m_Serial.FilterRead();

                start = DateTime.Now;
                // Math.Abs makes a backwards clock jump count as elapsed time, so the wait still
                // ends.
                while (!m_Serial.m_ResponseStatus.m_bFilterRead && Math.Abs(DateTime.Now.Subtract(start).TotalSeconds) < 3)
                {
                    if (TimelapsePauseCheck())
                    {
                        break;
                    }
                    if (m_bOccurLimitSensorError)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }

                if (TimelapsePauseCheck())
                {
                    break;
                }
            } while (++nTry < 3 && !m_Serial.m_ResponseStatus.m_bFilterRead);

            bool bNotChange = false;
            // For CHANNEL.BF the filter counts as in place when it reports CHANNEL.GFP; every
            // other channel needs the reported position to equal the requested one.
            switch(param.Channel)
            {
                case CHANNEL.BF:   bNotChange = m_Serial.m_ResponseStatus.m_FilterStatus != CHANNEL.GFP; break;
                default: bNotChange = m_Serial.m_ResponseStatus.m_FilterStatus != param.Channel; break;
            }

            if (TimelapsePauseCheck())
            {
                return;
            }

            // A failed read means the position is unknown, so it is handled the same way as a
            // mismatch and the move is sent anyway.
            if (!m_Serial.m_ResponseStatus.m_bFilterRead || bNotChange)
            {
                if (!m_Serial.m_ResponseStatus.m_bFilterRead)
                {
                    PrintLog(string.Format("FilterChange because read fail!!!!"));
                }
                nTry = 0;
                do
                {
                    if (m_bOccurLimitSensorError)
                    {
                        break;
                    }

                    // When param.bResponse is false, the move is sent once and the method does not
                    // wait for an answer or retry.
                    m_Serial.FilterChange(param.Channel);
                    if(!param.bResponse)
                    {
                        break;
                    }
                    
                    start = DateTime.Now;
                    // Waits up to 15 s for the controller to confirm the move. A pause or limit
                    // error also ends the wait, and the result is then judged by the flags below.
                    while (!m_Serial.m_ResponseStatus.m_bFilterMove)		//if no response from MCU
                    {
                        if (m_bOccurLimitSensorError)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                        if (TimelapsePauseCheck())
                        {
                            break;
                        }
                        
                        if (Math.Abs(DateTime.Now.Subtract(start).TotalSeconds) > 15)
                        {
                            PrintLog("FilterChange step3_1 try device filter change timeover");
                            break;
                        }
                    }

                    if (TimelapsePauseCheck())
                    {
                        return;
                    }


                    //if error in step 3_2 => try 3 times by nTry
                    if (m_Serial.m_ResponseStatus.m_bErrorReponse || !m_Serial.m_ResponseStatus.m_bFilterMove)
                    {
                        // Either an error response or no move confirmation leads to a full filter
                        // initialization before the next attempt.
                        PrintLog("FilterChange step3_2 try device initialize filter!!!");

                        if (m_Serial.m_ResponseStatus.m_bErrorReponse)
                        {
                            PrintLog("FilterChange step3_2 try device initialize filter (cause 1)!!!");
                        }
                        if (!m_Serial.m_ResponseStatus.m_bFilterMove)
                        {
                            PrintLog("FilterChange step3_2 try device initialize filter (cause 3)!!!");
                        }

                        m_Serial.FilterInitialize();


                        bool bIniterror = false;
                        start = DateTime.Now;
                        // Initialization counts as finished when either the move flag or the read
                        // flag is raised, with a 30 s limit.
                        while (!m_Serial.m_ResponseStatus.m_bFilterMove && !m_Serial.m_ResponseStatus.m_bFilterRead)
                        {
                            if (m_bOccurLimitSensorError)
                            {
                                break;
                            }
                            Thread.Sleep(100);
                            if (TimelapsePauseCheck())
                            {
                                break;
                            }
                            
                            if (Math.Abs(DateTime.Now.Subtract(start).TotalSeconds) >= 30)
                            {
                                PrintLog("FilterChange step3_3 try device initialize filter timeover");
                                bIniterror = true;
                                break;
                            }
                        }

                        // A pause here leaves the retry loop, but the progress handling at the end
                        // still runs; the earlier pause check at the top of this attempt returns
                        // at once instead.
                        if (TimelapsePauseCheck())
                        {
                            break;
                        }

                        if (bIniterror)
                        {
                            PrintLog("FilterChange step3_4 try device initialize filter fail!!!");
                        }
                        // Clearing the flag makes the loop condition true again, so after an
                        // initialization the move is always resent. For example, an error on try 1
                        // leads to init, the flag is cleared, nTry becomes 1, and the move is sent
                        // again.
                        m_Serial.m_ResponseStatus.m_bFilterMove = false;
                    }
                    // Caps the move at 3 attempts, so the worst case is about 3 × (15 s + 30 s) of
                    // waiting.
                    if (++nTry >= 3)		//FilterChange Max try Count is 3
                    {
                        break;
                    }
                } while (!m_Serial.m_ResponseStatus.m_bFilterMove);
            }
            else
            {
                // No move was needed; clearing the flag keeps a leftover value from satisfying a
                // later wait on m_bFilterMove.
                m_Serial.m_ResponseStatus.m_bFilterMove = false;
            }

            // The progress indicator is hidden only when the caller asked for it in the parameter.
            if (param.bHideProgress)
            {
                HideProgress(false);
            }
            if (param.bHideProgress)
            {
                HideProgress(false);
            }
            if (param.bHideProgress)
            {
                HideProgress(false);
            }           
        }

        /// <summary>
        /// Sets LED power for a channel and, when param.bResponse is set, waits up to 2 s per try
        /// for m_bLedControl. It retries up to param.nTry times. The do-while sends at least one
        /// request even if nTry is 0 or negative.
        /// </summary>
        public void LedChange(object objects)
        {
            DateTime start = DateTime.Now;
            // The argument must be an LEDCHANGEPARAM, or the cast throws.
            LEDCHANGEPARAM param = (LEDCHANGEPARAM)objects; 
            DateTime current = DateTime.Now;

            int nTry =  0;
            do
            {
                if (m_bOccurLimitSensorError)
                {
                    break;
                }

                if (TimelapsePauseCheck())
                {
                    break;
                }

                m_Serial.LedPowerRequest(param.Channel, param.Power);

                // Without bResponse, the request is sent once and the method returns without
                // checking the result.
                if(!param.bResponse)
                {
                    break;
                }

                start = DateTime.Now;
                // Polls every 100 ms. It stops on confirmation, a limit error, a pause, or after
                // more than 2 s.
                while (!m_Serial.m_ResponseStatus.m_bLedControl)
                {
                    if (m_bOccurLimitSensorError)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                    if (TimelapsePauseCheck())
                    {
                        break;
                    }
                    
                    if (Math.Abs(DateTime.Now.Subtract(start).TotalSeconds) > 2)
                    {
                        PrintLog(string.Format("LedChange fail_1!! {0}", nTry));
                        break;
                    }
                }
                // An error response clears the control flag, so the success test below does not
                // treat an error reply as success.
                if (m_Serial.m_ResponseStatus.m_bErrorReponse || !m_Serial.m_ResponseStatus.m_bLedControl)
                {
                    m_Serial.m_ResponseStatus.m_bLedControl = false;
                    PrintLog(string.Format("LedChange fail_2!! {0}", nTry));
                }
                // Success ends the retries at once. Otherwise the loop sends the power request
                // again until param.nTry requests have gone out.
                if (m_Serial.m_ResponseStatus.m_bLedControl)
                {
                    break;
                }
            } while (++nTry < param.nTry);

            if (param.bHideProgress)
            {
                HideProgress(false);
            }
            if (param.bHideProgress)
            {
                HideProgress(false);
            }
            if (param.bHideProgress)
            {
                HideProgress(false);
            }
        }

        /// <summary>
        /// Returns false only when the camera check fails or there is no camera handle; otherwise
        /// it records the mode in m_PreviewMode and returns true. Hardware is touched only when
        /// bCameracontrol is set, in the order LED, camera settings, filter, then a settling sleep.
        /// </summary>
        public bool SnapCameraSet(CHANNEL mode, CAMERASETVALUE cameraValue, bool bChannelTouch, bool bCameracontrol, bool bPoweroff, bool bStitch = false, bool bSeperate = false )
        {
            if (!CameraStatusCheck() || m_Camera.m_hLT365 == IntPtr.Zero)
            {
                return false;
            }

            m_PreviewMode = mode;
            if (bCameracontrol)
            {
                LedChange(new LEDCHANGEPARAM(mode, (byte)cameraValue.LEDPOWER, 3, true, false));
                
                if (m_Camera.m_hLT365 != IntPtr.Zero) m_Camera.SetCamera(cameraValue);
                
                FilterChange(new FILTERCHANGEPARAM(mode, true, false));

                // The sleep is the exposure time from ExposureTimeValue plus an extra delay for
                // the mode: EXPOSURE_SS for separate stitching, EXPOSURE_S for stitching,
                // EXPOSURE_N otherwise. For example, an exposure of 50.6 with EXPOSURE_N 100 gives
                // 150.6, and the int cast truncates it to 150 ms.
                float millisecond = m_Camera.ExposureTimeValue((ulong)cameraValue.EXPOSURE);
                if (bStitch == true)
                {
                    if (bSeperate == true)
                        millisecond = millisecond + cameraValue.EXPOSURE_SS;
                    else
                        millisecond = millisecond + cameraValue.EXPOSURE_S;
                }
                else
                {
                    millisecond = millisecond + cameraValue.EXPOSURE_N;
                }
                Thread.Sleep((int)millisecond);
            }


            return true;
        }

		/// <summary>
		/// Takes one 8-bit frame, converts it to 24-bit RGB, and may apply DPHASE processing and
		/// channel splitting. It returns true only when buffer is non-null. The early returns
		/// before capture skip the LED-off and m_bCallback steps at the end.
		/// </summary>
		public bool SnapCameraBuffer(CHANNEL mode, CAMERASETVALUE cameraValue, bool bSplitChannel, out byte[] buffer, bool bCameracontrol = true, bool bPoweroff = true, bool rotate = false, bool bStitch = false, bool bSeperate = false)
        {
            buffer = null;
            try
            {
                // During a timelapse, no snap is taken while automatic port connection or a camera
                // device change is in progress.
                if (m_bTimelapseThread)
                {
                    if (m_bAutoComportConnect || m_bCameraDeviceChangeApply)
                    {
                        return false;
                    }
                }

				if (m_Camera.m_hLT365 == IntPtr.Zero)
                {
                    return false;
                }

				if (!SnapCameraSet(mode, cameraValue, false, bCameracontrol, bPoweroff, bStitch, bSeperate))
                {
                    return false;
                }

				// The SDK reports no attached cameras even though a handle exists, so the snap is
				// abandoned.
				var nCam =  Lumenera.USB.dll.LucamNumCameras();
				if (nCam == 0)
				{
					PrintLog("SnapCameraBuffer : Number of camera is zero!!! ");
					return false;
				}
                Lumenera.USB.api.GetFormat(m_Camera.m_hLT365);
                Lumenera.USB.dll.LucamConversion conv = new Lumenera.USB.dll.LucamConversion(
                    Lumenera.USB.dll.LucamDemosaicMethod.Adaptive, Lumenera.USB.dll.LucamCorrectionMatrix.sRGB);
                byte[] OriginalBuffer = null;

                DateTime start = DateTime.Now;
                try
                {
                    // The raw frame is one byte per pixel, which matches the PF_8 format passed to
                    // the conversion below.
                    OriginalBuffer = new byte[CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height];
                    start = DateTime.Now;

                    if (m_Camera.m_hLT365 == IntPtr.Zero)
                    {
                        return false;
                    }

                    if (Lumenera.USB.dll.LucamTakeVideo(m_Camera.m_hLT365, 1, OriginalBuffer))
                    {
                        // The RGB output buffer uses CAMERA.CameraStride bytes per row, not Width
                        // × 3.
                        buffer = new byte[CAMERA.CameraStride * CAMERA.CameraResolution.Height];

                        if (m_Camera.m_hLT365 == IntPtr.Zero)
                        {
                            return false;
                        }

                        if (Lumenera.USB.dll.LucamConvertFrameToRgb24(m_Camera.m_hLT365, buffer, OriginalBuffer, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, Lumenera.USB.dll.LucamPixelFormat.PF_8, ref conv))
                        {
                            start = DateTime.Now;
                            OriginalBuffer = null;
                            // The DPHASE setting is read from m_CameraSetInfo for the mode, not
                            // from the cameraValue argument.
                            if (m_CameraSetInfo.CameraValue(mode).DPHASE != 0)
                            {
                                ClassFunctions.GetDPhaseImageDraw(ref buffer, CAMERA.CameraResolution, m_CameraSetInfo.CameraValue(mode).DPHASE, mode);
                            }
                        }
                        else
                        {
                            buffer = null;
                            PrintLog("SnapCameraBuffer LucamTakeVideo Failed[" + mode.ToString() + "] 1");
                        }
                    }
                    else
                    {
                        buffer = null;
                        PrintLog("SnapCameraBuffer LucamTakeVideo Failed[" + mode.ToString() + "] 2");
                    }
				}
                catch(Exception e)
                {
                    buffer = null;
                    PrintLog("SnapCameraBuffer LucamTakeVideo Exception[" + mode.ToString() + "]");
                    PrintLog("################# Trace ##############\n" + e.StackTrace);
                }
                // This runs after the inner try/catch, so a failed capture or conversion still
                // turns the LED off when bPoweroff is set.
                if (bPoweroff)
                {
                    CameraLedOff();
                }

                OriginalBuffer = null;

                if (m_Camera != null)
                {
                    m_Camera.m_bCallback = true;
                }
				
                // Channel splitting runs only on a successfully converted frame.
                if ((buffer != null) && (bSplitChannel == true))
                {
                    ClassFunctions.GetChannelSplit(ref buffer, CAMERA.CameraResolution, mode, false);
                }

                // The snap size is recorded even when the capture failed.
                m_SnapImageInfo.Width = CAMERA.CameraResolution.Width;
                m_SnapImageInfo.Height = CAMERA.CameraResolution.Height;
            }
            catch (Exception e)
            {
                PrintLog("##################### Camera Snap Error : " + e.StackTrace);
            }
            if (buffer != null)
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Takes a 16-bit snapshot that keeps the camera's current geometry and binning but sets
		/// PF_16, with exposure and gain taken from cameraValue. It then flips the rows vertically
		/// and may apply DPHASE processing. Like the 8-bit version, it returns true only when
		/// buffer is non-null.
		/// </summary>
		public bool SnapCameraBufferForTIFF(CHANNEL mode, CAMERASETVALUE cameraValue, out byte[] buffer, bool bCameracontrol = true, bool bPoweroff = true, bool rotate = false, bool bStitch = false, bool bSeperate = false)
        {
            buffer = null;
            try
            {
                if (!CameraStatusCheck() || m_Camera.m_hLT365 == IntPtr.Zero)
                {
                    return false;
                }

                if (!SnapCameraSet(mode, cameraValue, false, bCameracontrol, bPoweroff, bStitch, bSeperate))
                {
                    return false;
                }

                Lumenera.USB.dll.LucamFrameFormat old = Lumenera.USB.api.GetFormat(m_Camera.m_hLT365);
                // Colour gains are fixed at 1.0, the hardware trigger is off, and Timeout is 5000
                // for this one shot.
                Lumenera.USB.dll.LucamSnapshot ss = new Lumenera.USB.dll.LucamSnapshot()
                {
                    Exposure = m_Camera.ExposureTimeValue((ulong)cameraValue.EXPOSURE),
                    Gain = m_Camera.GainValue((ushort)cameraValue.GAIN),
                    ExposureDelay = 0.0f,
                    ShutterType = Lumenera.USB.dll.LucamShutterType.LUCAM_SHUTTER_TYPE_GLOBAL,
                    StrobeDelay = 0.0f,
                    StrobeFlags = 0,
                    Timeout = 5000f,
                    UseHwTrigger = false,
                    GainBlue = 1.0f,
                    GainGrn1 = 1.0f,
                    GainGrn2 = 1.0f,
                    GainRed = 1.0f,
                    BufferLastFrame = false,
                    Format = new Lumenera.USB.dll.LucamFrameFormat()
                    {
                        PixelFormat = Lumenera.USB.dll.LucamPixelFormat.PF_16,
                        BinningX = old.BinningX,
                        BinningY = old.BinningY,
                        FlagsX = old.FlagsX,
                        FlagsY = old.FlagsY,
                        Height = old.Height,
                        Width = old.Width,
                        X = old.X,
                        Y = old.Y
                    }
                };
                Lumenera.USB.dll.LucamConversion conv = new Lumenera.USB.dll.LucamConversion(
                    Lumenera.USB.dll.LucamDemosaicMethod.Adaptive, Lumenera.USB.dll.LucamCorrectionMatrix.sRGB);

                buffer = null;
                byte[] OriginalBuffer = null;

                DateTime start = DateTime.Now;
                try
                {
                    // Two bytes per pixel: a 1000 × 800 frame needs 1,600,000 bytes, and the
                    // output buffer has the same size.
                    int allocSize = CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height * 2;
                    OriginalBuffer = new byte[allocSize];
                    start = DateTime.Now;

                    if (m_Camera.m_hLT365 == IntPtr.Zero)
                    {
                        return false;
                    }

					if (Lumenera.USB.dll.LucamTakeSnapshot(m_Camera.m_hLT365, ref ss, OriginalBuffer))
                    {
                        start = DateTime.Now;
                        buffer = new byte[allocSize];

						// Copies source row i to row Height − 1 − i. With Height 800, row 0 lands
						// at byte offset 799 × Width × 2, which turns the image upside down.
						for (int i = 0; i < CAMERA.CameraResolution.Height; i++)
                        {
                            Array.Copy(OriginalBuffer, i * CAMERA.CameraResolution.Width * 2, buffer, (CAMERA.CameraResolution.Height - (i + 1)) * CAMERA.CameraResolution.Width * 2, CAMERA.CameraResolution.Width * 2);
                        }
                        start = DateTime.Now;
                        OriginalBuffer = null;
                        if (m_CameraSetInfo.CameraValue(mode).DPHASE != 0)
                        {
                            ClassFunctions.GetDPhaseImageDrawForTIFF(ref buffer, CAMERA.CameraResolution, m_CameraSetInfo.CameraValue(mode).DPHASE, mode);
                        }
                    }
                    else
                    {
                        buffer = null;
                        PrintLog("SnapCameraBufferForTIFF LucamTakeVideo Failed[" + mode.ToString() + "]");
                    }
                }
                catch
                {
                    buffer = null;
                    PrintLog("SnapCameraBufferForTIFF LucamTakeVideo Exception[" + mode.ToString() + "]");
                }
                if (bPoweroff)
                {
                    CameraLedOff();
                }

                OriginalBuffer = null;

                if (m_Camera != null)
                {
                    m_Camera.m_bCallback = true;
                }

                m_SnapImageInfo.Width = CAMERA.CameraResolution.Width;
                m_SnapImageInfo.Height = CAMERA.CameraResolution.Height;
            }
            catch (Exception e)
            {
                PrintLog("##################### Camera Snap Error : " + e.StackTrace);
            }
            if (buffer != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Captures one scan tile for a timelapse. It tries up to 6 times and resets the camera
        /// after each failure. On the first success it queues the frame for saving and returns a
        /// one-item list; if every try fails, or a limit error or timelapse stop occurs, the list
        /// is empty.
        /// </summary>
        private List<TIMELAPSESCANIMAGESAVEPARAM> ScanSnapCameraBuffer(SCANTHREADINFO scanThreadInfo, SCANINFO scanInfo, int nindex, CHANNEL mode, int nMoveIndex, bool AllImageSave, int nRow, int nColumn)
        {
            List<TIMELAPSESCANIMAGESAVEPARAM> TimelapseScanMemoryImageSaveParam = new List<TIMELAPSESCANIMAGESAVEPARAM>();		//List additem for memory image save parameter

            // nMoveX is the tile's 1-based raster number, counted left to right in every row. Odd
            // rows are walked in reverse, so with m_nScanX 4, index 5 (row 1, column 1) maps to 4
            // + 4 − 1 = 7, and index 4 maps to 8.
            int nMoveX = nindex + 1;
            if (((nindex / scanThreadInfo.m_nScanX) % 2) != 0)
            {
                nMoveX = (scanThreadInfo.m_nScanX * (nindex / scanThreadInfo.m_nScanX)) + (scanThreadInfo.m_nScanX - (nindex % scanThreadInfo.m_nScanX)) - 1 + 1;
            }
            byte[] buffer = null;
            int nErrorTry = 6;
            int nCameraErrorCheck = 0;
            bool bCanTry = true;
            do
            {
                if (m_bOccurLimitSensorError)
                {
                    break;
                }
                if (!TimelapseStatusCheck())
                {
                    return TimelapseScanMemoryImageSaveParam;
                }
                bool bCheck = false;
                // After a reset that does not return NONE, this attempt skips the capture and goes
                // straight to another reset.
                if (bCanTry)
                {
                    if (m_TimelapseInfo.m_ImageFormat == IMAGEFORMAT.TIFF)
                    {
                        // The LED stays on (bPoweroff false) and stitch timing applies (bStitch
                        // true).
                        bCheck = SnapCameraBufferForTIFF(mode, m_CameraSetInfo.CameraValue(mode), out buffer, true, false, false, true, m_TimelapseInfo.m_bSeperateCh);
                    }
                    else
                    {
                        // The JPEG/BMP path also asks for channel splitting, which the TIFF path
                        // has no option for.
                        bCheck = SnapCameraBuffer(mode, m_CameraSetInfo.CameraValue(mode), true, out buffer, true, false, false, true, m_TimelapseInfo.m_bSeperateCh);
                    }
                }

                if (!TimelapseStatusCheck())
                {
                    return TimelapseScanMemoryImageSaveParam;
                }
                if (bCheck)
                {
                    string StitchPath = scanThreadInfo.m_Path + ClassFunctions.GetChannelDirectory(mode) + "\\" + scanThreadInfo.m_Name;
                    // File names are the raster number padded to five digits; for example, 7
                    // becomes "00007".
                    string ImagePath = StitchPath + "\\" + nMoveX.ToString("00000");

                    TIMESTITCHIMAGESAVEPARAM TimelapseStitchImageSaveParam = new TIMESTITCHIMAGESAVEPARAM
                    {
                        Imagepath = ImagePath,
                        buffer = buffer,
                        TimelapseScanImageSaveParam = new TIMELAPSESCANIMAGESAVEPARAM
                        {
                            m_ScanInfo = scanThreadInfo,
                            m_nImageIndex = nindex,
                            m_StitchPath = StitchPath,
                            m_ImagePath = ImagePath,
                            m_Channel = mode,
                            m_nPointIndex = nMoveIndex,
                            m_bAllImageSave = AllImageSave,
                            m_nX = nRow,
                            m_nY = nColumn,
                        },
                    };
                    // The frame bytes go to the stitch save routine; the returned list gets a
                    // separate parameter object with the same fields and no buffer.
                    TimelapseStitchImageSaveThread(TimelapseStitchImageSaveParam);
                    TimelapseScanMemoryImageSaveParam.Add(new TIMELAPSESCANIMAGESAVEPARAM
                    {
                        m_ScanInfo = scanThreadInfo,
                        m_nImageIndex = nindex,
                        m_StitchPath = StitchPath,
                        m_ImagePath = ImagePath,
                        m_Channel = mode,
                        m_nPointIndex = nMoveIndex,
                        m_bAllImageSave = AllImageSave,
                        m_nX = nRow,
                        m_nY = nColumn,
                    });
                    return TimelapseScanMemoryImageSaveParam;
                }
                else
                {
                    PrintLog(string.Format("### Camera failed(Scan). Try reconnect{0}.", nCameraErrorCheck));
                    PrintCameraLog(string.Format("### Camera failed(Scan). Try reconnect{0}.", nCameraErrorCheck));
                    // The first argument becomes true from the fourth failure on
                    // (nCameraErrorCheck 3, 4 and 5), so the later resets are called differently
                    // from the first three.
                    CameraResetResult ret = CameraReset(nCameraErrorCheck > 2, false, false);
                    if (!TimelapseStatusCheck())
                    {
                        return TimelapseScanMemoryImageSaveParam;
                    }
                    // After a successful reset the LED, filter and camera settings are applied
                    // again before the next capture.
                    if (ret == CameraResetResult.NONE)
                    {
                        LedChange(new LEDCHANGEPARAM(mode, (byte)m_CameraSetInfo.CameraValue(mode).LEDPOWER, 3, false, false));

                        FilterChange(new FILTERCHANGEPARAM(mode, true, false));

                        if (m_Camera.m_hLT365 != IntPtr.Zero) m_Camera.SetCamera(m_CameraSetInfo.CameraValue(mode));
                        
                        bCanTry = true;
                    }
                    else
                    {
                        bCanTry = false;
                    }
                }
            } while (++nCameraErrorCheck < nErrorTry);
            return TimelapseScanMemoryImageSaveParam;
        }

        /// <summary>
        /// Pastes one scan tile, resized, into the mosaic file STITCH.&lt;format&gt; under path.
        /// The mosaic is created from the background resource when it does not exist yet, and the
        /// whole file is saved again after each tile.
        /// </summary>
        private void AddScanImage(SCANTHREADINFO scaninfo, int nindex, string path, string Imagepath)
        {
            byte[] ImageAdd = null;
            // Odd rows are walked in reverse, so their column index is mirrored; with m_nScanX 4,
            // index 5 lands in column 2.
            int nMoveX = nindex % (scaninfo.m_nScanX);
            int nMoveY = nindex / (scaninfo.m_nScanX);

            if (nMoveY % 2 != 0)
            {
                nMoveX = (scaninfo.m_nScanX - 1) - (nindex % scaninfo.m_nScanX);
            }

            // The tile size keeps the mosaic's aspect ratio and fits the grid. For a 1200 × 900
            // mosaic with a 3 × 2 grid: 3600 > 2400, so the width is 400 and the height 300. The
            // differences are 0 and 300, which leads to the else branch: height (900 − 300) / 2 =
            // 300 and width 400.
            int nWidth = ((FormMain.StitchResolution.Height * scaninfo.m_nScanY) * FormMain.StitchResolution.Width / FormMain.StitchResolution.Height);
            int nHeight = ((FormMain.StitchResolution.Width * scaninfo.m_nScanX) * FormMain.StitchResolution.Height / FormMain.StitchResolution.Width);
            if (FormMain.StitchResolution.Width * scaninfo.m_nScanX > nWidth)
            {
                nWidth = FormMain.StitchResolution.Width / scaninfo.m_nScanX;
                nHeight = (FormMain.StitchResolution.Height * (nWidth) / FormMain.StitchResolution.Width);
            }
            else
            {
                nHeight = FormMain.StitchResolution.Height / scaninfo.m_nScanY;
                nWidth = (FormMain.StitchResolution.Width * (nHeight) / FormMain.StitchResolution.Height);
            }
            int xDifferenceWidth = FormMain.StitchResolution.Width - (scaninfo.m_nScanX * nWidth);
            int yDifferenceHeight = FormMain.StitchResolution.Height - (scaninfo.m_nScanY * nHeight);
            if (xDifferenceWidth > yDifferenceHeight || nWidth <= nHeight)
            {
                nWidth = (FormMain.StitchResolution.Width - xDifferenceWidth) / scaninfo.m_nScanX;
                nHeight = (FormMain.StitchResolution.Height * (nWidth) / FormMain.StitchResolution.Width);
            }
            else
            {
                nHeight = (FormMain.StitchResolution.Height - yDifferenceHeight) / scaninfo.m_nScanY;
                nWidth = (FormMain.StitchResolution.Width * (nHeight) / FormMain.StitchResolution.Height);
            }
            // Both tile dimensions are rounded down to a multiple of 4.
            if (nWidth % 4 != 0)
            {
                nWidth = nWidth - (nWidth % 4);
            }
            if (nHeight % 4 != 0)
            {
                nHeight = nHeight - (nHeight % 4);
            }
            // Leftover space is split evenly to centre the grid. In the example, gapStartX = 0 and
            // gapStartY = (900 − 600) / 2 = 150.
            int gapStartX = (FormMain.StitchResolution.Width - (nWidth * scaninfo.m_nScanX)) / 2;
            int gapStartY = (FormMain.StitchResolution.Height - (nHeight * scaninfo.m_nScanY)) / 2;
            if (gapStartX < 0)
            {
                gapStartX = 0;
            }
            if (gapStartY < 0)
            {
                gapStartY = 0;
            }

            string StitchFilePath = path + "\\STITCH" + IMAGEFORMATSTRING.GetImageFormatString(m_TimelapseInfo.m_ImageFormat);
            if (File.Exists(StitchFilePath) == false)
            {
                Bitmap bmp = new Bitmap(Properties.Resources.preview_bg2, new Size(FormMain.StitchResolution.Width, FormMain.StitchResolution.Height));
                if (bmp != null)
                {
                    ClassFunctions.VaryQualityLevel(bmp, m_TimelapseInfo.m_ImageFormat, StitchFilePath);
                    bmp.Dispose();
                    bmp = null;
                    Thread.Sleep(100);
                }
            }
            // The mosaic buffer is treated as 24-bit pixels with rows exactly Width × 3 bytes
            // long, as the offsets below assume.
            ClassFunctions.GetBitmapBuffer(StitchFilePath, out ImageAdd);

            if (ImageAdd != null)
            {
                if (File.Exists(Imagepath))
                {
                    byte[] bufferAdd = null;
                    ClassFunctions.GetResizeImage(Imagepath, out bufferAdd, new Size(nWidth, nHeight));
                    if (bufferAdd != null)
                    {
                        // The x offset is in bytes (3 per pixel) and the y offset in rows. In the
                        // example, column 2, row 1 gives byte 2400 and row 450.
                        int nxMove = (gapStartX + (nWidth * nMoveX)) * 3;
                        int nyMove = gapStartY + (nHeight * nMoveY);
                        for (int j = 0; j < nHeight; j++)
                        {
                            // Stops pasting once a tile row would run past the end of the mosaic
                            // buffer, so an oversized tile is cut off rather than overflowing.
                            if (ImageAdd.Length <= ((nyMove + j) * (FormMain.StitchResolution.Width * 3)) + nxMove + (nWidth * 3))
                            {
                                break;
                            }
                            Array.Copy(bufferAdd, j * nWidth * 3, ImageAdd, ((nyMove + j) * (FormMain.StitchResolution.Width * 3)) + nxMove, nWidth * 3);
                        }
                    }
                    bufferAdd = null;
                    // The mosaic is saved back only when the tile file existed. A missing tile
                    // only logs fail1, and an unreadable mosaic logs fail2.
                    ClassFunctions.ImageSave(ImageAdd, new Size(FormMain.StitchResolution.Width, FormMain.StitchResolution.Height), StitchFilePath, false, m_TimelapseInfo.m_ImageFormat);
                }
                else
                {
                    PrintLog("AddScanImage fail1 !!!");
                }
            }
            else
            {
                PrintLog("AddScanImage fail2 !!!");
            }
            ImageAdd = null;
        }

        /// <summary>
        /// Estimates the shift between two images. For each of five sample positions,
        /// GetSampleImage takes matching samples from both images and RotateImage returns an (x, y)
        /// offset; the five offsets are then averaged.
        /// </summary>
        private static void CompareImageDistace(byte[] source, byte[] compare, Size Imagesize, float sampleRate, int CompareSize, int CompareInterval, out int Xloc, out int Yloc)
        {
            Xloc = 0; Yloc = 0;
            int nSampleSize = 3;
            int nCompareCount = 5;
            Point[] SampleingPoints = new Point[nCompareCount];
            SampleingPoints[0] = new Point(1, 1);
            SampleingPoints[1] = new Point(3, 1);
            SampleingPoints[2] = new Point(2, 2);
            SampleingPoints[3] = new Point(1, 3);
            SampleingPoints[4] = new Point(3, 3);
            byte[] drawData = null;

            Point[] compareValue = new Point[nCompareCount];
            byte[] sampleCompareImage = null;
            for (int nCompare = 0; nCompare < nCompareCount; nCompare++)
            {
                Size calsize = ClassFunctions.GetSampleImage(source, out drawData, Imagesize, nSampleSize, SampleingPoints[nCompare].X, SampleingPoints[nCompare].Y, sampleRate);
                ClassFunctions.GetSampleImage(compare, out sampleCompareImage, Imagesize, nSampleSize, SampleingPoints[nCompare].X, SampleingPoints[nCompare].Y, sampleRate);
                int nX = 0; int nY = 0;
                ClassFunctions.RotateImage(drawData, sampleCompareImage, calsize.Width, calsize.Height, ref nX, ref nY, CompareSize, CompareSize, CompareInterval);
                compareValue[nCompare] = new Point(nX, nY);
            }
            Xloc = 0; Yloc = 0;
            string str = null;
            for (int i = 0; i < nCompareCount; i++)
            {
                Xloc = Xloc + compareValue[i].X;
                Yloc = Yloc + compareValue[i].Y;
                str = str + string.Format("[{0}/{1}]", compareValue[i].X, compareValue[i].Y);
            }
            // Integer division truncates toward zero: X offsets 4, 5, 5, 6 and −1 sum to 19, and
            // 19 / 5 gives 3.
            Xloc = Xloc / nCompareCount;
            Yloc = Yloc / nCompareCount;
            // An average at or beyond CompareSize on either axis is discarded and both outputs
            // become 0.
            if (Math.Abs(Xloc) >= CompareSize || Math.Abs(Yloc) >= CompareSize)
            {
                Xloc = 0; Yloc = 0;
            }
        }

        /// <summary>
        /// Asks the stage for its current position when the button is released.
        /// </summary>
        private void btnPositionRead_MouseUp(object sender, MouseEventArgs e)
        {
            bool returnNullFlag;
            StagePositionRead(true, false, out returnNullFlag);
        }

        /// <summary>
        /// Takes the vessel type from the Tag of the ControlButton2 or Label that was clicked; any
        /// other sender, or a null Tag, gives VESSELTYPE.NONE. Choosing the current type does
        /// nothing.
        /// </summary>
        private void btnPlateChange_MouseUp(object sender, MouseEventArgs e)
        {
            VESSELTYPE vesselType = VESSELTYPE.NONE;
            if (sender is ControlButton2)
            {
                ControlButton2 button = (ControlButton2)sender;
                if (button.Tag != null)
                {
                    vesselType = (VESSELTYPE)button.Tag;
                }
            }
            else if (sender is Label)
            {
                Label label = (Label)sender;
                if (label.Tag != null)
                {
                    vesselType = (VESSELTYPE)label.Tag;
                }
            }
            if (m_PreviewVesselInfo.m_VesselInfo.VesselType == vesselType)
            {
                return;
            }
            // Plate calibration is enabled only for the listed well-plate types.
            btnPlateCalibration.SetImageEnable((vesselType == VESSELTYPE.WELL6 || vesselType == VESSELTYPE.WELL12 || vesselType == VESSELTYPE.WELL24 || vesselType == VESSELTYPE.WELL48 ||
                vesselType == VESSELTYPE.WELL96 || vesselType == VESSELTYPE.WELL384 || vesselType == VESSELTYPE.WELL96WH));
            SelectWellPlate(vesselType);
            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
            // Update forces both picture boxes to repaint now instead of waiting for the next
            // paint cycle.
            picPlate.Update();
            picWell.Update();
        }

        /// <summary>
        /// Switches the active vessel type. It marks the matching plate button, stores the choice
        /// with the magnification in the system settings, resets both point indexes to 1, and
        /// clears the memory points. It then reloads the map XML for the vessel and reads the stage
        /// position.
        /// </summary>
        public void SelectWellPlate(VESSELTYPE vesselType)
        {
            m_PreviewVesselInfo.m_VesselInfo.VesselType = vesselType;
            for (int i = 0; i < m_PlateType.Length; i++)
            {
                if (m_PlateType[i].Tag != null)
                {
                    m_PlateType[i].SetImageLock(m_PreviewVesselInfo.m_VesselInfo.VesselType == (VESSELTYPE)m_PlateType[i].Tag);
                }
            }
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);
            m_SystemXml.SetSystemSetting(m_MagnificationInfo.Magnification, m_PreviewVesselInfo.m_VesselInfo.VesselType);
            m_PreviewVesselInfo.m_VesselInfo.PointIndex = 1;
            m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = 1;
            m_MemoryPoint.Clear();
            // The label list is refreshed on a thread-pool thread, so it may finish after this
            // method returns.
            ThreadPool.QueueUserWorkItem(new WaitCallback(LabelListRefresh), false);

            panFulidigm.Visible = false;
            m_nPicWellZoomLevel = 1;
            ChangePicWellControl();
            bool returnNullFlag;
            StagePositionRead(true, false, out returnNullFlag);
            m_MapXml = new ClassXml(m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\\\MAPINFO.XML");
            ClassFunctions.CreateDirectory(m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType), false);

            // In scratch mode, wound calibration is always switched off, and its checkbox is
            // disabled for the flask, dish, slider, glass and CCHIP types.
            if (m_bScratchModeEnable)
            {
                m_TimelapseInfo.m_bWoundCalibration = false;
                chkWoundCalibration.SetImageLock(m_TimelapseInfo.m_bWoundCalibration);
                if (m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.FLASK25 || m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.FLASK75 || m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH35 ||
                m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH60 || m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH100 || m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.SLIDER ||
                    m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.GLASS || m_PreviewVesselInfo.m_VesselInfo.VesselType == VESSELTYPE.CCHIP)
                {
                    chkWoundCalibration.SetImageEnable(false);
                    return;
                }
                else
                {
                    chkWoundCalibration.SetImageEnable(true);
                }
            }
        }

        /// <summary>
        /// Renders the plate overlay on a transparent bitmap, then passes it to picPlate and
        /// redraws the well view. The layers are drawn in order: option points, map status, user
        /// selection, default points and area, plate outline, current point. Later layers paint
        /// over earlier ones.
        /// </summary>
        private void PlateViewDraw(VESSELINFO vesselinfo, List<PLATEPOINT> StagePoint, PLATEPOINT currentPoint, bool bDrawPoint = true, bool bUserPoint = true)
        {
            Bitmap resultImage = new Bitmap(m_PreviewPlateSize.Width, m_PreviewPlateSize.Height);
            using (Graphics g = Graphics.FromImage(resultImage))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);

                bool bUserDraw = false;

                // The user-selection layer is drawn in LIVE, ADMINSYSTEM and RECORDMODE only while
                // map mode is on, and always in OPTION.
                if (m_ViewMode == VIEWMODE.LIVE || m_ViewMode == VIEWMODE.ADMINSYSTEM || m_ViewMode == VIEWMODE.RECORDMODE)
                {
                    if(m_bMapMode)
                    {
                        bUserDraw = true;
                    }
                }
                else if (m_ViewMode == VIEWMODE.OPTION)
                {
                    PlateOptionSelectedPointDraw(g, vesselinfo, m_PlateOptionPoint);
                    bUserDraw = true;
                }

                if (m_bMapMode && m_bMakeMapThread)
                {
                    PlateMakeMapStatusDraw(g, vesselinfo);
                }

                if( bUserDraw)
                {
                    // The current point is hidden when the user-selection draw returns something
                    // other than PointIndex − 1. Outside map mode, the view mode then decides:
                    // shown in OPTION, hidden in the other modes.
                    if (PlateOptionUserSelectDraw(g, vesselinfo, m_PlateUserSelectPoint) != vesselinfo.PointIndex - 1)
                    {
                        bDrawPoint = false;
                    }
                    if (m_ViewMode == VIEWMODE.OPTION && !m_bMapMode)
                    {
                        bDrawPoint = true;
                    }
                    else if (!m_bMapMode)
                    {
                        bDrawPoint = false;
                    }
                }

                if(bUserPoint)
                {
                    PlateDefaultPointDraw(g, vesselinfo, StagePoint);
                    ClassFunctions.PlateAreaDraw(vesselinfo, g);
                }

                // The plate outline is left out while the map-making thread runs.
                if (!m_bMakeMapThread)
                {
                    ClassFunctions.PlateDraw(g, vesselinfo, true, m_ViewMode, m_nSelectedPlateIndex);
                }
                if (bDrawPoint)
                {
                    ClassFunctions.PlateCurrentPointDraw(g, vesselinfo, currentPoint);
                }
            }
            ClassFunctions.ChangePictureBoxImage(picPlate, resultImage, this, false);
            // The well view gets the scanning flag only when the timelapse view is active and a
            // scan thread is running.
            WellViewDraw(vesselinfo, bDrawPoint, m_ViewMode == VIEWMODE.TIMELAPSE && m_bScanThread);
        }
    }
}
