// Stand-in for the Odin utilities (Sirenix.Utilities): the collection extension methods the game calls.
using System.Collections.Generic;

namespace Sirenix.Utilities
{
    public static class HashSetExtensions
    {
        /// <summary>Adds every item of items to the set.</summary>
        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            foreach (var item in items)
                set.Add(item);
        }
    }
}
