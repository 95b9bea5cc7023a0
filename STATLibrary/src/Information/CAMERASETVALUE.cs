/*
 * Serializable holder of five integer camera settings: the parameterless constructor supplies a
 * full default set, and the three-argument one takes exposure, gain and LED power while fixing
 * CONTRAST at 128 and GAMMA at 100.
 */
using System;

namespace Information
{
    [Serializable]
    public class CAMERASETVALUE
    {
        public int EXPOSURE { get; set; }
        public int GAIN { get; set; }
        public int LEDPOWER { get; set; }
        public int CONTRAST { get; set; }
        public int GAMMA { get; set; }
        public CAMERASETVALUE()
        {
            EXPOSURE = 5;
            GAIN = 1;
            LEDPOWER = 5;
            CONTRAST = 128;
            GAMMA = 100;
        }
        public CAMERASETVALUE(int exposure,int gain,int power)
        {
            EXPOSURE = exposure;
            GAIN = gain;
            LEDPOWER = power;
            CONTRAST = 128;
            GAMMA = 100;
        }
    }
}
