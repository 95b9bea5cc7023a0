/*
 * Shows the current folder path as a row of clickable labels and feeds that folder's contents to
 * the owning FormFileSave. PathRefresh prefixes m_CurrentPath with the pseudo segment ROOT and
 * splits it into visible segments (m_WriteList) and leading segments that do not fit
 * (m_DeleteList). It then lays out segment, arrow and back labels from left to right. ListRefresh
 * fills m_FolderList and the form's list with the drives or with the folder's subfolders and
 * files. Clicking a segment rewrites m_CurrentPath and runs both refreshes in that order. Clicking
 * an arrow or the back glyph fills the form's popup list instead.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
namespace JuLIStage
{
    /// <summary>
    /// パス入力用のコントロール
    /// </summary>
    public partial class ControlPath : UserControl
    {
        public Font m_Font;  //フォント
        /// <summary>
        /// Every handler and ListRefresh casts this to FormFileSave, so it must hold one before
        /// those run; while it is null, ListRefresh does nothing.
        /// </summary>
        public object m_main; //親フォームのインスタンス
        /// <summary>
        /// It may or may not start with ROOT; PathRefresh and ListRefresh strip that prefix before
        /// using the path, so both forms work.
        /// </summary>
        public string m_CurrentPath = Environment.CurrentDirectory;  //現在のパス
        public float m_nFontSize = 17;  //フォントの大きさ
        /// <summary>
        /// Leading segments that fit in the control's width, shown as labels; each entry carries
        /// its position in this list.
        /// </summary>
        public PATHINFO m_WriteList = new PATHINFO();
        /// <summary>
        /// Leading segments pushed out for lack of width, oldest first; the back button lists them
        /// in a popup.
        /// </summary>
        public PATHINFO m_DeleteList = new PATHINFO();
        /// <summary>
        /// Mirrors, entry for entry, what ListRefresh last sent to the form's list.
        /// </summary>
        public FOLDERLISTINFO m_FolderList = new FOLDERLISTINFO();
        /// <summary>
        /// Tag value of the back button; arrows carry segment indexes of 0 or more, so -1 tells the
        /// two apart in the shared handlers.
        /// </summary>
        private int m_prePath = -1;
        /// <summary>
        /// Pseudo first segment whose listing is the set of ready drives rather than a directory.
        /// </summary>
        const string ROOT = @"ROOT\";  //ドライブ選択

        //コンストラクタ
        public ControlPath()
        {
            InitializeComponent();
            // Runs after field initializers, so m_nFontSize is already 17 here.
            m_Font = new Font("Segoe UI", m_nFontSize, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
        }
        /// <summary>
        /// ロード時の関数
        /// パス、リストを更新する
        /// </summary>
        private void ControlPath_Load(object sender, EventArgs e)
        {
            // PathRefresh runs first; ListRefresh returns at once if m_main has not been assigned
            // by the time the control loads.
            PathRefresh();
            ListRefresh();
        }
        /// <summary>
        /// パスを更新する
        /// ラベルを削除してから再度ラベルを作成する
        /// </summary>
        public void PathRefresh()
        {
            if (m_CurrentPath == null) return;
            // Removing all child labels discards their handlers with them, so the labels can be
            // rebuilt from scratch on every refresh.
            Controls.Clear();
            m_WriteList.Clear(); m_DeleteList.Clear();

            // Replace strips any existing ROOT prefix before adding it back, so the prefix never
            // appears twice.
            string aWriteList = ROOT + m_CurrentPath.Replace(ROOT, "");
            string aDeleteList = null;
            SizeF txtSize = TextRenderer.MeasureText(aWriteList, m_Font);
            // Counts backslashes by how much shorter the string gets without them, e.g.
            // "ROOT\C:\a" gives 2, one arrow per separator.
            int nDeleteIndex = aWriteList.Length - aWriteList.Replace(@"\", "").Length;
            while (aWriteList.Length > 0)
            {
                // Hides the first segment while a separator remains and text width plus arrow
                // widths reaches the control's width. For example, with width 457, text 500 and
                // arrow 20, "ROOT\C:\a\b" gives 500 + 3*20 = 560, so ROOT is hidden and the rest
                // is measured again.
                if (aWriteList.IndexOf(@"\", 0) >= 0 && txtSize.Width + (int)(nDeleteIndex * (TextRenderer.MeasureText("▶", m_Font).Width) + 0.5f) >= this.Size.Width)
                {
                    nDeleteIndex--;
                    // The second argument is the segment's position in the list, so entries are
                    // numbered 0, 1, 2 in path order.
                    m_DeleteList.Add(aWriteList.Substring(0, aWriteList.IndexOf(@"\", 0)), m_DeleteList.m_List.Count);
                    aDeleteList += aWriteList.Substring(0, aWriteList.IndexOf(@"\", 0) + 1);
                    aWriteList = aWriteList.Remove(0, aWriteList.IndexOf(@"\", 0) + 1);
                    txtSize = TextRenderer.MeasureText(aWriteList, m_Font);
                }
                else
                {
                    // Only a separator past position 0 ends a segment; a remainder starting with a
                    // backslash falls to the else branch and is added whole as the final segment.
                    if (aWriteList.IndexOf(@"\", 0) > 0)
                    {
                        m_WriteList.Add(aWriteList.Substring(0, aWriteList.IndexOf(@"\", 0)), m_WriteList.m_List.Count);
                        aWriteList = aWriteList.Remove(0, aWriteList.IndexOf(@"\", 0) + 1);
                        txtSize = TextRenderer.MeasureText(aWriteList, m_Font);
                    }
                    else
                    {
                        // A path ending in a backslash never reaches this branch; the loop instead
                        // stops when the remaining string becomes empty.
                        m_WriteList.Add(aWriteList, m_WriteList.m_List.Count); break;
                    }
                }
            }
            // Running x offset; each label is placed at it and it grows by that label's width
            // rounded to the nearest pixel.
            int nX = 0;
            //後ろに戻るボタン
            if (m_DeleteList.m_List.Count > 0)
            {
                // The back button appears only when segments were hidden, and it always sits at x
                // = 0.
                txtSize = TextRenderer.MeasureText("◀", m_Font);
                Label button = new Label();
                button.Location = new Point(nX, 0);
                button.Size = new Size((int)(txtSize.Width + 0.5f), this.Size.Height);
                button.BorderStyle = BorderStyle.None;
                nX += (int)(txtSize.Width + 0.5f);

                button.Font = m_Font;
                button.ForeColor = Color.Black;
                button.BackColor = Color.White;
                button.Text = "◀";
                button.MouseEnter += new System.EventHandler(path_MouseEnter2);
                button.MouseLeave += new System.EventHandler(path_MouseLeave2);
                button.MouseUp += new MouseEventHandler(path_MouseUp2);
                button.Tag = m_prePath;

                Controls.Add(button);
            }
            //フォルダ
            if (m_WriteList.m_List.Count > 0)
            {
                for (int i = 0; i < m_WriteList.m_List.Count; i++)
                {
                    // Labels are made only for positions that Find resolves; a negative result
                    // skips that segment and its arrow.
                    if (m_WriteList.Find(i) >= 0)
                    {
                        string name = m_WriteList.m_List[m_WriteList.Find(i)].m_Name;
                        txtSize = TextRenderer.MeasureText(name, m_Font);
                        Label button = new Label();
                        button.Location = new Point(nX, 0);
                        button.Size = new Size((int)(txtSize.Width + 0.5f), this.Size.Height);
                        button.BorderStyle = BorderStyle.None;
                        button.Cursor = Cursors.Hand;
                        nX += (int)(txtSize.Width + 0.5f);

                        button.Font = m_Font;
                        button.ForeColor = Color.Black;
                        button.BackColor = Color.White;
                        button.Text = name;
                        button.MouseEnter += new System.EventHandler(path_MouseEnter);
                        button.MouseLeave += new System.EventHandler(path_MouseLeave);
                        button.MouseUp += new MouseEventHandler(path_MouseUp);
                        button.Tag = i;

                        Controls.Add(button);
                        //矢印
                        if (i < m_WriteList.m_List.Count - 1)
                        {
                            txtSize = TextRenderer.MeasureText("▶", m_Font);
                            Label arrow = new Label();
                            arrow.Location = new Point(nX, 0);
                            arrow.Size = new Size((int)(txtSize.Width + 0.5f), this.Size.Height);
                            arrow.BorderStyle = BorderStyle.None;
                            arrow.Cursor = Cursors.Hand;
                            nX += (int)(txtSize.Width + 0.5f);

                            arrow.Font = m_Font;
                            arrow.ForeColor = Color.Black;
                            arrow.BackColor = Color.White;
                            arrow.Text = "▶";
                            arrow.MouseEnter += new System.EventHandler(path_MouseEnter2);
                            arrow.MouseLeave += new System.EventHandler(path_MouseLeave2);
                            arrow.MouseUp += new MouseEventHandler(path_MouseUp2);
                            // The arrow's tag is the index of the segment to its left, which
                            // path_MouseUp2 uses to list that segment's subfolders.
                            arrow.Tag = i;

                            Controls.Add(arrow);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// リストをパスで更新する
        /// </summary>
        public void ListRefresh()
        {
            if (m_main == null)
                return;
            m_FolderList.Clear();
            // An exact match only; for "ROOT\" drive names are listed with their backslash
            // removed, e.g. "C:", used as both path and name.
            if (m_CurrentPath == ROOT)
            {
                ((FormFileSave)m_main).ClearList();
                foreach (DriveInfo dInfo in System.IO.DriveInfo.GetDrives())
                {
                    if (dInfo.IsReady)
                    {
                        FOLDERLISTINFO.PATH path = new FOLDERLISTINFO.PATH(dInfo.Name.Replace(@"\", ""),
                            dInfo.Name.Replace(@"\", ""), m_FolderList.m_List.Count, FOLDERLISTINFO.FILETYPE.DIRECTOTY);
                        // The running count numbers entries 0, 1, 2… across drives, or across
                        // folders and then files, in the order they are added.
                        m_FolderList.m_List.Add(path);
                        ((FormFileSave)m_main).AddList(path);
                    }
                }
            }
            else
            {
                // Strips the ROOT prefix so DirectoryInfo receives a real file-system path.
                DirectoryInfo diInfo = new DirectoryInfo(m_CurrentPath.Replace(ROOT, ""));
                ((FormFileSave)m_main).ClearList();
                // If access is denied partway, entries added before the exception stay in both
                // lists and the rest are skipped.
                try
                {
                // Subfolders are added before files, so all folders come first in the list.
                foreach (DirectoryInfo info in diInfo.GetDirectories())
                {
                    FOLDERLISTINFO.PATH path = new FOLDERLISTINFO.PATH(info.FullName, info.Name,
                        m_FolderList.m_List.Count, FOLDERLISTINFO.FILETYPE.DIRECTOTY);
                    m_FolderList.m_List.Add(path);
                    ((FormFileSave)m_main).AddList(path);
                }
                foreach (FileInfo info in diInfo.GetFiles())
                {
                    FOLDERLISTINFO.PATH path = new FOLDERLISTINFO.PATH(info.FullName, info.Name,
                        m_FolderList.m_List.Count, FOLDERLISTINFO.FILETYPE.FILE);
                    // Built with the same values as path, so m_FolderList and the form receive
                    // equal entries.
                    m_FolderList.m_List.Add(new FOLDERLISTINFO.PATH(info.FullName, info.Name,
                        m_FolderList.m_List.Count, FOLDERLISTINFO.FILETYPE.FILE));
                    ((FormFileSave)m_main).AddList(path);
                }
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
        /// <summary>
        /// Entering a segment label closes any open popup.
        /// </summary>
        private void path_MouseEnter(object sender, System.EventArgs e)
        {
            ((FormFileSave)m_main).HidePopupList();
            ((Label)sender).ForeColor = Color.Black;
            ((Label)sender).BackColor = Color.White;
        }
        private void path_MouseLeave(object sender, System.EventArgs e)
        {
            ((Label)sender).ForeColor = Color.Black;
            ((Label)sender).BackColor = Color.White;
        }
        private void path_MouseUp(object sender, System.EventArgs e)
        {
            ((FormFileSave)m_main).HidePopupList();
            // The tag holds the segment's position; a negative Find result means the click is
            // ignored.
            int index = m_WriteList.Find((int)((sender as Label).Tag));
            if (index < 0) return;
            // In C# concatenating null with a string treats null as empty, so with no hidden
            // segments the new path starts from the clicked segment's WritePath.
            m_CurrentPath =null;
            if (m_DeleteList.m_List.Count > 0)
            {
                // When segments are hidden, the path through the last hidden one comes first, so
                // the result is a full path again.
                m_CurrentPath = m_DeleteList.WritePath(m_DeleteList.m_List.Count - 1) + @"\";
            }
            m_CurrentPath = m_CurrentPath + m_WriteList.WritePath(index) + @"\";
            // PathRefresh must run before ListRefresh so the labels and the listing both reflect
            // the new m_CurrentPath.
            PathRefresh();
            ListRefresh();
        }
        /// <summary>
        /// Arrow and back labels show "▼" while hovered.
        /// </summary>
        private void path_MouseEnter2(object sender, System.EventArgs e)
        {
            ((FormFileSave)m_main).HidePopupList();
            ((Label)sender).Text = "▼";
            ((Label)sender).ForeColor = Color.FromArgb(29, 29, 29);
            ((Label)sender).BackColor = Color.White;
        }
        private void path_MouseLeave2(object sender, System.EventArgs e)
        {
            // Restores the glyph by tag: the back button's m_prePath tag gets "◀", any arrow's
            // segment index gets "▶".
            if ((int)((Label)sender).Tag == m_prePath)
                ((Label)sender).Text = "◀";
            else
                ((Label)sender).Text = "▶";
            ((Label)sender).ForeColor = Color.White;
            ((Label)sender).BackColor = Color.FromArgb(29, 29, 29);
        }
        /// <summary>
        /// フォルダ選択のメニューを表示する
        /// </summary>
        private void path_MouseUp2(object sender, System.EventArgs e)
        {
            Label sen = (Label)sender;
            // A tag equal to m_prePath means the back button was clicked, so the popup lists the
            // hidden segments.
            if ((int)sen.Tag == m_prePath)
            {
                ((FormFileSave)m_main).ClearPopupList();
                int x = 0;
                // Walks hidden segments from the last one back to the first, so the deepest hidden
                // folder is the popup's top row.
                for (int i = m_DeleteList.m_List.Count - 1; i >= 0; i--)
                {
                    PATHINFO.PATH info = m_DeleteList.m_List[m_DeleteList.Find(i)];
                    ((FormFileSave)m_main).AddPopupList(
                        new FOLDERLISTINFO.PATH(
                            m_DeleteList.WritePath(m_DeleteList.Find(i)),
                            info.m_Name,
                            i,
                            FOLDERLISTINFO.FILETYPE.DIRECTOTY
                        )
                    );
                    SizeF siz = TextRenderer.MeasureText(info.m_Name, m_Font);
                    // Keeps the widest name plus 15 pixels as the popup width; an empty hidden
                    // list would leave width 0.
                    if (x < siz.Width)
                        x = (int)(siz.Width + 15);
                }
                ((FormFileSave)m_main).ShowPopupList(
                    new Point(this.Location.X + sen.Location.X, this.Location.Y + sen.Location.Y + sen.Height),
                    new Size(x, ((FormFileSave)m_main).popupList.ItemHeight * m_DeleteList.m_List.Count)
                );
            }
            else
            {
                ((FormFileSave)m_main).ClearPopupList();
                // For an arrow this is the index of the segment left of it; its subfolders fill
                // the popup.
                int index = (int)sen.Tag;
                if (index < 0) return;
                string info = null;
                if (m_DeleteList.m_List.Count > 0)
                {
                    info = m_DeleteList.WritePath(m_DeleteList.m_List.Count - 1) + @"\";
                }
                // Rebuilt the same way as path_MouseUp, giving the path of the segment left of the
                // arrow with a trailing backslash.
                info = info + m_WriteList.WritePath(index) + @"\";
                // Equal to ROOT only when that segment is the ROOT pseudo segment, so the popup
                // offers drives instead of folders.
                if (info == ROOT)
                {
                    int x = 0;
                    int f = 0;
                    // f numbers popup entries and u counts them for the popup height; both advance
                    // once per entry, so they end equal.
                    int u = 0;
                    foreach (DriveInfo dInfo in System.IO.DriveInfo.GetDrives())
                    {
                        if (dInfo.IsReady)
                        {
                            // The drive that is the next segment in the path is added with
                            // FILETYPE.FILE, and every other drive with DIRECTOTY.
                            if (dInfo.Name.Replace(@"\", "") == m_WriteList.m_List[index + 1].m_Name)
                                ((FormFileSave)m_main).AddPopupList(
                                    new FOLDERLISTINFO.PATH(
                                        dInfo.Name.Replace(@"\", ""),
                                        dInfo.Name.Replace(@"\", ""),
                                        f++,
                                        FOLDERLISTINFO.FILETYPE.FILE
                                    )
                                );
                            else
                                ((FormFileSave)m_main).AddPopupList(
                                    new FOLDERLISTINFO.PATH(
                                        dInfo.Name.Replace(@"\", ""),
                                        dInfo.Name.Replace(@"\", ""),
                                        f++,
                                        FOLDERLISTINFO.FILETYPE.DIRECTOTY
                                    )
                                );
                            SizeF siz = TextRenderer.MeasureText(dInfo.Name.Replace(@"\", ""), m_Font);
                            if (x < siz.Width)
                                x = (int)(siz.Width + 15);
                            u++;
                        }
                    }
                    ((FormFileSave)m_main).ShowPopupList(
                        new Point(this.Location.X + sen.Location.X, this.Location.Y + sen.Location.Y + sen.Height),
                        new Size(x, ((FormFileSave)m_main).popupList.ItemHeight * u)
                    );
                }
                else
                {
                    // Strips ROOT so DirectoryInfo gets a real path for listing the sibling
                    // folders.
                    DirectoryInfo diInfo = new DirectoryInfo(info.Replace(ROOT, ""));
                    int x = 0;
                    int f = 0;
                    int u = 0;
                    foreach (DirectoryInfo subDiInfo in diInfo.GetDirectories())
                    {
                        // As with drives, the subfolder that is the next path segment (index + 1,
                        // always present after an arrow) gets FILETYPE.FILE.
                        if (subDiInfo.Name == m_WriteList.m_List[index + 1].m_Name)
                            ((FormFileSave)m_main).AddPopupList(
                                new FOLDERLISTINFO.PATH(
                                    subDiInfo.FullName,
                                    subDiInfo.Name,
                                    f++,
                                    FOLDERLISTINFO.FILETYPE.FILE
                                )
                            );
                        else
                            ((FormFileSave)m_main).AddPopupList(
                                new FOLDERLISTINFO.PATH(
                                    subDiInfo.FullName,
                                    subDiInfo.Name,
                                    f++,
                                    FOLDERLISTINFO.FILETYPE.DIRECTOTY
                                )
                            );
                        SizeF siz = TextRenderer.MeasureText(subDiInfo.Name, m_Font);
                        if (x < siz.Width)
                            x = (int)(siz.Width + 15);
                        // The popup height is ItemHeight times this count, one row per subfolder.
                        u++;
                    }
                    ((FormFileSave)m_main).ShowPopupList(
                        new Point(this.Location.X + sen.Location.X, this.Location.Y + sen.Location.Y + sen.Height),
                        new Size(x, ((FormFileSave)m_main).popupList.ItemHeight * u)
                    );
                }
            }
        }
    }
}
