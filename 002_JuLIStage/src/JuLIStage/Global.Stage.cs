using JuLIStage;

namespace Information
{
    // The callbacks that carry the stage types (SERIAL.STAGE, PLATEPOINT); this file is built with SERIAL.cs.
    public partial class DELEGATE
    {
        public delegate void DelegateCheckStagePosition(PLATEPOINT stagePosition);
        public delegate PLATEPOINT DelegateStageSingleMove(STAGE_AXIS axis, STAGE_DIRECTION direction, int Distance, bool bSingleMotion = true, bool waitreponse = false, bool bReadPosition = true, bool bApplySecondCondition = false);
        public delegate void DelegateReadMotionProfile(SERIAL.STAGE axis, byte speed, short accelate, short reduction);
        public delegate void DelegateReadStageZeroPoint(SERIAL.STAGE axis, int point);

        public DelegateReadMotionProfile ReadMotionProfile;
        public DelegateReadStageZeroPoint ReadStageZeroPoint;
        public DelegateCheckStagePosition CheckStagePosition;
        public DelegateStageSingleMove StageSingleMove;
    }
}
