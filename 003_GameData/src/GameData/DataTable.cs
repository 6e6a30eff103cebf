/*
 * Wraps one table's rows, typed by their row class, and answers lookups over them. Rows come from
 * a TableFile or from a named list, and every row that is a Base gets its GameData set at
 * construction. Key lookups use a primary-key cache that fills lazily from each row's GetTableKey.
 * Sub-lists are grouped buckets that the row type's own StaticSetupTableCache fills. The owning
 * game data runs the security, cache, customize and test-cleanup steps across all its tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;

namespace GameData
{
    public class DataTable<T_TABLE> : IDataTableBase where T_TABLE : JsonObject.Base
    {
        public IGameData GameData { get; }
        
        public DataTable(IGameData gameData)
        {
            GameData = gameData;
        }

        public bool IsSubTableOf(Type t)
        {
            return typeof(T_TABLE).IsSubclassOf(t);
        }

        readonly TableFile<T_TABLE> _tableFile;
        
        /// <summary>
        /// Maps each row's table key to its row; rows that share a key overwrite one another, so
        /// the last one wins.
        /// </summary>
        protected readonly Dictionary<object, T_TABLE> _pkCache;
        protected readonly Dictionary<object, List<T_TABLE>> _subListCache;

        public DataTable(IGameData gameData, TableFile<T_TABLE> tf)
        {
            GameData = gameData;
            _tableFile = tf;
            _pkCache = new Dictionary<object, T_TABLE>();
            _subListCache = new Dictionary<object, List<T_TABLE>>();
            
            SetupTableForRows();
        }

        public DataTable(IGameData gameData, string tableName, List<T_TABLE> rows)
        {
            GameData = gameData;
            _tableFile = new TableFile<T_TABLE>(tableName, rows);
            _pkCache = new Dictionary<object, T_TABLE>();
            _subListCache = new Dictionary<object, List<T_TABLE>>();

            SetupTableForRows();
        }

        private void SetupTableForRows()
        {
            foreach (var row in _tableFile.rows)
            {
                if (row is JsonObject.Base baseData)
                {
                    baseData.GameData = GameData;
                }
            }
        }

        public List<T_TABLE> GetRows()
        {
            return _tableFile.rows;
        }

        /// <summary>
        /// Returns the first row cast to BaseGen, used only as an instance through which the row
        /// type's setup and load overrides are called. Returns null on an empty table or when the
        /// row type is not a BaseGen.
        /// </summary>
        public JsonObject.BaseGen<T_TABLE> GetAnyBaseGenRow()
        {
            var list = GetRows();
            if (list.Count > 0)
            {
                return list[0] as JsonObject.BaseGen<T_TABLE>;
            }
            return null;
        }

        public IEnumerable<JsonObject.Base> GetBaseRows()
        {
            return _tableFile.rows.Cast<JsonObject.Base>();
        }

        void EnsureCache()
        {
            var list = GetRows();

            // Rebuilds only when the row count differs from the cache size, e.g. 10 rows against 0
            // cached entries on first use; a rebuild adds or overwrites entries but removes none.
            if (list.Count != _pkCache.Count)
            {
                foreach (var e in list)
                {
                    JsonObject.Base jo = (JsonObject.Base) e;
                    _pkCache[jo.GetTableKey()] = e;
                }
            }
        }

        public T_TABLE Get(object key)
        {
            EnsureCache();
            T_TABLE v;
            // The key must match the stored key's type exactly: a boxed int 5 does not find a row
            // keyed by the string "5".
            if (_pkCache.TryGetValue(key, out v))
            {
                return v;
            }

            return default(T_TABLE);
        }

        public T_TABLE GetMatch(System.Predicate<T_TABLE> match)
        {
            EnsureCache();
            // Scans the cached values, so when several rows match, the one returned follows
            // dictionary enumeration order and is not guaranteed to be the first in row order.
            return _pkCache.Values.FirstOrDefault(e => match(e));
        }

        public List<T_TABLE> GetListMatch(System.Predicate<T_TABLE> match)
        {
            EnsureCache();
            return _pkCache.Values.Where(e => match(e)).ToList();
        }
        
        public List<T_TABLE> GetSubList(object key)
        {
            // Obscured keys become a plain string or int so they equal the plain keys the buckets
            // were filled with; any other obscured type throws.
            if (key is ObscuredString)
            {
                key = key.ToString();
            }
            else if (key is ObscuredInt objInt)
            {
                key = (int)objInt;
            }
            else if (key is IObscuredType)
            {
                throw new NotImplementedException("cast to non-obscured type.");
            }
            
            List<T_TABLE> v;
            if (_subListCache.TryGetValue(key, out v))
            {
                return v;
            }

            // A missing key gets an empty list that is stored before it is returned, so a caller
            // that adds to it fills the bucket; StaticSetupTableCache overrides rely on this to
            // group rows.
            return _subListCache[key] = new List<T_TABLE>();
        }

        public void SetupDataTableSecurity()
        {
            foreach (var item in GetRows())
            {
                if (item is ISecureGameData secureData)
                {
                    secureData.SetupSecurity();
                }
            }
        }

        public void SetupDataTableCache()
        {
            GetAnyBaseGenRow()?.StaticSetupTableCache(this);    
        }

        public void CustomizeDataTable(IGameData gameData)
        {
            foreach (var item in GetRows())
            {
                if (item is JsonObject.Base jsonObj)
                    jsonObj.Customize(gameData);
            }
        }

        public void ClearTestData()
        {
            // Iterates over a copy because rows are removed from the live list inside the loop.
            foreach (var item in new List<T_TABLE>(GetRows()))
            {
                JsonObject.Base jo = item;
                if (jo is JsonObject.Base jsonObj && jsonObj.IsTestData())
                    _tableFile.rows.Remove(item);
            }
        }

        public bool LoadFromTableSO(ITableSOLoader loader, GameDataSO gamedata)
        {
            return GetAnyBaseGenRow()?.StaticLoadFromTableSO(loader, gamedata) ?? false;
        }
    }
}
