namespace Utilities
{
    /// <summary>
    /// Blocked-word check whose Init does nothing and which reports every string as not blocked.
    /// </summary>
    public class DefaultBlockedWordHelper : BlockedWorldHelper
    {
        public override void Init()
        {
        }

        public override bool IsBlockedWord(string value)
        {
            return false;
        }
    }
}
