/*
 * Drives a Lumenera USB camera: it opens the camera, applies default properties, streams video
 * into a panel of the main form and copies each RGB frame into a shared buffer that is handed to
 * an optional preview delegate. m_hLT365 and m_bInit gate most calls, and m_bPlay and m_bCallback
 * gate streaming. Calls are expected to run CameraInit, then CameraPlay; CameraCallbackStop and
 * CameraUnInit undo them, and CameraErrorExceptionProcess chains all three to restart. The
 * lifecycle methods re-enter themselves on the form's UI thread through Invoke. The exposure,
 * gain, gamma and contrast setters convert integer settings into device float values.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using Lumenera.USB;
using OpenCvSharp;
using System.Threading;
using System.Drawing;

namespace JuLIStage
{
    public class CAMERA
    {
        /// <summary>
        /// Frame size used for the intensity regions and the full-frame one-shot auto exposure;
        /// half of it, 968 × 728, is the size of each quadrant in PreviewCallback.
        /// </summary>
        public readonly static System.Drawing.Size CameraResolution = new System.Drawing.Size(1936, 1456);
        /// <summary>
        /// Bytes per copied row: 4 × 1452 = 5808. With 1456 rows, each frame buffer holds 8,456,448
        /// bytes, and PreviewCallback copies exactly that many bytes from the native pointer.
        /// </summary>
        public readonly static Int32 CameraStride = 4 * 1452;

        public FormMain m_main;
        public bool m_bInit;
        public bool m_bPlay;
        /// <summary>
        /// Must be true for PreviewCallback to process frames; CameraPlay sets it, and
        /// CameraErrorExceptionProcess clears it before tearing the camera down.
        /// </summary>
        public bool m_bCallback;

        /// <summary>
        /// Single frame buffer reused for every frame; it is allocated in CameraDefaultSetting and
        /// overwritten in place, so a preview delegate that keeps the array sees it change on the
        /// next frame.
        /// </summary>
        public byte[] m_Image;

        public int m_nCallback;
        public int m_UsbPort = -1;

        /// <summary>
        /// Held in a field so the delegate given to native code stays reachable and is not
        /// garbage-collected while the SDK can still call it.
        /// </summary>
        Lumenera.USB.dll.LucamRgbPreviewCallback m_CallbackHandler;
        Lumenera.USB.dll.LucamStreamingCallback m_CallbackHandlerK;
       
        /// <summary>
        /// Window handle given to the constructor; CameraPlay replaces it with the main form's
        /// camera panel handle, and CameraCallbackStop passes the same handle when stopping the
        /// stream.
        /// </summary>
        private IntPtr m_CameraHandle = IntPtr.Zero;
        /// <summary>
        /// Registration id of the preview callback; CameraCallbackStop removes the callback only
        /// when the id is non-negative.
        /// </summary>
        private int m_CallbackID;

        private Thread m_PreviewThread;
        public EXPOSURERANGE m_ExposureRange = new EXPOSURERANGE();
        public GAINRANGE m_GainRange = new GAINRANGE();      

        public delegate bool DelegateCameraPreview(byte[] buffer);
        /// <summary>
        /// Optional consumer called from PreviewCallback with m_Image after each copy; frames are
        /// still copied when it is null.
        /// </summary>
        public DelegateCameraPreview m_CameraPreview = null;

        private Global.DELEGATE m_Delegate;

        /// <summary>
        /// Open camera handle, zero when closed; the lifecycle methods and most property methods
        /// return early while it is zero.
        /// </summary>
        public IntPtr m_hLT365 = IntPtr.Zero; //HANDLE

        /// <summary>
        /// Intensity values written in alignment mode: indices 0 to 3 hold the four quadrants in
        /// reading order, and index 4 holds the whole frame.
        /// </summary>
        public float[] m_pIntensity = new float[5] { 0, 0, 0, 0, 0 };

        private DateTime m_TimeFPS = DateTime.Now;

        /// <summary>
        /// Last requested values; SetGamma and SetContrast return early when asked for the cached
        /// value, and CameraDefaultSetting resets all four to zero.
        /// </summary>
        float m_LastExposure = 0;
        float m_LastGain = 0;
        float m_LastGamma = 0;
        float m_LastContrast = 0;

        /// <summary>
        /// Exposure and gain saved by SetAutoExposure(true) and written back by
        /// SetAutoExposure(false); they stay 0 until the first enabling call.
        /// </summary>
        float curexposure;
        float curgain;
        float fcurexposure;
        float fcurgain;

        public CAMERA(FormMain parent, IntPtr handle, Global.DELEGATE _delegate)
        {
            m_bInit = false;
            m_bPlay = false;

            m_main = parent;
            m_CameraHandle = handle;
            m_Delegate = _delegate;
                 
            // CameraInit needs m_main for InvokeRequired and m_Delegate for logging, so both are
            // assigned first; a failure is logged and leaves the object uninitialised instead of
            // failing construction.
            try
            {
                CameraInit(1);
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! CAMERA(FormMain parent, IntPtr handle): " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Native per-frame callback registered by CameraPlay. It ignores frames until the buffer
        /// exists, callbacks are enabled and the camera is open. In alignment mode it first
        /// measures intensities, then copies the frame into m_Image and passes it to the preview
        /// delegate.
        /// </summary>
        private void PreviewCallback(IntPtr pContext, IntPtr pData, Int32 k, uint unused)
        {
            if ((m_Image == null) || (m_bCallback == false) || (m_bInit == false) || (m_hLT365 == IntPtr.Zero))
            {
                return;
            }

            // Each call measures a region given as x, y, width and height from the frame's
            // top-left corner; the quadrants start at (0,0), (968,0), (0,728) and (968,728), each
            // 968 × 728. Only the first out value of each call is kept, and the locals are
            // overwritten by each later call.
            if (m_main.m_bAlignMode)
            {
                Lumenera.USB.dll.LucamImageFormat format = Lumenera.USB.api.GetImageFormat(m_hLT365);

                float fAverage = 0.0f;
                float fMedian = 0.0f;
                float fMax = 0.0f;
                float fMin = 0.0f;

                Lumenera.USB.dll.LucamGetImageIntensity(m_hLT365, pData, ref format, 0, 0, CameraResolution.Width, CameraResolution.Height, out m_pIntensity[4], out fAverage, out fMedian, out fMax, out fMin); //전체 영역

                Lumenera.USB.dll.LucamGetImageIntensity(m_hLT365, pData, ref format, 0, 0, CameraResolution.Width / 2, CameraResolution.Height / 2, out m_pIntensity[0], out fAverage, out fMedian, out fMax, out fMin); //1사분면
                Lumenera.USB.dll.LucamGetImageIntensity(m_hLT365, pData, ref format, CameraResolution.Width / 2, 0, CameraResolution.Width / 2, CameraResolution.Height / 2, out m_pIntensity[1], out fAverage, out fMedian, out fMax, out fMin); //2사분면
                Lumenera.USB.dll.LucamGetImageIntensity(m_hLT365, pData, ref format, 0, CameraResolution.Height / 2, CameraResolution.Width / 2, CameraResolution.Height / 2, out m_pIntensity[2], out fAverage, out fMedian, out fMax, out fMin); //3사분면
                Lumenera.USB.dll.LucamGetImageIntensity(m_hLT365, pData, ref format, CameraResolution.Width / 2, CameraResolution.Height / 2, CameraResolution.Width / 2, CameraResolution.Height / 2, out m_pIntensity[3], out fAverage, out fMedian, out fMax, out fMin); //4사분면
            }            
            if (m_Image == null)
            {
                m_Image = new byte[CameraStride * CameraResolution.Height];
            }
            
            // Exceptions from the copy or from the preview delegate are caught and discarded, so
            // the frame counter and image flag below still advance.
            try
            {
                Marshal.Copy(pData, m_Image, 0, CameraStride * CameraResolution.Height);
                if (m_CameraPreview != null)
                {
                    m_CameraPreview(m_Image);
                }    
            }
            catch(Exception ex)
            {
                
            }
            // Counted for every frame that passes the guard at the top, whether or not the copy
            // succeeded.
            m_main.m_nFPS++;
            m_main.m_bCameraImageCheck = true;            
        }

        /// <summary>
        /// Applies fixed startup properties to an open camera and allocates the frame buffer; it
        /// does nothing while m_hLT365 is zero. CameraInit calls it before setting m_bInit, so it
        /// must not depend on that flag.
        /// </summary>
        public void CameraDefaultSetting()
        {
            if (m_hLT365 != IntPtr.Zero)
            {
                //Get current frame buffer size
                Lumenera.USB.dll.LucamFrameFormat FrameFormat = Lumenera.USB.api.GetFormat(m_hLT365);
                // Allocating here is what lets PreviewCallback start copying, since it drops
                // frames while m_Image is null.
                m_Image = new byte[CameraStride * CameraResolution.Height];

                FrameFormat.FlagsX = 0x00000000;
                FrameFormat.FlagsY = 0x00000000;
                FrameFormat.BinningX = 1;
                FrameFormat.BinningY = 1;
                FrameFormat.SubSampleX = 1;
                FrameFormat.SubSampleY = 1;

                float[] frameRates = Lumenera.USB.api.GetFrameRates(m_hLT365);
                float framerate = Lumenera.USB.api.GetFrameRate(m_hLT365);
                // Selects the first entry of the camera's supported frame-rate list; an empty list
                // would throw here, which CameraInit catches and reports as a failed init.
                Lumenera.USB.api.SetFrameRate(m_hLT365, frameRates[0]);

                //Auto Gain Off///////////////////////////////////////////
                float propValue = Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN_AUTO);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN_AUTO, 0.0f);        //(0: Auto Off, 1: Auto On)  
                propValue = Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN_AUTO);

                //Get exposure
                propValue = Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE);
                float min, max, step;
                Lumenera.USB.dll.LucamPropertyFlag flags;
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, out min, out max, out step, out flags);
                // This block and the ones that follow each read a property's min, max and step and
                // write the maximum. Exposure, gain, gamma, saturation, black reference offset and
                // the four auto-exposure weights therefore all start at their upper limit.
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, max);

                //Get Analog Gain
                propValue = Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN);
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, max);

                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAMMA, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAMMA, max);
                
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_SATURATION, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_SATURATION, max);

                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_BLACK_REF_OFFSET, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_BLACK_REF_OFFSET, max);

                
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_SUBJECT_LUMA, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_SUBJECT_LUMA, max);

                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_BACKGROUND_LUMA, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_BACKGROUND_LUMA, max);

                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_RANGE, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_RANGE, max);

                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_TRIM, out min, out max, out step, out flags);
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE_GAIN_AUTO_WEIGHT_TRIM, max);



                int pixeldepth = 0;
                Lumenera.USB.dll.LucamGetTruePixelDepth(m_hLT365, out pixeldepth);

                Lumenera.USB.dll.LucamCorrectionMatrix correctionMatrix = Lumenera.USB.dll.LucamCorrectionMatrix.CM_NONE;
                correctionMatrix = Lumenera.USB.dll.LucamCorrectionMatrix.CM_NONE;
                // Sets the colour mode to no correction matrix.
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_COLOR_MODE, (float)correctionMatrix);

                Lumenera.USB.dll.LucamGetLastError();                
                Lumenera.USB.dll.LucamGetLastErrorForCamera(m_hLT365);
                // Zeroing the caches lets the next SetGamma or SetContrast call reach the device,
                // unless it requests 0, which still matches the cache and returns early.
                m_LastExposure = 0;
                m_LastGain = 0;
                m_LastGamma = 0;
                m_LastContrast = 0;
            }
        }

        /// <summary>
        /// Opens camera nCameraIndex (default 1) and applies defaults. It returns false if already
        /// initialised, no camera is found, the open returns a zero handle or any step throws. When
        /// called off the UI thread, it runs itself synchronously on the form's thread through
        /// Invoke and returns that result.
        /// </summary>
        public bool CameraInit(int nCameraIndex = 1)
        {
            if (m_bInit)
            {
                return false;
            }
            if (m_main.InvokeRequired)
            {
                bool res = false;
                m_main.Invoke(new MethodInvoker(delegate
                {
                    res = CameraInit(nCameraIndex);
                }));
                return res;
            }
            
            m_bInit = false;

            m_nCallback = 0;

            m_Delegate.PrintLog(string.Format("@ClassCamera: camera sdk init."));

            try
            {                
                int nCameras = Lumenera.USB.dll.LucamNumCameras();
                Lumenera.USB.dll.LucamVersion[] LucamVersion = new Lumenera.USB.dll.LucamVersion[nCameras];
                // With no cameras it returns without logging, unlike the other failure paths.
                if (nCameras <= 0)
                {
                    return false;
                }
                m_hLT365 = Lumenera.USB.dll.LucamCameraOpen(nCameraIndex);
                if (m_hLT365 == IntPtr.Zero)
                {
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraInit Function Fail."));
                    return m_bInit = false;
                }
                m_Delegate.PrintLog(string.Format("@ClassCamera: camera init start."));
                CameraDefaultSetting();
            }
            catch
            {
                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraInit Function Fail."));
                return m_bInit = false;
            }
            m_Delegate.PrintLog(string.Format("@ClassCamera: CameraInit Function OK."));

            // m_bInit becomes true only here, after the defaults are applied, so a throw in
            // CameraDefaultSetting leaves it false.
            return m_bInit = true;
        }

        /// <summary>
        /// Stops streaming and closes the camera; it returns false if the camera is not initialised
        /// or is already closed. The finally block clears m_bPlay and m_bInit even if stopping or
        /// closing throws, so once past the guard on the UI thread it returns true.
        /// </summary>
        public bool CameraUnInit(bool bControlHandle = true)
        {
            if (!m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return false;
            }
            if (m_main.InvokeRequired)
            {
                bool res = false;
                m_main.Invoke(new MethodInvoker(delegate
                {
                    res = CameraUnInit(bControlHandle);
                }));
                return res;
            }
            try
            {
                // Streaming is stopped and the callback removed before the handle is closed,
                // because both steps still use m_hLT365.
                CameraCallbackStop(bControlHandle);                
                Lumenera.USB.dll.LucamCameraClose(m_hLT365);
                m_hLT365 = IntPtr.Zero;
            }
            catch { }
            finally
            {
                m_bPlay = m_bInit = false;
            }
            return !m_bInit;
        }

        /// <summary>
        /// Registers PreviewCallback for 24-bit RGB frames and starts streaming, with display into
        /// the main form's camera panel. The Invoke hop comes before the state checks, so they are
        /// read on the UI thread. It returns false if not initialised, already playing, if
        /// registration throws (which also clears m_bInit) or if the stream start fails.
        /// </summary>
        public bool CameraPlay()
        {
            if (m_main.InvokeRequired)
            {
                bool res = false;
                m_main.Invoke(new MethodInvoker(delegate
                {
                    res = CameraPlay();
                }));
                return res;
            }                        
            if (!m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return false;
            }            
            if (m_bPlay)
            {
                return false;
            }

            try
            {
                m_LastExposure = 0f;
                m_LastGain = 0f;

                m_CallbackHandler = PreviewCallback;
                m_CallbackID = Lumenera.USB.dll.LucamAddRgbPreviewCallback(m_hLT365, m_CallbackHandler, IntPtr.Zero, Lumenera.USB.dll.LucamPixelFormat.PF_24); 
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! CameraPlay" + ex.StackTrace);
                m_bInit = false;
                return false;
            }

            m_CameraHandle = m_main.GetCameraPannelHandle();

            // On this failure it returns with m_bPlay and m_bCallback unchanged.
            if (!Lumenera.USB.dll.LucamStreamVideoControl(m_hLT365, Lumenera.USB.dll.LucamStreamMode.START_DISPLAY, m_CameraHandle))
            {
                return false;
            }

            m_nCallback = 0;
            m_bPlay = true;
            // m_bCallback is set last, after streaming has started, which opens the gate in
            // PreviewCallback.
            m_bCallback = true;

            return true;
        }

        /// <summary>
        /// Stops the stream and unregisters the preview callback; it returns false unless the
        /// camera is open, initialised and playing. Failures of the native calls are only logged
        /// and exceptions are swallowed, so once past the guards it clears m_bPlay and returns
        /// true.
        /// </summary>
        public bool CameraCallbackStop(bool bControlHandle = true)
        {
            if (m_main.InvokeRequired)
            {
                bool res = false;
                m_main.Invoke(new MethodInvoker(delegate
                {
                    res = CameraCallbackStop(bControlHandle);
                }));
                return res;
            }
            if (m_hLT365 == IntPtr.Zero)
            {
                return false;
            }
            if (!m_bInit || (m_hLT365 == IntPtr.Zero))
            {
                return false;
            }
            if (!m_bPlay)
            {
                return false;
            }

            m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start."));
            try
            {
                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start1."));
                IntPtr MyHWND = m_CameraHandle;
                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start2."));

                if (Lumenera.USB.dll.LucamStreamVideoControl(m_hLT365, Lumenera.USB.dll.LucamStreamMode.STOP_STREAMING, m_CameraHandle))
                {
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start2 ok."));
                }
                else
                {
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start2 fail."));
                }


                if (m_CallbackID >= 0)
                {
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start3."));
                    if (Lumenera.USB.dll.LucamRemoveRgbPreviewCallback(m_hLT365, m_CallbackID))
                    {
                        m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start3 ok."));
                    }
                    else
                    {
                        m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start3 fail."));
                    }

                    // Resetting the id keeps a later stop from removing the same registration
                    // again.
                    m_CallbackID = -1;
                }

                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start4."));
                if (m_CallbackHandler != null)
                {
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start4-1."));
                    m_CallbackHandler -= new Lumenera.USB.dll.LucamRgbPreviewCallback(PreviewCallback);
                    m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start-2."));
                }
                // Clearing the field drops the reference that kept the delegate alive for the SDK,
                // after the registration has been removed above.
                m_CallbackHandler = null;
                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start5."));

                m_Delegate.PrintLog(string.Format("@ClassCamera: CameraStop Function Start6."));

            }
            catch
            {
            }
            m_bPlay = false;
            return true;
        }

        /// <summary>
        /// Restarts the camera after an error. m_bCallback is cleared first so frames arriving
        /// during teardown return early in PreviewCallback; the camera is then closed, reopened at
        /// index 1 and streamed again, and CameraPlay re-enables callbacks on success. The result
        /// of each step is ignored.
        /// </summary>
        public void CameraErrorExceptionProcess()
        {
            m_bCallback = false;
            CameraUnInit(false);
            m_Delegate.PrintLog(string.Format("@CameraErrorExceptionProcess: camera init start."));
            CameraInit(1);
            CameraPlay();
        }

        /// <summary>
        /// Maps a 0–40 integer setting linearly onto the gain range 0.845459–58.066162, about
        /// 1.4305 per step. For example, 20 gives 0.845459 + 20 × 1.4305176 ≈ 29.4558. Inputs above
        /// 40 extrapolate past the maximum, and every call also writes these bounds into
        /// m_GainRange.
        /// </summary>
        public float GainValue(UInt16 gain)
        {
            m_GainRange.m_fMinValue = 0.845459f;
            m_GainRange.m_fMaxValue = 58.066162f;
            
            return (float)(m_GainRange.m_fMinValue + ((m_GainRange.m_fMaxValue - m_GainRange.m_fMinValue) / 40.0f) * gain);
        }
        /// <summary>
        /// Converts the setting with GainValue and writes it to the device. It returns false only
        /// when the camera is closed or uninitialised, and true even if the write throws; the
        /// read-back from GetGainValue is discarded.
        /// </summary>
        public bool SetAnalogGain(UInt16 gain)
        {
            if (!m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return false;
            }
            try
            {
                float fGain = GainValue(gain);
                Lumenera.USB.dll.LucamSetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, fGain, 0);
                GetGainValue();
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! SetAnalogGain" + ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Reads the current device gain; it returns 0 when the camera is closed or the read
        /// throws, which cannot be told apart from a real 0.
        /// </summary>
        public float GetGainValue()
        {
            if (!m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return 0;
            }
            try
            {
                float fGain = 0.0f;
                Lumenera.USB.dll.LucamPropertyFlag lpFlags;

                Lumenera.USB.dll.LucamGetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, out fGain, out lpFlags);

                return fGain;
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! GetGainValue" + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Multiplies the setting by 5 in UInt64 arithmetic before converting to float; for
        /// example, 20 gives 100.
        /// </summary>
        public float ExposureTimeValue(UInt64 exposure)
        {
            return (float)(exposure * 5);
        }

        /// <summary>
        /// Narrows both values to UInt16 and applies exposure before gain; the gain write still
        /// happens if the exposure write was skipped.
        /// </summary>
        public void SetCamera(CAMERASETVALUE param)
        {
            SetExposureTime((UInt16)param.EXPOSURE);
            SetAnalogGain((UInt16)param.GAIN);
        }

        /// <summary>
        /// Skips the write and returns 0 when the status check fails or the camera is closed.
        /// Otherwise it returns the converted value even if the write threw, so the result is the
        /// requested value, not one read from the device.
        /// </summary>
        public float SetExposureTime(UInt64 exposure)
        {

            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return 0;
            }
            float fTime = 0f;
            try
            {
                fTime = ExposureTimeValue(exposure);
                               
                Lumenera.USB.dll.LucamSetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, fTime, 0);
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! SetExposureTime"  + ex.StackTrace);
            }
            return fTime;
        }

        /// <summary>
        /// Returns the device exposure, or 0 when the status check fails, the camera is closed or
        /// the read throws.
        /// </summary>
        public float GetExposureTime()
        {
            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return 0;
            }
            try
            {
                float fTime = 0.0f;
                Lumenera.USB.dll.LucamPropertyFlag lpFlags;

                Lumenera.USB.dll.LucamGetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, out fTime, out lpFlags);

                return fTime;
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! GetExposureTime" + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Gamma is given in hundredths, so 100 writes 1.0 and 45 writes 0.45. It returns true
        /// without writing when the value equals the cached last request or the device already
        /// reports gamma / 100 by exact float comparison. m_LastGamma is updated only after a write
        /// that did not throw, and the method returns false only on the status and handle checks.
        /// </summary>
        public bool SetGamma(int gamma)
        {
            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return false;
            }
            if (m_LastGamma == gamma)
                return true;


            float fgamma = GetGamma();
            if ((gamma / 100.0f) == fgamma)
            {
                return true;
            }

            try
            {
                
                Lumenera.USB.dll.LucamPropertyFlag lpFlags = Lumenera.USB.dll.LucamPropertyFlag.PFLAG_None;
                float fMin = 0, fMax = 0, fStep = 0;
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAMMA, out fMax, out fMin, out fStep, out lpFlags);

                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAMMA, gamma / 100.0f);

                m_LastGamma = gamma;
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! SetGamma" + ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Returns the device gamma, or 0 when the status check fails, the camera is closed or the
        /// read throws; SetGamma compares against this value.
        /// </summary>
        public float GetGamma()
        {
            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return 0;
            }
            try
            {
                return Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAMMA);
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! GetGamma" + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Contrast is given in tenths, so 15 writes 1.5. Like SetGamma, it returns early on the
        /// cached value or an exact match with the device, and returns false only on the status and
        /// handle checks.
        /// </summary>
        public bool SetContrast(float contrast)
        {
            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return false;
            }
            if (m_LastContrast == contrast)
                return true;

            float fcont = GetContrast();
            if ((contrast / 10.0f) == fcont)
            {
                return true;
            }

            try
            {
                // The cache stores the request before clamping, so repeating the same out-of-range
                // request returns early even though the device holds the clamped value.
                m_LastContrast = contrast;
                Lumenera.USB.dll.LucamPropertyFlag lpFlags = Lumenera.USB.dll.LucamPropertyFlag.PFLAG_None;
                float fMin = 0, fMax = 0, fStep = 0;
                lpFlags = 0;
                Lumenera.USB.dll.LucamPropertyRange(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_CONTRAST, out fMin, out fMax, out fStep, out lpFlags);
                
                // Clamps the request to the device range in tenths: with a maximum of 2.0, a
                // request of 30 (3.0) becomes 20, and 2.0 is written.
                if ((contrast / 10.0f) > fMax)

                    contrast = fMax * 10;
                if ((contrast / 10.0f) < fMin)  // 030523 AutoFocus관련 수정 --> -l값으로 셋팅할 경우 설정값과 다른 값으로 셋팅되는 문제 발생
                    
                    contrast = fMin * 10;
                
                Lumenera.USB.api.SetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_CONTRAST, contrast / 10.0f);
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! SetContrast" + ex.StackTrace);
            }
            return true;
        }

        public float GetContrast()
        {
            if ((!m_Delegate.CameraStatusCheck()) || !m_bInit || m_hLT365 == IntPtr.Zero)
            {
                return 0;
            }
            try
            {
                return Lumenera.USB.api.GetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_CONTRAST);
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("catch!!! GetContrast" + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// With enable true, it saves the current exposure and gain, then runs the camera's
        /// one-shot auto exposure over the full frame three times with 500 ms pauses, blocking the
        /// caller for about 1.5 s; aeValue is passed as the target. With enable false, it writes
        /// the saved values back, so it must follow an enabling call or it writes zeros. It does
        /// not check m_bInit or the handle, swallows all exceptions and always returns true.
        /// </summary>
        public bool SetAutoExposure(bool enable, int aeValue)
        {
            if (enable)
            {
                try
                {
                    Lumenera.USB.dll.LucamPropertyFlag lpFlags;
                    Lumenera.USB.dll.LucamGetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, out curexposure, out lpFlags);
                    Lumenera.USB.dll.LucamGetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, out curgain, out lpFlags);

                    for (int i = 0; i < 3; i++)
                    {
                        Lumenera.USB.dll.LucamOneShotAutoExposure(m_hLT365, aeValue, 0, 0, CameraResolution.Width, CameraResolution.Height);
                        Thread.Sleep(500);
                    }
                }
                catch
                {
                }               
            }
            else
            {
                try
                {
                    Lumenera.USB.dll.LucamSetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_EXPOSURE, curexposure, 0);
                    Lumenera.USB.dll.LucamSetProperty(m_hLT365, Lumenera.USB.dll.LucamProperty.PROP_GAIN, curgain, 0);
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Performs no camera action and always returns true.
        /// </summary>
        public bool SetAutoFLExposure(bool enable, int aeValue)
        {
            return true;
        }

    }
}
