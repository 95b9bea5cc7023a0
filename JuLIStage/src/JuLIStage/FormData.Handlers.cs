using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    // The data viewer's start, its project and image lists, and its z-stack panel.
    public partial class FormData : Form
    {
        private void FormData_Load(object sender, EventArgs e)
        {
            // The preview thread renders every image the readers hand over in m_PreviewImage; it
            // runs until FormData_FormClosed.
            ThreadPool.QueueUserWorkItem(PreviewShowThread);
            ChangeEditMode();
        }

        private void FormData_VisibleChanged(object sender, EventArgs e)
        {
            // The project list is read again each time the tab is shown (not while Dispose takes it
            // from its owner, which Mono reports as a visible change).
            if (Visible && Owner != null)
                LoadDirectoryThread(null);
        }

        /// <summary>
        /// Lists the project folders of the current m_ProjectMode under the data path by name, and
        /// opens the first one.
        /// </summary>
        private void LoadDirectoryThread(object objects)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => LoadDirectoryThread(objects)));
                return;
            }
            string folder = m_ProjectMode == Global.PROJECTMODE.IMAGE ? SYSTEMPATH.IMAGEFOLDER : m_ProjectMode == Global.PROJECTMODE.SCAN ? SYSTEMPATH.SCANFOLDER : SYSTEMPATH.TIMELAPSEFOLDER;
            DirectoryInfo directoryInfo = new DirectoryInfo(((FormMain)Owner).m_databasepath + folder);
            m_bLoadDirectory = true;
            FolderList.Rows.Clear();
            if (FolderList.Columns.Count == 0)
            {
                FolderList.Columns.Add("Name", "Name");
                FolderList.Columns.Add("Path", "Path");
                FolderList.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                FolderList.Columns["Path"].Visible = false;
            }
            if (directoryInfo.Exists)
            {
                foreach (DirectoryInfo project in directoryInfo.GetDirectories().OrderBy(d => d.Name))
                    FolderList.Rows.Add(project.Name, project.FullName);
            }
            if (FolderList.Rows.Count > 0)
                FolderList.CurrentCell = FolderList.Rows[0].Cells["Name"];
            m_LastFolderSelectedIndex = -1;
            m_bLoadDirectory = false;
            FolderList_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Fills the per-channel image lists of the selected point, one entry per cycle, sets the
        /// movie slider's range to the bright channel's count, and shows the first image (or video)
        /// as a click on the point's well does.
        /// </summary>
        private void LoadImageList()
        {
            int nIndex = GetSelectWellPointIndex();
            // The project row is the current one, as FolderList_SelectedIndexChanged reads it: under
            // Mono a click reports the selection change before the row is selected.
            if (nIndex == -1 || FolderList.CurrentRow == null) return;
            PLATEPOINT info = m_PointInfo[nIndex];
            if (info.m_ImageCount == null) return;
            string strPath = FolderList.CurrentRow.Cells["Path"].Value.ToString() + "\\" + info.WellString + "\\POINT " + info.MoveIndex.ToString("00000");
            // A project recorded as video keeps one <cycle>.AVI per cycle (TimelapseRecordMergeThread).
            string strFormat = m_ProjecteInfo.m_bRealAVIRecord ? ".AVI" : Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
            for (int i = 0; i < m_ImageList.Length; ++i)
            {
                m_ImageList[i] = new FOLDERLISTINFO();
                // Scan projects keep no per-cycle files in the point folder, so their entries are
                // placeholders named by 1-based number.
                if (m_ProjecteInfo.m_bScan)
                {
                    for (int j = 0; j < info.m_ImageCount.COUNT[i]; ++j)
                        m_ImageList[i].m_List.Add(new FOLDERLISTINFO.PATH("null", (j + 1).ToString("00000"), j, FOLDERLISTINFO.FILETYPE.STRING));
                    continue;
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(strPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i));
                if (!directoryInfo.Exists) continue;
                int index = 0;
                // Only files of the project's format without an underscore are cycle images;
                // derived files carry one.
                foreach (FileInfo fileInfo in directoryInfo.GetFiles().OrderBy(f => f.Name))
                {
                    if (fileInfo.Extension.ToUpper() != strFormat || fileInfo.Name.IndexOf("_") > 0) continue;
                    m_ImageList[i].m_List.Add(new FOLDERLISTINFO.PATH(fileInfo.FullName, fileInfo.Name, index++, FOLDERLISTINFO.FILETYPE.FILE));
                }
            }
            SliderMovie.CalcLocation(1, 1, m_ImageList[0].m_List.Count, 1, false);
            if (m_ImageList[0].m_List.Count > 0)
                m_nImageSelectedIndex = 0;
            ZStackImageLoadThread(true);
            PreviewByMode(false, true);
        }

        /// <summary>
        /// Sets the zoom and shows the whole image from its top-left corner.
        /// </summary>
        private void SetSnapInfo(int ZoomLevel)
        {
            m_PreviewInfo.ZoomLevel = ZoomLevel;
            m_PreviewInfo.Y = m_PreviewInfo.X = 0;
            m_PreviewInfo.Width = (short)((double)m_PreImageSize.Width / m_PreviewInfo.ZoomLevel);
            m_PreviewInfo.Height = (short)((double)m_PreImageSize.Height / m_PreviewInfo.ZoomLevel);
        }

        private void ReadImage(bool bShowProgress, bool bThread)
        {
            m_ViewMode = VIEWMODE.IMAGE;
            m_bAllImageLoad = false;
            // A read still running is waited for behind the progress dialog.
            if (m_bReadThread)
            {
                ThreadPool.QueueUserWorkItem(ImageLoadWaitThread);
                m_Delegate.ShowDialogProgress();
            }
            if (Visible && bThread)
                ThreadPool.QueueUserWorkItem(ReadImageThread, bShowProgress);
            else
                ReadImageThread(bShowProgress);
        }

        /// <summary>
        /// Lists the z-stack of the project: row 0 is the cycle's own image, row n the STACK file
        /// numbered range * 2 - (n - 1), as ReadImageThread reads them. Row 0 is selected without
        /// a new read; the caller reads the image.
        /// </summary>
        private void ZStackImageLoadThread(bool bThread)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ZStackImageLoadThread(bThread)));
                return;
            }
            ZStackList.SelectionChanged -= ZStackList_SelectionChanged;
            ZStackList.Rows.Clear();
            if (ZStackList.Columns.Count == 0)
                ZStackList.Columns.Add("Name", "Z-Stack");
            if (m_ProjecteInfo != null && m_ProjecteInfo.m_bZStack)
            {
                for (int i = 0; i < m_ProjecteInfo.m_nZStackRange * 2 + 2; i++)
                    ZStackList.Rows.Add(i == 0 ? "Default" : (m_ProjecteInfo.m_nZStackRange * 2 - (i - 1)).ToString("00000"));
                ZStackList.Rows[0].Selected = true;
            }
            btnApplyStack.SetImageEnable(false);
            ZStackList.SelectionChanged += ZStackList_SelectionChanged;
        }

        private void ZStackList_SelectionChanged(object sender, EventArgs e)
        {
            if (ZStackList.SelectedRows.Count < 1 || m_bAllImageLoad || m_ProjecteInfo == null) return;
            // The default row can't be applied.
            btnApplyStack.SetImageEnable(ZStackList.SelectedRows[0].Index != 0);
            if (!ZStackImageLoadBackgroundWorker.IsBusy)
                ZStackImageLoadBackgroundWorker.RunWorkerAsync();
        }

        private void ZStackImageLoadBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reads the slice of the selected row for the shown cycle and point.
            ReadImageThread(false);
        }

        private void ZStackImageLoadBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                m_Delegate.PrintLog("ZStackImageLoadBackgroundWorker exception: " + e.Error.StackTrace);
        }

        private void btnZStackUp_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void btnZStackUp_MouseUp(object sender, MouseEventArgs e)
        {
            MoveZStackList(-1);
        }

        private void btnZStackDown_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void btnZStackDown_MouseUp(object sender, MouseEventArgs e)
        {
            MoveZStackList(1);
        }

        private void MoveZStackList(int nStep)
        {
            if (ZStackList.SelectedRows.Count < 1) return;
            int nIndex = ZStackList.SelectedRows[0].Index + nStep;
            if (nIndex < 0 || nIndex >= ZStackList.Rows.Count) return;
            // The current cell moves the one selected row (under Mono a row's Selected adds to the others).
            ZStackList.CurrentCell = ZStackList.Rows[nIndex].Cells[0];
            ZStackList.FirstDisplayedScrollingRowIndex = nIndex;
        }

        private void btnFineFocus_MouseUp(object sender, MouseEventArgs e)
        {
            // -1 picks the sharpest slice of each stack.
            ZStackApply("Do you want to specify the sharpest image of each stack as a representative image?", -1);
        }

        private void btnStackRollBack_MouseUp(object sender, MouseEventArgs e)
        {
            // The default slice is the one taken at the focus: the middle for up and down, the
            // first for up and the last for down.
            int nDefault = m_ProjecteInfo == null ? 0 : m_ProjecteInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP ? 0 : m_ProjecteInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN ? m_ProjecteInfo.m_nZStackRange * 2 : m_ProjecteInfo.m_nZStackRange;
            ZStackApply("Do you want to roll back to the default image?", nDefault);
        }

        private void btnApplyStack_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ProjecteInfo == null || ZStackList.SelectedRows.Count < 1 || ZStackList.SelectedRows[0].Index == 0) return;
            ZStackApply("Do you want to specify the selected image as a representative image?", m_ProjecteInfo.m_nZStackRange * 2 - (ZStackList.SelectedRows[0].Index - 1));
        }

        /// <summary>
        /// After the user agrees, copies a stack slice over the cycle images behind the progress
        /// dialog, then shows the default row again.
        /// </summary>
        private void ZStackApply(string text, int nTarget)
        {
            if (m_ProjecteInfo == null || m_PointInfo == null || FolderList.SelectedRows.Count == 0) return;
            if (m_Delegate.ShowAlertMessage(text, false, true, true, false, false, false, false, "OK", "Cancel", "Abort") != DialogResult.OK) return;
            ThreadPool.QueueUserWorkItem(ZStackApplyThread, new object[] { nTarget, btnApplyAllWell.m_bLock, btnApplyAllCycle.m_bLock, FolderList.SelectedRows[0].Cells["Path"].Value.ToString() });
            m_Delegate.ShowDialogProgress();
            if (ZStackList.Rows.Count > 0)
                ZStackList.CurrentCell = ZStackList.Rows[0].Cells[0];
        }

        /// <summary>
        /// For each point (the selected one unless all wells), cycle (the shown one unless all
        /// cycles) and shown channel, copies STACK_cycle\nTarget, or with nTarget -1 the sharpest
        /// slice, over the cycle's image. A missing slice leaves the image as it is.
        /// </summary>
        private void ZStackApplyThread(object objects)
        {
            // The pause gives the progress dialog time to appear before the work starts.
            Thread.Sleep(250);
            object[] param = (object[])objects;
            int nTarget = (int)param[0];
            bool bAllWell = (bool)param[1];
            bool bAllCycle = (bool)param[2];
            string strFormat = Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
            AUTOFOCUS.OPTION option = new AUTOFOCUS.OPTION(Global.CHANNEL.BRIGHT, Global.FILTERTYPE.FFT, m_ProjecteInfo.m_MagnificationInfo.Magnification);
            option.SetPosition(0, 0, 0, 0, 0, 4, 7);
            option.SetImageTouch(false, true, false, 2);
            try
            {
                foreach (PLATEPOINT point in m_PointInfo)
                {
                    if (!bAllWell && !point.bSelected) continue;
                    for (int nCycle = 0; nCycle < m_ProjecteInfo.m_Cycle; nCycle++)
                    {
                        if (!bAllCycle && nCycle != m_nImageSelectedIndex) continue;
                        for (int n = 0; n < 4; n++)
                        {
                            if (!m_ProjecteInfo.m_bChannelSave[n] || !m_PreviewMode[n]) continue;
                            string strChannel = (string)param[3] + "\\" + point.WellString + "\\POINT " + point.MoveIndex.ToString("00000") + ClassFunctions.GetChannelDirectory((Global.CHANNEL)n);
                            string strStack = strChannel + "\\STACK_" + nCycle.ToString("00000") + "\\";
                            string strSource = strStack + nTarget.ToString("00000") + strFormat;
                            if (nTarget < 0)
                            {
                                // The first slice of the highest variance wins a tie.
                                strSource = null;
                                ulong nMax = 0;
                                for (int nStack = 0; nStack < m_ProjecteInfo.m_nZStackRange * 2 + 1; nStack++)
                                {
                                    byte[] buffer;
                                    ClassFunctions.GetBitmapBuffer(strStack + nStack.ToString("00000") + strFormat, out buffer);
                                    if (buffer == null) continue;
                                    ulong nVariance = AUTOFOCUS.GetCalculateVariance(buffer, m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height, option);
                                    if (nMax < nVariance)
                                    {
                                        nMax = nVariance;
                                        strSource = strStack + nStack.ToString("00000") + strFormat;
                                    }
                                }
                            }
                            if (strSource != null && File.Exists(strSource))
                                File.Copy(strSource, strChannel + "\\" + nCycle.ToString("00000") + strFormat, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Delegate.PrintLog("ZStackApplyThread exception: " + ex.StackTrace);
            }
            m_Delegate.HideProgress(false);
        }
    }
}
