/*
 * Maps each of three magnifications to a view resolution and exposes the one for the current
 * magnification. Assigning Magnification refreshes ViewResolution. Changing a scale size does not,
 * so call ResetViewResolution or reassign Magnification afterward.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.IO;

namespace JuLIStage
{
    [Serializable]
    public class C_VIEWRESOLUTIONBYMAGNIFICATION
    {
        #region private field
        private Global.MAGNIFICATION m_Magnification;
        private Global.CAMERATYPEMODE m_CameraType = Global.CAMERATYPEMODE.H674;
        private Size m_ScaleX04;
        private Size m_ScaleX10;
        private Size m_ScaleX20;
        /// <summary>
        /// This value is kept while the magnification matches none of X04, X10 or X20.
        /// </summary>
        private Size m_ViewResolution = new Size(4289, 3272);
        #endregion

        #region Constructor
        public C_VIEWRESOLUTIONBYMAGNIFICATION(Global.CAMERATYPEMODE cameratype, Size ScaleX04, Size ScaleX10, Size ScaleX20)
        {
            m_CameraType = cameratype;
            m_ScaleX04 = ScaleX04;
            m_ScaleX10 = ScaleX10;
            m_ScaleX20 = ScaleX20;
            
            // Reassigns the enum's default magnification to run ResetViewResolution. If that
            // default is one of the three scales, ViewResolution reflects the given sizes from
            // construction on.
            Magnification = m_Magnification;
        }
        #endregion

        #region Property
        public Global.MAGNIFICATION Magnification
        {
            get { return m_Magnification; }
            set
            {
                m_Magnification = value;
                ResetViewResolution();
            }
        }

        /// <summary>
        /// Any magnification other than X04, X10 and X20 leaves the previous view resolution in
        /// place.
        /// </summary>
        public void ResetViewResolution()
        {
            if (m_Magnification == Global.MAGNIFICATION.X04)
                m_ViewResolution = new System.Drawing.Size(m_ScaleX04.Width, m_ScaleX04.Height);
            else if (m_Magnification == Global.MAGNIFICATION.X10)
                m_ViewResolution = new System.Drawing.Size(m_ScaleX10.Width, m_ScaleX10.Height);
            else if (m_Magnification == Global.MAGNIFICATION.X20)
                m_ViewResolution = new System.Drawing.Size(m_ScaleX20.Width, m_ScaleX20.Height);
        }

        public Size ViewResolution
        {
            get { return m_ViewResolution; }
        }

        public Size ScaleX04
        {
            get { return m_ScaleX04; }
            set { m_ScaleX04 = value; }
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
        #endregion

        /// <summary>
        /// Deep copy by binary serialization, including the camera type and all three scale sizes.
        /// </summary>
        public object Clone()
        {
            object obj = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream objectStream = new MemoryStream())
            {
                b.Serialize(objectStream, this);
                objectStream.Seek(0, SeekOrigin.Begin);
                obj = b.Deserialize(objectStream);
            }
            return obj;
        }
    }
}
