/*
 * Describes one imaging step: cycle, point index, target stage point, autofocus skip flag and
 * channel flags; the flag array is stored as given, not copied.
 */
namespace JuLIStage
{
    public class IMAGEPROTOCOLPARAM
    {
        public int Cycle;
        public int PointIndex;
        public PLATEPOINT MovePoint;
        public bool bAFskip;
        public bool[] bChannel;
        public IMAGEPROTOCOLPARAM(int cycle, int pointIndex, PLATEPOINT movepoint, bool bafskip, bool[] bchannel)
        {
            this.Cycle = cycle;
            this.PointIndex = pointIndex;
            this.MovePoint = movepoint;
            this.bAFskip = bafskip;
            this.bChannel = bchannel;
        }
    }
}
