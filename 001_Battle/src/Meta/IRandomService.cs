/*
 * Draws random bools, ints, floats, list elements, shuffles and subsets, and every call names a
 * randomTypeKey string; SetSeed seeds one key at a time.
 */
using System.Collections.Generic;

namespace Meta
{
    public interface IRandomService
    {
        void SetSeed(
            string randomTypeKey,
            int seed
        );

        bool Bool(string randomTypeKey, float chance);
        int Int(string randomTypeKey);
        int Int(string randomTypeKey, int maxValue);
        int Int(string randomTypeKey, int minValue, int maxValue);
        float Float(string randomTypeKey);
        float Float(string randomTypeKey, float minValue, float maxValue);
        T Element<T>(string randomTypeKey, IList<T> elements);
        /// <summary>
        /// Takes element-to-float weights in a dictionary instead of a plain list.
        /// </summary>
        T Element<T>(string randomTypeKey, Dictionary<T, float> elemRateDic);
        void Shuffle<T>(string randomTypeKey, IList<T> list);
        IList<T> GetRandomElements<T>(string randomTypeKey, IList<T> list, int count);
    }
}
