/*
 * Queues post-processing parameters where the list head is the current item: Use returns the first
 * entry without removing it, so the same entry keeps coming back until the caller passes it to
 * Remove.
 */
using System;
using System.Collections.Generic;

namespace JuLIStage
{
    public class IMAGEAFTERPROCESSVALUEPARAMINFO
    {
        public List<IMAGEAFTERPROCESSVALUEPARAM> m_ProcessValue = null;

        public IMAGEAFTERPROCESSVALUEPARAMINFO()
        {
            this.m_ProcessValue = new List<IMAGEAFTERPROCESSVALUEPARAM>();
        }

        public IMAGEAFTERPROCESSVALUEPARAM Use()
        {

            if (this.bUse() == false)
                return null;
            return this.m_ProcessValue[0];
        }

   

        public void Remove(IMAGEAFTERPROCESSVALUEPARAM param)
        {
            // Contains guards the removal, so passing an entry that is no longer in the list does
            // nothing.
            if(this.m_ProcessValue.Contains(param))
                this.m_ProcessValue.Remove(param);
        }

        public bool bUse()
        {
            if (this.m_ProcessValue == null || this.m_ProcessValue.Count == 0)
                return false;

            return true;
        }


        public void Clear()
        {
            if (this.m_ProcessValue == null) this.m_ProcessValue = new List<IMAGEAFTERPROCESSVALUEPARAM>();
            this.m_ProcessValue.Clear();
        }

    }
}
