using System.Windows.Forms;
using Information;

namespace STATLibrary.Control
{
    /// <summary>
    /// The plate picture of the library's windows.
    /// </summary>
    public partial class ControlPlate : PictureBox
    {
        /// <summary>
        /// Whether grid position (nx, ny) of the vessel holds a well: DISH60 has no wells in
        /// columns 13..16, DISH35 none in 9..16, GLASS and CCHIP none in rows 8..11.
        /// </summary>
        public static bool PlatePointContain(VESSELTYPE vesseltype, int nx, int ny)
        {
            if (vesseltype == VESSELTYPE.DISH60 && nx > 12 && nx < 17)
                return false;
            if (vesseltype == VESSELTYPE.DISH35 && nx > 8 && nx < 17)
                return false;
            if ((vesseltype == VESSELTYPE.GLASS || vesseltype == VESSELTYPE.CCHIP) && ny > 7 && ny < 12)
                return false;
            return true;
        }
    }
}
