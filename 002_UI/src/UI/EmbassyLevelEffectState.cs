/*
 * Effect states None (0), Idle (1) and Play (2); default yields None.
 */
namespace UI
{
    public enum EmbassyLevelEffectState
    {
        None,
        Idle,
        Play,
    }
}
