/*
 * Keeps a list of folder entries, each with a full path, display name, index, type and selection
 * flag, and looks them up by index or by name. Callers fill m_List directly. Both Find overloads
 * return a list position, not the entry itself.
 */
using System.Collections.Generic;

namespace JuLIStage
{
    public class C_FOLDERLISTINFO
    {
        public enum FILETYPE
        {
            DIRECTOTY = 0,
            FILE,
            STRING,
        }

        public class PATH
        {
            public string m_FullPath;
            public string m_Name;
            public int m_Index;
            public bool m_bSelected;
            public FILETYPE m_Type;

            public PATH(string path, string name, int index, FILETYPE type)
            {
                m_FullPath = path;
                m_Name = name;
                m_Index = index;
                m_Type = type;
            }
        }

        public List<PATH> m_List = new List<PATH>();

        public C_FOLDERLISTINFO()
        {
            Clear();
        }

        public void Clear()
        {
            m_List.Clear();
        }

        /// <summary>
        /// Scans the list in order and returns the position of the first entry whose m_Index
        /// matches, or -1. Later duplicates are never reached.
        /// </summary>
        public int Find(int index)
        {
            for (int i = 0; i < m_List.Count; i++)
            {
                if (m_List[i].m_Index == index)
                    return i;
            }
            return -1;
        }

        public int Find(string name)
        {
            for (int i = 0; i < m_List.Count; i++)
            {
                if (m_List[i].m_Name == name)
                    return i;
            }
            return -1;
        }

    }
}
