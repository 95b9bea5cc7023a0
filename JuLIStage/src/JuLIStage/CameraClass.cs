/*
 * Holds camera settings per imaging channel. CAMERASETVALUE carries exposure, gain, LED power and
 * image adjustment values. PREVIEWMODEINFO keeps one such set each for bright field, GFP, RFP and
 * DAPI and hands out the right one by channel. SCANIMAGE records image width, height and stride
 * values.
 */
using System;
using System.Xml.Serialization;


namespace JuLIStage
{
    /// <summary>
    /// Public get/set properties and a parameterless constructor are what XmlSerializer needs to
    /// round-trip this class.
    /// </summary>
    [Serializable]
    public class CAMERASETVALUE
    {
        public int EXPOSURE { get; set; }
        public int GAIN { get; set; }
        public int LEDPOWER { get; set; }
        public int DPHASE { get; set; }
        public int CONTRAST { get; set; }
        public int GAMMA { get; set; }

        public int EXPOSURE_N { get; set; }
        public int EXPOSURE_S { get; set; }
        public int EXPOSURE_SS { get; set; }

        public CAMERASETVALUE()
        {
            EXPOSURE = 5;
            GAIN = 1;
            LEDPOWER = 5;
            DPHASE = 1;
            CONTRAST = 128;
            GAMMA = 100;

            EXPOSURE_N = 250;
            EXPOSURE_S = 250;
            EXPOSURE_SS = 250;
        }

        /// <summary>
        /// This overload leaves EXPOSURE_N, EXPOSURE_S and EXPOSURE_SS at 0 rather than the 250 the
        /// default constructor sets.
        /// </summary>
        public CAMERASETVALUE(int exposure, int gain, int power)
        {
            EXPOSURE = exposure;
            GAIN = gain;
            LEDPOWER = power;
            DPHASE = 1;
            CONTRAST = 128;
            GAMMA = 100;
        }
    }

    public class PREVIEWMODEINFO
    {
        private CAMERASETVALUE m_Bright;
        private CAMERASETVALUE m_GFP;
        private CAMERASETVALUE m_RFP;
        private CAMERASETVALUE m_DAPI;

        public PREVIEWMODEINFO()
        {
            m_Bright = new CAMERASETVALUE();
            m_GFP = new CAMERASETVALUE();
            m_RFP = new CAMERASETVALUE();
            m_DAPI = new CAMERASETVALUE();
            // Bright field gets its own exposure triple (300, 300, 70), while the three
            // fluorescence channels all start at 100.
            m_Bright.EXPOSURE_N = 300;
            m_Bright.EXPOSURE_S = 300;
            m_Bright.EXPOSURE_SS = 70;

            m_GFP.EXPOSURE_N = 100;
            m_GFP.EXPOSURE_S = 100;
            m_GFP.EXPOSURE_SS = 100;
            m_RFP.EXPOSURE_N = 100;
            m_RFP.EXPOSURE_S = 100;
            m_RFP.EXPOSURE_SS = 100;
            m_DAPI.EXPOSURE_N = 100;
            m_DAPI.EXPOSURE_S = 100;
            m_DAPI.EXPOSURE_SS = 100;
        }

        /// <summary>
        /// Returns the stored object itself, so a caller's edits change these settings; any channel
        /// other than GFP, RFP or DAPI gets the bright-field set.
        /// </summary>
        public CAMERASETVALUE CameraValue(Global.CHANNEL mode)
        {
            if(mode == Global.CHANNEL.GFP)
                return m_GFP;
            if(mode == Global.CHANNEL.RFP)
                return m_RFP;
            if(mode == Global.CHANNEL.DAPI)
                return m_DAPI;
            return m_Bright;
        }
    }

    public class SCANIMAGE
    {
        public int m_nWidth;
        public int m_nHeight;
        public int m_nStride;
        public int m_nTransWidth;
        public int m_nTransStride;

        /// <summary>
        /// The two Trans fields are not set here and keep their default of 0.
        /// </summary>
        public SCANIMAGE()
        {
            m_nWidth = 0;
            m_nHeight = 0;
            m_nStride = 0;
        }
    }
}
