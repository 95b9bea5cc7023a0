/*
 * Shows a loaded project's settings in a two-column grid and handles deleting and renaming project
 * folders from the folder list. A right-click selects the row under the pointer before its context
 * menu acts. The menu items go through ComboBoxSelectIndexChange, which stops playback, asks the
 * user to confirm or to type a new name, then queues a thread-pool worker and shows the progress
 * dialog. Each worker changes the folder on disk, reloads the listing through LoadDirectoryThread
 * and hides the progress dialog. The wait threads at the end poll a shared busy flag and hide the
 * progress dialog once it clears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        /******************************** FolderViewer ********************************/
        private void UpdateInfoList()
        {
            // This can be called from worker threads, so it re-enters itself on the UI thread
            // through Invoke and returns; only the owning thread touches the grid.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    UpdateInfoList();
                });
                return;
            }
            // Each call rebuilds the grid from scratch by clearing columns and rows, so repeated
            // calls never stack duplicate entries.
            drvInfo.Columns.Clear();

            // 테두리area
            drvInfo.BackgroundColor = Color.White;

            // column style
            drvInfo.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10);
            drvInfo.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            drvInfo.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            drvInfo.ColumnHeadersDefaultCellStyle.BackColor = Color.White;

            // alternate row style
            drvInfo.AlternatingRowsDefaultCellStyle.Font = new Font("Segoe UI", 10);
            drvInfo.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            drvInfo.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            drvInfo.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;
            drvInfo.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.White;

            // row style
            drvInfo.DefaultCellStyle.Font = new Font("Segoe UI", 10);
            drvInfo.DefaultCellStyle.ForeColor = Color.Black;
            drvInfo.DefaultCellStyle.BackColor = Color.White;
            drvInfo.DefaultCellStyle.SelectionForeColor = Color.Black;
            drvInfo.DefaultCellStyle.SelectionBackColor = Color.White;

            drvInfo.AutoGenerateColumns = true;
            drvInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            drvInfo.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            drvInfo.AutoSize = false;
            drvInfo.Columns.Clear();

            // set column
            var groupcolumn = new DataGridViewTextBoxColumn()
            {
                Name = "info",
                HeaderText = "info"
            };
            // There are two fixed-width text columns: "info" holds the label and "text" holds the
            // value, and every Rows.Add below passes them in that order.
            drvInfo.Columns.Insert(0, groupcolumn);
            drvInfo.Columns["info"].Width = 200;
            drvInfo.Columns["info"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var usercolumn = new DataGridViewTextBoxColumn()
            {
                Name = "text",
                HeaderText = "text"
            };
            drvInfo.Columns.Insert(1, usercolumn);
            drvInfo.Columns["text"].Width = 240;
            drvInfo.Columns["text"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // This expects m_ProjecteInfo to be set, because its fields are read below without a
            // null check.
            PROJECTINFO info = m_ProjecteInfo;

            drvInfo.Rows.Clear();

            drvInfo.Rows.Add("  Camera Setting", "Exposure / Brightness / LED Power");
            // Walks channel indices 0 through DAPI inclusive and lists only the channels whose
            // save flag is set, each with its camera settings.
            for (int i = 0; i <= ((int)Global.CHANNEL.DAPI); i++)
            {
                if (info.m_bChannelSave[i])
                {
                    CAMERASETVALUE camsetval = m_CameraSetInfo.CameraValue((Global.CHANNEL)i);
                    // Exposure is shown multiplied by 5, so a stored EXPOSURE of 20 reads as "100
                    // / gain / LED power".
                    drvInfo.Rows.Add(string.Format("      {0}", ClassFunctions.GetChannelXmlString((Global.CHANNEL)i)),
                        string.Format("{0} / {1} / {2}", camsetval.EXPOSURE * 5, camsetval.GAIN, camsetval.LEDPOWER));
                }
            }
            // A magnification other than X4, X10 or X20 adds no objective lens row.
            if (info.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4)
            {
                drvInfo.Rows.Add("  Objective Lens", $"4X");
            }
            else if (info.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
            {
                drvInfo.Rows.Add("  Objective Lens", $"10X");
            }
            else if (info.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
            {
                drvInfo.Rows.Add("  Objective Lens", $"20X");
            }

            drvInfo.Rows.Add("  Total Time", ClassFunctions.TimeToString(m_ProjecteInfo.m_ElapseTime));
            drvInfo.Rows.Add("  Interval", ClassFunctions.TimeToString(m_ProjecteInfo.m_Interval));
            drvInfo.Rows.Add("  Cycle", m_ProjecteInfo.m_Cycle.ToString());
            // The On/Off captions come from the language pack through m_Delegate, so they follow
            // the current interface language.
            drvInfo.Rows.Add("  Manual Focus", info.m_bManualFocus ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            drvInfo.Rows.Add("  Auto Focus", info.m_bAutoFocus ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            // The five autofocus sub-options are listed only when autofocus itself is on, and
            // their indented labels place them under the Auto Focus row.
            if (info.m_bAutoFocus)
            {
                drvInfo.Rows.Add("      All Positions AF", (info.m_bAutoFocus && info.m_bAllPositionAF) ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
                drvInfo.Rows.Add("      All Channel AF", (info.m_bAutoFocus && info.m_bChannelFocus) ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
                drvInfo.Rows.Add("      Every Cycle AF", (info.m_bAutoFocus && info.m_bAllCycleFocus) ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
                drvInfo.Rows.Add("      AF Extended Range", (info.m_bAutoFocus && info.m_bExtendedRangeAF) ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
                drvInfo.Rows.Add("      AF Quick Mode", (info.m_bAutoFocus && info.m_bQuickModeAF) ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            }
            drvInfo.Rows.Add("  Stitching Mode", info.m_bScan ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            if (info.m_bScan)
            {
                // The scan size is written as "X X Y", so m_nScanX 3 and m_nScanY 2 read as "3 X
                // 2".
                drvInfo.Rows.Add("      Stitching Range", $"{info.m_nScanX} X {info.m_nScanY}");
            }
            drvInfo.Rows.Add("  Scratch Mode", info.m_bWoundCalibration ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            drvInfo.Rows.Add("  Z-Stack Mode", info.m_bZStack ? m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_ON) : m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OFF));
            if (info.m_bZStack)
            {
                // The image count is twice the range plus one, so a range of 3 gives 7 images.
                drvInfo.Rows.Add("      # of Images", (info.m_nZStackRange * 2 + 1).ToString());
                // Depth is the stored value times 0.5, shown with one decimal, so 10 shows as
                // "5.0μm".
                drvInfo.Rows.Add("      Depth (μm)", (info.m_nZStackDepth * 0.5).ToString("0.0") + "μm");
                // Any method other than UPNDOWN or UP is shown as "Down".
                drvInfo.Rows.Add("      Method ", (info.m_nZStackMethod == Global.ZSTACK_METHOD.UPNDOWN ? "Up&Down" : (info.m_nZStackMethod == Global.ZSTACK_METHOD.UP ? "Up" : "Down")));
            }
            // A format outside these four adds no output row.
            if (info.m_ImageFormat == Global.IMAGEFORMAT.JPG)
            {
                drvInfo.Rows.Add("  Image Output", "JPG");
            }
            else if (info.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
            {
                drvInfo.Rows.Add("  Image Output", "TIFF");
            }
            else if (info.m_ImageFormat == Global.IMAGEFORMAT.PNG)
            {
                drvInfo.Rows.Add("  Image Output", "PNG");
            }
            else if (info.m_ImageFormat == Global.IMAGEFORMAT.BMP)
            {
                drvInfo.Rows.Add("  Image Output", "BMP");
            }
            // Row height is one eighth of the grid height using integer division, so a 400-pixel
            // grid gives 50-pixel rows and about eight rows fit before the vertical scroll bar is
            // needed.
            int row_height = (drvInfo.Height / 8);
            foreach (DataGridViewRow r in drvInfo.Rows)
            {
                r.Height = row_height;
            }
            drvInfo.ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// Hides the context menu whenever the list scrolls, so it does not stay open over a row
        /// that has moved.
        /// </summary>
        private void FolderList_Scroll(object sender, ScrollEventArgs e)
        {
            FolderList.ContextMenuStrip.Hide();
        }

        /// <summary>
        /// On a right-click, this makes the clicked row the selection, so Delete and Rename act on
        /// the row under the pointer.
        /// </summary>
        private void FolderList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTestInfo = FolderList.HitTest(e.X, e.Y);
                // Clicks on headers or on empty grid area give negative indices and leave the
                // selection alone.
                if (hitTestInfo.RowIndex < 0 || hitTestInfo.ColumnIndex < 0)
                {
                    return;
                }
                // The row is reselected only when it is not already the first selected row, so
                // clicking the current row does not re-run the selection handler.
                if (FolderList.SelectedRows.Count <= 0 || FolderList.SelectedRows[0].Index != hitTestInfo.RowIndex)
                {
                    FolderList.ClearSelection();
                    FolderList.CurrentCell = FolderList.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex];
                    // Setting CurrentCell changes the selection in code, so the selection handler
                    // is called directly, with null arguments, to update the views for the new
                    // row.
                    FolderList_SelectedIndexChanged(null, null);
                }
            }
        }

        private void FolderList_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Delete and Rename share ComboBoxSelectIndexChange, where value 0.0 means delete and 1.0
        /// means rename.
        /// </summary>
        private void MenuDelete_Click(object sender, MouseEventArgs e)
        {
            ComboBoxSelectIndexChange(Global.VIEWMODE.DATA, Global.DATATAG.FOLDER, 0.0);
        }

        private void MenuRename_Click(object sender, MouseEventArgs e)
        {
            ComboBoxSelectIndexChange(Global.VIEWMODE.DATA, Global.DATATAG.FOLDER, 1.0);
        }

        /******************************** Editor ********************************/
        public void ComboBoxSelectIndexChange(Global.VIEWMODE tag, Global.DATATAG subtag, double value)
        {
            // Only the DATA/FOLDER pair is handled, and other tag combinations do nothing. Both
            // actions need a selected row and a loaded project.
            if (tag == Global.VIEWMODE.DATA && subtag == Global.DATATAG.FOLDER)
            {
                if (FolderList.SelectedRows.Count <= 0)
                {
                    return;
                }
                // The workers receive the row index, not the path, and look the path up again from
                // FolderList.
                int n_Index = FolderList.SelectedRows[0].Index;
                if (m_ProjecteInfo == null)
                {
                    return;
                }
                // Playback is stopped first, on the UI thread, so no slideshow or video keeps
                // running on the project being deleted or renamed.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        btnStop_MouseUp(null, null);
                    });
                }
                else
                {
                    btnStop_MouseUp(null, null);
                }

                if (value == 0.0)
                {
                    // The folder is deleted only when the user confirms with OK; any other result
                    // leaves it untouched.
                    if (m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_DELETE), false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
                    {
                        // The worker is queued before the progress dialog is shown, and the worker
                        // hides that dialog when it finishes.
                        ThreadPool.QueueUserWorkItem(FolderDeleteThread, n_Index);
                        m_Delegate.ShowDialogProgress();
                    }
                }
                else if (value == 1.0)
                {
                    // Rename reads the folder path from the row's "Path" cell, and nothing happens
                    // if that folder no longer exists.
                    DirectoryInfo directoryInfo = new DirectoryInfo(FolderList.SelectedRows[0].Cells["Path"].Value.ToString());
                    if (directoryInfo.Exists)
                    {
                        string name = "";
                        using (FormKeyboard keyboard = new FormKeyboard(new Point(100, 297), true))
                        {
                            // The on-screen keyboard starts with the current folder name. If the
                            // user cancels or clears it, name stays empty and no rename is queued.
                            keyboard.m_string = directoryInfo.Name;
                            if (keyboard.ShowDialog() == DialogResult.OK)
                            {
                                name = keyboard.m_string;
                            }
                        }
                        if (name != "")
                        {
                            // The index and the new name reach the worker packed in a two-element
                            // object array.
                            ThreadPool.QueueUserWorkItem(FolderRenameThread, new object[2] { n_Index, name });
                            m_Delegate.ShowDialogProgress();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waits 1.5 s, drops the loaded project data, then deletes the folder recursively. Whether
        /// or not the deletion throws, it switches to timelapse mode, reloads the listing and hides
        /// the progress dialog.
        /// </summary>
        private void FolderDeleteThread(object objects)
        {
            Thread.Sleep(1500);
            int num = (int)objects;
            DirectoryInfo directoryInfo = new DirectoryInfo(FolderList.Rows[num].Cells["Path"].Value.ToString());
            try
            {
                // The loaded project, point info, snapshot images and preview are released before
                // their folder is deleted.
                m_ProjecteInfo = null;
                m_PointInfo = null;
                for (int i = 0; i < 4; i++)
                {
                    if (m_SnapImages[i] != null)
                    {
                        m_SnapImages[i] = null;
                    }
                }
                m_PreviewImage = null;
                if (directoryInfo.Exists)
                {
                    directoryInfo.Delete(recursive: true);
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, and execution then falls through to the reload
                // below.
                m_Delegate.PrintLog("FolderDeleteThread exception: " + ex.StackTrace);
            }
            m_ProjectMode = Global.PROJECTMODE.TIMELAPSE;
            LoadDirectoryThread(null);
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Waits 1.5 s, renames the folder at the given row and updates the project XML inside it.
        /// Any exception is discarded, and the finally block reloads the listing and hides the
        /// progress dialog on every exit path, including the early return.
        /// </summary>
        private void FolderRenameThread(object objects)
        {
            Thread.Sleep(1500);
            object[] array = (object[])objects;
            int num = (int)array[0];
            string str = (string)array[1];
            try
            {
                // The listing may have changed since the index was taken, so an out-of-range index
                // only refreshes it.
                if (FolderList.Rows.Count <= num || num < 0)
                {
                    LoadDirectoryThread(null);
                    m_Delegate.HideProgress(false);
                    return;
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(FolderList.Rows[num].Cells["Path"].Value.ToString());
                if (directoryInfo != null && directoryInfo.Exists)
                {
                    // The folder keeps the same parent, so ...\Data\Old renamed to "New" becomes
                    // ...\Data\New. MoveTo also updates directoryInfo, so the FullName used next
                    // already points at the renamed folder.
                    directoryInfo.MoveTo(directoryInfo.Parent.FullName + "\\" + str);
                }
                // PROJECTINFO.XML is opened inside the renamed folder, and SetProjectInfoName
                // receives the moved directory.
                ClassXml classXml = new ClassXml(directoryInfo.FullName + "\\" + "PROJECTINFO.XML");
                classXml.SetProjectInfoName(directoryInfo);
            }
            catch
            {
            }
            finally
            {
                LoadDirectoryThread(null);
                m_Delegate.HideProgress(false);
            }
        }

        /// <summary>
        /// A SelectedIndex below zero means no selection and is ignored.
        /// </summary>
        private void ImageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = ((ControlList)sender).SelectedIndex;
            if (selectedIndex >= 0)
            {
                m_nImageSelectedIndex = selectedIndex;
                // MoveMovieControl receives a position one higher than the image index, so image
                // index 4 becomes position 5.
                MoveMovieControl(m_nImageSelectedIndex + 1);
                PreviewByMode(false, true);
            }
        }

        /// <summary>
        /// Waits 250 ms, then checks m_bFolderSelect every millisecond until it is cleared
        /// elsewhere, and then hides the progress dialog.
        /// </summary>
        private void ProjectLoadWaitThread(object objects)
        {
            Thread.Sleep(250);
            while (m_bFolderSelect)
            {
                Thread.Sleep(1);
            }
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// This follows the same pattern as ProjectLoadWaitThread, but waits on m_bReadThread.
        /// </summary>
        private void ImageLoadWaitThread(object objects)
        {
            Thread.Sleep(250);
            while (m_bReadThread)
            {
                Thread.Sleep(1);
            }
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Checks m_bPreviewImage every 250 ms with no initial delay, so if the flag is already
        /// clear the dialog is hidden at once.
        /// </summary>
        private void ImagePreviewWaitThread(object objects)
        {
            while (m_bPreviewImage)
            {
                Thread.Sleep(250);
            }
            m_Delegate.HideProgress(false);
        }
    }
}
