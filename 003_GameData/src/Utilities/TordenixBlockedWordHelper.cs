/*
 * Alternate blocked-word check whose Init does nothing and which reports every string as not
 * blocked.
 */
namespace Utilities
{
    public class TordenixBlockedWordHelper : BlockedWorldHelper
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
