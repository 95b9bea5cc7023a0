/*
 * Lets the user browse folders for saving. FileList shows the entries, pathControl holds the
 * current path and folder list and gets this form as m_main, and a floating popupList offers other
 * paths. Double-clicking a directory in FileList, or any popup entry, sets pathControl's path with
 * a trailing backslash and then calls PathRefresh and ListRefresh. The public Clear, Add, Show and
 * Hide methods let outside code fill and place both lists, and a single click on FileList closes
 * the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormFileSave : Form
    {
        #region "Field"
        public ControlList popupList;
        #endregion

        #region "Constructor"
        public FormFileSave(string currentPath)
        {
            

            // Created and added before InitializeComponent, so it sits at the front of the z-order
            // and draws over FileList when shown.
            popupList = new ControlList();
            popupList.BorderStyle = BorderStyle.None;
            popupList.Visible = false;
            popupList.ItemHeight = 22;
            popupList.MouseDoubleClick += new MouseEventHandler(popupList_MouseDoubleClick);
            popupList.Cursor = Cursors.Hand;
            popupList.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Controls.Add(popupList);

            InitializeComponent();
            // Replaces the Environment.CurrentDirectory default of m_currentPath; pathControl only
            // exists after InitializeComponent, so its setup must come after that call.
            this.m_currentPath = currentPath;

            this.pathControl.m_main = this;
            this.pathControl.m_CurrentPath = currentPath;

            // Overrides the designer's item height of 20 so that FileList matches popupList.
            this.FileList.ItemHeight = 22;
            this.FileList.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));

        }
        #endregion

        #region "Load"

        private void FormFileSave_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region "Public"
        public void ClearList()
        {
            this.FileList.Items.Clear();
        }
        public void AddList(FOLDERLISTINFO.PATH info)
        {
            this.FileList.Items.Add(info);
        }
        public string m_currentPath = Environment.CurrentDirectory;

        #endregion

        #region "ControlList"
        private void FileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.HidePopupList();
            // Maps the list's selected index to an entry in m_FolderList; a negative result,
            // including no selection, ends the handler.
            int i = pathControl.m_FolderList.Find(((ControlList)sender).SelectedIndex);
            if (i < 0) return;
            if (pathControl.m_FolderList.m_List[i].m_Type == FOLDERLISTINFO.FILETYPE.DIRECTORY)
            {
                pathControl.m_CurrentPath = pathControl.m_FolderList.m_List[i].m_FullPath + "\\";
                pathControl.PathRefresh();
                pathControl.ListRefresh();
            }
        }
        public void ClearPopupList()
        {
            popupList.Items.Clear();
        }
        public void AddPopupList(FOLDERLISTINFO.PATH info)
        {
            popupList.Items.Add(info);
        }
        public void ShowPopupList(Point point, Size size)
        {
            popupList.Location = point;
            popupList.Size = new Size(size.Width, size.Height);
            popupList.Visible = true;

        }
        public void HidePopupList()
        {
            popupList.Visible = false;
        }
        private void popupList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (((ControlList)sender).SelectedIndex < 0) return;
            // The cast expects popup items to be FOLDERLISTINFO.PATH, which is what AddPopupList
            // adds.
            pathControl.m_CurrentPath = ((FOLDERLISTINFO.PATH)((ControlList)sender).Items[((ControlList)sender).SelectedIndex]).m_FullPath + "\\";
            pathControl.PathRefresh();
            pathControl.ListRefresh();
            this.HidePopupList();
        }
        #endregion

     

        private void FileList_MouseClick(object sender, MouseEventArgs e)
        {
            this.HidePopupList();
        }

        private void btnSave_MouseUp(object sender, MouseEventArgs e)
        {
        }
    }

}
