/*
 * Serializable holder for an exposure range: minimum, maximum and step as floats, with no logic.
 */
using System;

namespace JuLIStage
{
    [Serializable]
    public class C_EXPOSURERANGE
    {
        public float   m_MinValue;
        public float   m_MaxValue;
        public float   m_StepValue;

        public C_EXPOSURERANGE()
        {
        }
    }
}
