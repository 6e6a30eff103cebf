/*
 * Declares an empty class with only a no-argument constructor.
 */
namespace FF.GameLog.Server
{
    public class GameParamEmpty
    {
        public GameParamEmpty() { }
    }
}
