/*
 * Settings panel shown inside the main window: it mirrors and saves options held by the owning
 * FormMain (objective magnification, data folder, mouse direction, clock display, version check,
 * language, UV alarm), shows disk usage and version data, and runs software and firmware updates.
 * Handlers cast Owner to FormMain and write straight into its fields and XML stores, so the form
 * must be created with a FormMain owner. Device data arrives asynchronously: showing the form
 * attaches callbacks on the serial delegate and sends read requests, and those callbacks fill
 * labels and a DeviceParam snapshot. A firmware update reads that snapshot before a reboot
 * request, streams the hex file line by line in answer to single-byte prompts, and writes the
 * saved values back after reconnecting. Long work (FTP check, firmware, UV run, stage moves) runs
 * on pool threads behind progress dialogs reached through m_Delegate, and UI updates from those
 * threads go through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormSystemSetting : Form
    {
        private bool m_bInit = false;

        /// <summary>
        /// Both references are taken from the owning FormMain in the constructor, so stopping or
        /// restarting the port here affects the whole application. m_Camera is set to null once a
        /// firmware download has released the camera.
        /// </summary>
        public SERIAL m_Serial = null;
        public CAMERA m_Camera = null;

        /// <summary>
        /// Per-magnification scale sizes copied from the owner's magnification info when it is not
        /// null; otherwise they stay empty Size values.
        /// </summary>
        private Size m_ScaleX04 = new Size();
        private Size m_ScaleX10 = new Size();
        private Size m_ScaleX20 = new Size();

        private PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();

        /// <summary>
        /// Callbacks into the owner for captions, logging, alerts, progress dialogs and activation;
        /// every caption on this form is fetched through it.
        /// </summary>
        private Global.DELEGATE m_Delegate = null;

        /// <summary>
        /// m_bSavePoint turns true on the first magnification click, and from then on m_MeroryPoint
        /// holds the stage position read at that moment. btnLensSetting_MouseUp moves the stage
        /// back to it, and nothing in this form clears the flag, so later clicks keep the same
        /// point.
        /// </summary>
        private bool m_bSavePoint = false;
        private PLATEPOINT m_MeroryPoint = new PLATEPOINT();
        /// <summary>
        /// Pending magnification chosen with the radio buttons; it starts as the owner's value and
        /// reaches the owner and the system XML only when Set is pressed.
        /// </summary>
        private Global.MAGNIFICATION m_Magnification;

        /// <summary>
        /// Replaced by FTPCheckThread at the start of every check.
        /// </summary>
        string m_FTPIP = "ftp://203.0.113.10/";

        /// <summary>
        /// Filled through the out parameters of LoadSystemVersionInfo when the downloaded version
        /// file parses.
        /// </summary>
        private string m_SoftewarePath = null;
        private string m_FirmwarePath = null;
        private string m_camPath = null;

        /// <summary>
        /// Set true when FWDownloadProcess begins and back to false on its reboot-failure exit.
        /// </summary>
        public bool m_bFirmwareDownload = false;

        /// <summary>
        /// While true, ReadSerialNo ignores incoming serial numbers; FWDownloadProcess raises it
        /// while probing the port after flashing, so the serial captured before the update is not
        /// overwritten.
        /// </summary>
        private bool m_bReadSkipSerialNo = false;

        /// <summary>
        /// Run flag of UVSterilizationThread: its loop continues while this is true, and clearing
        /// it ends the run at the next 500 ms poll.
        /// </summary>
        private bool m_bUVSterilizationThread = false;

        /// <summary>
        /// Snapshot of device settings filled by the serial callbacks and GetDeviceParam, and
        /// written back to the device after a firmware download.
        /// </summary>
        DeviceParam m_DeviceParam = null;

        #region [DELEGATE] Function
        delegate bool DelegatePreview(Bitmap bitmap);
        #endregion

        /// <summary>
        /// Builds the panel from the owner's current state, so Owner must be a FormMain or the
        /// casts throw InvalidCastException. InitializeComponent must run first because every later
        /// line touches designer controls, and m_Delegate must be set before ApplyLanguagePack
        /// fetches captions through it.
        /// </summary>
        public FormSystemSetting(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();

            this.Owner = owner;
            m_Delegate = _delegate;

            m_Serial = ((FormMain)Owner).m_Serial;
            m_Camera = ((FormMain)Owner).m_Camera;

            // Layout is suspended while sizes, images and texts change and resumed with
            // ResumeLayout(true) at the end, so the panel is laid out once.
            this.SuspendLayout();

            ClassFunctions.ChangeButtonStyle(this);

            // Both online update buttons start disabled; GetFTPVersion enables them only after a
            // version file has been downloaded and parsed.
            btnFTPSWUpdate.SetImageEnable(false);
            btnFTPFWUpdate.SetImageEnable(false);

            // Two-image set for the version-check toggle, off picture then on picture.
            chkVersionCheck.InitImageButton(new Bitmap[]
            {
                Properties.Resources.versioncheck_off, Properties.Resources.versioncheck_on
            });

            // The designer gives type 2 a 109x107 size; both buttons are forced to 102x102 here so
            // the pair matches.
            btnMouseType1.Size = new Size(102, 102);
            btnMouseType2.Size = new Size(102, 102);
            btnMouseType1.InitImageButton(new Bitmap[]
            {
                Properties.Resources.type_1_off, Properties.Resources.type_1_on, Properties.Resources.type_1_off
            });
            btnMouseType2.InitImageButton(new Bitmap[]
            {
                Properties.Resources.type_2_off, Properties.Resources.type_2_on, Properties.Resources.type_2_off
            });
            BackgroundImage = Properties.Resources.background;

            //초기 설정값
            label25.Text = "MuviCyte Control";
            // Fixed texts and positions for the activation rows; label25 and btnCHRActivation are
            // hidden, so only the scratch-mode row is shown.
            label28.Text = "MuviCyte Scratch Mode";
            label25.Visible = false;
            btnCHRActivation.Visible = false;
            label28.Location = new Point(47, 724);
            btnScratchSTATActivation.Location = new Point(413, 717);

            // Set stays disabled until a magnification button is clicked; SetMagnification enables
            // it.
            btnLensSetting.SetImageEnable(false);
            // The disk picture is scaled to the box size; CheckDatabaseDriveSpace later draws the
            // usage bar into the box's BackgroundImage.
            picDiskSpace.Image = new Bitmap(Properties.Resources.disk, picDiskSpace.Size);

            // Exactly one button is locked and disabled, the one matching the owner's
            // magnification, so it cannot be chosen again. Example: X10 locks and disables
            // radioButton2 and leaves radioButton1 and radioButton3 clickable.
            radioButton1.SetImageLock(((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4);
            radioButton2.SetImageLock(((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10);
            radioButton3.SetImageLock(((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20);
            radioButton1.Enabled = (((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4) ? false : true;
            radioButton2.Enabled = (((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10) ? false : true;
            radioButton3.Enabled = (((FormMain)Owner).m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20) ? false : true;

            // Clock display and UV alarm use paired buttons: the one for the current state is
            // locked and disabled and the other enabled. With m_bDisplayTime true, radioButton10
            // (next to ON) is locked and only radioButton11 (next to OFF) can be clicked.
            radioButton10.SetImageLock(((FormMain)Owner).m_bDisplayTime);
            radioButton11.SetImageLock(!((FormMain)Owner).m_bDisplayTime);
            radioButton10.Enabled = !((FormMain)Owner).m_bDisplayTime;
            radioButton11.Enabled = ((FormMain)Owner).m_bDisplayTime;
            chkSterilizationAlarmOn.SetImageLock(((FormMain)Owner).m_bUVSterilizationAlarm);
            chkSterilizationAlarmOff.SetImageLock(!((FormMain)Owner).m_bUVSterilizationAlarm);
            chkSterilizationAlarmOn.Enabled = !((FormMain)Owner).m_bUVSterilizationAlarm;
            chkSterilizationAlarmOff.Enabled = ((FormMain)Owner).m_bUVSterilizationAlarm;

            // Shows the current data folder; btnSetDataPath_MouseUp refreshes it after a new
            // folder is accepted.
            txtDataPath.Text = ((FormMain)Owner).m_databasepath;

            if (((FormMain)Owner).m_MagnificationInfo != null)
            {
                m_ScaleX04 = ((FormMain)Owner).m_MagnificationInfo.ScaleX04;
                m_ScaleX10 = ((FormMain)Owner).m_MagnificationInfo.ScaleX10;
                m_ScaleX20 = ((FormMain)Owner).m_MagnificationInfo.ScaleX20;
            }

            // Inverse mouse control locks type 1, normal control locks type 2. The unlocked button
            // is the only clickable one, which mouseType_MouseUp relies on when it toggles.
            btnMouseType1.SetImageLock(((FormMain)Owner).m_bMouseControlInverse);
            btnMouseType1.Enabled = !((FormMain)Owner).m_bMouseControlInverse;
            btnMouseType2.SetImageLock(!((FormMain)Owner).m_bMouseControlInverse);
            btnMouseType2.Enabled = ((FormMain)Owner).m_bMouseControlInverse;

            chkVersionCheck.SetImageLock(((FormMain)Owner).m_bVersionCheck);

            lblVersion.Text = Properties.Resources.SoftwareVersion;
            // Fixed position inside the main window; OnLoad then slides the window in.
            Location = new Point(613, 16);

            m_Magnification = ((FormMain)Owner).m_MagnificationInfo.Magnification;

            btnCHRActivation.SetImageEnable(false);
            btnSOSActivation.SetImageEnable(false);

            ApplyLanguagePack();

            this.ResumeLayout(true);

            // Created last and empty; it is filled once the form is shown and the serial callbacks
            // fire.
            m_DeviceParam = new DeviceParam();
        }

        /// <summary>
        /// Replaces designer texts with captions from the active language pack, then fills the
        /// language list. When packs exist, the list begins with the default caption followed by
        /// each pack name in dictionary order, so index 0 stands for the default language.
        /// </summary>
        private void ApplyLanguagePack()
        {
            //text setting
            lblSetSerialNo.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            lblFWVersion1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            lblFWUpdateVersion.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            lblSWUpdateVersion.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            btnFTPSWCheck.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CHECK);
            btnFTPFWUpdate.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ONLINEUPDATE);
            btnSWUpdate.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MANUALUPDATE);
            btnFTPFWCheck.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CHECK);
            btnAdminSetting.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ADMINOPTION);
            btnSetDataPath.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SET);
            btnFTPSWUpdate.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ONLINEUPDATE);
            btnFWUpdate.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MANUALUPDATE);
            btnSetFilterHolder.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ADMINOPTION_LOCKING);
            btnLensSetting.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SET);

            label1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DISK_TOTALSPACE);
            label2.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DISK_FREESPACE);
            label3.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DISK_USEDSPACE);

            label20.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_LANGUAGE_USED);
            label18.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ADMINOPTION);
            label12.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DEVICE_SERIAL);
            label9.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OBJECTIVE_LENS_SETTING);
            label10.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DATA_PATH);
            label11.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MOUSE_CONTROL);

            label7.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_FIRMWARE_INFORMATION);
            label8.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SOFTWARE_INFORMATION);
            label14.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SOFTWARE_VERSION);
            label22.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATION);
            btnCHRActivation.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATION);
            btnScratchSTATActivation.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATION);
            label21.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DISPLAY_SYSTEMTIME);
            btnSelectLanguage.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SET);

            // Cleared first so a repeated call does not duplicate entries.
            cmbLanguages.Items.Clear();
            ClassLanguagePack packinfo = m_Delegate.GetLanguagePack();

            // With no language packs, Set is disabled and the combo box stays empty, so
            // btnSelectLanguage_MouseUp finds no selection.
            if (packinfo.LanguagePack.Count == 0)
            {
                btnSelectLanguage.SetImageEnable(false);
                lblCurrentLanguage.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT);
            }
            else
            {
                cmbLanguages.Items.Add(m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT));
                foreach (KeyValuePair<string, Dictionary<ClassLanguagePack.KEY, string>> pack in packinfo.LanguagePack)
                {
                    cmbLanguages.Items.Add(pack.Key);
                }

                // The current language name comes from the selected pack's CAPTION_LANGUAGE entry;
                // a selection without that entry shows the default caption.
                if (packinfo.SelectedLanguage.Count > 0 && packinfo.SelectedLanguage.ContainsKey(ClassLanguagePack.KEY.CAPTION_LANGUAGE))
                {
                    lblCurrentLanguage.Text = (packinfo.SelectedLanguage[ClassLanguagePack.KEY.CAPTION_LANGUAGE]);
                }
                else
                {
                    lblCurrentLanguage.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT);
                }
            }
        }


        /// <summary>
        /// Runs when the form is first shown: marks the form initialised, slides the window in over
        /// 350 ms and starts the 500 ms view refresh timer.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_bInit = true;
            // AW_SLIDE | AW_HOR_NEGATIVE
            Global.Win32.AnimateWindow(this.Handle, 350, 0x00040000 | 0x00000002);
            bgChangeTimer.Enabled = true;
        }

        /// <summary>
        /// Runs on each show and hide. On show with an open port, the handlers are detached and
        /// then attached, so repeated shows keep one subscription each; then read requests go out
        /// for serial number, firmware versions, stage zero points, filter strokes, motion profile
        /// and distances, and the replies land in the handlers below. Disk space is refreshed on
        /// every show, port or not.
        /// </summary>
        private void FormThreadOption_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true && m_Serial != null && m_Serial.GetSerialStatus() == true)
            {
                DetachSerialHandlers();

                m_Serial.m_Delegate.ReadStageZeroPoint += new Global.DELEGATE.DelegateReadStageZeroPoint(ReadStageZeroPoint);
                m_Serial.m_Delegate.ReadLongDistance += new Global.DELEGATE.DelegateReadDistance(ReadLongDistance);
                m_Serial.m_Delegate.ReadShortDistance += new Global.DELEGATE.DelegateReadDistance(ReadShortDistance);
                m_Serial.m_Delegate.FilterProfileRead += new Global.DELEGATE.DelegateFilterProfileRead(FilterProfileRead);
                m_Serial.m_Delegate.FilterStrokeRead += new Global.DELEGATE.DelegateFilterStrokeRead(FilterStrokeRead);
                m_Serial.m_Delegate.ReadSerialNo += new Global.DELEGATE.DelegateReadSerialNo(ReadSerialNo);
                m_Serial.m_Delegate.SetFirmwareVersion += new Global.DELEGATE.DelegateSetFirmwareVersion(SetFirmwareVersion);
                m_Serial.m_Delegate.HeatingReadVersion += new Global.DELEGATE.DelegateHeatingReadVersion(HeatingReadVersion);

                m_Serial.StageSerialCheckRequest();
                m_Serial.FirmwareVerCheckRequest();
                m_Serial.HeatingReadVersionRequest();

                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.X_DETAIL);
                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.Y_DETAIL);
                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.ZERO);

                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_RFP);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_DAPI);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.DAPI_GFP);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.RFP_GFP);

                m_Serial.FilterMotionReadRequest();
                m_Serial.FilterShortDistanceReadRequest();
                m_Serial.FilterLongDistanceReadRequest();

                // The sub firmware label is reset on each show; HeatingReadVersion overwrites it
                // when the reply arrives.
                lblFWVersion2.Text = "UnKnown";

                CheckActivationKey();
            }

            if (Visible == true)
            {
                CheckDatabaseDriveSpace();
            }
        }

        /// <summary>
        /// Finds the ready drive whose root name matches the data folder's root, then shows total,
        /// free and used space and paints a usage bar. Calls from other threads are marshalled to
        /// the UI thread first.
        /// </summary>
        private void CheckDatabaseDriveSpace()
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    CheckDatabaseDriveSpace();
                }));
                return;
            }

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(((FormMain)Owner).m_databasepath);

            // If no drive matches, the loop ends with i equal to the drive count, which selects
            // the else branch below.
            int i = 0;
            System.IO.DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
            for (i = 0; i < allDrives.Length; ++i)
            {
                if (allDrives[i].Name == dir.Root.Name && allDrives[i].IsReady == true)
                {
                    break;
                }
            }

            if (i < allDrives.Length)
            {
                // Free share in percent (the two divisions by 1024 cancel), then turned into used
                // share. Example: 500 GB total and 125 GB free give 25, so usedPercent becomes 75.
                float usedPercent = allDrives[i].TotalFreeSpace / 1024f * 100 / (allDrives[i].TotalSize / 1024f);
                usedPercent = 100f - usedPercent;

                // Sizes are whole megabytes with thousands separators; with the ###,### pattern a
                // value of 0 prints no digits. The percentage pattern prints 75 as 75.00 % and 5.5
                // as 05.50 %.
                txtDiskSpace1.Text = string.Format("{0:###,###} MByte", (allDrives[i].TotalSize / 1024 / 1024));
                txtDiskSpace2.Text = string.Format("{0:###,###} MByte", (allDrives[i].TotalFreeSpace / 1024 / 1024));
                txtDiskSpace3.Text = string.Format("{0:00.00} %", usedPercent);

                using (Bitmap bitmap = new Bitmap(picDiskSpace.Size.Width, picDiskSpace.Size.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Global.SoftwareInfo.DRALAREN_GRAY1);

                        using (SolidBrush gradientBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN2))
                        {
                            // The bar starts 5 px in and is 12 px shorter than the used share of
                            // the width: with the 360 px box and 75 % used, (int)(360 * 75 / 100f)
                            // - 12 = 258 px.
                            g.FillRectangle(gradientBrush, new Rectangle(5, 2, (int)(bitmap.Width * usedPercent / 100f) - 12, bitmap.Height - 4));
                            // A copy is assigned because the drawing bitmap is disposed when its
                            // using block ends.
                            picDiskSpace.BackgroundImage = new Bitmap(bitmap);
                        }
                    }
                }
                picDiskSpace.Invalidate();
            }
            else
            {
                // Only the total-space line changes when no drive is found; free space, used space
                // and the bar keep their previous values.
                txtDiskSpace1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            }
        }

        /// <summary>
        /// Returns the owner to preview mode and reapplies its preview camera settings.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).ChangeMainMode(Global.VIEWMODE.PREVIEW, false);
            ((FormMain)Owner).CameraValueSetting(((FormMain)Owner).m_PreviewMode, false, false, true);
        }

        /// <summary>
        /// The path label and disk figures are refreshed only when a new folder was accepted.
        /// </summary>
        private void btnSetDataPath_MouseUp(object sender, MouseEventArgs e)
        {
            if (SelectdatabasePath() == true)
            {
                txtDataPath.Text = ((FormMain)Owner).m_databasepath;
                CheckDatabaseDriveSpace();
            }
        }

        /// <summary>
        /// Lets the user pick a data folder with the camera paused for the dialog, and resumes the
        /// camera whatever the outcome. The desktop folder is refused with an alert. An accepted
        /// folder is stored on the owner, saved to the system XML and given IMAGE, SCAN and
        /// TIMELAPSE subfolders. Returns true only in that case; cancel or the desktop give false.
        /// </summary>
        public bool SelectdatabasePath()
        {
            ((FormMain)Owner).SetCameraPause(false);
            bool bSelect = false;

            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    if (folderBrowserDialog.SelectedPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) == true)
                    {
                        m_Delegate.ShowAlertMessage("The selected folder cannot be specified as a data path.", false, true, false, false, false, false, false);
                    }
                    else
                    {
                        ((FormMain)Owner).m_databasepath = folderBrowserDialog.SelectedPath;
                        ((FormMain)Owner).m_SystemXml.SetSystemDatapath(((FormMain)Owner).m_databasepath);

                        ClassFunctions.CreateDirectory(((FormMain)Owner).m_databasepath + "\\IMAGE", false);
                        ClassFunctions.CreateDirectory(((FormMain)Owner).m_databasepath + "\\SCAN", false);
                        ClassFunctions.CreateDirectory(((FormMain)Owner).m_databasepath + "\\TIMELAPSE", false);

                        bSelect = true;
                    }
                }
            }

            ((FormMain)Owner).SetCameraPlay(false);
            return bSelect;
        }

        /// <summary>
        /// Applies the pending magnification and returns the stage to the saved point. When the
        /// value differs from the owner's, it is stored and saved with the vessel type, the map XML
        /// file is deleted and each MAP subfolder is cleared so no map made at the old
        /// magnification remains, and scan and well-point info are rebuilt for the new scale.
        /// </summary>
        private void btnLensSetting_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_Magnification != ((FormMain)Owner).m_MagnificationInfo.Magnification)
            {
                ((FormMain)Owner).m_MagnificationInfo.Magnification = m_Magnification;

                ((FormMain)Owner).m_SystemXml.SetSystemSetting(((FormMain)Owner).m_MagnificationInfo.Magnification,
                    ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType);

                if(System.IO.File.Exists(((FormMain)Owner).m_MapXml.XmlPath) == true)
                {
                    System.IO.File.Delete(((FormMain)Owner).m_MapXml.XmlPath);
                }
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(((FormMain)Owner).m_softwarepath + "\\MAP");
                foreach (System.IO.DirectoryInfo subDirectory in directoryInfo.GetDirectories())
                {
                    ClassFunctions.ClearDirectory(subDirectory.FullName);
                }

                // Each magnification has its own stitch move, overlap and scale; a value matching
                // none of the three leaves the previous m_ScanInfo in place.
                if (m_Magnification == Global.MAGNIFICATION.X4)
                {
                    ((FormMain)Owner).m_ScanInfo = new SCANINFO(((FormMain)Owner).m_StitchMove0x04, ((FormMain)Owner).m_StitchOverLap0x04,
                        CAMERA.CameraResolution, ((FormMain)Owner).m_MagnificationInfo.ScaleX04);
                }
                else if (m_Magnification == Global.MAGNIFICATION.X10)
                {
                    ((FormMain)Owner).m_ScanInfo = new SCANINFO(((FormMain)Owner).m_StitchMove0x10, ((FormMain)Owner).m_StitchOverLap0x10,
                        CAMERA.CameraResolution, ((FormMain)Owner).m_MagnificationInfo.ScaleX10);
                }
                else if (m_Magnification == Global.MAGNIFICATION.X20)
                {
                    ((FormMain)Owner).m_ScanInfo = new SCANINFO(((FormMain)Owner).m_StitchMove0x20, ((FormMain)Owner).m_StitchOverLap0x20,
                        CAMERA.CameraResolution, ((FormMain)Owner).m_MagnificationInfo.ScaleX20);
                }

                ((FormMain)Owner).m_WellPointInfo = new WELLPOINTINFO(((FormMain)Owner).m_MagnificationInfo.ViewResolution, 
                    ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo);
            }

            // Set is disabled again until the next magnification click.
            btnLensSetting.SetImageEnable(false);

            // The target is m_MeroryPoint in the preview vessel, with zero for the other two
            // coordinates.
            PLATEPOINT platePoint = new PLATEPOINT(m_MeroryPoint.X, m_MeroryPoint.Y, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo,
                    -1, null);

            STAGEMOVETHREADINFO stageMove = new STAGEMOVETHREADINFO();
            // The move runs on a pool thread through the owner's StagePositionDualMoveThread, with
            // its return mode set to serial response, while the owner's progress dialog is shown.
            stageMove.SetMoveInfo(0, true, false, false, false, true, false, (int)Global.STAGEMOVE_RETURN.SERIAL_RESPONSE);
            ThreadPool.QueueUserWorkItem(new WaitCallback(((FormMain)Owner).StagePositionDualMoveThread), new object[]
            {
                stageMove,
                platePoint,
                false, false
            });

            ((FormMain)Owner).m_MessageClass.ShowDialogProgress();

            // All three magnification buttons are enabled again after Set, the selected one
            // included.
            radioButton1.Enabled = true;
            radioButton2.Enabled = true;
            radioButton3.Enabled = true;
        }

        /// <summary>
        /// Each magnification button disables itself at once so a second click cannot start another
        /// move, records its value and calls SetMagnification, which redraws the whole group.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, MouseEventArgs e)
        {
            radioButton1.Enabled = false;
            m_Magnification = Global.MAGNIFICATION.X4;
            SetMagnification();
        }

        private void radioButton2_CheckedChanged(object sender, MouseEventArgs e)
        {
            radioButton2.Enabled = false;
            m_Magnification = Global.MAGNIFICATION.X10;
            SetMagnification();
        }

        private void radioButton3_CheckedChanged(object sender, MouseEventArgs e)
        {
            radioButton3.Enabled = false;
            m_Magnification = Global.MAGNIFICATION.X20;
            SetMagnification();
        }

        /// <summary>
        /// Handles a magnification click: redraws the group for m_Magnification, saves the stage
        /// position on the first click only, then, with an open port, moves the stage to a fixed
        /// offset from the owner's stage initial point behind a progress dialog, and finally
        /// enables Set. m_Serial must not be null here.
        /// </summary>
        private void SetMagnification()
        {
            PLATEPOINT platePoint = null;
            if (m_Serial.GetSerialStatus() == true)
            {
                ClassFunctions.StagePositionRead(m_Serial, true, false, out platePoint);
            }

            radioButton1.SetImageLock(m_Magnification == Global.MAGNIFICATION.X4);
            radioButton2.SetImageLock(m_Magnification == Global.MAGNIFICATION.X10);
            radioButton3.SetImageLock(m_Magnification == Global.MAGNIFICATION.X20);
            radioButton1.Enabled = (m_Magnification == Global.MAGNIFICATION.X4) ? false : true;
            radioButton2.Enabled = (m_Magnification == Global.MAGNIFICATION.X10) ? false : true;
            radioButton3.Enabled = (m_Magnification == Global.MAGNIFICATION.X20) ? false : true;

            // Only the position before the first move is kept; later clicks start from the offset
            // position and leave the saved point unchanged.
            if (m_bSavePoint == false)
            {
                if (m_Serial.GetSerialStatus() == true)
                {
                    ClassFunctions.StagePositionRead(m_Serial, true, out platePoint);
                    m_MeroryPoint = new PLATEPOINT(platePoint.X, platePoint.Y, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo,
                        -1, null);
                }
                m_bSavePoint = true;
            }

            if (m_Serial.GetSerialStatus() == true)
            {
                // Offsets are half of each absolute span with integer division: |-193713 - 36810|
                // / 2 = 230523 / 2 = 115261 and |61308 - 210274| / 2 = 148966 / 2 = 74483, added
                // to m_StageInitPoint X and Y.
                int nXCenterMove = Math.Abs(-193713 - 36810) / 2;
                int nYCenterMove = Math.Abs(61308 - 210274) / 2;
                PLATEPOINT platePoint00 = new PLATEPOINT(((FormMain)Owner).m_StageInitPoint.X + nXCenterMove, 
                    ((FormMain)Owner).m_StageInitPoint.Y + nYCenterMove, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo,
                    -1, null);

                STAGEMOVETHREADINFO stageMove = new STAGEMOVETHREADINFO();
                stageMove.SetMoveInfo(0, true, false, false, false, true, false, (int)Global.STAGEMOVE_RETURN.SERIAL_RESPONSE);
                ThreadPool.QueueUserWorkItem(new WaitCallback(((FormMain)Owner).StagePositionDualMoveThread), new object[]
                {
                stageMove,
                platePoint00,
                false, false
                });

                ((FormMain)Owner).m_MessageClass.ShowDialogProgress();
            }

            btnLensSetting.SetImageEnable(true);
        }

        /// <summary>
        /// Serial callback for the main firmware version, marshalled to the UI thread. Everything
        /// before the first 'F' is dropped, so xxF123 shows as F123. A string without 'F' makes
        /// IndexOf return -1, and Remove throws for a negative start.
        /// </summary>
        public void SetFirmwareVersion(string ver)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    SetFirmwareVersion(ver);
                }));
                return;
            }

            lblFWVersion1.Text = ver.Remove(0, ver.IndexOf('F'));
        }

        /// <summary>
        /// Same trimming and marshalling as SetFirmwareVersion, for the sub firmware version label.
        /// </summary>
        public void HeatingReadVersion(string ver)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    HeatingReadVersion(ver);
                }));
                return;
            }

            lblFWVersion2.Text = ver.Remove(0, ver.IndexOf('F'));
        }

        /// <summary>
        /// Manual update from a chosen .exe, browsing from the current directory; after the
        /// self-check below, the picked file replaces the program through SoftwareUpdate.
        /// </summary>
        private void btnSWUpdate_MouseUp(object sender, MouseEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Environment.CurrentDirectory;
                openFileDialog.DefaultExt = "exe";
                openFileDialog.Filter = "exe (*.exe)|*.exe";
                openFileDialog.FilterIndex = 0;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Picking the running exe itself is refused; renaming it first would leave
                    // nothing to copy. The full paths are compared with one separator (a path picked
                    // under Mono has '/'); the comparison is case-sensitive.
                    if(System.IO.Path.GetFullPath(openFileDialog.FileName.Replace('\\', '/')).Equals(System.IO.Path.GetFullPath((((FormMain)Owner).m_softwarepath + "\\" + Properties.Resources.software_path).Replace('\\', '/'))) == true)
                    {
                        m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_SERVERERROR01), false, true, false, false, false, false, false);
                        return;
                    }

                    SoftwareUpdate(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Swaps the executable and restarts, in this order: any earlier backup is deleted, the
        /// current file is moved to the backup name, the new file is copied to the freed name, then
        /// camera and serial are stopped and the new process started before Application.Exit. If
        /// the copy throws after the move, the program file remains under the backup name.
        /// </summary>
        private void SoftwareUpdate(string newPath)
        {
            string oldSoftName = ((FormMain)Owner).m_softwarepath + "\\" + Properties.Resources.software_oldpath;
            string curSoftName = ((FormMain)Owner).m_softwarepath + "\\" + Properties.Resources.software_path;

            m_Delegate.PrintLog(string.Format("# software update @{0} --> @{1}", curSoftName, oldSoftName));

            System.Version curVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            System.IO.FileInfo file = new System.IO.FileInfo(newPath);

            if (System.IO.File.Exists(oldSoftName) == true)
            {
                System.IO.File.Delete(oldSoftName);
                Thread.Sleep(100);
                m_Delegate.PrintLog(string.Format("# software update old file delete."));
            }

            System.IO.File.Move(curSoftName, oldSoftName);
            Thread.Sleep(100);
            m_Delegate.PrintLog(string.Format("# software update old file move."));

            System.IO.File.Copy(file.FullName, curSoftName);
            m_Delegate.PrintLog(string.Format("# software update old file copy."));

            m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_COMPLETE_RESTART),
                false, true, false, false, false, false, false);

            // The camera is released only when it is playing, and the serial thread is stopped,
            // before the new instance starts.
            if (m_Camera != null && m_Camera.m_bPlay == true)
            {
                m_Camera.CameraUnInit(true);
            }
            if (m_Serial != null)
            {
                m_Serial.StopSerialThread();
            }
            Thread.Sleep(100);

            m_Delegate.PrintLog(string.Format("# software update new process is starting."));
            FormMain.ProcessStart(curSoftName);
            m_Delegate.PrintLog(string.Format("# software update this process is killed."));
            Application.Exit();
        }

        /// <summary>
        /// Starts the online version check on a pool thread and shows a progress message that
        /// FTPCheckThread hides when it finishes.
        /// </summary>
        private void btnFTPSWCheck_MouseUp(object sender, MouseEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(FTPCheckThread), null);
            m_Delegate.ShowProgressMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_CHECKONLINE), 
                false, false, false, false, false, 1, 2, false);
        }

        private void FTPCheckThread(object param)
        {
            // The update server's address is a setting (JULISTAGE_UPDATE_SERVER), else the maker's.
            m_FTPIP = Environment.GetEnvironmentVariable("JULISTAGE_UPDATE_SERVER") ?? "ftp://203.0.113.10/";

            // A network alert follows only when the version file could not be downloaded; a file
            // that downloads but does not parse just hides the dialog, with the update buttons
            // left disabled.
            if (GetFTPVersion(m_FTPIP) == false)
            {
                m_Delegate.HideProgressMessage(false, DialogResult.OK);
                m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_NETWORKERROR01), false, true, false, false, false, false, false);
            }
            else
            {
                m_Delegate.HideProgressMessage(false, DialogResult.OK);
            }
        }

        /// <summary>
        /// Downloads Update/VersionInfo.xml into the software folder using the FTP credentials held
        /// in resources, then reads software and firmware versions and paths from it. This runs off
        /// the UI thread, so labels and buttons change through Invoke. Returns false only when the
        /// download fails.
        /// </summary>
        private bool GetFTPVersion(string ipaddress)
        {
            Thread.Sleep(250);
            ClassFTP RemoteFTP = new ClassFTP(ipaddress, Properties.Resources.FtpUserName, Properties.Resources.FtpPassword);

            if (RemoteFTP.download("Update/VersionInfo.xml", ((FormMain)Owner).m_softwarepath + "\\VersionInfo.xml", IntPtr.Zero) == true)
            {
                string swVer, fwVer;
                ClassXml xml = new ClassXml(((FormMain)Owner).m_softwarepath + "\\VersionInfo.xml");
                string camVer, camAPI;
                if (xml.LoadSystemVersionInfo(out swVer, out m_SoftewarePath, out fwVer, out m_FirmwarePath, out camVer, out camAPI) == true)
                {
                    // On a parsed file the new versions are shown and both online update buttons
                    // enabled.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblSWUpdateVersion.Text = swVer;
                        lblFWUpdateVersion.Text = fwVer;
                        btnFTPSWUpdate.SetImageEnable(true);
                        btnFTPFWUpdate.SetImageEnable(true);
                    }));
                }
                else
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        btnFTPSWUpdate.SetImageEnable(false);
                        btnFTPFWUpdate.SetImageEnable(false);
                    }));
                }
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    btnFTPSWUpdate.SetImageEnable(false);
                    btnFTPFWUpdate.SetImageEnable(false);
                }));
                return false;
            }
            return true;
        }

        private void btnFTPSWUpdate_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Manual firmware update from a .hex file, run on a pool thread behind a progress dialog.
        /// </summary>
        private void btnFWUpdate_MouseUp(object sender, MouseEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Environment.CurrentDirectory;
                openFileDialog.DefaultExt = "hex";
                openFileDialog.Filter = "hex (*.hex)|*.hex";
                openFileDialog.FilterIndex = 0;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FirmwareDownload(openFileDialog.FileName, true);
                }
            }
        }

        private void btnFTPFWUpdate_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Firmware Download
        /// </summary>
        private void FirmwareDownload(string path, bool bThread)
        {
            // The step is reset first so the reboot wait in FWDownloadProcess starts from START.
            // With bThread the work runs on a pool thread behind a three-step progress dialog;
            // without it the work runs on the caller's thread and each reported progress step is
            // one higher.
            m_Serial.m_DownStep = SERIAL.DOWNLOADSTEP.START;

            if (bThread == true)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(FWDownloadProcess), new object[] { path, bThread });
                m_Delegate.ShowProgressMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_APPLYFIRMWARE), true, true, false, false, false, 3, 3, false);
            }
            else
            {
                FWDownloadProcess(new object[] { path, bThread });
            }
        }

        /// <summary>
        /// Firmware Download Function - Delegate
        /// </summary>
        /// <param name="objects"></param>
        public void FWDownloadProcess(object objects)
        {
            // Parameters arrive as object[] { path, bThread } because WaitCallback takes a single
            // object.
            m_bFirmwareDownload = true;

            object[] parameter = (object[])objects;

            string path = (string)(parameter[0]);
            bool bThread = (bool)(parameter[1]);

            string tempFilePath = null;

            m_Delegate.PrintLog(string.Format("# firmware update is starting."));

            if (bThread == true)
            {
                // Waits until the progress dialog has a window handle, so the step updates below
                // reach a dialog.
                while (m_Delegate.ProgessMessageHandle() == IntPtr.Zero)
                {
                    Thread.Sleep(1);
                }
            }

            System.IO.FileInfo file = new System.IO.FileInfo(path);
            tempFilePath = ((FormMain)Owner).m_softwarepath + "\\" + file.Name;
            // The file is copied into the software folder, overwriting any file of that name,
            // unless it already is that path; the rest of the method reads the copy.
            if (file.FullName != tempFilePath) file.CopyTo(tempFilePath, true);
            Thread.Sleep(10);

            m_Delegate.PrintLog(string.Format("# firmware file copy is complete."));

            ArrayList fileContent = new ArrayList();
            fileContent.Clear();

            string strLine = null;
            byte[] data = null;

            using (System.IO.StreamReader sr = new System.IO.StreamReader(tempFilePath))
            {
                // Each line is stored as Encoding.Default bytes plus CR LF, whatever ending it had
                // in the file. Example: a line of 43 ASCII characters becomes a 45-byte entry, and
                // a blank line a 2-byte entry.
                while ((strLine = sr.ReadLine()) != null)
                {
                    data = System.Text.Encoding.Default.GetBytes(strLine);
                    Array.Resize<byte>(ref data, data.Length + 2);
                    data[data.Length - 2] = 0x0D;
                    data[data.Length - 1] = 0x0A;
                    fileContent.Add(data);
                }
                sr.Close();
            }
            m_Delegate.PrintLog(string.Format("# firmware file read is complete."));

            // Cosmetic progress only: the bar grows by Count / 25 (at least 1) every 250 ms. Example: 2000
            // lines gives steps of 80 and about 6.25 s in 25 ticks. With an empty file the loop is
            // skipped.
            int waitting = fileContent.Count;
            int nProgressPercent = 0;
            int nMaxSize = waitting;
            while (nProgressPercent < nMaxSize)
            {
                Thread.Sleep(250);
                nProgressPercent += Math.Max(1, nMaxSize / 25);
                if (nProgressPercent > nMaxSize) nProgressPercent = nMaxSize;
                //update download1 progressbar
                m_Delegate.ChangeProgressMessageStep(bThread == true ? 1 : 2, nProgressPercent, waitting);
            }

            // Remembers whether the port already runs at 9600, the transfer speed, so the port is
            // reopened only when needed.
            bool bBaudrateToggle = false;
            if (m_Serial.Baudrate == 9600) bBaudrateToggle = true;

            // The snapshot is cleared and fully re-read just before rebooting, so the values
            // restored later are the device's present ones. The re-read relies on the callbacks
            // attached when the form was shown.
            if (m_DeviceParam.DeviceSerial != null)
            {
                m_Delegate.PrintLog(string.Format("# old device serial is {0}.", m_DeviceParam.DeviceSerial));
            }
            m_DeviceParam.DeviceSerial = null;
            m_DeviceParam.InitX = 0;
            m_DeviceParam.InitY = 0;
            m_DeviceParam.InitZ = 0;
            m_DeviceParam.ShortDistance = 0;
            m_DeviceParam.LongDistance = 0;
            m_DeviceParam.FilterAValue = 0;
            m_DeviceParam.FilterBValue = 0;
            m_DeviceParam.FilterCValue = 0;
            m_DeviceParam.FilterDValue = 0;
            m_DeviceParam.FilterSpeed = 0;
            m_DeviceParam.FilterAccelate = 0;
            m_DeviceParam.FilterReduction = 0;
            GetDeviceParam();

            m_Delegate.PrintLog(string.Format("# device is rebooting."));
            // Reboot handshake, with m_DownStep set from the serial side. On REBOOT_NAK the user
            // is asked: OK resends the request; any other answer shows the failure alert, clears
            // both flags and abandons the update. The loop polls every millisecond until
            // REBOOT_ACK.
            m_Serial.m_bFirmDown = false;

            //reboot
            m_Serial.FirmwareRebootRequest();

            do
            {
                Thread.Sleep(1);
                if (m_Serial.m_DownStep == SERIAL.DOWNLOADSTEP.REBOOT_NAK)
                {
                    if (m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_COMPLETE_RESTART_FAIL), false, true, false, false, false, false, false) == DialogResult.OK)
                    {
                        m_Serial.m_DownStep = SERIAL.DOWNLOADSTEP.START;
                        m_Serial.FirmwareRebootRequest();
                    }
                    else
                    {
                        Thread.Sleep(100);
                        m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_FIRMWARE_FAIL), false, true, false, false, false, false, false);
                        m_Serial.m_bFirmDown = false;
                        m_bFirmwareDownload = false;
                        return;
                    }
                }
            } while (m_Serial.m_DownStep != SERIAL.DOWNLOADSTEP.REBOOT_ACK);

            // Only an initialised camera is shut down, and the reference is dropped, before the
            // transfer.
            if (m_Camera != null && m_Camera.m_bInit == true)
            {
                m_Camera.CameraUnInit(true);
                m_Camera.m_bInit = false;
                m_Camera = null;
            }

            // m_bFirmDown marks transfer mode for the serial side while the loop below reads the
            // port directly.
            m_Serial.m_bFirmDown = true;

            m_Serial.m_DownStep = SERIAL.DOWNLOADSTEP.DATATRANSFER_STRAT;

            int intCnt = 0;

            bool bWorking = true;

            // When the port was not at 9600, the serial thread is restarted on the same port at
            // 9600.
            if (bBaudrateToggle == false)
            {
                m_Serial.StopSerialThread();

                m_Serial.StartSerialThread(m_Serial.PortName, 9600, false);
            }

            //Send File
            while (bWorking == true)
            {
                Thread.Sleep(1);
                // The transfer is driven by single bytes from the device: '>' is answered with 'B'
                // and restarts the count, each '!' sends the next stored line, '.' ends the loop,
                // and '#', '$', '%', '@' or '^' reset the count so the next '!' sends from the
                // first line again. Any other byte is ignored.
                if (m_Serial.m_SerialPort.BytesToRead > 0)
                {
                    int byteData = m_Serial.m_SerialPort.ReadByte();
                    switch (byteData)
                    {
                        case '>':
                            //start   
                            byte[] sres = new byte[1];
                            sres[0] = (byte)'B';
                            m_Serial.SendQueue(sres, 0, sres.Length);
                            // Progress restarts at 1 of the line count when the device signals the
                            // start.
                            m_Delegate.ChangeProgressMessageStep(bThread == true ? 2 : 3, 1, waitting);
                            intCnt = 0;
                            break;
                        case '!':
                            Thread.Sleep(1);
                            // A '!' after the last line sends nothing; the loop then waits for
                            // '.'.
                            if (intCnt < fileContent.Count)
                            {
                                m_Delegate.ChangeProgressMessageStep(bThread == true ? 2 : 3, intCnt + 1, waitting);

                                byte[] bt = null;
                                bt = new byte[((byte[])fileContent[intCnt]).Length];
                                Array.Copy((byte[])fileContent[intCnt], 0, bt, 0, bt.Length);
                                m_Serial.SendQueue(bt, 0, bt.Length);
                                ++intCnt;
                            }
                            break;
                        case '.':
                            //end
                            bWorking = false;
                            break;
                        case '#':
                        case '$':
                        case '%':
                        case '@':
                        case '^':
                            intCnt = 0;
                            break;
                        default:
                            break;
                    }
                }
            }

            // Transfer mode ends and the device gets five seconds before reconnection is tried.
            m_Serial.m_bFirmDown = false;
            Thread.Sleep(5000);

            // Reconnection tries 57600 first, then 9600, and only while the port name is still
            // listed. A try counts only when DeviceinformationCheck returns CORRECT_INFORMATION;
            // the first success ends the loop, and a missing port skips both tries with
            // bConnectFail left true.
            int[] baudrates = new int[2] { 57600, 9600 };
            bool bConnectFail = true;

            // Serial numbers read during probing are ignored so the saved one is kept.
            m_bReadSkipSerialNo = true;

            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            foreach(int baudrate in baudrates)
            {
                if (portNames.Contains(m_Serial.PortName))
                {
                    if (m_Serial.StartSerialThread(m_Serial.PortName, baudrate, false) == true)
                    {
                        int res = ((FormMain)Owner).DeviceinformationCheck(false);

                        bConnectFail = (res == (int)SERIAL.ResponseDevice.CORRECT_INFORMATION) ? false : true;
                    }
                }

                if (bConnectFail == false) break; //만약 연결이 됐다 한다면 그냥 for문을 빠져나옴
            }

            m_bReadSkipSerialNo = false;

            m_Delegate.PrintLog(string.Format("# firmware downlod is complete."));

            // Only after a good reconnection are versions re-requested and saved settings written
            // back, each non-zero value followed by a 50 ms pause; a value still zero or null,
            // because it was never read, is not written.
            if (bConnectFail == false)
            {
                m_Serial.HeatingReadVersionRequest();
                m_Serial.FirmwareVerCheckRequest();

                if (m_DeviceParam.DeviceSerial != null)
                {
                    m_Delegate.PrintLog(string.Format("# new device serial is {0}.", m_DeviceParam.DeviceSerial));
                    m_Serial.StageSerialSetRequest(m_DeviceParam.DeviceSerial);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.InitX != 0)
                {
                    m_Serial.StageInitialPointRequest(SERIAL.STAGE.X_DETAIL, m_DeviceParam.InitX);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.InitY != 0)
                {
                    m_Serial.StageInitialPointRequest(SERIAL.STAGE.Y_DETAIL, m_DeviceParam.InitY);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.InitZ != 0)
                {
                    m_Serial.StageInitialPointRequest(SERIAL.STAGE.ZERO, m_DeviceParam.InitZ);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.FilterAValue != 0)
                {
                    m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.GFP_RFP, m_DeviceParam.FilterAValue);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.FilterBValue != 0)
                {
                    m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.GFP_DAPI, m_DeviceParam.FilterBValue);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.FilterCValue != 0)
                {
                    m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.DAPI_GFP, m_DeviceParam.FilterCValue);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.FilterDValue != 0)
                {
                    m_Serial.FilterStrokeSet(Global.FILTERSTOKE_DIRECTION.RFP_GFP, m_DeviceParam.FilterDValue);
                    Thread.Sleep(50);
                }
                // The motion profile is written only when speed, acceleration and reduction are
                // all non-zero; the constructor values are replaced by the saved ones before
                // sending.
                if (m_DeviceParam.FilterSpeed != 0 && m_DeviceParam.FilterAccelate != 0 && m_DeviceParam.FilterReduction != 0)
                {
                    MOTORPROFILEPARAM profile = new MOTORPROFILEPARAM(50, 400, 400);
                    profile.Speed = m_DeviceParam.FilterSpeed;
                    profile.Accelate = m_DeviceParam.FilterAccelate;
                    profile.Reduction = m_DeviceParam.FilterReduction;
                    m_Serial.FilterMotionRequest(profile);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.ShortDistance != 0)
                {
                    m_Serial.FilterShortDistanceWriteRequest(m_DeviceParam.ShortDistance);
                    Thread.Sleep(50);
                }
                if (m_DeviceParam.LongDistance != 0)
                {
                    m_Serial.FilterLongDistanceWriteRequest(m_DeviceParam.LongDistance);
                    Thread.Sleep(50);
                }

                // Connected is set only on a successful reconnection.
                m_Serial.Connected = true;
            }
            
            // Second cosmetic progress run with the same timing as the first, shown whether or not
            // the reconnection worked.
            nProgressPercent = 0;
            nMaxSize = waitting;
            while (nProgressPercent < nMaxSize)
            {
                Thread.Sleep(250);
                nProgressPercent += Math.Max(1, nMaxSize / 25);
                if (nProgressPercent > nMaxSize) nProgressPercent = nMaxSize;
                //update download2 progressbar
                m_Delegate.ChangeProgressMessageStep(bThread == true ? 3 : 4, nProgressPercent, waitting);
            }
            // After the dialog is hidden, the owner's pan control is reinitialised and its COM
            // port auto-connect runs before the completion alert; InitPanControl(false) follows
            // the alert.
            m_Delegate.HideProgressMessage(false, DialogResult.OK);
            ((FormMain)Owner).InitPanControl(true);

            ((FormMain)Owner).AutoComportConnect(true);

            m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_COMPLETE_RESTART), false, true, false, false, false, false, false);

            ((FormMain)Owner).InitPanControl(false);
        }

        /// <summary>
        /// Opens the admin view. In admin mode the password dialog is skipped because the ||
        /// short-circuits before ShowDialog; otherwise the view opens only on OK. The password form
        /// gets a delegate forwarding a subset of this form's callbacks, plus the password from
        /// resources.
        /// </summary>
        private void btnAdminSetting_MouseUp(object sender, MouseEventArgs e)
        {
            FormAdminPassword FormAdminPassword = new FormAdminPassword(Owner, new Global.DELEGATE()
            {
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(m_Delegate.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(m_Delegate.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(m_Delegate.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(m_Delegate.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(m_Delegate.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(m_Delegate.HideProgressMessage),
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(m_Delegate.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(m_Delegate.HideAlertMessage),
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(m_Delegate.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(m_Delegate.HideProgress),
                GetCaption = new Global.DELEGATE.DelegateGetCaption(m_Delegate.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(m_Delegate.PrintLog)
            }, Properties.Resources.AdminPassword);
            
            if(((FormMain)Owner).m_bAdminMode == true || FormAdminPassword.ShowDialog() == DialogResult.OK)
            {
                ((FormMain)Owner).ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false);
            }
        }

        /// <summary>
        /// Shared by both mouse buttons. It toggles instead of reading the sender, which matches
        /// the click because only the unlocked button is enabled. The new value is saved to the
        /// system XML.
        /// </summary>
        private void mouseType_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bMouseControlInverse = !((FormMain)Owner).m_bMouseControlInverse;
            btnMouseType1.SetImageLock(((FormMain)Owner).m_bMouseControlInverse);
            btnMouseType1.Enabled = !((FormMain)Owner).m_bMouseControlInverse;
            btnMouseType2.SetImageLock(!((FormMain)Owner).m_bMouseControlInverse);
            btnMouseType2.Enabled = ((FormMain)Owner).m_bMouseControlInverse;

            ((FormMain)Owner).m_SystemXml.SetSystemMouseType(((FormMain)Owner).m_bMouseControlInverse);
        }

        /// <summary>
        /// Load handler; refreshes the activation button.
        /// </summary>
        private void FormSystemSetting_Load(object sender, EventArgs e)
        {
            CheckActivationKey();
        }

        /// <summary>
        /// Serial callback for the device serial, marshalled to the UI thread. Unless skipping is
        /// on, it shows the number, stores it in the snapshot for restoring after a firmware
        /// update, and reveals the scratch activation button.
        /// </summary>
        public void ReadSerialNo(string no)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    ReadSerialNo(no);
                }));
                return;
            }

            if (m_bReadSkipSerialNo == false)
            {
                lblSetSerialNo.Text = no;
                m_DeviceParam.DeviceSerial = no;

                btnScratchSTATActivation.Visible = true;
            }
        }

        /// <summary>
        /// Toggles the owner's version-check flag, redraws the toggle and saves the flag to the
        /// system XML.
        /// </summary>
        private void chkVersionCheck_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bVersionCheck = !((FormMain)Owner).m_bVersionCheck;
            chkVersionCheck.SetImageLock(((FormMain)Owner).m_bVersionCheck);
            ((FormMain)Owner).m_SystemXml.SetSystemVersionCheck(((FormMain)Owner).m_bVersionCheck);
        }

        /// <summary>
        /// Asks the owner to move the system to its initial position.
        /// </summary>
        private void btnSetFilterHolder_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).MoveSystemInitPosition();
        }

        /// <summary>
        /// Every 500 ms refreshes the owner's view image. The timer is stopped during the call so
        /// ticks do not stack, and restarted only while camera preview is on; once preview is off,
        /// only OnLoad in this form enables it again.
        /// </summary>
        private void bgChangeTimer_Tick(object sender, EventArgs e)
        {
            bgChangeTimer.Enabled = false;
            ((FormMain)Owner).SetViewControlImage();
            if (((FormMain)Owner).m_bCameraPreview == true)
                bgChangeTimer.Enabled = true;
        }

        /// <summary>
        /// Changes language by restarting. Nothing happens with no selection or when the selection
        /// equals the shown current language; otherwise the choice is saved through the owner's
        /// language XML, an alert is shown, a new instance is started and this one exits.
        /// </summary>
        private void btnSelectLanguage_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbLanguages.SelectedIndex < 0)
            {
                return;
            }
            string strSelectlang = cmbLanguages.Items[cmbLanguages.SelectedIndex].ToString();
            string strCurLang = lblCurrentLanguage.Text;
            if (strSelectlang.Equals(strCurLang) == true)
            {
                return;
            }

            ((FormMain)Owner).m_LanguageXml.LanguagePackLanguageChange(strSelectlang);
            lblCurrentLanguage.Text = strSelectlang;

            m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_LANGUAGE),
                            false, true, false, false, false, false, false);
            FormMain.ProcessStart(((FormMain)Owner).m_softwarepath + "\\" + Properties.Resources.software_path);
            Application.Exit();
        }

        /// <summary>
        /// radioButton10 and radioButton11 share one toggle; only the button for the state not in
        /// effect is enabled, so a toggle always moves to the clicked state. The flag is saved and
        /// the owner's clock visibility updated.
        /// </summary>
        private void radioButton10_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bDisplayTime = !((FormMain)Owner).m_bDisplayTime;
            ((FormMain)Owner).m_SystemXml.SetSystemDisplayTime(((FormMain)Owner).m_bDisplayTime);

            radioButton10.SetImageLock(((FormMain)Owner).m_bDisplayTime);
            radioButton11.SetImageLock(!((FormMain)Owner).m_bDisplayTime);
            radioButton10.Enabled = !((FormMain)Owner).m_bDisplayTime;
            radioButton11.Enabled = ((FormMain)Owner).m_bDisplayTime;

            ((FormMain)Owner).DisplayCurrentTimeVisibleChange(((FormMain)Owner).m_bDisplayTime);
        }

        /// <summary>
        /// Same toggle as radioButton10_MouseUp, reached from the OFF button.
        /// </summary>
        private void radioButton11_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bDisplayTime = !((FormMain)Owner).m_bDisplayTime;
            ((FormMain)Owner).m_SystemXml.SetSystemDisplayTime(((FormMain)Owner).m_bDisplayTime);

            radioButton10.SetImageLock(((FormMain)Owner).m_bDisplayTime);
            radioButton11.SetImageLock(!((FormMain)Owner).m_bDisplayTime);
            radioButton10.Enabled = !((FormMain)Owner).m_bDisplayTime;
            radioButton11.Enabled = ((FormMain)Owner).m_bDisplayTime;

            ((FormMain)Owner).DisplayCurrentTimeVisibleChange(((FormMain)Owner).m_bDisplayTime);
        }

        /// <summary>
        /// Shared by the four activation buttons; only the scratch-mode button starts an
        /// activation, through the optional DoActivation delegate, which does nothing when unset.
        /// </summary>
        private void btnActivation_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender.Equals(btnCHRActivation) == false && sender.Equals(btnScratchSTATActivation) == true)
            {
                m_Delegate.DoActivation?.Invoke(STATLibrary.Activation.ClassActivation.SCRATCHFUNCTION, "", true);
            }
        }

        /// <summary>
        /// Public hook so other code can refresh the activation button after the activation state
        /// changes.
        /// </summary>
        public void AlertActivationStatus()
        {
            CheckActivationKey();
        }

        /// <summary>
        /// Marshals to the UI thread, then shows the scratch function as activated with its button
        /// disabled, or offers activation with the button enabled.
        /// </summary>
        private void CheckActivationKey()
        {
            if(this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    CheckActivationKey();
                }));

                return;
            }

            if (m_Delegate.ActivationStatus(STATLibrary.Activation.ClassActivation.SCRATCHFUNCTION) == true)
            {
                btnScratchSTATActivation.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATED);
                btnScratchSTATActivation.SetImageEnable(false);
            }
            else
            {
                btnScratchSTATActivation.Text = $"{m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATION)}";
                btnScratchSTATActivation.SetImageEnable(true);
            }
        }

        /// <summary>
        /// Starts a UV run on a pool thread and shows a progress message that the thread rewrites
        /// each second. The label shows the last recorded run as yyyy-MM-dd, converted from the
        /// owner's OLE Automation date value.
        /// </summary>
        private void btnUVSterilization_MouseUp(object sender, MouseEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(UVSterilizationThread), null);

            m_Delegate.ShowProgressMessage("UV sterilization.... Do not use or move equipment during sterilization.",
                false, false, false, true, false, 0, 0, false);

            m_bUVSterilizationThread = false;
            lblUVSterilization.Text = DateTime.FromOADate(((FormMain)Owner).m_UVSterilizationTime).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Pool-thread worker. It turns UV on, counts down m_UVRunningTime seconds (the UVTIME setting, 300 by default), and can be
        /// stopped through the progress dialog's cancel or by clearing m_bUVSterilizationThread.
        /// </summary>
        private void UVSterilizationThread(object param)
        {
            // UV is switched on before the loop and off after it on each exit path: completion,
            // dialog cancel or a cleared flag.
            m_bUVSterilizationThread = true;
            m_Serial.UVControlRequest(true);

            DateTime dateTime = DateTime.Now;

            int ableTime = 0;
            int setSecond = 0;
            while (m_bUVSterilizationThread == true)
            {
                Thread.Sleep(500);

                if (m_Delegate.ProgessMessageCancel() == true)
                {
                    break;
                }

                // A tick counts each change of the wall-clock second between 500 ms polls, so
                // ableTime follows elapsed seconds.
                if (dateTime.Second != DateTime.Now.Second)
                {
                    dateTime = DateTime.Now;

                    // Re-read every second, so a change to m_UVRunningTime during a run moves the
                    // target. Example: 900 seconds gives 900 ticks.
                    setSecond = ((FormMain)Owner).m_UVRunningTime;

                    // On reaching the target the finish time is stored on the owner and saved
                    // under the device serial in the UV XML, or the UV file is created when it is
                    // missing.
                    if(++ableTime >= setSecond)
                    {
                        ((FormMain)Owner).m_UVSterilizationTime = DateTime.Now.ToOADate();
                        if(System.IO.File.Exists(((FormMain)Owner).m_DeviceUVXml.XmlPath) == true)
                        {
                            ((FormMain)Owner).m_DeviceUVXml.SetUVSterilizationTime(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_UVSterilizationTime);
                        }
                        else
                        {
                            ((FormMain)Owner).CreateDeviceUVInfo();
                        }
                        break;
                    }

                    // Remaining time shown as minutes and seconds: a target of 300 after 1 tick
                    // leaves 299, shown as 4 min 59 sec.
                    int left = setSecond - ableTime;
                    m_Delegate.ChangeProgressMessage(string.Format("UV sterilization.... Do not use or move equipment during sterilization.\r\n\r\n{0} min {1} sec",
                        left / 60, left%60));
                }
            }

            m_bUVSterilizationThread = false;
            m_Serial.UVControlRequest(false);
            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }

        /// <summary>
        /// Detaches the serial callbacks so the serial side stops calling into the closed form.
        /// </summary>
        private void FormSystemSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_Serial != null)
            {
                DetachSerialHandlers();
            }
        }

        /// <summary>
        /// Removes this form's serial callbacks. Removing with a new delegate instance works because
        /// delegates compare by target and method. Each -= drops one matching subscription, so the
        /// form's show can call it before attaching them again.
        /// </summary>
        private void DetachSerialHandlers()
        {
            m_Serial.m_Delegate.ReadStageZeroPoint -= new Global.DELEGATE.DelegateReadStageZeroPoint(ReadStageZeroPoint);
            m_Serial.m_Delegate.ReadLongDistance -= new Global.DELEGATE.DelegateReadDistance(ReadLongDistance);
            m_Serial.m_Delegate.ReadShortDistance -= new Global.DELEGATE.DelegateReadDistance(ReadShortDistance);
            m_Serial.m_Delegate.FilterProfileRead -= new Global.DELEGATE.DelegateFilterProfileRead(FilterProfileRead);
            m_Serial.m_Delegate.FilterStrokeRead -= new Global.DELEGATE.DelegateFilterStrokeRead(FilterStrokeRead);
            m_Serial.m_Delegate.ReadSerialNo -= new Global.DELEGATE.DelegateReadSerialNo(ReadSerialNo);
            m_Serial.m_Delegate.SetFirmwareVersion -= new Global.DELEGATE.DelegateSetFirmwareVersion(SetFirmwareVersion);
            m_Serial.m_Delegate.HeatingReadVersion -= new Global.DELEGATE.DelegateHeatingReadVersion(HeatingReadVersion);
        }

        /// <summary>
        /// Fills each snapshot field still at zero or null by sending its read request and polling
        /// the matching response flag every 10 ms for at most 5 seconds; the value itself arrives
        /// through the callbacks below. Zero counts as not yet read. A silent device costs about 5
        /// s per missing field, 11 waits in all, and the four stroke reads poll one shared flag.
        /// </summary>
        public void GetDeviceParam()
        {
            DateTime dtime;
            if(m_DeviceParam.DeviceSerial == null)
            {
                m_Serial.StageSerialCheckRequest();
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bDeviceSerialResponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }

            if(m_DeviceParam.InitX == 0)
            {
                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.X_DETAIL);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bResponseInitialPointX == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.InitY == 0)
            {
                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.Y_DETAIL);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bResponseInitialPointY == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.InitZ == 0)
            {
                m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.ZERO);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bResponseInitialPointZ == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }

            if(m_DeviceParam.FilterAValue == 0)
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_RFP);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterStrokeReadReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.FilterBValue == 0)
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_DAPI);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterStrokeReadReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.FilterCValue == 0)
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.DAPI_GFP);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterStrokeReadReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.FilterDValue == 0)
            {
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.RFP_GFP);
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterStrokeReadReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }

            if (m_DeviceParam.FilterSpeed == 0 || m_DeviceParam.FilterAccelate == 0 || m_DeviceParam.FilterReduction == 0)
            {
                m_Serial.FilterMotionReadRequest();
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterMotionReadReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.ShortDistance == 0)
            {
                m_Serial.FilterShortDistanceReadRequest();
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterShortDistanceReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
            if (m_DeviceParam.LongDistance == 0)
            {
                m_Serial.FilterLongDistanceReadRequest();
                dtime = DateTime.Now;
                while (m_Serial.m_ResponseStatus.m_bFilterLongDistanceReponse == false)
                {
                    Thread.Sleep(10);
                    if (Math.Abs(DateTime.Now.Subtract(dtime).TotalSeconds) > 5) break;
                }
            }
        }

        /// <summary>
        /// Serial callback storing a stage zero point by axis; any other axis is ignored.
        /// </summary>
        public void ReadStageZeroPoint(SERIAL.STAGE axis, int point)
        {
            if (axis == SERIAL.STAGE.X_DETAIL)
            {
                m_DeviceParam.InitX = point;
            }
            else if (axis == SERIAL.STAGE.Y_DETAIL)
            {
                m_DeviceParam.InitY = point;
            }
            else if (axis == SERIAL.STAGE.ZERO)
            {
                m_DeviceParam.InitZ = point;
            }
        }

        /// <summary>
        /// Long and short filter distance callbacks store their value in the snapshot.
        /// </summary>
        private void ReadLongDistance(ushort distance)
        {
            m_DeviceParam.LongDistance = distance;
        }

        private void ReadShortDistance(ushort distance)
        {
            m_DeviceParam.ShortDistance = distance;
        }

        /// <summary>
        /// Motion profile callback; speed, acceleration and reduction are written back together
        /// after flashing.
        /// </summary>
        public void FilterProfileRead(byte speed, short accelate, short reduction)
        {
            m_DeviceParam.FilterSpeed = speed;
            m_DeviceParam.FilterAccelate = accelate;
            m_DeviceParam.FilterReduction = reduction;
        }

        private void lblFWVersion2Title_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Stroke callback; each direction has its own slot, A to D, matching the order the
        /// requests are sent.
        /// </summary>
        public void FilterStrokeRead(Global.FILTERSTOKE_DIRECTION direction, short value)
        {
            if (direction == Global.FILTERSTOKE_DIRECTION.GFP_RFP)
            {
                m_DeviceParam.FilterAValue = value;
            }
            else if (direction == Global.FILTERSTOKE_DIRECTION.GFP_DAPI)
            {
                m_DeviceParam.FilterBValue = value;
            }
            else if (direction == Global.FILTERSTOKE_DIRECTION.DAPI_GFP)
            {
                m_DeviceParam.FilterCValue = value;
            }
            else if(direction == Global.FILTERSTOKE_DIRECTION.RFP_GFP)
            {
                m_DeviceParam.FilterDValue = value;
            }
        }

        /// <summary>
        /// The alarm buttons set rather than toggle the flag, then SetUVSterilizationAlarm redraws
        /// the pair and saves it.
        /// </summary>
        private void chkSterilizationAlarmOn_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bUVSterilizationAlarm = true;
            SetUVSterilizationAlarm();
        }

        private void chkSterilizationAlarmOff_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bUVSterilizationAlarm = false;
            SetUVSterilizationAlarm();
        }

        /// <summary>
        /// Redraws the alarm pair with the current state's button locked and disabled, then saves
        /// the flag in the UV XML under the device serial, or creates the UV file when it is
        /// missing.
        /// </summary>
        private void SetUVSterilizationAlarm()
        {
            chkSterilizationAlarmOn.SetImageLock(((FormMain)Owner).m_bUVSterilizationAlarm);
            chkSterilizationAlarmOff.SetImageLock(!((FormMain)Owner).m_bUVSterilizationAlarm);
            chkSterilizationAlarmOn.Enabled = !((FormMain)Owner).m_bUVSterilizationAlarm;
            chkSterilizationAlarmOff.Enabled = ((FormMain)Owner).m_bUVSterilizationAlarm;

            if (System.IO.File.Exists(((FormMain)Owner).m_DeviceUVXml.XmlPath) == true)
            {
                ((FormMain)Owner).m_DeviceUVXml.SetUVSterilizationAlarm(m_Serial.m_DeviceSerial, ((FormMain)Owner).m_bUVSterilizationAlarm);
            }
            else
            {
                ((FormMain)Owner).CreateDeviceUVInfo();
            }
        }

        /// <summary>
        /// Holder for settings that must survive a firmware update. Zero or null means not read
        /// yet: GetDeviceParam requests such fields, and FWDownloadProcess writes back only those
        /// that are set.
        /// </summary>
        private class DeviceParam
        {
            public string DeviceSerial;

            public int InitX;
            public int InitY;
            public int InitZ;

            public ushort LongDistance;
            public ushort ShortDistance;

            public short FilterAValue;
            public short FilterBValue;
            public short FilterCValue;
            public short FilterDValue;

            public byte FilterSpeed;
            public short FilterAccelate;
            public short FilterReduction;

            public DeviceParam()
            {
                DeviceSerial = null;

                InitX = 0;
                InitY = 0;
                InitZ = 0;

                FilterAValue = 0;
                FilterBValue = 0;
                FilterCValue = 0;
                FilterDValue = 0;

                ShortDistance = 0;
                LongDistance = 0;

                FilterSpeed = 0;
                FilterAccelate = 0;
                FilterReduction = 0;
            }
        }
    }
}
