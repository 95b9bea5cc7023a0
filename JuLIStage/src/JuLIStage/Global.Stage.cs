/*
 * Adds two stage callbacks to the shared callback set: one that takes a PLATEPOINT, and a
 * single-axis move that returns one.
 */
using JuLIStage;

namespace Information
{
    // The callbacks that carry a stage position.
    public partial class DELEGATE
    {
        public delegate void DelegateCheckStagePosition(PLATEPOINT stagePosition);
        /// <summary>
        /// These defaults apply to calls made through the delegate.
        /// </summary>
        public delegate PLATEPOINT DelegateStageSingleMove(STAGE_AXIS axis, STAGE_DIRECTION direction, int Distance, bool bSingleMotion = true, bool waitreponse = false, bool bReadPosition = true, bool bApplySecondCondition = false);

        public DelegateCheckStagePosition CheckStagePosition;
        public DelegateStageSingleMove StageSingleMove;
    }
}
