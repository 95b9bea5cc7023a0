using JuLIStage;

namespace Information
{
    // The callbacks that carry SERIAL's own types; this file is built with SERIAL.cs.
    public partial class DELEGATE
    {
        public delegate void DelegateReadMotionProfile(SERIAL.STAGE axis, byte speed, short accelate, short reduction);
        public delegate void DelegateReadStageZeroPoint(SERIAL.STAGE axis, int point);

        public DelegateReadMotionProfile ReadMotionProfile;
        public DelegateReadStageZeroPoint ReadStageZeroPoint;
    }
}
