/*
 * Dungeon states None (0), Idle (1) and Play (2); None is the default.
 */
namespace UI
{
    public enum NightmareDungeonState
    {
        None,
        Idle,
        Play,
    }
}
