/*
 * Runs a repeated reset-and-capture stress test on the attached cameras from a worker thread while
 * the form shows progress. The start button parses the text boxes into a CameraResetTestParam and
 * queues CameraResetTestThread, and each cycle of that thread runs CameraResetTest1 once with
 * software resets and once with hardware resets. A pass uninitialises the owner's camera. Then,
 * for each camera index, it re-counts or resets the devices, initialises through the owner, grabs
 * frames and uninitialises, adding failures to a shared CameraResetTestResultParam. Printlog
 * appends running lines and PrintStatus rewrites a summary box, and both reach the UI thread
 * through Invoke and also write to the owner's camera test log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

using Lumenera.USB;

using OpenCvSharp;

namespace JuLIStage
{
    /// <summary>
    /// Every camera, serial and log call casts Owner to FormMain, so the form works only when its
    /// owner is one. Any other owner makes the first cast throw InvalidCastException.
    /// </summary>
    public class FormCameraResetTest : Form
    {
        /// <summary>
        /// This flag is shared by the UI thread and the worker. Stop and form close clear it, and
        /// the worker checks it between blocking steps. A stop therefore takes effect only after
        /// the current sleep or camera call returns.
        /// </summary>
        bool m_bCameraResetTestThread = false;
        /// <summary>
        /// These are per-camera counters indexed by camera position. nswreset and nhwreset count
        /// attempts whatever their outcome. error1 is init fail, error2 is count mismatch and
        /// error3 is capture fail, matching the labels in PrintStatus.
        /// </summary>
        public class CameraResetTestResultParam
        {
            /// <summary>
            /// Counts completed cycles. A cycle is counted only after both its software and
            /// hardware passes have run.
            /// </summary>
            public int ncycle;
            /// <summary>
            /// Each array has one slot per camera counted at start, so slot j belongs to the loop
            /// index j that the log shows as j + 1.
            /// </summary>
            public int[] nswreset;
            public int[] nswreseterror1;
            public int[] nswreseterror2;
            public int[] nswreseterror3;
            public int[] nhwreset;
            public int[] nhwreseterror1;
            public int[] nhwreseterror2;
            public int[] nhwreseterror3;

            /// <summary>
            /// C# zero-fills each new array, so all counters start at 0.
            /// </summary>
            public CameraResetTestResultParam(int ncamera)
            {
                ncycle = 0;
                this.nswreset = new int[ncamera];
                this.nswreseterror1 = new int[ncamera];
                this.nswreseterror2 = new int[ncamera];
                this.nswreseterror3 = new int[ncamera];
                this.nhwreset = new int[ncamera];
                this.nhwreseterror1 = new int[ncamera];
                this.nhwreseterror2 = new int[ncamera];
                this.nhwreseterror3 = new int[ncamera];
            }
        }
        /// <summary>
        /// Sleep and exposure values are in milliseconds. nbCamera is filled by the worker thread,
        /// not by the start handler.
        /// </summary>
        public class CameraResetTestParam
        {
            public int nbCamera;
            /// <summary>
            /// Tries per pass. A value of 0 or less skips the pass loop, so with the default
            /// hardware count of 0 every cycle does its real work only in the software pass.
            /// </summary>
            public int ntotalswreset;
            public int ntotalhwreset;
            /// <summary>
            /// Cycles to run. A value of 0 or less means the test runs until stopped.
            /// </summary>
            public int ntotalcycle;
            public int nswinitsleep;
            public int nhwinitsleep;
            /// <summary>
            /// Slept before each try and again before each camera. With the default 5000 ms and 2
            /// cameras, one try waits 5000 + 100 + 2 × 5000 = 15100 ms before any reset, init or
            /// capture time is added.
            /// </summary>
            public int nswcyclesleep;
            public int nhwcyclesleep;
            /// <summary>
            /// Grabs per camera after a successful init, with a default of 5.
            /// </summary>
            public int nswcapture;
            /// <summary>
            /// Slept for just before each grab, and also written to the snapshot's Exposure field.
            /// </summary>
            public int nswcaptureexposure;
            public int nhwcapture;
            public int nhwcaptureexposure;
        }

        /// <summary>
        /// Owner is set here, after the controls are built, and every later camera call goes
        /// through it.
        /// </summary>
        public FormCameraResetTest(Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
        }

        /// <summary>
        /// int.Parse throws on non-numeric text before any work is queued. The flag is set by the
        /// worker, not here, so the button reads "stop" slightly before the flag becomes true.
        /// </summary>
        private void btnStart_MouseUp(object sender, MouseEventArgs e)
        {
            // The button works as a toggle. The flag is true while a worker runs, so a second
            // press takes the stop branch.
            if (m_bCameraResetTestThread)
            {
                Printlog(string.Format("reset test user stop!!!"));
                // Clearing the flag is the only stop signal. The worker is not waited for and ends
                // at its own next check.
                m_bCameraResetTestThread = false;
                this.btnStart.Text = "start";
            }
            else
            {
                Printlog(string.Format("reset test user start!!!"));
                CameraResetTestParam CameraResetTestParam = new CameraResetTestParam();
                // thtSW holds the software try count. A FormatException from any of these parses
                // leaves the flag false and the button still reading start.
                CameraResetTestParam.ntotalswreset = int.Parse(this.thtSW.Text);
                CameraResetTestParam.ntotalhwreset = int.Parse(this.txtHW.Text);
                CameraResetTestParam.ntotalcycle = int.Parse(this.txtCycle.Text);

                CameraResetTestParam.nswinitsleep = int.Parse(this.txtSWInitSleep.Text);
                CameraResetTestParam.nhwinitsleep = int.Parse(this.txtHWInitSleep.Text);
                CameraResetTestParam.nswcyclesleep = int.Parse(this.txtSWCycleSleep.Text);
                CameraResetTestParam.nhwcyclesleep = int.Parse(this.txtHWCycleSleep.Text);
                CameraResetTestParam.nswcapture = int.Parse(this.txtSWCapture.Text);
                CameraResetTestParam.nswcaptureexposure = int.Parse(this.txtSWCaptureExposure.Text);
                CameraResetTestParam.nhwcapture = int.Parse(this.txtHWCapture.Text);
                CameraResetTestParam.nhwcaptureexposure = int.Parse(this.txtHWCaptureExposure.Text);

                // The test runs on a thread-pool thread, so every UI update below goes through
                // Invoke.
                ThreadPool.QueueUserWorkItem(CameraResetTestThread, CameraResetTestParam);
                this.btnStart.Text = "stop";
            }
        }

        /// <summary>
        /// Each cycle runs a software pass and then a hardware pass, and ncycle is incremented only
        /// after both. The camera count is sampled once here, and every later count is compared
        /// against it. With 0 cameras the result arrays are empty and the camera loops do nothing.
        /// </summary>
        private void CameraResetTestThread(object _object)
        {
            // The flag is set here rather than in the start handler, so the stop branch sees true
            // only once the worker has begun.
            m_bCameraResetTestThread = true;
            CameraResetTestParam CameraResetTestParam = (CameraResetTestParam)_object;

            // The count taken now is the reference for every later comparison and fixes the size
            // of the result arrays. Cameras added later get no slots of their own.
            CameraResetTestParam.nbCamera = dll.LucamNumCameras();
            Printlog(string.Format("test camera count [{0}]", CameraResetTestParam.nbCamera));

            CameraResetTestResultParam CameraResetTestResultParam = new CameraResetTestResultParam(CameraResetTestParam.nbCamera);
            while (m_bCameraResetTestThread)
            {
                Printlog(string.Format("& start cycle [{0}]", CameraResetTestResultParam.ncycle + 1));
                // Shows the cycle about to run before any try starts.
                this.PrintStatus(CameraResetTestResultParam.ncycle + 1, CameraResetTestParam, CameraResetTestResultParam);
                CameraResetTest1(CameraResetTestParam, CameraResetTestResultParam, false);
                // A stop during the software pass skips the hardware pass, and the cycle is not
                // counted.
                if (!m_bCameraResetTestThread) break;
                // Runs the hardware pass. A stop during it still lets the cycle be counted on the
                // next line.
                CameraResetTest1(CameraResetTestParam, CameraResetTestResultParam, true);
                CameraResetTestResultParam.ncycle++;
                this.PrintStatus(CameraResetTestResultParam.ncycle, CameraResetTestParam, CameraResetTestResultParam);
                // If ntotalcycle is 0 or negative, the test runs until stopped. With 100, it ends
                // once ncycle reaches 100.
                if (CameraResetTestParam.ntotalcycle > 0 && CameraResetTestParam.ntotalcycle <= CameraResetTestResultParam.ncycle) break;
                Printlog(string.Format("& finish cycle [{0}]\r\n\r\n", CameraResetTestResultParam.ncycle + 1));
            }
            // Prints the requested total before the completed count, so a run of 100 stopped after
            // 7 cycles logs [100] / [7].
            Printlog(string.Format("reset test finish!!! cycle [{0}] / [{1}]", CameraResetTestParam.ntotalcycle, CameraResetTestResultParam.ncycle));
            Printlog(string.Format("@@@@@ camera test is finished!!!!! @@@@@"));
        }

        /// <summary>
        /// In one pass, each try uninitialises all cameras and then, for each camera, resets or
        /// re-counts it, initialises it, captures and uninitialises it. The method returns false
        /// only on a zero camera handle.
        /// </summary>
        bool CameraResetTest1(CameraResetTestParam CameraResetTestParam, CameraResetTestResultParam CameraResetTestResultParam, bool bHardwareReset)
        {
            // The resolution is read when the pass starts, and the buffer keeps that size for the
            // whole pass.
            System.Drawing.Size silength = CAMERA.CameraResolution;
            // The buffer holds one byte per pixel of the current resolution; for example, 1024 x
            // 768 gives 786432 bytes. It is reused by every capture in this pass.
            byte[] p_8bits = new byte[silength.Width * CAMERA.CameraResolution.Height];

            // The limit is chosen from the mode. The loop reads it on each try, but the fields do
            // not change during a run.
            for (int i = 0; i < (bHardwareReset ? CameraResetTestParam.ntotalhwreset : CameraResetTestParam.ntotalswreset); i++)
            {
                // Flag checks sit between the blocking steps, so a stop is noticed after at most
                // one sleep or camera call.
                if (!m_bCameraResetTestThread) break;
                Thread.Sleep(bHardwareReset ? CameraResetTestParam.nhwcyclesleep : CameraResetTestParam.nswcyclesleep);
                Printlog(string.Format("@ {0} reset try [{1}]", (bHardwareReset ? "hardware" : "software"), (i + 1)));
                // The default index 0 uninitialises without writing a log line.
                CameraUnInit();
                if (!m_bCameraResetTestThread) break;
                // This fixed pause lies between the uninit and the per-camera steps and does not
                // depend on the configured sleeps.
                Thread.Sleep(100);
                if (!m_bCameraResetTestThread) break;
                // Each camera index gets its own hardware reset and wait, so one hardware try
                // issues nbCamera resets. The index j + 1 is used only for log text and counter
                // slots.
                for (int j = 0; j < CameraResetTestParam.nbCamera; j++)
                {
                    // The per-camera sleep uses the same cycle-sleep value as the sleep before
                    // each try.
                    Thread.Sleep(bHardwareReset ? CameraResetTestParam.nhwcyclesleep : CameraResetTestParam.nswcyclesleep);
                    Printlog("");
                    Printlog(string.Format("# camera [{0}] reset", (j + 1)));

                    int nbReset = 0;
                    if (bHardwareReset)
                    {

                        // reset
                        bool bFail = false;
                        // A false result from ClassFunctions.CameraReset skips the polling loop,
                        // so nbReset stays 0 and the camera is counted as a count fail, unless
                        // nbCamera is itself 0. A stop request here leaves the camera loop before
                        // any counter for this camera is updated.
                        bFail = !ClassFunctions.CameraReset(((FormMain)Owner).m_Serial, 10);
                        // This break leaves only the camera loop. The try loop then logs its
                        // finish line and stops at its own flag check.
                        if (!m_bCameraResetTestThread) break;

                        DateTime startdt = DateTime.Now;
                        // Polls the camera count every 500 ms until it matches the count taken
                        // when the test started. It gives up after 120 s, which is about 240
                        // polls. A stop request leaves the loop early, and the mismatched count is
                        // then recorded as a count fail.
                        while (!bFail)
                        {
                            if (!m_bCameraResetTestThread) break;
                            // The 500 ms sleep comes before each count, so even a reset that
                            // completes at once is confirmed no sooner than 500 ms later.
                            Thread.Sleep(500);
                            if (!m_bCameraResetTestThread) break;
                            nbReset = dll.LucamNumCameras();
                            // A match leaves the loop with nbReset equal to the reference count,
                            // which sends the camera on to init.
                            if (nbReset == CameraResetTestParam.nbCamera)
                            {
                                break;
                            }

                            double dSec = DateTime.Now.Subtract(startdt).TotalSeconds;
                            // Math.Abs means a clock jump of 120 s in either direction also ends
                            // the wait.
                            if (Math.Abs(DateTime.Now.Subtract(startdt).TotalSeconds) >= 120)
                            {
                                // On timeout, nbReset keeps its last polled value, which differs
                                // from the reference, so the attempt is booked as a count fail.
                                bFail = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The software path performs no reset and only re-counts the attached
                        // cameras.
                        nbReset = dll.LucamNumCameras();
                    }

                    // Init is attempted only when the count matches the starting count. Otherwise
                    // the attempt is recorded as a count fail.
                    if (nbReset == CameraResetTestParam.nbCamera)
                    {
                        // An init fail skips the captures and the uninit for this camera.
                        if (!CameraInit(j + 1))
                        {
                            if (bHardwareReset) CameraResetTestResultParam.nhwreseterror1[j]++;
                            else CameraResetTestResultParam.nswreseterror1[j]++;
                        }
                        else
                        {
                            // Only failed captures are counted. Successful captures appear only in
                            // the log.
                            for (int k = 0; k < (bHardwareReset ? CameraResetTestParam.nhwcapture : CameraResetTestParam.nswcapture); k++)
                            {
                                Printlog(string.Format("# camera [{0}] capture try [{1}]", j + 1, k + 1));

                                dll.LucamSnapshot lucamSnapshot1 = new dll.LucamSnapshot();
                                // A zero handle ends the whole pass at once with false. It skips
                                // the uninit call, the per-camera counters and the remaining reset
                                // tries.
                                if (((FormMain)Owner).m_Camera.m_hLT365 == IntPtr.Zero) return false;

                                dll.LucamFrameFormat lucamFrameFormat = Lumenera.USB.api.GetFormat(((FormMain)Owner).m_Camera.m_hLT365);
                                lucamSnapshot1.Exposure = bHardwareReset ? CameraResetTestParam.nhwcaptureexposure : CameraResetTestParam.nswcaptureexposure;
                                lucamSnapshot1.Gain = 1.0f;
                                lucamSnapshot1.ExposureDelay = 0f;
                                lucamSnapshot1.Format.PixelFormat = dll.LucamPixelFormat.PF_8;
                                lucamSnapshot1.Format.BinningX = lucamFrameFormat.BinningX;
                                lucamSnapshot1.Format.BinningY = lucamFrameFormat.BinningY;
                                lucamSnapshot1.Format.FlagsX = lucamFrameFormat.FlagsX;
                                lucamSnapshot1.Format.FlagsY = lucamFrameFormat.FlagsY;
                                lucamSnapshot1.Format.Height = lucamFrameFormat.Height;
                                lucamSnapshot1.Format.PixelFormat = lucamFrameFormat.PixelFormat;
                                lucamSnapshot1.Format.Width = lucamFrameFormat.Width;
                                lucamSnapshot1.Format.X = lucamFrameFormat.X;
                                lucamSnapshot1.Format.Y = lucamFrameFormat.Y;
                                lucamSnapshot1.ShutterType = dll.LucamShutterType.GLOBAL;
                                lucamSnapshot1.StrobeDelay = 0f;
                                lucamSnapshot1.StrobeFlags = 0;
                                lucamSnapshot1.Timeout = 5000f;
                                lucamSnapshot1.UseHwTrigger = false;
                                lucamSnapshot1.GainBlue = 1.0f;
                                lucamSnapshot1.GainGrn1 = 1.0f;
                                lucamSnapshot1.GainGrn2 = 1.0f;
                                lucamSnapshot1.GainRed = 1.0f;
                                lucamSnapshot1.BufferLastFrame = false;

                                dll.LucamConversion lucamConversion1 = new dll.LucamConversion(dll.LucamDemosaicMethod.HIGHER_QUALITY, dll.LucamCorrectionMatrix.FLUORESCENT);

                                // Waits for the configured exposure value in milliseconds before
                                // each grab, which is 1500 ms by default.
                                System.Threading.Thread.Sleep(bHardwareReset ? CameraResetTestParam.nhwcaptureexposure : CameraResetTestParam.nswcaptureexposure);
                                // Grabs one frame into the shared 8-bit buffer from the camera
                                // handle held by the owner.
                                bool bRet = dll.LucamTakeVideo(((FormMain)Owner).m_Camera.m_hLT365, 1, p_8bits);

                                // The grab's result decides only the log line and the capture-fail
                                // count. The frame data in the buffer is not examined.
                                if (bRet)
                                {
                                    Printlog(string.Format("# camera [{0}] capture ok [{1}]", j + 1, k + 1));
                                }
                                else
                                {
                                    Printlog(string.Format("# camera [{0}] capture fail [{1}]", j + 1, k + 1));
                                    if (bHardwareReset) CameraResetTestResultParam.nhwreseterror3[j]++;
                                    else CameraResetTestResultParam.nswreseterror3[j]++;
                                }
                            }
                            // A non-zero index makes the uninit result appear in the log.
                            this.CameraUnInit(j + 1);
                        }
                    }
                    else
                    {
                        // Count fail: the device count did not match the reference, either after
                        // the hardware reset wait or on the software re-count.
                        if (bHardwareReset) CameraResetTestResultParam.nhwreseterror2[j]++;
                        else CameraResetTestResultParam.nswreseterror2[j]++;
                    }
                    // The attempt counter increases for every camera, whether init, count or
                    // capture failed.
                    if (bHardwareReset) CameraResetTestResultParam.nhwreset[j]++;
                    else CameraResetTestResultParam.nswreset[j]++;
                    // The current cycle has not been counted yet, so ncycle + 1 is shown.
                    this.PrintStatus(CameraResetTestResultParam.ncycle + 1, CameraResetTestParam, CameraResetTestResultParam);
                    Printlog(string.Format("# camera [{0}] finish", j + 1));
                }

                // Reached after every try, including one whose camera loop ended early on a stop
                // request.
                Printlog(string.Format("@ {0} reset finish [{1}]\r\n", (bHardwareReset ? "hardware" : "software"), (i + 1)));
            }

            // Also returns true when the pass ended early because of a stop request.
            return true;
        }

        /// <summary>
        /// This does the same reset, count and init sequence as CameraResetTest1 but takes no
        /// captures. It only checks that init succeeds and then uninitialises.
        /// </summary>
        bool CameraResetTest2(CameraResetTestParam CameraResetTestParam, CameraResetTestResultParam CameraResetTestResultParam, bool bHardwareReset)
        {
            for (int i = 0; i < (bHardwareReset ? CameraResetTestParam.ntotalhwreset : CameraResetTestParam.ntotalswreset); i++)
            {
                if (!m_bCameraResetTestThread) break;
                Thread.Sleep(bHardwareReset ? CameraResetTestParam.nhwcyclesleep : CameraResetTestParam.nswcyclesleep);
                // Unlike in CameraResetTest1, log lines here carry no @ or # prefixes and each
                // camera gets no finish line.
                Printlog(string.Format("{0} reset try [{1}]", (bHardwareReset ? "hardware" : "software"), (i + 1)));
                CameraUnInit();
                if (!m_bCameraResetTestThread) break;
                Thread.Sleep(100);
                if (!m_bCameraResetTestThread) break;
                for (int j = 0; j < CameraResetTestParam.nbCamera; j++)
                {
                    Thread.Sleep(bHardwareReset ? CameraResetTestParam.nhwcyclesleep : CameraResetTestParam.nswcyclesleep);
                    Printlog(string.Format("{0} reset camera index [{1}]", (bHardwareReset ? "hardware" : "software"), (j + 1)));

                    int nbReset = 0;
                    if (bHardwareReset)
                    {

                        // reset
                        bool bFail = false;
                        bFail = !ClassFunctions.CameraReset(((FormMain)Owner).m_Serial, 10);
                        // As in CameraResetTest1, this break leaves only the camera loop, and the
                        // try loop stops at its next flag check.
                        if (!m_bCameraResetTestThread) break;

                        DateTime startdt = DateTime.Now;
                        // Same polling rule as in CameraResetTest1: a 500 ms sleep before each
                        // count, up to 120 s, leaving early on a stop.
                        while (!bFail)
                        {
                            if (!m_bCameraResetTestThread) break;

                            Thread.Sleep(500);
                            if (!m_bCameraResetTestThread) break;

                            nbReset = dll.LucamNumCameras();
                            if (nbReset == CameraResetTestParam.nbCamera)
                            {
                                break;
                            }

                            double dSec = DateTime.Now.Subtract(startdt).TotalSeconds;
                            if (Math.Abs(DateTime.Now.Subtract(startdt).TotalSeconds) >= 120)
                            {
                                bFail = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        nbReset = dll.LucamNumCameras();
                    }

                    // A matching count leads to an init check, and any other count is booked as a
                    // count fail.
                    if (nbReset == CameraResetTestParam.nbCamera)
                    {
                        if (!CameraInit(j + 1))
                        {
                            if (bHardwareReset) CameraResetTestResultParam.nhwreseterror1[j]++;
                            else CameraResetTestResultParam.nswreseterror1[j]++;
                        }
                        else
                        {
                            // With a non-zero index, the uninit result is logged.
                            CameraUnInit(j + 1);
                        }
                    }
                    else
                    {
                        if (bHardwareReset) CameraResetTestResultParam.nhwreseterror2[j]++;
                        else CameraResetTestResultParam.nswreseterror2[j]++;
                    }
                    // Attempts are counted for every camera whatever the outcome, and the status
                    // box is refreshed after each camera.
                    if (bHardwareReset) CameraResetTestResultParam.nhwreset[j]++;
                    else CameraResetTestResultParam.nswreset[j]++;
                    this.PrintStatus(CameraResetTestResultParam.ncycle + 1, CameraResetTestParam, CameraResetTestResultParam);
                }

                Printlog(string.Format("{0} reset finish", (bHardwareReset ? "hardware" : "software")));
            }

            // Always returns true, because this method has no early return.
            return true;
        }
        /// <summary>
        /// The owner is always initialised with 0, whatever nCameraIndex is, and the index only
        /// labels the log line. Success needs both m_bInit and m_bPlay. This call is made from the
        /// worker thread without marshalling.
        /// </summary>
        private bool CameraInit(int nCameraIndex)
        {
            ((FormMain)Owner).CameraInit(0);
            // Success is read from the owner's camera state after the call, not from a return
            // value.
            if (((FormMain)Owner).m_Camera.m_bInit && ((FormMain)Owner).m_Camera.m_bPlay)
            {
                Printlog(string.Format("# camera [{0}] init ok", nCameraIndex));
            }
            else
            {
                Printlog(string.Format("# camera [{0}] init fail", nCameraIndex));
            }
            return (((FormMain)Owner).m_Camera.m_bInit && ((FormMain)Owner).m_Camera.m_bPlay);

        }

        /// <summary>
        /// When the caller is not on the owner's UI thread, the uninit is marshalled there. Invoke
        /// blocks until it finishes, so res is set before it is read. A null m_Camera leaves res
        /// true.
        /// </summary>
        private bool CameraUnInit(int nCameraIndex = 0)
        {
            bool res = true;
            if (((FormMain)Owner).InvokeRequired)
            {
                ((FormMain)Owner).Invoke(new MethodInvoker(() =>
                {
                    if (((FormMain)Owner).m_Camera != null)
                    {
                        res = ((FormMain)Owner).m_Camera.CameraUnInit(true);
                    }
                })) ;
            }
            else
            {
                if (((FormMain)Owner).m_Camera != null)
                {
                    res = ((FormMain)Owner).m_Camera.CameraUnInit(true);
                }
            }
            if (nCameraIndex > 0)
            {
                if (res)
                {
                    Printlog(string.Format("# camera [{0}] uninit ok", nCameraIndex));
                }
                else
                {
                    Printlog(string.Format("# camera [{0}] uninit fail", nCameraIndex));
                }
            }
            return res;
        }

        /// <summary>
        /// Re-enters itself on the UI thread, and the worker waits until the text is rebuilt. A
        /// camera missing from EnumCameras, or a null result, shows "-" as its serial.
        /// </summary>
        private void PrintStatus(int ncycle, CameraResetTestParam CameraResetTestParam, CameraResetTestResultParam CameraResetTestResultParam)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.PrintStatus(ncycle, CameraResetTestParam, CameraResetTestResultParam);
                }));
                return;
            }
            // ncycle is whatever number the caller passes: the running cycle during a pass, or the
            // completed count right after a cycle.
            string result = string.Format("# current cycle: [{0}] # camera count [{1}]\r\n\r\n", ncycle, CameraResetTestParam.nbCamera);
            // The array made here is replaced by the EnumCameras result on the next line, so only
            // the returned array's length matters. The loop checks that length for each index.
            dll.LucamVersion[] lucamVersionArray = new dll.LucamVersion[CameraResetTestParam.nbCamera];
            lucamVersionArray = Lumenera.USB.api.EnumCameras();
            // Serials are paired with slots by position in the enumeration only.
            for (int i = 0; i < CameraResetTestParam.nbCamera; i++)
            {
                string serial = (lucamVersionArray != null && i < lucamVersionArray.Length) ? lucamVersionArray[i].SerialNumber.ToString() : "-";
                result += string.Format("camera [{0}] is [{1}]\r\n", (i + 1), serial);
            }
            result += "\r\n";
            // The counters are read on the UI thread while the worker waits in Invoke, so they do
            // not change while this text is built.
            for (int i = 0; i < CameraResetTestParam.nbCamera; i++)
            {
                result += string.Format("# camera [{0}] #\r\n", (i + 1));
                result += string.Format("- software reset count [{0}] # init fail: [{1}] # count fail: [{2}] # capture fail: [{3}]\r\n", CameraResetTestResultParam.nswreset[i], CameraResetTestResultParam.nswreseterror1[i], CameraResetTestResultParam.nswreseterror2[i], CameraResetTestResultParam.nswreseterror3[i]);
                result += string.Format("- hardware reset count [{0}] # init fail: [{1}] # count fail: [{2}] # capture fail: [{3}]\r\n\r\n", CameraResetTestResultParam.nhwreset[i], CameraResetTestResultParam.nhwreseterror1[i], CameraResetTestResultParam.nhwreseterror2[i], CameraResetTestResultParam.nhwreseterror3[i]);
            }
            // The status box is replaced as a whole rather than appended to. The same text is also
            // written to the camera test log on every call.
            this.txtLog2.Text = result;
            ((FormMain)Owner).m_Log.PrintCameraTestLog(((FormMain)Owner), ((FormMain)Owner).m_softwarepath, result);
        }
        /// <summary>
        /// The file log is written on the calling thread before the textbox update is marshalled.
        /// The textbox is cleared once it passes 10000 lines so it stays bounded.
        /// </summary>
        private void Printlog(string log)
        {
            ((FormMain)Owner).m_Log.PrintCameraTestLog(((FormMain)Owner), ((FormMain)Owner).m_softwarepath, log);

            // Invoke makes the worker wait until the line is appended, which keeps log lines in
            // call order.
            if (this.txtLog.InvokeRequired)
            {
                this.txtLog.Invoke(new MethodInvoker(() =>
                {
                    // Each entry ends with a line break, so Lines also counts a trailing empty
                    // line. The box is cleared once about 10000 entries are present, and the next
                    // entry starts the new text.
                    if (this.txtLog.Lines.Count() > 10000) this.txtLog.Clear();
                    // The timestamp uses DateTime.ToString in the current culture's format.
                    this.txtLog.AppendText(DateTime.Now.ToString() + ": " + log + "\r\n");
                }));
            }
            else
            {
                if (this.txtLog.Lines.Count() > 10000) this.txtLog.Clear();
                this.txtLog.AppendText(DateTime.Now.ToString() + ": " + log + "\r\n");
            }
        }

        /// <summary>
        /// Closing only clears the flag. The worker exits at its next check, which can come after a
        /// full cycle sleep or a reset wait of up to 120 s.
        /// </summary>
        private void FormCameraResetTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bCameraResetTestThread = false;
        }

        /// <summary>
        /// InitializeComponent adds no components, so this stays null and Dispose below only
        /// reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and holds the default test values as text: 3 software tries, 0
        /// hardware tries and 100 cycles. Each mode defaults to 5000 ms cycle sleep, 3000 ms init
        /// sleep, 5 captures and 1500 ms exposure.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.thtSW = new System.Windows.Forms.TextBox();
            this.txtHW = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCycle = new System.Windows.Forms.TextBox();
            this.txtHWCycleSleep = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSWCycleSleep = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.txtHWInitSleep = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSWInitSleep = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLog2 = new System.Windows.Forms.TextBox();
            this.txtSWCapture = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHWCapture = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSWCaptureExposure = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHWCaptureExposure = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.White;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.btnStart.ForeColor = System.Drawing.Color.Black;
            this.btnStart.Location = new System.Drawing.Point(313, 202);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(227, 38);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "start";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStart_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(25, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Reset Count";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(33, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Reset Count";
            // 
            // thtSW
            // 
            this.thtSW.BackColor = System.Drawing.Color.White;
            this.thtSW.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.thtSW.ForeColor = System.Drawing.Color.Black;
            this.thtSW.Location = new System.Drawing.Point(175, 38);
            this.thtSW.Name = "thtSW";
            this.thtSW.Size = new System.Drawing.Size(80, 24);
            this.thtSW.TabIndex = 3;
            this.thtSW.Text = "3";
            this.thtSW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtHW
            // 
            this.txtHW.BackColor = System.Drawing.Color.White;
            this.txtHW.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtHW.ForeColor = System.Drawing.Color.Black;
            this.txtHW.Location = new System.Drawing.Point(173, 36);
            this.txtHW.Name = "txtHW";
            this.txtHW.Size = new System.Drawing.Size(80, 24);
            this.txtHW.TabIndex = 4;
            this.txtHW.Text = "0";
            this.txtHW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(21, 209);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cycle";
            // 
            // txtCycle
            // 
            this.txtCycle.BackColor = System.Drawing.Color.White;
            this.txtCycle.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.txtCycle.ForeColor = System.Drawing.Color.Black;
            this.txtCycle.Location = new System.Drawing.Point(198, 206);
            this.txtCycle.Name = "txtCycle";
            this.txtCycle.Size = new System.Drawing.Size(80, 29);
            this.txtCycle.TabIndex = 6;
            this.txtCycle.Text = "100";
            this.txtCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtHWCycleSleep
            // 
            this.txtHWCycleSleep.BackColor = System.Drawing.Color.White;
            this.txtHWCycleSleep.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtHWCycleSleep.ForeColor = System.Drawing.Color.Black;
            this.txtHWCycleSleep.Location = new System.Drawing.Point(173, 101);
            this.txtHWCycleSleep.Name = "txtHWCycleSleep";
            this.txtHWCycleSleep.Size = new System.Drawing.Size(80, 24);
            this.txtHWCycleSleep.TabIndex = 22;
            this.txtHWCycleSleep.Text = "5000";
            this.txtHWCycleSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(33, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(117, 18);
            this.label9.TabIndex = 21;
            this.label9.Text = "Cycle Sleep(ms)";
            // 
            // txtSWCycleSleep
            // 
            this.txtSWCycleSleep.BackColor = System.Drawing.Color.White;
            this.txtSWCycleSleep.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtSWCycleSleep.ForeColor = System.Drawing.Color.Black;
            this.txtSWCycleSleep.Location = new System.Drawing.Point(175, 101);
            this.txtSWCycleSleep.Name = "txtSWCycleSleep";
            this.txtSWCycleSleep.Size = new System.Drawing.Size(80, 24);
            this.txtSWCycleSleep.TabIndex = 24;
            this.txtSWCycleSleep.Text = "5000";
            this.txtSWCycleSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(25, 104);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 18);
            this.label10.TabIndex = 23;
            this.label10.Text = "Cycle Sleep(ms)";
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.Black;
            this.txtLog.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.ForeColor = System.Drawing.Color.White;
            this.txtLog.Location = new System.Drawing.Point(569, 5);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(552, 656);
            this.txtLog.TabIndex = 25;
            // 
            // txtHWInitSleep
            // 
            this.txtHWInitSleep.BackColor = System.Drawing.Color.White;
            this.txtHWInitSleep.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtHWInitSleep.ForeColor = System.Drawing.Color.Black;
            this.txtHWInitSleep.Location = new System.Drawing.Point(173, 69);
            this.txtHWInitSleep.Name = "txtHWInitSleep";
            this.txtHWInitSleep.Size = new System.Drawing.Size(80, 24);
            this.txtHWInitSleep.TabIndex = 27;
            this.txtHWInitSleep.Text = "3000";
            this.txtHWInitSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(33, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 18);
            this.label11.TabIndex = 26;
            this.label11.Text = "Init Sleep(ms)";
            // 
            // txtSWInitSleep
            // 
            this.txtSWInitSleep.BackColor = System.Drawing.Color.White;
            this.txtSWInitSleep.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtSWInitSleep.ForeColor = System.Drawing.Color.Black;
            this.txtSWInitSleep.Location = new System.Drawing.Point(175, 69);
            this.txtSWInitSleep.Name = "txtSWInitSleep";
            this.txtSWInitSleep.Size = new System.Drawing.Size(80, 24);
            this.txtSWInitSleep.TabIndex = 29;
            this.txtSWInitSleep.Text = "3000";
            this.txtSWInitSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(25, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(98, 18);
            this.label12.TabIndex = 28;
            this.label12.Text = "Init Sleep(ms)";
            // 
            // txtLog2
            // 
            this.txtLog2.BackColor = System.Drawing.Color.Black;
            this.txtLog2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog2.ForeColor = System.Drawing.Color.White;
            this.txtLog2.Location = new System.Drawing.Point(12, 243);
            this.txtLog2.Multiline = true;
            this.txtLog2.Name = "txtLog2";
            this.txtLog2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog2.Size = new System.Drawing.Size(551, 417);
            this.txtLog2.TabIndex = 30;
            // 
            // txtSWCapture
            // 
            this.txtSWCapture.BackColor = System.Drawing.Color.White;
            this.txtSWCapture.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtSWCapture.ForeColor = System.Drawing.Color.Black;
            this.txtSWCapture.Location = new System.Drawing.Point(175, 135);
            this.txtSWCapture.Name = "txtSWCapture";
            this.txtSWCapture.Size = new System.Drawing.Size(80, 24);
            this.txtSWCapture.TabIndex = 34;
            this.txtSWCapture.Text = "5";
            this.txtSWCapture.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(25, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 18);
            this.label4.TabIndex = 33;
            this.label4.Text = "Camera Capture";
            // 
            // txtHWCapture
            // 
            this.txtHWCapture.BackColor = System.Drawing.Color.White;
            this.txtHWCapture.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtHWCapture.ForeColor = System.Drawing.Color.Black;
            this.txtHWCapture.Location = new System.Drawing.Point(173, 135);
            this.txtHWCapture.Name = "txtHWCapture";
            this.txtHWCapture.Size = new System.Drawing.Size(80, 24);
            this.txtHWCapture.TabIndex = 32;
            this.txtHWCapture.Text = "5";
            this.txtHWCapture.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(33, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 18);
            this.label5.TabIndex = 31;
            this.label5.Text = "Camera Capture";
            // 
            // txtSWCaptureExposure
            // 
            this.txtSWCaptureExposure.BackColor = System.Drawing.Color.White;
            this.txtSWCaptureExposure.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtSWCaptureExposure.ForeColor = System.Drawing.Color.Black;
            this.txtSWCaptureExposure.Location = new System.Drawing.Point(175, 164);
            this.txtSWCaptureExposure.Name = "txtSWCaptureExposure";
            this.txtSWCaptureExposure.Size = new System.Drawing.Size(80, 24);
            this.txtSWCaptureExposure.TabIndex = 38;
            this.txtSWCaptureExposure.Text = "1500";
            this.txtSWCaptureExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(25, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 18);
            this.label6.TabIndex = 37;
            this.label6.Text = "Exposure(ms)";
            // 
            // txtHWCaptureExposure
            // 
            this.txtHWCaptureExposure.BackColor = System.Drawing.Color.White;
            this.txtHWCaptureExposure.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtHWCaptureExposure.ForeColor = System.Drawing.Color.Black;
            this.txtHWCaptureExposure.Location = new System.Drawing.Point(173, 164);
            this.txtHWCaptureExposure.Name = "txtHWCaptureExposure";
            this.txtHWCaptureExposure.Size = new System.Drawing.Size(80, 24);
            this.txtHWCaptureExposure.TabIndex = 36;
            this.txtHWCaptureExposure.Text = "1500";
            this.txtHWCaptureExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(33, 167);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 18);
            this.label7.TabIndex = 35;
            this.label7.Text = "Exposure(ms)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSWCaptureExposure);
            this.groupBox1.Controls.Add(this.thtSW);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtSWCycleSleep);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtSWCapture);
            this.groupBox1.Controls.Add(this.txtSWInitSleep);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.groupBox1.Location = new System.Drawing.Point(12, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 198);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Software";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtHW);
            this.groupBox2.Controls.Add(this.txtHWCaptureExposure);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtHWCycleSleep);
            this.groupBox2.Controls.Add(this.txtHWCapture);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtHWInitSleep);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.groupBox2.Location = new System.Drawing.Point(297, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(266, 198);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hardware";
            // 
            // FormCameraResetTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1126, 666);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtLog2);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.txtCycle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCameraResetTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Camera Reset Test";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCameraResetTest_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Its text switches between start and stop, but the start handler decides its branch from
        /// the flag, not from the text.
        /// </summary>
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Software try count, read into ntotalswreset.
        /// </summary>
        private System.Windows.Forms.TextBox thtSW;
        private System.Windows.Forms.TextBox txtHW;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCycle;
        private System.Windows.Forms.TextBox txtHWCycleSleep;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSWCycleSleep;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Running log with one timestamped line per Printlog call.
        /// </summary>
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.TextBox txtHWInitSleep;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSWInitSleep;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Summary box, replaced in full by each PrintStatus call.
        /// </summary>
        private System.Windows.Forms.TextBox txtLog2;
        private System.Windows.Forms.TextBox txtSWCapture;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHWCapture;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSWCaptureExposure;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHWCaptureExposure;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
