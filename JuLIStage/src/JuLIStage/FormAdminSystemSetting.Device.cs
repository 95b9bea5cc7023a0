/*
 * Handles the device page of the administrator settings form. Buttons send stage, filter, fan,
 * camera and serial-number commands through m_Serial. Public callbacks such as SetSerialNo,
 * FilterStrokeRead and FilterProfileRead carry device replies back onto the UI thread and fill the
 * matching text boxes. Values the user types are parsed, stored on the owning FormMain and written
 * through its XML helpers. Long jobs run on thread-pool threads: wiping data folders, a repeated
 * reboot-and-initialize test stopped through m_bInitialTestThread, an FTP version check, and
 * zipping and uploading logs guarded by m_bRunZipThread; the folder wipe and log upload open a
 * progress dialog that their worker closes when done.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JuLIStage.Properties;
using static Lumenera.USB.dll;
using System.Management;


namespace JuLIStage
{
    public partial class FormAdminSystemSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sends the typed text to the socket server as one packet. The packet is a lead byte of 6
        /// followed by the encoded text. The text box is emptied before the connection check, so
        /// text typed while disconnected is not kept.
        /// </summary>
        private void btnSendMsg_MouseUp(object sender, MouseEventArgs e)
        {
            string strMsg = null;
            string[] SData = new string[3];

            if (this.txtSendMsg.Text == null) return;
            strMsg = this.txtSendMsg.Text;
            this.txtSendMsg.Text = "";
            if (m_Sock == null || m_Sock.bConnectServer == false)
            {
                PrintSocketLog(string.Format("Please check server connection status.\r\n"));
                return;
            }

            byte[] byteSData = Encoding.Default.GetBytes(strMsg);
            int nCnt = 0;
            // The buffer has one extra byte for the lead value. For "hi" it holds 3 bytes, [6,
            // 'h', 'i'], and nCnt ends at 3, the full length, which is the count SendByte is
            // given.
            byte[] byteBuf = new byte[byteSData.Length + 1];

            byteBuf[nCnt++] = 6;
            Array.Copy(byteSData, 0, byteBuf, nCnt, byteSData.Length);
            nCnt += byteSData.Length;
            m_Sock.SendByte(byteBuf, nCnt);

            PrintSocketLog("<< Admin: " + strMsg);
        }

        private void txtSendMsg_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the message box sends the message. The sender and event arguments are
            // passed as null, which is possible because btnSendMsg_MouseUp reads neither.
            if (e.KeyChar == '\r') btnSendMsg_MouseUp(null, null);
        }

        private void btnAxisInit_MouseUp(object sender, MouseEventArgs e)
        {
            // Each checkbox chooses whether its axis (X, Y or Z) is included in the initialize
            // command.
            m_Serial.AxisInitialize(this.chkInitX.Checked, this.chkInitY.Checked, this.chkInitZ.Checked);
        }

        private void btnFilterInit_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.FilterInitialize();
        }

        private void btnCameraReset_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.CameraResetRequest();
        }

        private void btnCalcRotate_MouseUp(object sender, MouseEventArgs e)
        {
            // The viewer gets the owner's database path and is disposed by the using block once
            // the modal dialog closes.
            using (FormLocateView frmViewer = new FormLocateView(((FormMain)Owner).m_databasepath))
            {
                frmViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Checks the typed serial against the accepted formats, writes it to the stage, then asks
        /// the stage to report its serial back.
        /// </summary>
        private void btnSetSerialNo_MouseUp(object sender, MouseEventArgs e)
        {
            string strSerial = txtSetSerialNo.Text;

            // A serial is accepted only if it has at least 4 characters and starts with "4000" or
            // "JS". The length test comes first, so the index checks never read past a short
            // string. For example, "JS12" and "4000123" pass, while "4001", "JS" (too short) and
            // "js12" (case differs) raise the alert.
            if (string.IsNullOrEmpty(strSerial) ||
                strSerial.Length < 4 ||
                ((strSerial[0] != '4' || strSerial[1] != '0' || strSerial[2] != '0' || strSerial[3] != '0') &&
                (strSerial[0] != 'J' || strSerial[1] != 'S')))
            {
                m_Delegate.ShowAlertMessage("Please check the format of device serial.", false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                return;
            }

            m_Serial.StageSerialSetRequest(strSerial);
            // Waits 100 ms after the set request before sending the check request.
            Thread.Sleep(100);
            m_Serial.StageSerialCheckRequest();
        }

        /// <summary>
        /// Shows a serial number in the label. It can be called from any thread.
        /// </summary>
        public void SetSerialNo(string no)
        {
            // When called off the UI thread, the method calls itself again through Invoke. Invoke
            // waits until the label has been updated on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate ()
                {
                    this.SetSerialNo(no);
                }));
                return;
            }

            lblSetSerialNo.Text = no;
        }

        /// <summary>
        /// Fills the speed, acceleration and deceleration boxes of one axis from a motion profile
        /// reply. It uses the same UI-thread hand-off as SetSerialNo.
        /// </summary>
        private void ReadMotionProfile(SERIAL.STAGE axis, byte speed, short accelate, short reduction)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate ()
                {
                    this.ReadMotionProfile(axis, speed, accelate, reduction);
                }));
                return;
            }

            // X_DETAIL fills the X boxes, Y_DETAIL the Y boxes and ZERO the Z boxes. Any other
            // axis value leaves every box unchanged.
            if (axis == SERIAL.STAGE.X_DETAIL)
            {
                txtXMultiSpeed.Text = speed.ToString();
                txtXMultiAccelate.Text = accelate.ToString();
                txtXMultiReduction.Text = reduction.ToString();
            }
            else if (axis == SERIAL.STAGE.Y_DETAIL)
            {
                txtYMultiSpeed.Text = speed.ToString();
                txtYMultiAccelate.Text = accelate.ToString();
                txtYMultiReduction.Text = reduction.ToString();
            }
            else if (axis == SERIAL.STAGE.ZERO)
            {
                txtZMultiSpeed.Text = speed.ToString();
                txtZMultiAccelate.Text = accelate.ToString();
                txtZMultiReduction.Text = reduction.ToString();
            }
        }

        private void chkFancontrol_MouseUp(object sender, MouseEventArgs e)
        {
            // Sends the checkbox's current state as the on/off value for fan 0.
            m_Serial.FanControlRequest(0, chkFancontrol.Checked);
        }

        private void btnAVIopen_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btnSelfDiagnosis_MouseUp(object sender, MouseEventArgs e)
        {
            // The dialog is built with the owning main form.
            using (FormSelfDiagnosis frm = new FormSelfDiagnosis((FormMain)Owner))
            {
                // Reading frm.Handle creates the window handle before the dialog is shown.
                // m_SelfDiagnosisHandle holds that handle only while the dialog is open and is set
                // back to IntPtr.Zero once ShowDialog returns.
                m_SelfDiagnosisHandle = frm.Handle;
                frm.ShowDialog();
                m_SelfDiagnosisHandle = System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Four read buttons share this handler, and the sender decides which filter stroke
        /// direction is asked for. The reply comes back through FilterStrokeRead, which fills the
        /// box of the same letter.
        /// </summary>
        private void btnFilterRead_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender.Equals(btnFilterARead))
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_RFP);
            }
            else if (sender.Equals(btnFilterBRead))
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_DAPI);
            }
            else if (sender.Equals(btnFilterCRead))
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.DAPI_GFP);
            }
            else if (sender.Equals(btnFilterDRead))
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.RFP_GFP);
            }
        }

        /// <summary>
        /// Four set buttons share this handler. Each button parses its own text box and sends that
        /// value with the direction matching its letter, the same pairing the read handler uses.
        /// </summary>
        private void btnFilterSet_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender.Equals(btnFilterASet))
            {
                // short.TryParse fails on empty or non-numeric text or on values outside
                // -32768..32767. Nothing is sent in that case.
                if (short.TryParse(txtFilterAValue.Text, out short nValue)) m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.GFP_RFP, nValue);
            }
            else if (sender.Equals(btnFilterBSet))
            {
                if (short.TryParse(txtFilterBValue.Text, out short nValue)) m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.GFP_DAPI, nValue);
            }
            else if (sender.Equals(btnFilterCSet))
            {
                if (short.TryParse(txtFilterCValue.Text, out short nValue)) m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.DAPI_GFP, nValue);
            }
            else if (sender.Equals(btnFilterDSet))
            {
                if (short.TryParse(txtFilterDValue.Text, out short nValue)) m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.RFP_GFP, nValue);
            }
        }

        /// <summary>
        /// Shows a filter stroke value reported by the device in the box for its direction: A for
        /// GFP_RFP, B for GFP_DAPI, C for DAPI_GFP and D for RFP_GFP. A read followed by a set
        /// therefore round-trips through the same box.
        /// </summary>
        public void FilterStrokeRead(Global.FILTERSTOKE_DIRECTION direction, short value)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate ()
                {
                    this.FilterStrokeRead(direction, value);
                }));
                return;
            }

            if (direction == Global.FILTERSTOKE_DIRECTION.GFP_RFP)
            {
                txtFilterAValue.Text = value.ToString();
            }
            else if (direction == Global.FILTERSTOKE_DIRECTION.GFP_DAPI)
            {
                txtFilterBValue.Text = value.ToString();
            }
            else if (direction == Global.FILTERSTOKE_DIRECTION.DAPI_GFP)
            {
                txtFilterCValue.Text = value.ToString();
            }
            else if (direction == Global.FILTERSTOKE_DIRECTION.RFP_GFP)
            {
                txtFilterDValue.Text = value.ToString();
            }
        }

        /// <summary>
        /// Shows the filter motion profile (speed, acceleration, deceleration) from a device reply.
        /// It moves to the UI thread first, like the other reply callbacks.
        /// </summary>
        public void FilterProfileRead(byte speed, short accelate, short reduction)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate ()
                {
                    this.FilterProfileRead(speed, accelate, reduction);
                }));
                return;
            }

            txtFilterSpeed.Text = speed.ToString();
            txtFilterAccel.Text = accelate.ToString();
            txtFilterDecel.Text = reduction.ToString();
        }

        /// <summary>
        /// Toggles the serial link. If the port is open, the serial thread is stopped. Otherwise
        /// the thread is started on the selected port name with the selected baud rate.
        /// </summary>
        private void btnComportOpen_MouseUp(object sender, MouseEventArgs e)
        {
            if (((FormMain)Owner).m_Serial != null &&
                m_Serial.m_SerialPort != null &&
                m_Serial.m_SerialPort.IsOpen)
            {
                m_Serial.StopSerialThread();
            }
            else
            {
                // The baud rate is parsed from the combo box's selected item text. Connected is
                // set only when StartSerialThread reports success.
                if (cmbComportName.SelectedItem.ToString() != "" &&
                    m_Serial.StartSerialThread(cmbComportName.SelectedItem.ToString(), int.Parse(cmbComportBaudrate.SelectedItem.ToString()), false))
                {
                    m_Serial.Connected = true;
                }
            }

            // The button caption comes from GetSerialStatus after either branch, not from the
            // branch taken. A failed open therefore still reads "connect".
            btnComportOpen.Text = m_Serial.GetSerialStatus() ? "disconnect" : "connect";
        }

        /// <summary>
        /// Toggles the camera. Disconnecting uninitializes the camera, drops the main form's
        /// reference to it and resets the serial label. Connecting asks the main form to connect,
        /// then reads the serial number of the first enumerated camera.
        /// </summary>
        private void btnCameraConnect_MouseUp(object sender, MouseEventArgs e)
        {
            if (((FormMain)Owner).m_Camera != null && ((FormMain)Owner).m_Camera.m_bInit == true)
            {
                ((FormMain)Owner).m_Camera.CameraUnInit(true);
                ((FormMain)Owner).m_Camera.m_bInit = false;
                ((FormMain)Owner).m_Camera = null;
                ((FormMain)Owner).ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false);
                lblCameraSerial.Text = "Unknown";
            }
            else
            {
                ((FormMain)Owner).CameraConnect(true, true);
                // Both branches refresh the main form in ADMINSYSTEM view mode after the camera
                // state changes.
                if (Owner != null) ((FormMain)Owner).ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false);
                LucamVersion[] _cameras = new LucamVersion[1];
                // EnumCameras replaces the one-element array made on the line above. When no
                // camera is found, the label keeps its previous text.
                _cameras = Lumenera.USB.api.EnumCameras();
                if (_cameras.Length != 0)
                {
                    lblCameraSerial.Text = _cameras[0].SerialNumber.ToString();
                }
            }
        }

        private void btnSystemClear_MouseUp(object sender, MouseEventArgs e)
        {
            // The deletion runs on a pool thread, and the progress dialog is shown after queuing.
            // SystemFileDelete closes the dialog with HideProgress when it finishes.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SystemFileDelete), null);
            m_Delegate.ShowDialogProgress();
        }

        /// <summary>
        /// Clears stored data under the software and database paths. Each folder or file has its
        /// own try block with an empty catch, so a locked or missing item does not stop the rest.
        /// </summary>
        private void SystemFileDelete(object param)
        {
            try
            {
                // For folders under the software path, a folder that existed is deleted with its
                // contents and recreated empty. A folder that did not exist is not created.
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\SYSTEM"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\SYSTEM", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\SYSTEM");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\LOG"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\LOG", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\LOG");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\OPTIONPARAM"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\OPTIONPARAM", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\OPTIONPARAM");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\FLUIDIGMPARAM"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\FLUIDIGMPARAM", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\FLUIDIGMPARAM");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\TIMELAPSE"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\TIMELAPSE", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\TIMELAPSE");
                }
            }
            catch { }
            try
            {
                // The database-path TIMELAPSE folder is recreated after deletion, like the
                // software-path folders.
                if (Directory.Exists(((FormMain)Owner).m_databasepath + "\\TIMELAPSE"))
                {
                    Directory.Delete(((FormMain)Owner).m_databasepath + "\\TIMELAPSE", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_databasepath + "\\TIMELAPSE");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\IMAGE"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\IMAGE", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\IMAGE");
                }
            }
            catch { }
            try
            {
                // The database-path IMAGE folder is deleted without being recreated. The
                // database-path SCAN and MAP folders below are handled the same way.
                if (Directory.Exists(((FormMain)Owner).m_databasepath + "\\IMAGE"))
                {
                    Directory.Delete(((FormMain)Owner).m_databasepath + "\\IMAGE", true);
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\SCAN"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\SCAN", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\SCAN");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_databasepath + "\\SCAN"))
                {
                    Directory.Delete(((FormMain)Owner).m_databasepath + "\\SCAN", true);
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\MAP"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\MAP", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\MAP");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_databasepath + "\\MAP"))
                {
                    Directory.Delete(((FormMain)Owner).m_databasepath + "\\MAP", true);
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\CAMERALOG"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\CAMERALOG", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\CAMERALOG");
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(((FormMain)Owner).m_softwarepath + "\\CAMERATESTLOG"))
                {
                    Directory.Delete(((FormMain)Owner).m_softwarepath + "\\CAMERATESTLOG", true);
                    ClassFunctions.CreateDirectory(((FormMain)Owner).m_softwarepath + "\\CAMERATESTLOG");
                }
            }
            catch { }
            try
            {
                // The two device info XML files are deleted outright. Code that needs the device
                // file, such as the reset-counter handlers, recreates it through CreateDeviceInfo
                // when it is missing.
                if (File.Exists(((FormMain)Owner).m_softwarepath + "\\DEVICEINFO.XML"))
                {
                    File.Delete(((FormMain)Owner).m_softwarepath + "\\DEVICEINFO.XML");
                }
            }
            catch { }
            try
            {
                if (File.Exists(((FormMain)Owner).m_softwarepath + "\\DEVICEUVINFO.XML"))
                {
                    File.Delete(((FormMain)Owner).m_softwarepath + "\\DEVICEUVINFO.XML");
                }
            }
            catch { }

            // Runs after every step, whether or not the steps failed, and closes the dialog opened
            // by btnSystemClear_MouseUp.
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Starts or stops the repeated initialize test. While the test runs, a click only clears
        /// m_bInitialTestThread, and the worker notices this at its next check of the flag.
        /// </summary>
        private void btnInitTest_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bInitialTestThread == true)
            {
                m_bInitialTestThread = false;
                return;
            }

            this.btnInitTest.Text = "initialize stop";
            ThreadPool.QueueUserWorkItem(new WaitCallback(InitialTestThread), null);
        }

        /// <summary>
        /// Repeats a cycle until it is stopped or times out. Each cycle reboots the firmware, waits
        /// 10 s, then polls the initialize status until the stage reports that all axes are
        /// initialized. The flag is set to true here, on the pool thread, and not in the click
        /// handler.
        /// </summary>
        private void InitialTestThread(object param)
        {
            m_bInitialTestThread = true;

            while (m_bInitialTestThread == true)
            {
                m_Serial.FirmwareRebootRequest();
                Thread.Sleep(10000);

                // The 120-second timeout is measured from this moment, after the 10-second wait,
                // so one cycle can run for about 130 s in all.
                DateTime now = DateTime.Now;
                bool bTimeout = false;
                // Each pass waits 1 s, sends an initialize check, then polls every 10 ms until the
                // response flag is set, the test is stopped or the timeout passes.
                while (m_bInitialTestThread == true && bTimeout == false)
                {
                    Thread.Sleep(1000);
                    m_Serial.InitializeCheckRequest();
                    do
                    {
                        Thread.Sleep(10);
                        if (Math.Abs(DateTime.Now.Subtract(now).TotalSeconds) >= 120)
                        {
                            bTimeout = true;
                            break;
                        }
                    }
                    while (m_bInitialTestThread == true && m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == false);

                    // A cycle ends only when a check response has arrived and the main form's
                    // bInitAll is true. A response without bInitAll sends a new check on the next
                    // pass.
                    if (m_bInitialTestThread == true && m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true && ((FormMain)Owner).m_StageInitialStatus.bInitAll == true)
                    {
                        break;
                    }
                }

                // A timeout ends the whole test. A cycle that finishes normally goes back to the
                // top and reboots again, so the test keeps cycling until the user stops it.
                if (bTimeout == true)
                {
                    break;
                }
            }

            // Clears the flag so the next click starts a new test. The caption is restored on the
            // UI thread through Invoke.
            m_bInitialTestThread = false;
            Invoke(new MethodInvoker(delegate ()
            {
                this.btnInitTest.Text = "initialize test";
            }));
        }

        /// <summary>
        /// Fetches the published version information on a pool thread. Either way it closes the
        /// progress message, and it raises an alert when the download fails.
        /// </summary>
        private void FTPCheckThread(object param)
        {
            m_FTPIP = "ftp://203.0.113.60/";

            if (GetFTPVersion(m_FTPIP) == false)
            {
                m_Delegate.HideProgressMessage(false, DialogResult.OK);
                m_Delegate.ShowAlertMessage("Cannot find information. Check for your network connection.", false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                return;
            }

            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }

        /// <summary>
        /// Downloads VersionInfo.xml into the software path, using FTP credentials from the
        /// resources. It then reads the software, firmware and camera paths into m_SoftewarePath,
        /// m_FirmwarePath and m_CamPath. The three version strings are read but not kept. The
        /// method returns false only when the download fails.
        /// </summary>
        private bool GetFTPVersion(string ipaddress)
        {
            Thread.Sleep(250);

            ClassFTP FTPConnect = new ClassFTP(ipaddress, Resources.FtpUserName, Resources.FtpPassword);
            if (FTPConnect.download("Update/JuLIStageBeta/VersionInfo.xml", ((FormMain)Owner).m_softwarepath + "\\VersionInfo.xml", IntPtr.Zero) == true)
            {
                ClassXml SystemXML = new ClassXml(((FormMain)Owner).m_softwarepath + "\\VersionInfo.xml");
                SystemXML.LoadSystemVersionInfo(out string tempver1, out m_SoftewarePath, out string tempver2, out m_FirmwarePath, out string tempver3, out m_CamPath);
            }
            else
            {
                return false;
            }
            return true;
        }
        
        private void btnSWupdate_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btnFWupdate_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The timer stays disabled while the handler runs, so ticks do not overlap. The labels
        /// show the reply to the previous tick's request, and this tick's request is answered by
        /// the next tick.
        /// </summary>
        private void TempTimer_Tick(object sender, EventArgs e)
        {
            TempTimer.Enabled = false;

            if (m_Serial.m_ResponseStatus.m_bTempHumStatusResponse == true)
            {
                // The temperature arrives in hundredths of a degree and is shown with two digits
                // on each side of the point. For example, 2345 shows as "23.45 ℃" and 512 as
                // "05.12 ℃".
                lblTemp.Text = (m_Serial.m_ResponseStatus.m_nTemp / 100.0f).ToString("00.00") + " ℃";
                lblHum.Text = m_Serial.m_ResponseStatus.m_nHum.ToString() + " %";
            }

            m_Serial.TempHumStatusRequest();

            TempTimer.Enabled = true;
        }

        /// <summary>
        /// Updates the three exposure values of the channel whose button was pressed. A field whose
        /// box does not parse as an int keeps its old value. The channel's whole camera setting is
        /// written to the system XML even when no field parsed.
        /// </summary>
        private void btnExposure_MouseUp(object sender, MouseEventArgs e)
        {
            int nExposureN = 0, nExposureS = 0, nExposureSS = 0;

            if (sender.Equals(btnExposureB))
            {
                if (int.TryParse(txtExposureBN.Text, out nExposureN) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_N = nExposureN;
                if (int.TryParse(txtExposureBS.Text, out nExposureS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_S = nExposureS;
                if (int.TryParse(txtExposureBSS.Text, out nExposureSS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_SS = nExposureSS;
                ((FormMain)Owner).m_SystemXml.SetCameraValue(Global.CHANNEL.BRIGHT, ((FormMain)Owner).m_CameraSetInfo);
            }
            else if (sender.Equals(btnExposureG))
            {
                if (int.TryParse(txtExposureGN.Text, out nExposureN) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_N = nExposureN;
                if (int.TryParse(txtExposureGS.Text, out nExposureS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_S = nExposureS;
                if (int.TryParse(txtExposureGSS.Text, out nExposureSS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_SS = nExposureSS;
                ((FormMain)Owner).m_SystemXml.SetCameraValue(Global.CHANNEL.GFP, ((FormMain)Owner).m_CameraSetInfo);
            }
            else if (sender.Equals(btnExposureR))
            {
                if (int.TryParse(txtExposureRN.Text, out nExposureN) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_N = nExposureN;
                if (int.TryParse(txtExposureRS.Text, out nExposureS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_S = nExposureS;
                if (int.TryParse(txtExposureRSS.Text, out nExposureSS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_SS = nExposureSS;
                ((FormMain)Owner).m_SystemXml.SetCameraValue(Global.CHANNEL.RFP, ((FormMain)Owner).m_CameraSetInfo);
            }
            else if (sender.Equals(btnExposureD))
            {
                if (int.TryParse(txtExposureDN.Text, out nExposureN) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_N = nExposureN;
                if (int.TryParse(txtExposureDS.Text, out nExposureS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_S = nExposureS;
                if (int.TryParse(txtExposureDSS.Text, out nExposureSS) == true) ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_SS = nExposureSS;
                ((FormMain)Owner).m_SystemXml.SetCameraValue(Global.CHANNEL.DAPI, ((FormMain)Owner).m_CameraSetInfo);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            ((FormMain)Owner).m_bInitPositionUse = checkBox1.Checked;
            ((FormMain)Owner).m_SystemXml.SetInitPositionUse(((FormMain)Owner).m_bInitPositionUse);
        }

        /// <summary>
        /// Saves the camera error system alert value. Text that is not an int changes nothing in
        /// memory or in the XML. The three handlers below follow the same parse, store and save
        /// steps for their own settings.
        /// </summary>
        private void button3_MouseUp(object sender, MouseEventArgs e)
        {
            int nAlarm = 0;
            if (int.TryParse(txtCameraErrorSystemAlert.Text, out nAlarm) == true)
            {
                ((FormMain)Owner).m_CameraErrorSystemAlarm = nAlarm;
                ((FormMain)Owner).m_SystemXml.SetSystemCameraErrorSystemAlert(((FormMain)Owner).m_CameraErrorSystemAlarm);
            }
        }

        private void btnSetCameraAlert_MouseUp(object sender, MouseEventArgs e)
        {
            int nAlarm = 0;
            if (int.TryParse(txtCameraErrorAlert.Text, out nAlarm) == true)
            {
                ((FormMain)Owner).m_CameraErrorAlarm = nAlarm;
                ((FormMain)Owner).m_SystemXml.SetSystemCameraErrorAlert(((FormMain)Owner).m_CameraErrorAlarm);
            }
        }

        private void btnSetUVAlert_MouseUp(object sender, MouseEventArgs e)
        {
            int nAlarm = 0;
            if (int.TryParse(txtUVAlert.Text, out nAlarm) == true)
            {
                ((FormMain)Owner).m_UVAlertTime = nAlarm;
                ((FormMain)Owner).m_SystemXml.SetSystemUVAlert(((FormMain)Owner).m_UVAlertTime);
            }
        }

        private void btnSetUVTime_MouseUp(object sender, MouseEventArgs e)
        {
            int nAlarm = 0;
            if (int.TryParse(txtUVTime.Text, out nAlarm) == true)
            {
                ((FormMain)Owner).m_UVRunningTime = nAlarm;
                ((FormMain)Owner).m_SystemXml.SetSystemUVTime(((FormMain)Owner).m_UVRunningTime);
            }
        }

        /// <summary>
        /// While the camera reset test dialog is open, m_bDeviceChangeContinue is true and the main
        /// form's window-procedure handling is switched off. Both are restored after ShowDialog
        /// returns.
        /// </summary>
        private void button6_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bDeviceChangeContinue = true;
            ((FormMain)Owner).SetWndProcStart(false);

            FormCameraResetTest frmCameraResetTest = new FormCameraResetTest(Owner);
            frmCameraResetTest.ShowDialog();

            ((FormMain)Owner).m_bDeviceChangeContinue = false;
            ((FormMain)Owner).SetWndProcStart(true);
        }

        /// <summary>
        /// Stores the camera reset sleep value on the main form and saves it. Text that does not
        /// parse leaves the value unchanged.
        /// </summary>
        private void btnCameraResetSleep_MouseUp(object sender, MouseEventArgs e)
        {
            int nCameraResetSleep = 0;
            if (int.TryParse(txtCameraResetSleep.Text, out nCameraResetSleep) == true)
            {
                ((FormMain)Owner).m_CameraResetSleep = nCameraResetSleep;
                ((FormMain)Owner).m_SystemXml.SetSystemCameraResetSleep(((FormMain)Owner).m_CameraResetSleep);
            }
        }

        /// <summary>
        /// Sets the main form's running time to zero in memory and shows the new value. This
        /// handler does not write it to any XML file.
        /// </summary>
        private void btnDeviceRunningTimeReset_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_RunningTime = 0;
            txtDeviceRunningTime.Text = string.Format("{0}", ((FormMain)Owner).m_RunningTime);
        }

        /// <summary>
        /// Resets the camera hardware reset counter for the current device serial. The device XML
        /// is created first if it is missing, so the write has a file to go into. The last argument
        /// is true here and false in the software reset handler.
        /// </summary>
        private void btnCameraHWReset_MouseUp(object sender, MouseEventArgs e)
        {
            if (!File.Exists(((FormMain)Owner).m_DeviceXml.XmlPath))
            {
                ((FormMain)Owner).CreateDeviceInfo();
            }
            ((FormMain)Owner).m_TotalHWReset = 0;
            ((FormMain)Owner).m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_TotalHWReset, true);
            txtCameraHWReset.Text = string.Format("{0}", ((FormMain)Owner).m_TotalHWReset);
        }

        private void btnCameraSWReset_MouseUp(object sender, MouseEventArgs e)
        {
            if (!File.Exists(((FormMain)Owner).m_DeviceXml.XmlPath))
            {
                ((FormMain)Owner).CreateDeviceInfo();
            }
            ((FormMain)Owner).m_TotalSWReset = 0;
            ((FormMain)Owner).m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_TotalSWReset, false);
            txtCameraSWReset.Text = string.Format("{0}", ((FormMain)Owner).m_TotalSWReset);
        }

        /// <summary>
        /// Same steps as the camera handlers, for the serial hardware reset counter. The serial
        /// software counter below uses false.
        /// </summary>
        private void btnSerialHWReset_MouseUp(object sender, MouseEventArgs e)
        {
            if (!File.Exists(((FormMain)Owner).m_DeviceXml.XmlPath))
            {
                ((FormMain)Owner).CreateDeviceInfo();
            }
            ((FormMain)Owner).m_SerialHWReset = 0;
            ((FormMain)Owner).m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_SerialHWReset, true);
            txtSerialHWReset.Text = string.Format("{0}", ((FormMain)Owner).m_SerialHWReset);
        }

        private void btnSerialSWReset_MouseUp(object sender, MouseEventArgs e)
        {
            if (!File.Exists(((FormMain)Owner).m_DeviceXml.XmlPath))
            {
                ((FormMain)Owner).CreateDeviceInfo();
            }
            ((FormMain)Owner).m_SerialSWReset = 0;
            ((FormMain)Owner).m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_SerialSWReset, false);
            txtSerialSWReset.Text = string.Format("{0}", ((FormMain)Owner).m_SerialSWReset);
        }


        /// <summary>
        /// Collects the CAMERALOG and LOG folders for zipping and upload. A click while a run is in
        /// progress is ignored, as m_bRunZipThread shows.
        /// </summary>
        private void btnRunZip_MouseUp(object sender, MouseEventArgs e)
        {
            string[] args = {((FormMain)Owner).m_softwarepath + "\\CAMERALOG",
                                ((FormMain)Owner).m_softwarepath + "\\LOG"};

            if (m_bRunZipThread == false)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(RunZipThread), (object)args);
                m_Delegate.ShowDialogProgress();
            }
        }

        /// <summary>
        /// Packs each existing source folder into a timestamped workspace folder, packs that
        /// folder, removes it and uploads the archive by FTP. The local archive is deleted after
        /// the upload.
        /// </summary>
        private void RunZipThread(object _object)
        {
            m_bRunZipThread = true;

            // The folder name is the device serial without its NUL padding (a serial shorter than
            // 16 characters is padded after it, see StageSerialSetRequest), then an
            // underscore, then the four-digit year and two-digit month, day, hour and minute. For
            // example, serial JS12 at 9:05 on the 3rd of month 7 gives names such as
            // JS12_<year>07030905.
            string strTargetFolderPath = ((FormMain)Owner).m_softwarepath + string.Format("\\WORKSPACE\\{0}_{1}{2:00}{3:00}{4:00}{5:00}", m_Serial.m_DeviceSerial.Trim('\0'),
                    DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute);
            // A click in the same minute for the same serial gives the same folder name, so an
            // existing folder is reused.
            if (System.IO.Directory.Exists(strTargetFolderPath) == false)
            {
                ClassFunctions.CreateDirectory(strTargetFolderPath);
            }

            string[] _array = (string[])_object;
            PrintSocketLog("create zip files.");
            foreach (var item in _array)
            {
                DirectoryInfo di = new DirectoryInfo(item);
                if (di.Exists == true)
                {
                    // Each source is packed under the target folder with its own folder name.
                    // Sources that do not exist are skipped.
                    CreateZip(di.FullName, strTargetFolderPath + "\\" + di.Name);
                }
            }
            PrintSocketLog("successed zip files.");

            // Packs the whole workspace folder, source and destination paths alike. The result is
            // looked for below as the folder path plus ".7z".
            CreateZip(strTargetFolderPath, strTargetFolderPath);

            // The unpacked folder is removed once it has been packed, so only the archive stays.
            if (Directory.Exists(strTargetFolderPath))
            {
                Directory.Delete(strTargetFolderPath, true);                
            }

            string strUploadFileName = strTargetFolderPath + ".7z";
            // The upload and the local delete happen only if the archive was produced. The
            // progress dialog is closed either way.
            if (File.Exists(strUploadFileName))
            {
                PrintSocketLog("connecting ftp server.");
                PrintSocketLog(string.Format("{0}", strUploadFileName));
                FileInfo fi = new FileInfo(strUploadFileName);

                // The log server's address is a setting (JULISTAGE_LOG_SERVER), else the maker's.
                ClassFTP FTPConnect = new ClassFTP(Environment.GetEnvironmentVariable("JULISTAGE_LOG_SERVER") ?? "ftp://203.0.113.39", "<FTP_USERNAME>", "<FTP_PASSWORD>");
                // The archive keeps its file name on the server, under the IQM/JuLI_Stage folder.
                FTPConnect.upload("IQM/JuLI_Stage/" + fi.Name, strUploadFileName);

                PrintSocketLog("uploding is ok.");
                File.Delete(strUploadFileName);
            }

            PrintSocketLog("all task is finished.");

            // The guard is cleared before the progress dialog closes, so a new run can be started
            // once the dialog is gone.
            m_bRunZipThread = false;
            m_Delegate.HideProgress(false);
        }
    }
}
