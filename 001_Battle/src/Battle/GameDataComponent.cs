/*
 * Holds game data as an untyped object, and GetInstance<T> reads it back as T through
 * Convert.ChangeType.
 */
namespace Battle
{
    [Battle]
    public sealed class GameDataComponent : Entitas.IComponent
    {
        public object Instance;
    }

    public static class GameDataComponentEx
    {
        public static T GetInstance<T>(this GameDataComponent gdc)
        {
            T res = default;
            // Only InvalidCastException is caught, then logged, leaving default(T). For example,
            // an Instance of 3.7 read as int yields 4.
            try
            {
                res = (T)System.Convert.ChangeType(gdc.Instance, typeof(T));
            }
            catch (System.InvalidCastException)
            {
                UnityEngine.Debug.Log("Convert to " + typeof(T) + " has failed.");
            }
            
            return res;
        }
    }
}
