/*
 * Holds view sizes for the X4, X10 and X20 magnifications and exposes the one matching the current
 * magnification as ViewResolution. Setting Magnification or calling ResetViewResolution copies the
 * matching scale size into ViewResolution. The ScaleX setters do not, so a caller that changes a
 * scale must reset the view resolution afterwards.
 */
#region Reference

using System;
using System.Drawing;
using Information;
#endregion

namespace STATLibrary.Draw
{
    [Serializable]
    public class VIEWRESOLUTIONBYMAGNIFICATION
    {
        #region Variables

        #region PRIVATE

        private Size m_ScaleX04 = new Size();
        private Size m_ScaleX10 = new Size();

        private Size m_ScaleX20 = new Size();
        private MAGNIFICATION m_Magnification = MAGNIFICATION.X4;

        /// <summary>
        /// Starting value that the constructor replaces with ScaleX04.
        /// </summary>
        Size m_ViewResolution = new Size(4289, 3272);

        CAMERATYPEMODE m_CameraType = CAMERATYPEMODE.H674;

        #endregion
        #endregion

        public VIEWRESOLUTIONBYMAGNIFICATION(CAMERATYPEMODE cameratype, Size ScaleX04, Size ScaleX10, Size ScaleX20)
        {
            m_CameraType = cameratype;
            this.m_ScaleX04 = ScaleX04;
            this.m_ScaleX10 = ScaleX10;
            this.m_ScaleX20 = ScaleX20;

            // Reassigns the default X4 through the property so ViewResolution matches ScaleX04
            // from construction onward.
            Magnification = m_Magnification;
        }
        public MAGNIFICATION Magnification
        {
            get { return m_Magnification; }
            set { m_Magnification = value; ResetViewResolution(); }
        }
        /// <summary>
        /// Any magnification other than X4, X10 and X20 leaves ViewResolution unchanged.
        /// </summary>
        public void ResetViewResolution()
        {
            if (m_Magnification == MAGNIFICATION.X4) m_ViewResolution = new Size(m_ScaleX04.Width, m_ScaleX04.Height);
            else if (m_Magnification == MAGNIFICATION.X10) m_ViewResolution = new Size(m_ScaleX10.Width, m_ScaleX10.Height);
            else if (m_Magnification == MAGNIFICATION.X20) m_ViewResolution = new Size(m_ScaleX20.Width, m_ScaleX20.Height);

        }
        public Size ViewResolution
        {
            get { return m_ViewResolution; }
        }

        public Size ScaleX04
        {
            get { return m_ScaleX04; }
            set { m_ScaleX04 = value;}
        }
        public Size ScaleX10
        {
            get { return m_ScaleX10; }
            set { m_ScaleX10 = value; }
        }

        public Size ScaleX20
        {
            get { return m_ScaleX20; }
            set { m_ScaleX20 = value; }
        }

        /// <summary>
        /// Shallow copy; Size is a struct, so the copy's sizes are independent of the original's.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
