/*
 * Abstract blocked-word check with an Init step, plus a factory that picks one of two
 * implementations from the build flag passed to Create.
 */
#pragma warning disable CS1591

namespace Utilities
{
    public abstract class BlockedWorldHelper
    {
        public abstract void Init();

        public abstract bool IsBlockedWord(string value);

        public static BlockedWorldHelper Create(bool isTordenixBuild)
        {
            if (isTordenixBuild)
                return new TordenixBlockedWordHelper();

            return new DefaultBlockedWordHelper();
        }
    }
}
