/*
 * Nightmare states None, Open and Clear; default(NightmareState) is None.
 */
namespace UI
{
    public enum NightmareState
    {
        None,
        Open,
        Clear,
    }
}
