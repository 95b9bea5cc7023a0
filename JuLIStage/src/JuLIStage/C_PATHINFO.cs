/*
 * Holds named path segments, each keyed by an index, and joins them into a backslash-separated
 * path by walking indexes 0 through m.
 */
using System.Collections.Generic;

namespace JuLIStage
{
    public class C_PATHINFO
    {
        public class PATH
        {
            public string m_Name;
            public int m_Index;

            public PATH(string name, int index)
            {
                m_Name = name;
                m_Index = index;
            }
        }

        public List<PATH> m_List = new List<PATH>();

        public C_PATHINFO()
        {
            Clear();
        }

        public void Clear()
        {
            m_List.Clear();
        }

        public void Add(string name, int index)
        {
            PATH temp = new PATH(name, index);
            m_List.Add(temp);
        }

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

        /// <summary>
        /// Looks up each segment by its m_Index, not by list position, so insertion order does not
        /// matter. A missing index makes Find return -1 and the indexer throw. Example: ("C:",0),
        /// ("data",1), ("img",2) with m 2 gives C:\data\img, and m 0 gives only the root.
        /// </summary>
        public string WritePath(int m)
        {
            string pathdata = m_List[Find(0)].m_Name;
            string slash = @"\";

            for (int i = 1; i <= m; i++)
            {
                pathdata += slash + m_List[Find(i)].m_Name;
            }
            return pathdata;
        }

    }
}
