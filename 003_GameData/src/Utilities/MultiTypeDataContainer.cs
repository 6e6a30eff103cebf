/*
 * Registry of lookup tables, one per value type. Each Dictionary<T_KEY, T_OBJ> is stored as object
 * under typeof(T_OBJ) and cast back on every read. CreateAndSetDict must register a table before
 * Contains, Get or GetList can use that value type, and callers fill the returned dictionary
 * directly. Because the value type alone keys the registry, two tables with the same value type
 * cannot coexist, and registering again replaces the earlier table.
 */
using System;
using System.Collections.Generic;

namespace Utilities
{
    public class MultiTypeDataContainer
    {
        private readonly Dictionary<Type, object> _dictForAllData = new Dictionary<Type, object>();

        /// <summary>
        /// Throws KeyNotFoundException if no table was registered for T_OBJ, and
        /// InvalidCastException if it was registered with a different key type.
        /// </summary>
        public bool Contains<T_OBJ, T_KEY>(T_KEY key)
        {
            Dictionary<T_KEY, T_OBJ> targets = (Dictionary<T_KEY, T_OBJ>)_dictForAllData[typeof(T_OBJ)];
            return targets.ContainsKey(key);
        }

        public T_OBJ Get<T_OBJ, T_KEY>(T_KEY key)
        {
            var target = (Dictionary<T_KEY, T_OBJ>)_dictForAllData[typeof(T_OBJ)];
            // The null check comes after the table lookup, so a null key still needs a registered
            // table. It then returns default instead of letting the dictionary throw on a null
            // key.
            if (key == null)
            {
                return default;
            }

            if (target.TryGetValue(key, out T_OBJ value))
            {
                return value;
            }

            return default;
        }

        public T_OBJ Get<T_OBJ>(string key)
        {
            return Get<T_OBJ, string>(key);
        }
        public T_OBJ Get<T_OBJ>(int key)
        {
            return Get<T_OBJ, int>(key);
        }

        /// <summary>
        /// List tables live under typeof(List&lt;T_OBJ&gt;), so they need
        /// CreateAndSetDict&lt;T_KEY, List&lt;T_OBJ&gt;&gt;(). A missing key returns null. Unlike
        /// Get, a null key goes straight to TryGetValue.
        /// </summary>
        public List<T_OBJ> GetList<T_OBJ, T_KEY>(T_KEY key)
        {
            var target = (Dictionary<T_KEY, List<T_OBJ>>)_dictForAllData[typeof(List<T_OBJ>)];
            if (target.TryGetValue(key, out List<T_OBJ> value))
            {
                return value;
            }

            return null;
        }

        public List<T_OBJ> GetList<T_OBJ>(string key)
        {
            return GetList<T_OBJ, string>(key);
        }
        public List<T_OBJ> GetList<T_OBJ>(int key)
        {
            return GetList<T_OBJ, int>(key);
        }


        /// <summary>
        /// Stores a new empty table under typeof(T_OBJ), overwriting any earlier one, and returns
        /// it for the caller to fill. Note that the key type comes first here but second in Get.
        /// </summary>
        public Dictionary<T_KEY, T_OBJ> CreateAndSetDict<T_KEY, T_OBJ>()
        {
            var newDict = new Dictionary<T_KEY, T_OBJ>();
            _dictForAllData[typeof(T_OBJ)] = newDict;
            return newDict;
        }
    }
}
