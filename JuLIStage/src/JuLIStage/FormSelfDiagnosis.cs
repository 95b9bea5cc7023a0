/*
 * Runs a self-test of the stage device from a tool window whose Owner must be a FormMain, because
 * every step casts Owner to reach its serial link, camera and stage-move methods. The start button
 * queues one thread-pool run that loads the serial number and firmware version, snaps bright, GFP,
 * RFP and DAPI images at point 0 of a 6-well plate, and images two positions offset from the
 * stored stage initial point. When the run ends, the button goes back to "start". Two flags
 * coordinate the button with the worker. Worker output reaches the log box through PrintLog, which
 * marshals onto the UI thread.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
namespace JuLIStage
{
    public partial class FormSelfDiagnosis : Form
    {
        /// <summary>
        /// Preview settings read by CameraPreviewFunc; only ZoomLevel is used, to choose
        /// high-quality scaling.
        /// </summary>
        private PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();
        /// <summary>
        /// Run/cancel request: set by the start click and cleared by a second click or by the
        /// worker at its end; only the serial-response waits in LoadDeviceinfomation poll it.
        /// </summary>
        private bool m_bSelfDiagnosisThread = false;
        /// <summary>
        /// True while no worker is active; a click is ignored while this is false, so a stopped run
        /// must finish before a new one can start.
        /// </summary>
        private bool m_bSelfDiagnosisThreadClose = true;

        /*************************************************************************/
        /*                           생성 및 소멸                                   */
        /*************************************************************************/

        public FormSelfDiagnosis(Form main)
        {
            this.InitializeComponent();
            // Owner is cast to FormMain throughout, so passing any other Form makes the diagnosis
            // steps throw.
            this.Owner = main;
        }

        private void FormSelfDiagnosis_Load(object sender, EventArgs e)
        {

        }

        /*************************************************************************/
        /*                           Log                                         */
        /*************************************************************************/

        private delegate void DelegatePrintLog(string log);
        public void PrintLog(string log)
        {
            // Invoke is synchronous, so a worker thread waits here until the UI thread has
            // appended the line.
            this.Invoke(new DelegatePrintLog(PrintLogFunc), log);
        }
        private void PrintLogFunc(string log)
        {
            // CRLF is appended after each entry, so messages that start with "\r\n" leave a blank
            // line before them.
            txtLog.AppendText(log + "\r\n");
        }

        /*************************************************************************/
        /*                       화면 전환 및 이미지                                 */
        /*************************************************************************/

        private delegate bool DelegatePreview(Bitmap bitmap);
        /// <summary>
        /// Runs CameraPreviewFunc on the UI thread. Any exception, including one raised inside the
        /// drawing, is swallowed and reported as false.
        /// </summary>
        public bool CameraPreview(Bitmap bitmap)
        {
            bool retVal = false;
            try
            {
                retVal = (bool)this.Invoke(new DelegatePreview(CameraPreviewFunc), bitmap);
            }
            catch { }
            return retVal;
        }
        private bool CameraPreviewFunc(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                // Source covers the whole frame and destination the whole picture box, so the
                // frame is stretched to fit without keeping its aspect ratio.
                Rectangle SrcRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                Rectangle DestRect = new Rectangle(0, 0, this.picView.Width, this.picView.Height);
                PREVIEWINFO previewinfo = this.m_PreviewInfo;
                Size intSensorResolution = CAMERA.CameraResolution;

                Bitmap tempBitmap = new Bitmap(this.picView.Width, this.picView.Height);
                using (Graphics g = Graphics.FromImage(tempBitmap))
                {
                    // At ZoomLevel 1 the default graphics settings are kept, which are faster but
                    // lower quality.
                    if (previewinfo.ZoomLevel != 1)
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    }


                    // The red check lines are drawn onto the caller's bitmap itself, in frame
                    // pixels, before scaling. A coordinate below zero skips its line, so a point
                    // of (-1, 120) draws only the horizontal line at y 120.
                    if (((FormMain)this.Owner).m_bAlignMode == true)
                    {
                        using (Graphics G = Graphics.FromImage(bitmap))
                        {
                            using (Pen pe = new Pen(Color.Red, 2))
                            {
                                if (((FormMain)this.Owner).m_ImageCheckPoint.Y >= 0)
                                    G.DrawLine(pe, new Point(0, ((FormMain)this.Owner).m_ImageCheckPoint.Y), new Point(SrcRect.Width, ((FormMain)this.Owner).m_ImageCheckPoint.Y));
                                if (((FormMain)this.Owner).m_ImageCheckPoint.X >= 0)
                                    G.DrawLine(pe, new Point(((FormMain)this.Owner).m_ImageCheckPoint.X, 0), new Point(((FormMain)this.Owner).m_ImageCheckPoint.X, SrcRect.Height));
                            }
                        }
                    }

                    // The scaled frame is drawn first so that the green overlay below lands on top
                    // of it in picture-box pixels.
                    g.DrawImage(bitmap, DestRect, SrcRect, GraphicsUnit.Pixel);

                    if (((FormMain)this.Owner).m_bAlignMode == true)
                    {
                        using (Pen pe = new Pen(Color.Green, 2))
                        {
                            // With picView at 430x323, the cross lines sit at y 161 and x 215, and
                            // the box starts at (107, 80) with size 215x161, halving the view
                            // around its centre.
                            g.DrawLine(pe, new Point(0, DestRect.Height / 2), new Point(DestRect.Width, DestRect.Height / 2));
                            g.DrawLine(pe, new Point(DestRect.Width / 2, 0), new Point(DestRect.Width / 2, DestRect.Height));
                            g.DrawRectangle(pe, new Rectangle(DestRect.Width / 4, DestRect.Height / 4, DestRect.Width / 2, DestRect.Height / 2));
                        }
                        // Labels sit at the box corners and centre, using intensity indexes 0, 2,
                        // 1, 3 and 4 as written. "00.00" pads the value, so 5.3 shows as "05.30".
                        g.DrawString(((FormMain)this.Owner).m_Camera.m_pIntensity[0].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point(DestRect.Width / 4, DestRect.Height / 4));
                        g.DrawString(((FormMain)this.Owner).m_Camera.m_pIntensity[2].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point(DestRect.Width / 4 * 3, DestRect.Height / 4));
                        g.DrawString(((FormMain)this.Owner).m_Camera.m_pIntensity[1].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point(DestRect.Width / 4, DestRect.Height / 4 * 3));
                        g.DrawString(((FormMain)this.Owner).m_Camera.m_pIntensity[3].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point(DestRect.Width / 4 * 3, DestRect.Height / 4 * 3));
                        g.DrawString(((FormMain)this.Owner).m_Camera.m_pIntensity[4].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point(DestRect.Width / 2, DestRect.Height / 2));
                    }
                }
                // The composed bitmap, not the source frame, is handed to picView; a true result
                // means a frame was drawn.
                ClassFunctions.ChangePictureBoxImage(this.picView, tempBitmap, this, false);
                return true;
            }
            return false;
        }

        public void SetStageReadPoint(double pointX, double pointY, double pointZ)
        {
            // Uses the current culture's default double formatting, so 12.5 may show as "12,5"
            // under a comma-decimal culture.
            this.txtPointX.Text = pointX.ToString();
            this.txtPointY.Text = pointY.ToString();
            this.txtPointZ.Text = pointZ.ToString();
        }

        /*************************************************************************/
        /*                       SelfDiagnosis                                   */
        /*************************************************************************/

        private void btnStart_MouseUp(object sender, MouseEventArgs e)
        {
            // A click during a run only clears the request flag; the button still reads "stop"
            // until the worker resets it.
            if (m_bSelfDiagnosisThread == true)
            {
                m_bSelfDiagnosisThread = false;
                return;
            }
            if (this.m_bSelfDiagnosisThreadClose == false)
                return;
            // The log is cleared and both flags are set before the worker is queued, so the worker
            // never starts seeing a stale request flag.
            txtLog.Clear();
            this.m_bSelfDiagnosisThreadClose = false;
            this.m_bSelfDiagnosisThread = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(SelfDiagnosisThread), null);
            btnStart.Text = "stop";
            PrintLog("SelfDiagnosis 기능을 시작합니다.");
        }
        private void SelfDiagnosisThread(object param)
        {
            // The order matters: the LED step leaves the stage at plate point 0, and the
            // initial-point step then reads the stage position and moves relative to it.
            this.LoadDeviceinfomation();//장비의 정보 확인/로드/테스트
            this.LEDAlignCheck();//장비의 LED 테스트
            this.DeviceInitializePointCheck();//장비의 초기화 위치 이미지 테스트
            this.ETCDeviceStatusCheck();
            // Flags are reset before the button text, so a click is accepted as a new start as
            // soon as the worker reaches this point.
            this.m_bSelfDiagnosisThreadClose = true;
            this.m_bSelfDiagnosisThread = false;
            this.Invoke(new MethodInvoker(delegate ()
            {
                btnStart.Text = "start";
            }));
        }
        //시리얼 및 펌웨어 정보를 불러옵니다.
        private void LoadDeviceinfomation()
        {
            this.PrintLog("\r\n장비의 정보를 로드 및 테스트 합니다.");
            this.PrintLog("-> 장비 시리얼 넘버 요청");
            ((FormMain)this.Owner).m_Serial.StageSerialCheckRequest();
            int count = 0;
            // Polls once per millisecond, giving up after 500 tries or when the run is stopped.
            // The serial number is logged whether or not a response arrived.
            while (!((FormMain)this.Owner).m_Serial.m_ResponseStatus.m_bDeviceSerialResponse && count++ < 500 && this.m_bSelfDiagnosisThread)
                System.Threading.Thread.Sleep(1);
            this.PrintLog("<- 장비 시리얼 넘버: " + ((FormMain)this.Owner).m_Serial.m_DeviceSerial);

            this.PrintLog("\r\n-> 장비 펌웨어 버전 체크");
            ((FormMain)this.Owner).m_Serial.FirmwareVerCheckRequest();
            count = 0;
            // Same bounded wait as the serial request, but here the response flag decides between
            // the version line and a failure line.
            while ((((FormMain)this.Owner).m_Serial.m_ResponseStatus.m_bFirmwareVersionResponse == false) && (count++ < 500) && (this.m_bSelfDiagnosisThread == true))
            {
                System.Threading.Thread.Sleep(1);
            }
            if (((FormMain)this.Owner).m_Serial.m_ResponseStatus.m_bFirmwareVersionResponse == true)
            {
                this.PrintLog("<- 장비 펌웨어 버전: " + ((FormMain)this.Owner).FirmwareVersion);
            }
            else
            {
                this.PrintLog("<- 장비 펌웨어 버전 요청 실패");
            }
        }
        //LED 정보
        private void LEDAlignCheck()
        {
            this.PrintLog("\r\nLED Align 테스트를 시작합니다.");

            this.PrintLog("6 Plate A1의 위치로 이동합니다.");
            ((FormMain)this.Owner).SelectWellPlate(Global.VESSELTYPE.WELL6);
            ((FormMain)this.Owner).MovePlatePoint(0, true, true);

            this.PrintLog("Bright LED 를 확인합니다.");
            ((FormMain)this.Owner).m_bAlignMode = true;
            byte[] pbyte = null;
            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT), false, out pbyte, true, true, false, false, false);
            // Each thumbnail is a scaled copy of whatever picView shows after the snap. The
            // previous thumbnail is disposed first so repeated runs do not hold old bitmaps.
            if (this.picBAlign.Image != null)
                this.picBAlign.Image.Dispose();
            this.picBAlign.Image = null;
            this.picBAlign.Image = new Bitmap(this.picView.Image, this.picBAlign.Size);

            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.GFP, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP), false, out pbyte, true, true, false, false, false);
            if (this.picGAlign.Image != null)
                this.picGAlign.Image.Dispose();
            this.picGAlign.Image = null;
            this.picGAlign.Image = new Bitmap(this.picView.Image, this.picGAlign.Size);

            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.RFP, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP), false, out pbyte, true, true, false, false, false);
            if (this.picRAlign.Image != null)
                this.picRAlign.Image.Dispose();
            this.picRAlign.Image = null;
            this.picRAlign.Image = new Bitmap(this.picView.Image, this.picRAlign.Size);

            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.DAPI, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI), false, out pbyte, true, true, false, false, false);
            if (this.picDAlign.Image != null)
                this.picDAlign.Image.Dispose();
            this.picDAlign.Image = null;
            this.picDAlign.Image = new Bitmap(this.picView.Image, this.picDAlign.Size);


            ((FormMain)this.Owner).m_bAlignMode = false;
            ((FormMain)this.Owner).ChangePreviewMode(Global.CHANNEL.BRIGHT, true, false);
        }
        /// <summary>장비의 초기화 정보 테스트</summary>
        private void DeviceInitializePointCheck()
        {
            this.PrintLog("\r\n장비의 초기화 정보를 테스트 합니다.");
            this.PrintLog(string.Format("\r\n초기화 정보[X: {0} | Y:{1}]", ((FormMain)this.Owner).m_StageInitPoint.X, ((FormMain)this.Owner).m_StageInitPoint.Y));
            this.PrintLog("X축의 초기 위치 이미지를 가져옵니다.");

            PLATEPOINT pMorotPoint;
            ClassFunctions.StagePositionRead(((FormMain)this.Owner).m_Serial, false, out pMorotPoint);
            // The target is the current position minus the initial point, with Y pulled back a
            // further 15000 and Z lowered by 10. For example, X 50000 and Y 40000 with an initial
            // point of (2000, 3000) give X 48000 and Y 22000.
            PLATEPOINT willMoveP = new PLATEPOINT(pMorotPoint.X - ((FormMain)this.Owner).m_StageInitPoint.X, pMorotPoint.Y - (((FormMain)this.Owner).m_StageInitPoint.Y + 15000), pMorotPoint.Z - 10, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo, -1, null);
            ((FormMain)this.Owner).StageMove(willMoveP, true, false, false);
            byte[] m_pImageBuffer = null;
            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT), false, out m_pImageBuffer, false, false, false, false, false);
            Bitmap displayImage = null;
            ClassFunctions.BytesToBitmapFor24bppRgb(m_pImageBuffer, CAMERA.CameraResolution, out displayImage, false);
            // A failed conversion leaves the previous X image in place instead of clearing it.
            if (displayImage != null)
            {
                if (this.picInitXView.Image != null)
                    this.picInitXView.Image.Dispose();
                this.picInitXView.Image = null;
                this.picInitXView.Image = new Bitmap(displayImage, this.picInitXView.Size);
                displayImage.Dispose(); displayImage = null;
            }
            m_pImageBuffer = null;

            this.PrintLog("Y축의 초기 위치 이미지를 가져옵니다.");
            // Takes the position already stored on the serial object rather than issuing a new
            // StagePositionRead.
            pMorotPoint = ((FormMain)this.Owner).m_Serial.m_StagePosition;
            // Mirrors the X case: X is pulled back an extra 15000 beyond the initial point, Y uses
            // the initial point as is, and Z is again lowered by 10.
            willMoveP = new PLATEPOINT(pMorotPoint.X - (((FormMain)this.Owner).m_StageInitPoint.X + 15000), pMorotPoint.Y - ((FormMain)this.Owner).m_StageInitPoint.Y, pMorotPoint.Z - 10, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo, -1, null);
            ((FormMain)this.Owner).StageMove(willMoveP, true, false, false);
            ((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT), false, out m_pImageBuffer, false, false, false, false, false);
            ClassFunctions.BytesToBitmapFor24bppRgb(m_pImageBuffer, CAMERA.CameraResolution, out displayImage, false);
            if (displayImage != null)
            {
                if (this.picInitYView.Image != null)
                    this.picInitYView.Image.Dispose();
                this.picInitYView.Image = null;
                this.picInitYView.Image = new Bitmap(displayImage, this.picInitYView.Size);
                displayImage.Dispose(); displayImage = null;
            }
            m_pImageBuffer = null;
        }
        /// <summary>기타 장치들 확인</summary>
        private void ETCDeviceStatusCheck()
        {
            // Writes only its section header to the log; no device is queried in this step.
            this.PrintLog("\r\n장비의 부가 장치를 테스트 합니다.");
        }
    }
}
