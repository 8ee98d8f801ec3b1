/*
 * The state of one provider in an ad manager's queue: loading, loaded or idle, failed and waiting
 * for a retry, switched off by the ignore mode (Ignored is another spelling of Ignore), or queued.
 */
namespace OBTAVEL.ADS.Core
{
    public enum AdStatus
    {
        None,
        Idle,
        Loading,
        DelayFiledToLoad,
        FiledToLoad,
        NotEnabled,
        FreeCapping,
        Paused,
        Ignore,
        OnQueue,

        Ignored = Ignore
    }
}
