/*
 * Defines the states a story book can be in; several later names are aliases of earlier ones.
 */
namespace GameEnums
{
    public enum StoryBookState
    {
        LOCKED,
        UNLOCKABLE,
        PLAYING,
        FINISHED,
        FillBookEnd,
        CanPlay,
        Viewable,
        NotRead,
        Unlocked,
        /// <summary>
        /// Complete, Done and Clear share FINISHED's value, and Lock shares LOCKED's, so they
        /// compare equal.
        /// </summary>
        Complete = FINISHED,
        Lock = LOCKED,
        Done = FINISHED,
        Clear = FINISHED,
    }
}
