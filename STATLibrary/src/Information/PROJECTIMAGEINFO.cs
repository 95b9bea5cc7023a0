/*
 * Serializable per-well record: a well index string, a used flag, and an IMAGECOUNT list that
 * stays null until a caller creates it.
 */
using System.Collections.Generic;
namespace Information
{
    [System.Serializable]
    public class PROJECTIMAGEINFO
    {
       public string WEllINDEX = null;
       public bool bUsed = false;
       public List<IMAGECOUNTINFO> IMAGECOUNT = null ;
        public PROJECTIMAGEINFO()
        {
           
            bUsed = false;
            WEllINDEX = null;
             
        }
    }
}
