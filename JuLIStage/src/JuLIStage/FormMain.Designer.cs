using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static STATLibrary.Activation.ClassActivation;

namespace JuLIStage
{
    partial class FormMain
    {
        void btnPositionEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_ViewMode != Global.VIEWMODE.OPTION) return;

            bool bSelectedPoint = false;
            double nDirectOptionMoveTime;
            List<PLATEPOINT> DirectOptionMoveMovePitch;
            foreach (PLATEPOINT well in m_PlateUserSelectPoint)
            {
                if (well.bSelected == true)
                {
                    bSelectedPoint = true;
                    break;
                }
            }

            if(bSelectedPoint == true)
            {
                List<PLATEPOINT> listOption = new List<PLATEPOINT>(this.m_PlateOptionPoint);
                this.m_PlateOptionPoint.Clear();

                bool bChoiceSingleSelect = false;
                foreach (var item in m_PlateUserSelectPoint)
                {
                    if (item.bSelected == true)
                    {
                        foreach (var itemOption in listOption)
                        {
                            itemOption.bSelected = item.WellIndex == itemOption.WellIndex ? false : itemOption.bSelected;
                        }

                        bChoiceSingleSelect = true;
                    }
                }

                if (!bChoiceSingleSelect)
                {
                    foreach (var item in listOption)
                    {
                        if (item.WellIndex == (m_nSelectedPlateIndex + 1)) item.bSelected = false;
                    }
                }

                foreach (var item in listOption)
                {
                    if (item.bSelected == true) this.m_PlateOptionPoint.Add(item);
                }

                foreach(var item in m_PlateUserSelectPoint)
                {
                    item.bSelected = false;
                }

                m_WellPointInfo.InitializePoint();
                btnPointUndo.SetImageEnable(false);
                m_nSelectedPlateIndex = -1;
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                CalculateMoveTime();
                bSelectedPoint = false;
                foreach (PLATEPOINT well in m_PlateUserSelectPoint)
                {
                    if (well.bSelected == true)
                    {
                        bSelectedPoint = true;
                        break;
                    }
                }
                if (bSelectedPoint) btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
                else btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
            }
            else
            {
                if (m_WellPointInfo.m_WellPoint.Count > 0)
                {
                    m_WellPointInfo.InitializePoint();
                    btnPointUndo.SetImageEnable(false);
                    PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                    btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
                }
                else
                {
                    nDirectOptionMoveTime = 0;
                    DirectOptionMoveMovePitch = CalculateMovePoint(m_PlateOptionPoint, out nDirectOptionMoveTime);
                    using (FormOptionPositionEdit fopedit = new FormOptionPositionEdit(this, DirectOptionMoveMovePitch,
                    #region DELEGATEFUNCTION
                    new Global.DELEGATE()
                    {
                        ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(ShowProgressMessage),
                        ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel),
                        ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle),
                        ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage),
                        ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep),
                        HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(HideProgressMessage),
                        ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(ShowAlertMessage),
                        HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(HideAlertMessage),
                        ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(ShowDialogProgress),
                        HideProgress = new Global.DELEGATE.DelegateHideProgress(HideProgress),
                        GetCaption = new Global.DELEGATE.DelegateGetCaption(GetCaption),
                        PrintLog = new Global.DELEGATE.DelegatePrintLog(PrintLog),
                    }
                    #endregion
                    ))
                    {
                        if (fopedit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            m_PlateOptionPoint = fopedit.m_PointInfo.Select(i => i.Clone() as PLATEPOINT).ToList();
                            foreach (PLATEPOINT well in m_PlateOptionPoint) well.bSelected = true;
                            CalculateMoveTime();
                            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
                        }
                    }
                }
            }
        }

        private void btnRecordMode_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Process[] runSelvaToRecoder = Process.GetProcessesByName("SelvaTo Recoder");
            if (runSelvaToRecoder.Length >= 1)
            {
                foreach (var item in runSelvaToRecoder)
                {
                    if (item.ProcessName.Equals("SelvaTo Recoder"))
                    {
                        this.ShowAlertMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_RECORD_AREADYUSE), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                        return;
                    }
                }                
            }

            ClassFunctions.WriteDllFile(m_softwarepath, "SelvaTo Recoder.exe", Properties.Resources.SelvaTo_Recoder, true);
            System.Threading.Thread.Sleep(1000);
            Process.Start(m_softwarepath + "\\SelvaTo Recoder.exe");
        }

        void btnOverlapCalibration_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ChangePreviewMode(Global.CHANNEL.BRIGHT, true, true);
            using (FormOverlapCalibration fOverlap = new FormOverlapCalibration(this,
                #region DELEGATEFUNCTION
                new Global.DELEGATE()
                {
                    ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(ShowProgressMessage),
                    ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel),
                    ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle),
                    ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage),
                    ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep),
                    HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(HideProgressMessage),
                    ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(ShowAlertMessage),
                    HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(HideAlertMessage),
                    ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(ShowDialogProgress),
                    HideProgress = new Global.DELEGATE.DelegateHideProgress(HideProgress),
                    GetCaption = new Global.DELEGATE.DelegateGetCaption(GetCaption),
                    PrintLog = new Global.DELEGATE.DelegatePrintLog(PrintLog),
                    StageSingleMove = new Global.DELEGATE.DelegateStageSingleMove(StageSingleMove),
                    CameraStatusCheck = new Global.DELEGATE.DelegateCameraStatusCheck(CameraStatusCheck),
                }
                #endregion
                ))
            {
                m_OverlapCalibrationHandle = fOverlap.Handle;
                fOverlap.Size = this.Size;
                fOverlap.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                fOverlap.Location = this.Location;

                fOverlap.ShowDialog();
                m_OverlapCalibrationHandle = IntPtr.Zero;
            }
        }

        void btnGetTemple_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_bGetTemple = !m_bGetTemple;
            btnGetTemple.SetImageLock(m_bGetTemple);
            if (m_bGetTemple)
            {
                m_MoveRect = new ClassDragMoveRect(new System.Drawing.Rectangle(m_ViewPictureSize.Width / 2 - 25, m_ViewPictureSize.Height / 2 - 25, 50, 50));
                m_MoveRect.SetPictureBox(picView);
            }
            else
            {
                if (m_MoveRect != null)
                {
                    m_MoveRect.DisablePictureBox();
                    m_MoveRect = null;
                }
            }
        }

        void btnTempleMatching_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_bGetTemple = false;
            btnGetTemple.SetImageLock(m_bGetTemple);

            if (m_bTempleMatchThread)
            {
                m_bTempleMatchThread = false;
            }
            else
            {
                if (m_MoveRect == null) return;
                m_TempleMatchRect = m_MoveRect.m_AreaRectangle;
                Size PreviewPictureViewSize = m_ViewPictureSize;
                m_bTempleMatchThread = true;
                System.Threading.ThreadPool.QueueUserWorkItem(TempleMatchThread, new object[] { PreviewPictureViewSize });
            }

            if (m_MoveRect != null)
            {
                m_MoveRect.DisablePictureBox();
                m_MoveRect = null;
            }
            btnTempleMatching.SetImageLock(m_bTempleMatchThread);
        }

        void TempleMatchThread(object _param)
        {
            Size PreviewPictureViewSize = (Size)((object[])_param)[0];
            Point MaskingCenterPoint = new Point((int)((m_ViewPictureSize.Width - m_TempleMatchRect.Width) / 2.0f),(int)((m_ViewPictureSize.Height - m_TempleMatchRect.Height) / 2.0f));
            Point MaskingMoveCenter = new Point(m_TempleMatchRect.X - MaskingCenterPoint.X, m_TempleMatchRect.Y - MaskingCenterPoint.Y);
            double nXResloution = (double)m_MagnificationInfo.ViewResolution.Width / (double)m_ViewPictureSize.Width;
            double nYResloution = (double)m_MagnificationInfo.ViewResolution.Height / (double)m_ViewPictureSize.Height;            
            StageMove(new PLATEPOINT(
                (int)(-MaskingMoveCenter.X * nXResloution / m_PreviewInfo.ZoomLevel), 
                (int)(-MaskingMoveCenter.Y * nYResloution / m_PreviewInfo.ZoomLevel), 
                _vesselinfo: m_PreviewVesselInfo.m_VesselInfo), true, false, false);

            float nXratio = (float)CAMERA.CameraResolution.Width / (float)PreviewPictureViewSize.Width;
            float nYratio = (float)CAMERA.CameraResolution.Height / (float)PreviewPictureViewSize.Height;
            Rectangle rtBase = new Rectangle((int)(m_TempleMatchRect.X * nXratio), (int)(m_TempleMatchRect.Y * nYratio), (int)(m_TempleMatchRect.Width * nXratio), (int)(m_TempleMatchRect.Height * nYratio));
            if (rtBase.Width % 4 != 0) rtBase.Width += (4 - (rtBase.Width % 4));
            if (rtBase.Height % 4 != 0) rtBase.Height += (4 - (rtBase.Height % 4));
            if (rtBase.X + rtBase.Width > CAMERA.CameraResolution.Width) rtBase.Width -= 4;
            if (rtBase.Y + rtBase.Height > CAMERA.CameraResolution.Height) rtBase.Height -= 4;
            byte[] OriginalCameraBuffer = new byte[CAMERA.CameraStride * CAMERA.CameraResolution.Height];
            Array.Copy(m_Camera.m_Image, OriginalCameraBuffer, CAMERA.CameraStride * CAMERA.CameraResolution.Height);
            byte[] matchImage = null;
            int nWidth = rtBase.Width, nHeight = rtBase.Height;
            ClassFunctions.GetSubBitmap(OriginalCameraBuffer, rtBase.X, rtBase.Y, CAMERA.CameraStride, ref nWidth, ref nHeight, out matchImage);

            using (OpenCvSharp.IplImage orgImage = new OpenCvSharp.IplImage(nWidth, nHeight, OpenCvSharp.BitDepth.U8, 3))
            using (OpenCvSharp.IplImage OriginalgrayImg = new OpenCvSharp.IplImage(nWidth, nHeight, OpenCvSharp.BitDepth.U8, 1))
            {
                System.Runtime.InteropServices.Marshal.Copy(matchImage, 0, orgImage.ImageData, orgImage.ImageSize);
                OpenCvSharp.Cv.CvtColor(orgImage, OriginalgrayImg, OpenCvSharp.ColorConversion.BgrToGray);
                using (OpenCvSharp.IplImage OriginalgrayEdge = ClassFunctions.RobertsEdgeDetection(OriginalgrayImg))
                using (OpenCvSharp.IplImage Original = new OpenCvSharp.IplImage(nWidth, nHeight, OpenCvSharp.BitDepth.U8, 3))
                {
                    OpenCvSharp.Cv.CvtColor(OriginalgrayEdge, Original, OpenCvSharp.ColorConversion.GrayToBgr);
                    System.Runtime.InteropServices.Marshal.Copy(Original.ImageData, matchImage, 0, Original.ImageSize);
                }
            }

            TEMPLEMACHING tempMatch = new TEMPLEMACHING(matchImage, rtBase.Size);
            while (m_bTempleMatchThread)
            {
                System.Threading.Thread.Sleep(100);
                if (m_bCameraImageCheck)
                {
                    Array.Copy(m_Camera.m_Image, OriginalCameraBuffer, CAMERA.CameraStride * CAMERA.CameraResolution.Height);
                    m_bCameraImageCheck = false;
                    using (OpenCvSharp.IplImage orgImage = new OpenCvSharp.IplImage(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, OpenCvSharp.BitDepth.U8, 3))
                    using (OpenCvSharp.IplImage OriginalgrayImg = new OpenCvSharp.IplImage(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, OpenCvSharp.BitDepth.U8, 1))
                    {
                        System.Runtime.InteropServices.Marshal.Copy(OriginalCameraBuffer, 0, orgImage.ImageData, orgImage.ImageSize);
                        OpenCvSharp.Cv.CvtColor(orgImage, OriginalgrayImg, OpenCvSharp.ColorConversion.BgrToGray);
                        using (OpenCvSharp.IplImage OriginalgrayEdge = ClassFunctions.RobertsEdgeDetection(OriginalgrayImg))
                        using (OpenCvSharp.IplImage Original = new OpenCvSharp.IplImage(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, OpenCvSharp.BitDepth.U8, 3))
                        {
                            OpenCvSharp.Cv.CvtColor(OriginalgrayEdge, Original, OpenCvSharp.ColorConversion.GrayToBgr);
                            System.Runtime.InteropServices.Marshal.Copy(Original.ImageData, OriginalCameraBuffer, 0, Original.ImageSize);
                        }
                    }

                    double thresholdVal = 0;

                    Point resultLocation = tempMatch.CalculateTempleMatch(OriginalCameraBuffer, CAMERA.CameraResolution, rtBase, out thresholdVal);
                    if(!rtBase.Location.Equals(resultLocation) && resultLocation != Point.Empty)
                    {
                        MaskingCenterPoint = new Point((int)((m_ViewPictureSize.Width - m_TempleMatchRect.Width) / 2.0f), (int)((m_ViewPictureSize.Height - m_TempleMatchRect.Height) / 2.0f));
                        rtBase.X = resultLocation.X;
                        rtBase.Y = resultLocation.Y;
                        Point resultViewLocation = new Point((int)(resultLocation.X / nXratio), (int)(resultLocation.Y / nYratio));
                        m_TempleMatchRect.X = resultViewLocation.X;
                        m_TempleMatchRect.Y = resultViewLocation.Y;
                        MaskingMoveCenter = new Point(m_TempleMatchRect.X - MaskingCenterPoint.X, m_TempleMatchRect.Y - MaskingCenterPoint.Y);
                        nXResloution = (double)m_MagnificationInfo.ViewResolution.Width / (double)m_ViewPictureSize.Width;
                        nYResloution = (double)m_MagnificationInfo.ViewResolution.Height / (double)m_ViewPictureSize.Height;
                        StageMove(new PLATEPOINT(
                            (int)(-MaskingMoveCenter.X * nXResloution / m_PreviewInfo.ZoomLevel),
                            (int)(-MaskingMoveCenter.Y * nYResloution / m_PreviewInfo.ZoomLevel),
                            _vesselinfo: m_PreviewVesselInfo.m_VesselInfo), true, false, false);
                        m_bCameraImageCheck = false;
                        while (!m_bCameraImageCheck) System.Threading.Thread.Sleep(150);
                    }
                }
            }

            m_bTempleMatchThread = false;
        }

        void btnAE_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(TakeFLAutoExposure);
        }

        void TakeFLAutoExposure(object objects)
        {
            int CurExpo = (int)m_Camera.GetExposureTime();
            int CurGain = (int)m_Camera.GetGainValue();
            if (!CameraStatusCheck()) return;
            Lumenera.USB.dll.LucamImageFormat curFormat = Lumenera.USB.api.GetImageFormat(m_Camera.m_hLT365);
			Byte[] pLumTakeVideo = new byte[curFormat.Width * curFormat.Height];
			Lumenera.USB.dll.LucamTakeVideo(m_Camera.m_hLT365 , 1 , pLumTakeVideo);
			Lumenera.Geometry.Rectangle withInRect = new Lumenera.Geometry.Rectangle(0, 0, curFormat.Width , curFormat.Height);
			float curIntensit = Lumenera.USB.api.GetImageIntensity(m_Camera.m_hLT365, pLumTakeVideo, curFormat, withInRect);
			int cur_expo = (int)Lumenera.USB.api.GetProperty(m_Camera.m_hLT365, Lumenera.USB.dll.LucamProperty.EXPOSURE);
			int cur_gain = (int)Lumenera.USB.api.GetProperty(m_Camera.m_hLT365, Lumenera.USB.dll.LucamProperty.GAIN);

			float tartgetIntensit = 0;
			if(float.TryParse(txtAE.Text, out tartgetIntensit))
			{				
                tartgetIntensit = tartgetIntensit + 5;
				for (int i = 0; i < 3; i++)
				{
					Lumenera.USB.dll.LucamOneShotAutoExposure(m_Camera.m_hLT365,(int)tartgetIntensit,0,0, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height);
					System.Threading.Thread.Sleep(250);
				}
				cur_expo = (int)Lumenera.USB.api.GetProperty(m_Camera.m_hLT365, Lumenera.USB.dll.LucamProperty.EXPOSURE);
				cur_gain = (int)Lumenera.USB.api.GetProperty(m_Camera.m_hLT365, Lumenera.USB.dll.LucamProperty.GAIN);
			}
        }

        void ChangePicWellControl()
        {
            lblPicWellZoomLevel.Text = "x" + ((int)m_nPicWellZoomLevel).ToString();

            Size InitialSize = new Size(m_PreviewWellSize.Width, m_PreviewWellSize.Height);
            PointF InitialLocation = new PointF(Math.Abs(picWell.Location.X) + (float)panWell.Width / 2, Math.Abs(picWell.Location.Y) + (float)panWell.Height / 2);
            m_PreviewWellSize = new Size((int)(m_ConstWellSize.Width * m_nPicWellZoomLevel), (int)(m_ConstWellSize.Height * m_nPicWellZoomLevel));
            
            picWell.Size = m_PreviewWellSize;
            
            InitialLocation.X *= ((float)m_PreviewWellSize.Width / (float)InitialSize.Width);
            InitialLocation.Y *= ((float)m_PreviewWellSize.Height / (float)InitialSize.Height);
            InitialLocation.X = -(InitialLocation.X - (float)panWell.Width / 2);
            InitialLocation.Y = -(InitialLocation.Y - (float)panWell.Height / 2);
            if (InitialLocation.X > 0) InitialLocation.X = 0;
            if (InitialLocation.Y > 0) InitialLocation.Y = 0;
            if (picWell.Size.Width + InitialLocation.X < panWell.Size.Width) InitialLocation.X = panWell.Size.Width - picWell.Size.Width;
            if (picWell.Size.Height + InitialLocation.Y < panWell.Size.Height) InitialLocation.Y = panWell.Size.Height - picWell.Size.Height;
            picWell.Location = new Point((int)InitialLocation.X, (int)InitialLocation.Y);

            m_bPicWellDown = m_bPicWellMove = false;
            
            m_PreviewVesselInfo.m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(m_PlateInfo[0], m_StageInitPoint, m_PreviewVesselInfo.m_VesselInfo.VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
            m_PreviewVesselInfo.m_FullViewVesselInfo = new VESSELINFO(m_PlateInfo[0], m_StageInitPoint, m_PreviewVesselInfo.m_VesselInfo.VesselType, new Point(m_PreviewVesselInfo.m_DrawVessel.X, m_PreviewVesselInfo.m_DrawVessel.Y), m_PreviewVesselInfo.m_DrawVessel, new Point(m_PreviewVesselInfo.m_DrawWell.X, m_PreviewVesselInfo.m_DrawWell.Y), m_PreviewVesselInfo.m_DrawWell);
            if (m_WellPointInfo != null) m_WellPointInfo.ChangeViewResolution(m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, (float)m_PreviewWellSize.Width / (float)InitialSize.Width, (float)m_PreviewWellSize.Height / (float)InitialSize.Height);
            WellViewDraw(m_PreviewVesselInfo.m_VesselInfo);
            bool bMoveCheck;
            StagePositionRead(true, false, out bMoveCheck);
            picView.Focus();
        }

        void btnFluidigmMove_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int CurrentSelectX = (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nY;
            int CurrentSelectY = (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) % m_PreviewVesselInfo.m_VesselInfo.nY;
            int nPoint = 0;
            if (cmbFluidgmX.SelectedIndex != CurrentSelectX || cmbFluidgmY.SelectedIndex != CurrentSelectY)
            {
                nPoint = cmbFluidgmX.SelectedIndex * m_PreviewVesselInfo.m_VesselInfo.nY + (cmbFluidgmY.SelectedIndex + 1);
            }
            else
            {
                if (!int.TryParse(txtFluidigmIndex.Text, out nPoint)) nPoint = 0;
                else
                {
                    if (nPoint > m_PreviewVesselInfo.m_VesselInfo.nX * m_PreviewVesselInfo.m_VesselInfo.nY) nPoint = 0;
                }
            }
            if (nPoint > 0) MovePlatePoint(nPoint - 1, true);
        }

        void btnFluidigm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int CurrentSelectX = (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nY;
            int CurrentSelectY = (m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) % m_PreviewVesselInfo.m_VesselInfo.nY;
            int nPoint = 0;
            int MoveX = CurrentSelectX, MoveY = CurrentSelectY;
            if (sender.Equals(btnFluidigmUp)) MoveY = CurrentSelectY - 1;
            else if (sender.Equals(btnFluidigmDown)) MoveY = CurrentSelectY + 1;
            else if (sender.Equals(btnFluidigmLeft)) MoveX = CurrentSelectX - 1;
            else if (sender.Equals(btnFluidigmRight)) MoveX = CurrentSelectX + 1;
            
            if (MoveX < 0 || MoveY < 0 || MoveX >= m_PreviewVesselInfo.m_VesselInfo.nX || MoveY >= m_PreviewVesselInfo.m_VesselInfo.nY) return;
            nPoint = MoveX * m_PreviewVesselInfo.m_VesselInfo.nY + (MoveY + 1);
            if (nPoint > 0) MovePlatePoint(nPoint - 1, true);
        }

        void picWellZoomIn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_nPicWellZoomLevel * 2 > 8)
            {
                picWellZoomIn.SetImageEnable(false);
                return;
            }
            m_nPicWellZoomLevel *= 2;
            if (m_nPicWellZoomLevel * 2 > 8) picWellZoomIn.SetImageEnable(false);
            picWellZoomOut.SetImageEnable(true);
            ChangePicWellControl();
        }

        void picWellZoomOut_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_nPicWellZoomLevel / 2 < 1)
            {
                picWellZoomOut.SetImageEnable(false);
                return;
            }
            m_nPicWellZoomLevel /= 2;
            if (m_nPicWellZoomLevel / 2 < 1) picWellZoomOut.SetImageEnable(false);
            picWellZoomIn.SetImageEnable(true);
            ChangePicWellControl();
        }

        void btnLabelAdd_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string LabelName = null;
            using (FormKeyboard b = new FormKeyboard(new Point(42, 227), true))
            {
                m_KeyBoardHandle = b.Handle;
                if (b.ShowDialog() == DialogResult.OK) LabelName = b.m_string;
            }
            m_KeyBoardHandle = IntPtr.Zero;
            if(LabelName != null)
            {
                foreach(var item in m_MemoryPoint)
                {
                    if (item.m_Name.Equals(LabelName))
                    {
                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_SAVE_SAMENAME2), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                        return;
                    }
                }
                ThreadPool.QueueUserWorkItem(LabelPointAddThread, LabelName);
                ShowDialogProgress();
            }
        }

        void btnLabelDelete_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_MemoryPoint.Count < 0) return;
            if (LabelList.SelectedIndex < 0) return;
            if (LabelList.Items.Count <= 0) return;
            
            ListBox.SelectedObjectCollection selectedItem = LabelList.SelectedItems;
            bool bLabelDelete = false;
            if (selectedItem.Count > 0)
            {
                foreach(var item in selectedItem)
                {
                    FOLDERLISTINFO.PATH p = item as FOLDERLISTINFO.PATH;
                    PLATEPOINT del = null;
                    foreach (var item2 in m_MemoryPoint)
                    {
                        if(item2.m_Name.Equals(p.m_FullPath))
                        {
                            del = item2;
                        }
                    }

                    if (del != null)
                    {
                        m_MemoryPoint.Remove(del);
                        bLabelDelete = true;
                    }
                }

                if(bLabelDelete)
                {
                    ThreadPool.QueueUserWorkItem(LabelListRefresh, true);
                    ShowDialogProgress();
                }
                
            }

        }

        void LabelPointAddThread(object param)
        {
            string LabelName = (string)param;
            bool MoveCheck;
            PLATEPOINT ReadPosition = StagePositionRead(true, true, out MoveCheck);
            ReadPosition.m_Name = LabelName;
            m_MemoryPoint.Add(ReadPosition);
            LabelListRefresh(false);
            bool MoveCheck2;
            StagePositionRead(true, true, out MoveCheck2);
            HideProgress(false);
        }

        void LabelListRefresh(object objects)
        {
            bool bClear = (bool)objects;
            this.Invoke((MethodInvoker)delegate ()
            {
                LabelList.SuspendLayout();
                LabelList.Items.Clear();
                int labelIndex = 0;
                foreach (var item in m_MemoryPoint)
                {
                    PLATEPOINT wellPoint = new PLATEPOINT(item.X, item.Y, _vesselinfo: m_PreviewVesselInfo.m_VesselInfo);
                    string wellPointString = wellPoint.WellString + " - " + item.m_Name;
                    FOLDERLISTINFO.PATH folder = new FOLDERLISTINFO.PATH(item.m_Name, wellPointString, ++labelIndex, FOLDERLISTINFO.FILETYPE.FILE);
                    LabelList.Items.Add(folder);
                }
                LabelList.ResumeLayout(false);
                LabelList.Refresh();
            });
            if (bClear) HideProgress(false);
        }

        void btnLabelLoad_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.InitialDirectory = m_softwarepath + "\\LABEL";
                dlg.DefaultExt = ".osl";
                dlg.Filter = "osl (*.osl)|*.osl";
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string readingXML = null;
                    try
                    {
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(dlg.FileName, Encoding.Default))
                        {
                            readingXML = reader.ReadToEnd();
                        }

                        if(readingXML != null)
                        {
                            readingXML = Crypt.DESDecrypt(readingXML);
                            m_MemoryPoint.Clear();
                            m_MemoryPoint = SerializeObject.DeSerializeFromString<List<PLATEPOINT>>(readingXML);
                            ThreadPool.QueueUserWorkItem(LabelListRefresh, true);
                            ShowDialogProgress();
                        }
                    }
                    catch
                    {
                        PrintLog(string.Format("error to load the label list."));
                    }

                }
            }

        }

        void btnLabelSave_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_MemoryPoint.Count == 0) return;
            using (System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog())
            {
                dlg.InitialDirectory = m_softwarepath + "\\LABEL";
                dlg.DefaultExt = ".osl";
                dlg.Filter = "osl (*.osl)|*.osl";
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (System.IO.File.Exists(dlg.FileName))
                    {
                        System.IO.File.Delete(dlg.FileName);
                        System.Threading.Thread.Sleep(150);
                    }
                    string writingXML = SerializeObject.SerializeToString(m_MemoryPoint);
                    writingXML = Crypt.DESEncrypt(writingXML);
                    using (System.IO.Stream stream = new System.IO.FileStream(dlg.FileName, System.IO.FileMode.Create))
                    {
                        byte[] b = Encoding.Default.GetBytes(writingXML);
                        stream.Write(b, 0, b.Length);
                        stream.Close();
                    }
                    this.ShowAlertMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_LABEL_SAVED), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                }
            }
        }

        void btnLabelEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int nCount = m_MemoryPoint.Count;
        }

        void btnMultiSelect_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnMultiSelect.SetImageLock(!this.btnMultiSelect.m_bLock);
            LabelList.SelectionMode = (this.btnMultiSelect.m_bLock) ? SelectionMode.MultiSimple : SelectionMode.One;
        }
    }
}
