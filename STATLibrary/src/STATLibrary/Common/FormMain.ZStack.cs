/*
 * Lets the user browse the Z-stack images stored for each plate point, show the chosen one in the
 * preview, and make one stack image the representative file for a cycle. Selecting a row in
 * ZStackList triggers ZStackList_SelectionChanged. That handler builds a file path from the
 * project path, well, point move index, channel directory and cycle, loads every active channel,
 * applies brightness, contrast and color, and hands the buffer to m_Preview. Three button handlers
 * each ask for confirmation, count the work for the progress dialog, queue a thread-pool worker,
 * and then reselect row 0 through SelectZStackList. Each worker walks cycles, points and active
 * channels and overwrites the cycle image file with one stack file: the sharpest by variance, a
 * fixed default index, or the one matching the selected row. The workers share
 * m_nImageSelectedIndex, m_PreviewMode and the progress dialog reached through
 * m_MessageClass.m_ProgressHandle2.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;


using BitmapHandler;
using STATLibrary.Draw;
using Vessel;
using STATLibrary.Message;
using STATLibrary.Control;
using Information;
using Method;

namespace STATLibrary.Common
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Selects row nIndex of ZStackList from any thread, re-invoking itself on the UI thread
        /// when needed. If nIndex is at or past Rows.Count, the selection is only cleared.
        /// </summary>
        private void SelectZStackList(int nIndex)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the selection, so the caller sees it
                // done on return.
                this.Invoke(new MethodInvoker(delegate
                {
                    SelectZStackList(nIndex);
                }));
            }
            else
            {
                // Clearing raises SelectionChanged, but the handler returns at once because no row
                // is selected.
                ZStackList.ClearSelection();
                if (ZStackList.Rows.Count > nIndex)
                {
                    // The flag makes ZStackList_SelectionChanged return early while the grid
                    // scrolls, so only the explicit Selected assignment below loads a preview.
                    m_bZStackSelectedContinue = true;
                    ZStackList.FirstDisplayedScrollingRowIndex = nIndex;
                    m_bZStackSelectedContinue = false;

                    // With the flag cleared, this assignment raises SelectionChanged, which loads
                    // and shows the image for this row.
                    ZStackList.Rows[nIndex].Selected = true;
                    ZStackList.Update();

                    // Row 0 stands for the representative image, so applying it as the stack
                    // choice is disabled; any other row enables the button.
                    btnApplyStack.SetImageEnable((nIndex != 0));
                }
            }
        }
        /// <summary>
        /// Loads and shows the image for the selected Z-stack row. The default row maps to the
        /// cycle's representative image and other rows to a file in the cycle's STACK folder; each
        /// active channel is read before processing or merging.
        /// </summary>
        private void ZStackList_SelectionChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, while SelectZStackList scrolls with the
            // guard flag set, or while m_bAllImageLoad is set.
            if (ZStackList.SelectedRows.Count < 1) return;
            if (m_bZStackSelectedContinue) return;
            if (m_bAllImageLoad) return;

            // nStackDefalut is the row that shows the representative image. The range value
            // survives only for methods other than UPDOWN, UP and DOWN, which all use row 0.
            int nStackDefalut = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange;

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nStackDefalut = 0;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nStackDefalut = 0;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nStackDefalut = 0;

            if (ZStackList.SelectedRows.Count > 0)
            {
                DataGridViewRow SelectedRow = ZStackList.SelectedRows[0];
                int nImageIndex = SelectedRow.Index;

                int nChannelCount = 0;
                CHANNEL eChannel = CHANNEL.NONE;
                // One slot per channel 0 to 3, indexed by the loop below through (CHANNEL)i.
                byte[][] nOriginal = new byte[4][];
                int nStackIndex = -1;
                int nStackIndex_Real = -1;

                // Without Z-stack enabled, nStackIndex stays -1, which matches neither row 0 nor
                // the default, so the stack-file branch below is taken.
                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack && ZStackList.SelectedRows.Count > 0)   nStackIndex = ZStackList.SelectedRows[0].Index;
                btnApplyStack.SetImageEnable((nStackIndex != 0));

                // Rows list the stack in reverse file order. With m_nZStackRange 3, row 1 gives 5
                // and so file 00006, and row 6 gives 0 and file 00001. For any other method this
                // stays -1, so file 00000 is asked for.
                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nStackIndex_Real = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - nStackIndex;
                else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nStackIndex_Real = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - nStackIndex;
                else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nStackIndex_Real = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - nStackIndex;

                // Without a selected well or point there is nothing to load, so the progress
                // display is hidden before leaving.
                string sWell = m_DrawComponentInfo.GetCurrentSeletedWellString();
                int nIndex = m_DrawComponentInfo.SelectedPointIndex();
                if (sWell == null || nIndex == -1)
                {
                    m_MessageClass.HideProgress();
                    return;
                }
                // Builds the point folder, for example the project path, then the well folder,
                // then "POINT 00012" for a point whose MoveIndex is 12.
                StringBuilder sPath = new StringBuilder();
                sPath.Append(m_DrawComponentInfo.projectManager.getProjectPath());
                sPath.Append(string.Format(@"\{0}", sWell));
                sPath.Append(@"\POINT");
                sPath.Append(" ");
                sPath.Append(m_DrawComponentInfo.projectManager.PlatePointList[nIndex].MoveIndex.ToString("00000"));

                StringBuilder sTemp = new StringBuilder();
                // Only channels that the project saves and that are switched on in the preview are
                // read. The slot in nOriginal stays null for the rest, and ImageMerge receives
                // those slots alongside m_PreviewMode.
                for (int i = 0; i < 4; i++)
                {
                    // 원본사진 불러오기(모드 체크 추가해서 조건이상하면 에러 나네요)
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i] && m_PreviewMode[i])
                    {
                        sTemp.Clear();
                        sTemp.Append(sPath);
                        sTemp.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                        if (nOriginal[i] != null) nOriginal[i] = null;
                        // The default row reads the cycle's own image by name from m_ImageList. If
                        // that list has no entry for the cycle, sTemp stays a directory,
                        // File.Exists rejects it, and the channel is skipped.
                        if (nStackIndex == nStackDefalut)
                        {
                            if (m_ImageList[i].m_List.Count > m_nImageSelectedIndex)    sTemp.Append(@"\" + m_ImageList[i].m_List[m_nImageSelectedIndex].m_Name);
                        }
                        else
                        {
                            // Stack files live under STACK_ plus the 5-digit cycle number, named
                            // by a 5-digit index plus the project's image format extension.
                            sTemp.Append(@"\STACK_" + m_nImageSelectedIndex.ToString("00000"));
                            sTemp.Append(@"\" + (nStackIndex_Real + 1).ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                        }
                        string sFile = sTemp.ToString();
                        // Missing files are skipped without error. nChannelCount and eChannel
                        // record how many channels loaded and which one was last, and that decides
                        // single-channel processing below.
                        if (System.IO.File.Exists(sFile))
                        {
                            // Fills this channel's slot; the counters below are updated only for
                            // files that exist.
                            BitmapHandler.Handler.GetBitmapBuffer(sFile, out nOriginal[i]);
                            nChannelCount++;
                            eChannel = (CHANNEL)i;
                        }
                    }
                }
                // With no channel loaded, nothing reaches the preview and the current image stays.
                byte[] nProcessing = null;
                if (nChannelCount > 0)
                {
                    // 원본에 밝기 및 색채값 적용해서 프로세싱 이미지
                    if (nChannelCount == 1 && eChannel != CHANNEL.NONE)
                    {
                        // The clone keeps nOriginal untouched, since every BitmapHandler call
                        // below edits nProcessing in place through ref.
                        nProcessing = nOriginal[(int)eChannel].Clone() as byte[];
                        // Brightness 100 and contrast 0 are the neutral values. 100 is subtracted
                        // before the call, so a stored 120 brightens by 20.
                        if (m_SnapImageBrightness[(int)eChannel] != 100 || m_SnapImageContrast[(int)eChannel] != 0)
                        {
                            if (eChannel != CHANNEL.BRIGHT)
                            {
                                // BIGHT채널일때는 BRIGHT로 이미 설정됨으로 밝기값 조정 할 필요없음
                                BitmapHandler.Handler.GetChannelSplit(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, eChannel, false);
                                BitmapHandler.Handler.SetChannelSplit(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CHANNEL.BRIGHT);
                            }
                            // 현재 가지고 있는 nPreImage의 색공간은 BRIGHT(색상값이 없다)이므로 무조건 채널을BRIGHT로 설정해줘야함(밝기값 조정 메소드 때문)
                            BitmapHandler.Handler.SetContrastAndBrightness(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height, m_SnapImageBrightness[(int)eChannel] - 100, (int)m_SnapImageContrast[(int)eChannel]);
                            if (eChannel != CHANNEL.BRIGHT)
                            {
                                // 색채값 조정 처리를 위한 원상복구와 색채강 조정처리
                                BitmapHandler.Handler.GetChannelSplit(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, eChannel, false);
                                BitmapHandler.Handler.SetChannelSplit(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, eChannel);
                            }
                        }
                        else
                        {
                            // With neutral settings, the adjustment is skipped and the buffer is
                            // only tinted for its channel.
                            BitmapHandler.Handler.SetChannelImage(ref nProcessing, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, eChannel, false); // 원본 이미지에 색채강 적용
                        }
                    }
                    else
                        nProcessing = BitmapHandler.Handler.ImageMerge(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, 1, nOriginal, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);

                    // Reached after either the single-channel path or ImageMerge, which combines
                    // all four slots with their brightness, contrast and preview flags.
                    if (nProcessing != null)
                    {
                        // The preview takes the buffer together with its size; nProcessing is then
                        // dropped so only m_Preview holds it.
                        m_Preview.m_PreviewImage = null;
                        m_Preview.m_PreImageSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;
                        m_Preview.m_PreviewImage = nProcessing;
                        nProcessing = null;

                        // Snap info is set only when the timelapse display thread is not running.
                        // m_bPreviewRefresh asks the preview to redraw with the new buffer.
                        if (!m_bShowTimelapseImagesThread) m_Preview.SetSnapInfo(1);
                        m_Preview.m_bPreviewRefresh = true;
                    }
                }
            }
        }
        /// <summary>
        /// Asks for confirmation, then starts StackFineFocusThread to pick the sharpest stack image
        /// for each point and channel. The progress dialog is sized as nDepth images per included
        /// point and active channel.
        /// </summary>
        private void btnFineFocus_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MessageClass.ShowAlertMessage("Do you want to specify the selected image as a representative image?", false, true, true) == DialogResult.OK)
            {
                // Row 0 is reselected after the work is queued, so the view returns to the
                // representative image.
                int nStackIndex_Real = 0;

                // Depth is 2 * m_nZStackRange + 1 for every method, so with range 3 each channel
                // scans 7 stack files.
                int nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;

                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;
                else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;
                else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;

                DataGridViewRow SelectedRow = ZStackList.SelectedRows.Count > 0 ? ZStackList.SelectedRows[0] : null;
                if (SelectedRow == null)
                {
                    m_MessageClass.ShowAlertMessage("The selected image does not exist.", false, true, false);
                }
                else
                {
                    // The progress main count covers every cycle when the all-cycle button is
                    // locked on, otherwise only the current cycle.
                    int nCycle = btnApplyAllCycle.m_bLock == true ? m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle : 1;
                    int nMaxCount = 0;
                    // A point is included when the all-well button is locked on or when the point
                    // itself is selected. With 2 such points, 2 active channels and depth 7,
                    // nMaxCount is 28.
                    foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                    {
                        if (btnApplyAllWell.m_bLock == false && point.bSelected == false) continue;
                        for (int n = 0; n < 4; n++)
                            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n]) nMaxCount += nDepth;
                    }
                    // The worker is queued before the progress dialog is shown. It reaches the
                    // dialog through m_ProgressHandle2 and skips progress and cancel checks while
                    // that handle is zero.
                    ThreadPool.QueueUserWorkItem(StackFineFocusThread, new object[] { SelectedRow, btnApplyAllWell.m_bLock, btnApplyAllCycle.m_bLock });
                    m_MessageClass.ShowProgressMessage("Please wait a moment until all work is done.", true, true, false, true, nMaxCount, nCycle, false);
                    SelectZStackList(nStackIndex_Real);

                }
            }

        }
        /// <summary>
        /// Thread-pool worker that, for each included cycle, point and active channel, scores every
        /// stack file with AutoFocus variance. It copies the highest-scoring file over the cycle's
        /// representative file.
        /// </summary>
        private void StackFineFocusThread(object param)
        {
            object[] tempData = (object[])param;
            DataGridViewRow SelectedRow = (DataGridViewRow)tempData[0];
            bool bApplyAllWell = (bool)tempData[1];
            bool bApplyAllCycle = (bool)tempData[2];

            int nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nDepth = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 + 1;

            string sFilePath = m_DrawComponentInfo.projectManager.getProjectPath();
            // Focus is scored on the bright channel with an FFT filter at the project's
            // magnification.
            AutoFocus.OPTION oOption = new AutoFocus.OPTION(CHANNEL.BRIGHT, FILTERTYPE.FFT, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification);
            oOption.SetPosition(0, 0, 0, 0, 0, 4, 7);		//AutoFocus에 사용할 영역
            oOption.SetImageTouch(false, true, false, 2);	//Loading하는 이미지의 크기 하지만 ProjectInfo.m_ImageResolution 보다 크면 사용할 수 없다.
            oOption.bHideProgress = false;					//AutoFocus의 ProgressMessage를 사용하지 않음, true일 경우 DOTS사용시 Memory 과부하 걸림
            oOption.bDoublePeak = false;					//이중 Peak 알고리즘 처리
            oOption.bFulidigm = false;

            byte[] nReferenceImage = null;

            // m_nImageSelectedIndex serves as the cycle number, so without the all-cycle flag only
            // the cycle on display is processed.
            for (int nCycle = 0; nCycle < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; nCycle++)
            {
                if (bApplyAllCycle == false && nCycle != m_nImageSelectedIndex) continue;
                // A cancelled or closed progress dialog ends the cycle loop; with no handle, the
                // loop runs without reporting.
                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                {
                    FormProgressMessage FormProgressDLG = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                    if (FormProgressDLG != null)
                    {
                        FormProgressDLG.m_ProgessMessageMainIndex = nCycle + 1;
                        FormProgressDLG.m_ProgessMessageSubIndex = 1;
                        if (FormProgressDLG.m_bCancel) break;
                    }
                    else break;
                }

                
                // i counts stack images processed within the cycle and feeds the dialog's sub
                // index.
                int i = 0;
                foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                {
                    if (bApplyAllWell == false && point.bSelected == false) continue;
                    string sPointPath = sFilePath + @"\" + point.WellString + @"\POINT " + point.MoveIndex.ToString("00000");
                    for (int n = 0; n < 4; n++)
                    {
                        if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n])
                        {
                            AutoFocus.OPTION Option = oOption;
                            // Channel 0 gets 100 and the others 50 in the camera setting, with the
                            // bright flag set only for the BRIGHT channel.
                            Option.SetCameraSetting(true, (n == 0 ? 100 : 50), n == (int)CHANNEL.BRIGHT, 40);
                            string sReferencePath = null;
                            ulong nCalculateVariance = 0;
                            ulong nBufferVariance = 0;
                            // Stack files are numbered from 0 to nDepth - 1 inside the cycle's
                            // STACK folder.
                            for (int nStack = 0; nStack < nDepth; nStack++)
                            {
                                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                                {
                                    FormProgressMessage FormProgressDLG = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                                    if (FormProgressDLG != null)
                                    {
                                        FormProgressDLG.m_ProgessMessageMainIndex = nCycle + 1;
                                        FormProgressDLG.m_ProgessMessageSubIndex = ++i;
                                        // A cancel here leaves only this stack loop. The copy
                                        // below still runs with the best file found so far, and
                                        // each later channel's first check ends its loop the same
                                        // way.
                                        if (FormProgressDLG.m_bCancel) break;
                                    }
                                    else break;
                                }
                                string sStackPath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                                sStackPath = sStackPath + @"\\STACK_" + nCycle.ToString("00000");
                                sStackPath = sStackPath + @"\" + nStack.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                                // nReferenceImage is reused across all reads; when the call yields
                                // null, the file is skipped.
                                BitmapHandler.Handler.GetBitmapBuffer(sStackPath, out nReferenceImage);
                                if (nReferenceImage != null)
                                {
                                    nBufferVariance = (ulong)AutoFocus.GetCalculateVariance(nReferenceImage, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height, oOption);
                                    // The strict comparison keeps the earliest file on ties.
                                    // Because the running maximum starts at 0, a stack whose
                                    // scores are all 0 selects nothing and no copy happens.
                                    if (nCalculateVariance < nBufferVariance)
                                    {
                                        nCalculateVariance = nBufferVariance;
                                        sReferencePath = sStackPath;
                                    }
                                }
                            }
                            if (sReferencePath != null)
                            {
                                    string sfilePath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                                    // The target is the cycle's representative image, named by the
                                    // 5-digit cycle number in the channel folder, for example
                                    // 00002 plus the extension for cycle 2.
                                    sfilePath = sfilePath + @"\" + nCycle.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                                if (File.Exists(sReferencePath))
                                {
                                    FileInfo fileTemp = new FileInfo(sfilePath);
                                    if (fileTemp.Exists)
                                    {
                                    }
                                    try
                                    {
                                        // Overwrites the representative image. I/O and access
                                        // errors are swallowed, so one locked file does not stop
                                        // the remaining copies.
                                        File.Copy(sReferencePath, sfilePath, true);
                                    }
                                    catch (IOException) { }
                                    catch (UnauthorizedAccessException) { }
                                }
                            }
                        }
                    }
                }
            }
            // Runs after the loops finish or a cancel breaks them, and closes the dialog opened by
            // the button handler.
            m_MessageClass.HideProgressMessage();
        }

        /// <summary>
        /// Asks for confirmation, then starts StackRollBackThread to copy a fixed stack index back
        /// over each representative image. There is one progress step per included point and active
        /// channel.
        /// </summary>
        private void btnStackRollBack_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MessageClass.ShowAlertMessage("Do you want to roll back to the default image?", false, true, true) == DialogResult.OK)
            {
                int nStackIndex = 0;

                // The default stack index depends on the method. With range 3 it is 3 for UPDOWN,
                // 0 for UP, 6 for DOWN, and 3 for any other method.
                int nStackDefalut = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange;

                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nStackDefalut = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange;
                else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nStackDefalut = 0;
                else
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nStackDefalut = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2;
                int nCycle = btnApplyAllCycle.m_bLock == true ? m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle : 1;
                int nMaxCount = 0;
                foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                {
                    if (btnApplyAllWell.m_bLock == false && point.bSelected == false) continue;
                    for (int n = 0; n < 4; n++)
                        if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n]) nMaxCount++;
                }
                // The index is passed to the worker instead of the selected row, so the current
                // selection does not affect the rollback.
                ThreadPool.QueueUserWorkItem(StackRollBackThread, new object[] { nStackDefalut, btnApplyAllWell.m_bLock, btnApplyAllCycle.m_bLock });
                m_MessageClass.ShowProgressMessage("Please wait a moment until all work is done.", true, true, false, true, nMaxCount, nCycle, false);
                SelectZStackList(nStackIndex);
            }
        }
        /// <summary>
        /// Thread-pool worker that copies the TargetIndex file from the cycle's STACK folder onto
        /// the cycle's representative file for each included cycle, point and active channel. It
        /// neither updates the progress dialog nor checks for cancel before hiding it.
        /// </summary>
        private void StackRollBackThread(object param)
        {
            object[] tempData = (object[])param;

            int TargetIndex = (int)tempData[0];
            bool bApplyAllWell = (bool)tempData[1];
            bool bApplyAllCycle = (bool)tempData[2];

            string sFilePath = m_DrawComponentInfo.projectManager.getProjectPath();

            for (int nCycle = 0; nCycle < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; nCycle++)
            {
                if (bApplyAllCycle == false && nCycle != m_nImageSelectedIndex) continue;
                foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                {
                    if (bApplyAllWell == false && point.bSelected == false) continue;
                    string sPointPath = sFilePath + @"\" + point.WellString + @"\POINT " + point.MoveIndex.ToString("00000");
                    for (int n = 0; n < 4; n++)
                    {
                        if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n])
                        {
                            string sStackPath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                            sStackPath = sStackPath + @"\STACK_" + nCycle.ToString("00000");
                            sStackPath = sStackPath + @"\" + TargetIndex.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

                            string sfilePath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                            sfilePath = sfilePath + @"\" + nCycle.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                            // A missing stack file leaves the current representative image as it
                            // is.
                            if (File.Exists(sStackPath))
                            {
                                try
                                {
                                    if (File.Exists(sStackPath)) File.Copy(sStackPath, sfilePath, true);
                                }
                                catch (IOException) { }
                                catch (UnauthorizedAccessException) { }
                            }
                        }
                    }
                }
            }
            m_MessageClass.HideProgressMessage();
        }

        /// <summary>
        /// Asks for confirmation, then starts ApplyStackThread to copy the stack file matching the
        /// selected row over each representative image.
        /// </summary>
        private void btnApplyStack_MouseUp(object sender, MouseEventArgs e)
        {
            // nStackIndex is 0 for every method, so the row reselected afterwards is always the
            // first.
            int nStackIndex = 0;

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN) nStackIndex = 0;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP) nStackIndex = 0;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN) nStackIndex = 0;

            if (m_MessageClass.ShowAlertMessage("Do you want to specify the selected image as a representative image?", false, true, true) == DialogResult.OK)
            {
                DataGridViewRow SelectedRow = ZStackList.SelectedRows.Count > 0 ? ZStackList.SelectedRows[0] : null;
                if (SelectedRow == null)
                {
                    m_MessageClass.ShowAlertMessage("The selected image does not exist.", false, true, false);
                }
                else
                {
                    // Progress counts one main step per cycle covered and one sub step per
                    // included point and active channel.
                    int nCycle = btnApplyAllCycle.m_bLock == true ? m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle : 1;
                    int nMaxCount = 0;
                    foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                    {
                        if (btnApplyAllWell.m_bLock == false && point.bSelected == false) continue;
                        for (int n = 0; n < 4; n++)
                            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n]) nMaxCount++;
                    }
                    ThreadPool.QueueUserWorkItem(ApplyStackThread, new object[] { SelectedRow, btnApplyAllWell.m_bLock, btnApplyAllCycle.m_bLock });
                    m_MessageClass.ShowProgressMessage("Please wait a moment until all work is done.", true, true, false, true, nMaxCount, nCycle, false);
                    SelectZStackList(nStackIndex);

                }
            }

        }
        /// <summary>
        /// Thread-pool worker that maps the selected row to a stack file index and copies that file
        /// over the representative image for each included cycle, point and active channel. It
        /// reports progress and checks for cancel per cycle and per channel.
        /// </summary>
        private void ApplyStackThread(object param)
        {
            object[] tempData = (object[])param;
            DataGridViewRow SelectedRow = (DataGridViewRow)tempData[0];
            bool bApplyAllWell = (bool)tempData[1];
            bool bApplyAllCycle = (bool)tempData[2];

            string sFilePath = m_DrawComponentInfo.projectManager.getProjectPath();

            // For methods other than UPDOWN, UP and DOWN, the row index itself is used as the file
            // index.
            int TargetIndex = SelectedRow.Index;
            // Reverses row order as the preview does. With range 2, row 1 gives 4 and row 5 gives
            // 0, the same file numbers ZStackList_SelectionChanged loads for those rows.
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN)    TargetIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - (SelectedRow.Index - 1);
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP)    TargetIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - (SelectedRow.Index - 1);
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN)    TargetIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - (SelectedRow.Index - 1);

            for (int nCycle = 0; nCycle < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; nCycle++)
            {
                if (bApplyAllCycle == false && nCycle != m_nImageSelectedIndex) continue;
                // A cancel or a closed dialog ends the cycle loop.
                if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                {
                    FormProgressMessage FormProgressDLG = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                    if (FormProgressDLG != null)
                    {
                        FormProgressDLG.m_ProgessMessageMainIndex = nCycle + 1;
                        FormProgressDLG.m_ProgessMessageSubIndex = 1;
                        if (FormProgressDLG.m_bCancel) break;
                    }
                    else break;
                }
                int i = 0;
                foreach (PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
                {
                    if (bApplyAllWell == false && point.bSelected == false) continue;
                    string sPointPath = sFilePath + @"\" + point.WellString + @"\POINT " + point.MoveIndex.ToString("00000");                    // 불러올곳 및 저장할곳 경로 설정
                    for (int n = 0; n < 4; n++)
                    {
                        if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[n] && m_PreviewMode[n])
                        {
                            if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
                            {
                                FormProgressMessage FormProgressDLG = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
                                if (FormProgressDLG != null)
                                {
                                    FormProgressDLG.m_ProgessMessageMainIndex = nCycle + 1;
                                    FormProgressDLG.m_ProgessMessageSubIndex = ++i;
                                    // Inside the channel loop, a cancel leaves only that loop.
                                    // Each remaining point in the cycle reaches this check again
                                    // and stops at its first active channel.
                                    if (FormProgressDLG.m_bCancel) break;
                                }
                                else break;
                            }
                            string sStackPath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                            sStackPath = sStackPath + @"\\STACK_" + nCycle.ToString("00000");

                            sStackPath = sStackPath + @"\" + TargetIndex.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

                            string sfilePath = sPointPath + Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)n);
                            sfilePath = sfilePath + @"\" + nCycle.ToString("00000") + IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                            if (File.Exists(sStackPath))
                            {
                                FileInfo fileTemp = new FileInfo(sfilePath);
                                if (fileTemp.Exists)
                                {
                                }
                                try
                                {
                                    // Overwrites the representative image. I/O and access errors
                                    // are swallowed, so the remaining files are still tried.
                                    File.Copy(sStackPath, sfilePath, true);
                                }
                                catch (IOException) { }
                                catch (UnauthorizedAccessException) { }
                            }
                        }
                    }
                }
            }
            // Closes the progress dialog opened by btnApplyStack_MouseUp once the loops end or are
            // cancelled.
            m_MessageClass.HideProgressMessage();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not during
            // finalization; the base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
