/*
 * Holds the parameters of one autofocus step; cycle and point index start at -1 and the channel at
 * NONE until they are assigned.
 */
namespace JuLIStage
{
    public class AUTOFOCUSPROTOCOLPARAM
    {
        public PLATEPOINT m_MovePoint;
        public bool m_bAFSkip;
        public int m_nCycle = -1;
        public int m_nPointIndex = -1;
        public Global.CHANNEL m_Channel = Global.CHANNEL.NONE;

        public AUTOFOCUSPROTOCOLPARAM()
        {
        }
    }
}
