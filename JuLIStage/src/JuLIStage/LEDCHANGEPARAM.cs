/*
 * Request for an LED change on a channel at a given power byte; unless overridden it allows three
 * tries, expects a response and keeps progress visible.
 */
namespace JuLIStage
{
    public struct LEDCHANGEPARAM
    {
        public Global.CHANNEL Channel;
        public bool bResponse;
        public int nTry;
        public byte Power;
        public bool bHideProgress;

        public LEDCHANGEPARAM(Global.CHANNEL _Channel, byte _Power, int _nTry = 3, bool _bResponse = true, bool _bHideProgress = false)
        {
            this.Channel = _Channel;
            this.bResponse = _bResponse;
            this.nTry = _nTry;
            this.Power = _Power;
            this.bHideProgress = _bHideProgress;
        }
    }
}
