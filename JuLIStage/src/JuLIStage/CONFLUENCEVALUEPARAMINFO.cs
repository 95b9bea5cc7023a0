/*
 * Queues confluence jobs and hands them out in list order: Use returns the entry at m_nIndex and
 * advances it, while Clear empties the list and rewinds the cursor to zero.
 */
using System;
using System.Collections.Generic;

namespace JuLIStage
{
    public class CONFLUENCEVALUEPARAMINFO
    {
        public List<CONFLUENCEVALUEPARAM> m_ConfluenceList = null;

        public int m_nIndex = -1;

        public CONFLUENCEVALUEPARAMINFO()
        {
            this.m_nIndex = 0;
            this.m_ConfluenceList = new List<CONFLUENCEVALUEPARAM>();
        }

        public CONFLUENCEVALUEPARAM Use()
        {

            if (this.bUse() == false)
                return null;
            // With three entries and m_nIndex at 2, the third entry is returned and m_nIndex
            // becomes 3, after which bUse is false and Use returns null.
            return this.m_ConfluenceList[this.m_nIndex++];
        }

        public bool bUse()
        {
            if (this.m_ConfluenceList == null || this.m_ConfluenceList.Count == 0)
                return false;

            if (this.m_nIndex >= this.m_ConfluenceList.Count)
                return false;

            return true;
        }


        public void Clear()
        {
            this.m_nIndex = 0;
            if (this.m_ConfluenceList == null) this.m_ConfluenceList = new List<CONFLUENCEVALUEPARAM>();
            this.m_ConfluenceList.Clear();
        }

    }
}
