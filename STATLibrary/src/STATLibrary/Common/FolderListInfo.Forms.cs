namespace Information
{
    /// <summary>
    /// What the data viewer's image list (FormMain.LoadImageList) keeps of each entry besides
    /// its path and name: its place in the list and whether it is a file or only a name.
    /// </summary>
    public partial class FolderListInfo
    {
        public enum FILETYPE { FILE, STRING }

        public partial class PATH
        {
            public int m_Index;
            public FILETYPE m_Type;

            public PATH(string path, string name, int index, FILETYPE type) : this(path, name)
            {
                m_Index = index;
                m_Type = type;
            }
        }
    }
}
