namespace JuLIStage
{
    /// <summary>
    /// A zero shift means the well has not moved since the reference time point.
    /// </summary>
    public class SHIFTINFO
    {
        public int m_shiftx0 = 0; // the x-axis shift location (Translate) of a certain time point (current) vs another time point (reference), measured in pixels, for the well 0/0 
        public int m_shifty0 = 0;// the y-axis shift location (translate) of a certain time point (currrent) vs another time point (reference), for the well 0/0
        public int m_shiftx1 = 0; // the x-axis shift location (Translate) of a certain time point (current) vs another time point (reference), for well 0/1
        public int m_shifty1 = 0;// the y-axis shift location (translate) of a certain time point (currrent) vs another time point (reference), for well 0/1

        // The width and height of the frames, in pixels
        public int m_Width = 0;
        public int m_Height = 0;

        public SHIFTINFO()
        {
            Clear();
        }

        public SHIFTINFO(int shiftx0, int shifty0, int shiftx1, int shifty1)
        {
            // Clear sets the frame size to zero; this constructor fills only the shifts, so width
            // and height must be set afterwards.
            Clear();
            m_shiftx0 = shiftx0;
            m_shifty0 = shifty0;
            m_shiftx1 = shiftx1;
            m_shifty1 = shifty1;
        }

        /// <summary>
        /// Also zeroes the frame size, not just the shifts.
        /// </summary>
        public void Clear ()
        {
            m_shiftx0 = 0;
            m_shifty0 = 0;
            m_shiftx1 = 0;
            m_shifty1 = 0;
            m_Width = 0;
            m_Height = 0;

        }
    }
}
