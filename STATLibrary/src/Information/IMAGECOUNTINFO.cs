/*
 * Serializable record of four integer counts, all starting at zero, plus a point index that stays
 * -1 until a caller assigns one.
 */
using System;

namespace Information
{
    [Serializable]
    public class IMAGECOUNTINFO
    {
        public int[] COUNT = null;
        public int POINTINDEX = -1;
        public IMAGECOUNTINFO()
        {
             COUNT = new int[4];
             COUNT[0] = 0;
             COUNT[1] = 0;
             COUNT[2] = 0;
             COUNT[3] = 0;
            POINTINDEX = -1;
            
           
        }


    }
}
