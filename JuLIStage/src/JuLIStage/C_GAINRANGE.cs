/*
 * Holds a gain range twice, as float and as int minimum, maximum and step.
 */
namespace JuLIStage
{
    public class C_GAINRANGE
    {
        public float   m_fMinValue;
        public float   m_fMaxValue;
        public float   m_fStepValue;
        public int     m_MinValue;
        public int     m_MaxValue;
        public int     m_StepValue;


        public C_GAINRANGE()
        {
        }

    }
}
