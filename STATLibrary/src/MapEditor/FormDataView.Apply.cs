/*
 * Exports the images of the selected wells to a folder the user chooses. The Apply handler checks
 * that at least one well is selected and asks for a target folder. It then packs the folder and
 * the per-channel export flags into a SaveMarkImageProcessParam and queues SaveMarkImageProcess on
 * the thread pool while a progress message is shown. The worker walks cycles, selected points and
 * enabled channels, saves each loaded image as a JPEG, and polls the progress form for
 * cancellation before hiding it. The file also maps a double-click on the plate graph to a well
 * name and holds the form's Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Message = STATLibrary.Message;

namespace MapEditor
{
    public partial class FormDataView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Export Apply(Export) 버튼 클릭 이벤트
        /// 선택된 이미지를 지정된 위치에 저장한다.
        /// </summary>
        /// <param name="sender">이벤트 발생 컨트롤</param>
        /// <param name="e">이벤트 인수</param>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            // Counts the selected export points; bState only records whether any exist, so an
            // empty or all-unselected m_ExportPointInfo shows an alert and stops here.
            int selectWellCount = 0;
            bool bState = false;
            foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo)
            {
                if (p.bSelected)
                {
                    bState = true;
                    selectWellCount++;
                }
            }
            if (!bState)
            {
                m_MessageClass.ShowAlertMessage("Please select a well.", false, true, false);
                return;
            }
            // Closes the export panel and releases the Save As button's lock before the folder
            // dialog opens.
            if (this.panExport.Visible)
            {
                this.panExport.Visible = false;
                this.btnSaveAs.SetImageLock(false);
            }

            // 경로 변경 후 폴더 생성
            string subPath = null;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = true;
                // Reopens the dialog whenever the Desktop itself is picked, so only OK on another
                // folder or Cancel leaves the loop.
                while (true)
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (dialog.SelectedPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)))
                        {
                            m_MessageClass.ShowAlertMessage("You must specify the folder to be saved or create a new folder.", false, true, false);
                        }
                        else
                        {
                            subPath = dialog.SelectedPath;
                            break;
                        }
                    }
                    else
                    {
                        subPath = null;
                        break;
                    }
                }
            }
            // Cancel leaves subPath null, so nothing is queued and no progress message appears.
            if (subPath == null)
                return;
            // Desktop 폴더
            if (subPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)))
                return;

            SaveMarkImageProcessParam param = new SaveMarkImageProcessParam(subPath);
            // The flag order fixes the channel index used by the worker: 0 bright, 1 GFP, 2 RFP, 3
            // DAPI, each taken from that export button's lock state.
            param.bChannel = new bool[]{
                this.btnBrightExport.m_bLock,
                this.btnGFPExport.m_bLock,
                this.btnRFPExport.m_bLock,
                this.btnDAPIExport.m_bLock,
            };

            // Max is the number of enabled channels times the selected wells, e.g. 2 channels and
            // 3 wells give 6, matching the sub-index steps the worker makes per cycle; it is
            // passed together with the project's cycle count.
            int Max = 0;
            if (param.bChannel[0]) Max++;
            if (param.bChannel[1]) Max++;
            if (param.bChannel[2]) Max++;
            if (param.bChannel[3]) Max++;

            Max *= selectWellCount;

            // The worker may start before the progress window exists; every use of
            // m_ProgressHandle2 in it is guarded by an IntPtr.Zero check.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.SaveMarkImageProcess), param);
            m_MessageClass.ShowProgressMessage("Please wait until all images have been saved....", true, true, false, true, Max, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle, false);
        }
        /// <summary>
        /// Runs on a thread-pool thread with the SaveMarkImageProcessParam built in
        /// btnApply_MouseUp, nesting cycle, then point, then channel loops.
        /// </summary>
        private void SaveMarkImageProcess(object _param)
        {
            SaveMarkImageProcessParam param = (SaveMarkImageProcessParam)_param;
            byte[] bTmpImg = null;    // 이미지 바이트
            bool bCancel = false;
            // Cycle
            for (int cycle = 0; cycle < GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; cycle++)
            {
                // bCancel is set inside the inner loops, whose break only leaves one level; this
                // check lets a cancel also end the cycle loop.
                if (bCancel)
                {
                    break;
                }
                // 메세지 상태 바 변경
                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                {
                    // At the start of each cycle the main index becomes the 1-based cycle number
                    // and the sub index is reset to 1.
                    Message.FormProgressMessage ptr = (Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                    ptr.m_ProgessMessageMainIndex = cycle + 1;
                    ptr.m_ProgessMessageSubIndex = 1;
                }
                foreach (Vessel.PlateInfo.Point p in m_ExportPointInfo)
                {
                    Vessel.PlateInfo.Point point = p;
                    // Cancel
                    if (this.m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                    {
                        // Cancellation is checked before each point so a cancel stops the export
                        // before the next well's channels.
                        Message.FormProgressMessage ptr = (Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                        if (ptr.m_bCancel)
                        {
                            bCancel = true;
                            break;
                        }
                    }

                    // Unselected points are skipped without touching the progress counter,
                    // matching Max, which counts only selected wells.
                    if (!point.bSelected)
                        continue;

                    // Channel (0 ~ 3)
                    for (int channel = 0; channel < 4; channel++)
                    {
                        // Cancel
                        if (this.m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                        {
                            Message.FormProgressMessage ptr = (Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                            if (ptr.m_bCancel)
                            {
                                bCancel = true;
                                break;
                            }
                        }

                        // Disabled channels are skipped before any loading and do not advance the
                        // progress either.
                        if (!param.bChannel[channel])
                        {
                            continue;
                        }

                        ResultOption result = m_ResultOption[channel];
                        
                        Size imgSize = Size.Empty;
                        // 이미지 정보 가져오기
                        LoadImage(out bTmpImg, out imgSize, point.WellString, point.MoveIndex, channel, cycle, false);

                        if (bTmpImg != null)
                        {
                            // 경로 지정
                            string path = param.SavePath + "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000");
                            string subPath = path + "\\BRIGHT";
                            if (channel == 1)
                                subPath = path + "\\GFP";
                            else if (channel == 2)
                                subPath = path + "\\RFP";
                            else if (channel == 3)
                                subPath = path + "\\DAPI";
                            subPath = subPath + "\\" + cycle.ToString("00000") + ".JPG";
                            // CreateDirectory builds every missing folder level of the target and
                            // does nothing if the folder already exists.
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(subPath));
                                                        
                            Bitmap bmpTmp = null;
                            // 이미지 다시 그림
                            BitmapHandler.Handler.BytesToBitmapFor24bppRgb(bTmpImg, imgSize, out bmpTmp,false);

                            if (bmpTmp != null)
                            {
                                // 원본에 그림 붙여넣음
                                if (result.m_bScaleBar || m_Preview.m_bDisplaySize)
                                    DrawMarkImage(ref bmpTmp, imgSize, channel);

                                if (result.m_bPrintResult)
                                {
                                    // 기본 Bitmap 화면 크기
                                    Size BitmapSize = bmpTmp.Size;

                                    // 빈공간을 만듬 (프린트 결과가 잘리지 않도록)
                                    Rectangle rectOrigin = Rectangle.Empty;
                                    Bitmap bmpResult = DisplayResultImage(m_analysis, point.WellString, point.MoveIndex, channel, cycle, out rectOrigin, channel);
                                    if (bmpResult != null)
                                    {
                                        Rectangle rect = rectOrigin;
                                        // The result strip is placed below the image at y equal to
                                        // the image height, 160 px tall, and its width keeps
                                        // rectOrigin's aspect ratio; e.g. a 400×200 result gives
                                        // width 320.
                                        Rectangle dest = new Rectangle(0, BitmapSize.Height, 0, 160);

                                        dest.Width = (int)(rect.Width * ((double)dest.Height / (double)rect.Height));
                                        // If the scaled width exceeds the image width, width is
                                        // clamped and height rescaled; with a 300 px image and a
                                        // 400×200 result, width becomes 300 and height 150.
                                        if (dest.Width > BitmapSize.Width)
                                        {// 해당 영역의 너비가 이미지 크기보다 큰 경우, 조정
                                            dest.Width = BitmapSize.Width;
                                            dest.Height = (int)(rect.Height * ((double)dest.Width / (double)rect.Width));
                                        }

                                        // The canvas is tall enough for the original image plus
                                        // the strip, so the printed result is not cut off.
                                        using (Bitmap bmpNewTmp = new Bitmap(BitmapSize.Width, BitmapSize.Height + dest.Height))
                                        {
                                            using (Graphics g = Graphics.FromImage(bmpNewTmp))
                                            {
                                                // 이미지
                                                g.DrawImage(bmpTmp, 0, 0);
                                                // 결과 이미지
                                                g.DrawImage(bmpResult, dest, rectOrigin, GraphicsUnit.Pixel);
                                            }
                                            // 이미지 저장
                                            BitmapHandler.Handler.VaryQualityLevel(bmpNewTmp, Information.IMAGEFORMAT.JPEG, subPath);
                                        }
                                        // The result bitmap is disposed here, while bmpTmp is
                                        // disposed below in both the print and plain-save
                                        // branches.
                                        bmpResult.Dispose();
                                        bmpResult = null;
                                    }
                                }
                                else
                                {
                                    // 이미지 저장
                                    BitmapHandler.Handler.VaryQualityLevel(bmpTmp, Information.IMAGEFORMAT.JPEG, subPath);
                                }
                                bmpTmp.Dispose();
                                bmpTmp = null;
                            }

                            // Clears the buffer so the next LoadImage result is not confused with
                            // this one.
                            bTmpImg = null;
                        }

                        // 프로그레스바
                        if (this.m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                        {
                            Message.FormProgressMessage ptr = (Message.FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                            ptr.m_ProgessMessageMainIndex = cycle + 1;
                            // The sub index advances once per enabled channel of a selected point,
                            // whether or not an image was found; a cancel here breaks the channel
                            // loop.
                            ptr.m_ProgessMessageSubIndex += 1;
                            if (ptr.m_bCancel)
                            {
                                bCancel = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Runs after all cycles finish or after a cancel, closing the progress message.
            this.m_MessageClass.HideProgressMessage();
        }

        private void picPlateGraph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // GetCellIndexByPoint gives column in X and row in Y; the well name is a row letter
            // plus a two-digit column, e.g. Y=1, X=4 gives B05.
            Point ptCell = this.m_PlateCellGroup.GetCellIndexByPoint(e.Location);
            // 메모리 뷰의 해당 well로 이동
            string szWell = string.Format("{0}{1:00}", (char)('A' + ptCell.Y), ptCell.X + 1);
            // The position view is notified only when a handler has been assigned to the delegate.
            if (this.m_Delegate.SelectedPositionView != null)
                this.m_Delegate.SelectedPositionView(szWell);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; the base form's cleanup
            // runs in both cases.
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
