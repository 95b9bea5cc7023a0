/*
 * Request for switching the filter to a channel; by default a response is expected and the
 * progress display is not hidden.
 */
namespace JuLIStage
{
    public struct FILTERCHANGEPARAM
    {
        public Global.CHANNEL Channel;
        public bool bResponse;
        public bool bHideProgress;

        public FILTERCHANGEPARAM(Global.CHANNEL _Channel, bool _bResponse = true, bool _bHideProgress = false)
        {
            this.Channel = _Channel;
            this.bResponse = _bResponse;
            this.bHideProgress = _bHideProgress;
        }
    }
}
