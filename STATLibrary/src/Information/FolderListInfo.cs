using System.Collections.Generic;

namespace Information
{
    /// <summary>
    /// The image files of one folder (one channel of a point), in list order.
    /// </summary>
    public partial class FolderListInfo
    {
        public partial class PATH
        {
            public string m_FullPath;
            public string m_Name;

            public PATH(string path, string name)
            {
                m_FullPath = path;
                m_Name = name;
            }
        }

        public List<PATH> m_List = new List<PATH>();
    }
}
