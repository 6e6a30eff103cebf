/*
 * Holds every loaded data table, keyed by its row type, and is the entry point for reading rows.
 * Tables are registered through AddTable and read through GetTable, which throws when a type has
 * no table. After loading, callers run SetupSecurity, CustomizeTable and SetupTableCache across
 * the tables. SetupTableCache also builds derived caches for passive effects, achievement groups,
 * unlocks and per-table maximum numbers, and the later getters read those caches. The row classes
 * that follow include some that group their rows into sub-lists by id.
 */
using System;
using System.Collections.Generic;
using FENVOLIA.Helper;
using UnityEngine;
using GameEnums;

namespace GameData.JsonObject
{
    [CreateAssetMenu(menuName = "ProjectFF/GameData SO")]
    public class GameDataSO : ScriptableObject, IGameData, ITextSupplier
    {
        /// <summary>
        /// Keyed by row type; a DataTable of that row type is stored as object and cast back when
        /// read.
        /// </summary>
        private readonly Dictionary<Type, object> _tables = new Dictionary<Type, object>();

        private void OnDestroy()
        {
            // The null-conditional calls cover caches that may not be built yet, such as
            // _vpnMaxNum before SetupTableCache has run.
            _peCache?.Clear();
            _tables?.Clear();
            _vpnMaxNum?.Clear();
        }

        //META
        public Meta meta = new Meta();
        // Table files by name, as the game data arrives ({"fileObjs":[{"name":...,"jsonstr":...}]})
        public List<FileBundle.FileObj> fileObjs = new List<FileBundle.FileObj>();
        private bool _showActiveSkillDescLog;
        private AsmtHelper _asmtHelper;

        public void SetShowActiveSkillDescLog(bool value)
        {
            _showActiveSkillDescLog = value;
        }
        
        public IDataTableBase AddTable(IGameData gameData, Type tableType, object table)
        {
            // Builds the DataTable for tableType by reflection. After gameData, the table argument
            // must suit one of its constructors, such as a TableFile of the same row type, or
            // Activator throws. Registering a row type again replaces its table.
            var dataTableType = typeof(DataTable<>).MakeGenericType(tableType);
            var v = Activator.CreateInstance(dataTableType, gameData, table);
            
            _tables[tableType] = v;

            return v as IDataTableBase;
        }

        public IDataTableBase AddTable<T_TABLE>(IGameData gameData, string tableName, List<T_TABLE> newRows) where T_TABLE : Base
        {
            var t = new DataTable<T_TABLE>(gameData, tableName, newRows);
            _tables[typeof(T_TABLE)] = t;
            return t;
        }

        public bool IsShowActiveSkillDescLog()
        {
            return _showActiveSkillDescLog;
        }
        
        public DataTable<T_TABLE> GetTable<T_TABLE>() where T_TABLE : Base
        {
            if (!_tables.TryGetValue(typeof(T_TABLE), out var dt))
            {
                throw new FFException($"DataTable for {typeof(T_TABLE)} not found.");
            }

            // Catches a table stored under this key with a different row type, which the
            // reflection path of AddTable cannot rule out at compile time.
            if (!(dt is DataTable<T_TABLE> dataTable))
            {
                throw new FFException($"DataTable for type {typeof(T_TABLE)} is not DataTable<{typeof(T_TABLE)}> in GameDataSO");
            }
            // 타입에 맞는 DataTable이 없으면 에러가 발생해야됨
            return dataTable;
        }

        public T_TABLE Get<T_TABLE>(string key) where T_TABLE : Base
        {
            return GetTable<T_TABLE>().Get(key);
        }

        /// <summary>
        /// The int is boxed into an object key, so it only finds rows whose table key is an int.
        /// </summary>
        public T_TABLE Get<T_TABLE>(int key) where T_TABLE : Base
        {
            return GetTable<T_TABLE>().Get(key);
        }

        public T_TABLE Get<T_TABLE>(Predicate<T_TABLE> match) where T_TABLE : Base
        {
            return GetTable<T_TABLE>().GetMatch(match);
        }

        public List<T_TABLE> GetList<T_TABLE>() where T_TABLE : Base
        {
            if (!_tables.TryGetValue(typeof(T_TABLE), out var dt))
            {
                throw new FFException($"DataTable for {typeof(T_TABLE)} not found.");
            }

            if (!(dt is DataTable<T_TABLE> dataTable))
            {
                throw new FFException($"DataTable for type {typeof(T_TABLE)} is not DataTable<{typeof(T_TABLE)}> in GameDataSO");
            }
            
            // Returns the table's live row list, not a copy; changes to it change the table.
            return dataTable.GetRows();
        }

        /// <summary>
        /// Returns a bucket filled by the row type's StaticSetupTableCache; an unknown key yields a
        /// new empty list that stays stored.
        /// </summary>
        public List<T_TABLE> GetList<T_TABLE>(object subListKey) where T_TABLE : Base
        {
            return GetTable<T_TABLE>().GetSubList(subListKey);
        }

        public List<T_TABLE> GetList<T_TABLE>(Predicate<T_TABLE> match) where T_TABLE : Base
        {
            return GetTable<T_TABLE>().GetListMatch(match);
        }

        public string GetTextResolve(string textID)
        {
            return TextUtil.ResolveText(this, textID, 3);
        }

        public Meta GetMeta()
        {
            return meta;
        }

        public void SetupSecurity()
        {
            foreach (var v in _tables.Values)
            {
                ((IDataTableBase) v).SetupDataTableSecurity();
            }
        }

        /// <summary>
        /// Order matters here. The per-table caches are set first. The derived caches that follow
        /// read tables through GetList, which throws if Asmt, any of the unlock tables or
        /// ValuPerNumber is not registered.
        /// </summary>
        public void SetupTableCache()
        {
            foreach (var v in _tables.Values)
            {
                ((IDataTableBase)v).SetupDataTableCache();
            }
            SetupPassiveEffectCache();
            SetupAsmtCache();

            SetupUnlockCache();
            SetupValuPerNumberCache();
        }

        public void CustomizeTable()
        {
            foreach (IDataTableBase v in _tables.Values)
            {
                v.CustomizeDataTable(this);
            }
        }

        public void CleanUpTests(bool isServerModeTest)
        {
            foreach (IDataTableBase v in _tables.Values)
            {
                v.ClearTestData();
            }
        }

        public bool HasText(string id)
        {
            return Get<Text>(id) != null;
        }

        /// <summary>
        /// Throws when the id is missing, because Get then returns null; use HasText to check
        /// first.
        /// </summary>
        public string GetText(string id)
        {
            return Get<Text>(id).value;
        }

        public AsmtHelper AsmtHelper => _asmtHelper;

        public AsmtHelper GetAsmtHelper()
        {
            return _asmtHelper;
        }

        /// <summary>
        /// Replaces the helper on each call, so a rebuild starts from an empty group list.
        /// </summary>
        void SetupAsmtCache()
        {
            _asmtHelper = new AsmtHelper();
            _asmtHelper.BuildCache(this);
        }

        /// <summary>
        /// Maps effectID_s to its row across every table whose row type derives from PassiveEffect;
        /// it stays empty until SetupTableCache runs.
        /// </summary>
        protected readonly Dictionary<string, PassiveEffect> _peCache = new Dictionary<string, PassiveEffect>();

        public PassiveEffect GetPE(string effectID)
        {
            if (!_peCache.TryGetValue(effectID, out var v)) return null;
            return v;
        }

        private void SetupPassiveEffectCache()
        {
            _peCache.Clear();
            foreach (var tableType in _tables.Keys)
            {
                // IsSubclassOf is strict, so a table whose row type is PassiveEffect itself is
                // left out.
                if (tableType.IsSubclassOf(typeof(PassiveEffect)))
                {
                    if (_tables[tableType] is IDataTableBase v)
                    {
                        foreach (PassiveEffect row in v.GetBaseRows())
                        {
                            // Add throws if two rows share an effectID_s, whether in one table or
                            // across tables.
                            _peCache.Add(row.effectID_s, row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null until SetupTableCache runs; it then holds the rows of the five unlock-type tables
        /// in the order they are added.
        /// </summary>
        public List<UnlockBase> Unlocks { get; private set; }

        private void SetupUnlockCache()
        {
            Unlocks = new List<UnlockBase>();
            Unlocks.AddRange(GetList<StageUnlock>());
            Unlocks.AddRange(GetList<UnitGradeUnlock>());
            Unlocks.AddRange(GetList<EmbRegTotalLvUnlock>());
            Unlocks.AddRange(GetList<EmbReg1stLvUnlock>());
            Unlocks.AddRange(GetList<VipLevel>());
        }
        
        private bool isAddUnlocks = false;
        
        /// <summary>
        /// On the first call, appends each ShopSubscr row's Unlocks to the cached list. The flag
        /// keeps later calls from adding them again. SetupTableCache must have run first, or
        /// Unlocks is null.
        /// </summary>
        public List<UnlockBase> GetUnlocks()
        {
            if (!isAddUnlocks)
            {
                foreach (var subscr in GetList<ShopSubscr>())
                {
                    Unlocks.AddRange(subscr.Unlocks);
                }

                isAddUnlocks = true;
            }
            

            return Unlocks;
        }
        
        /// <summary>
        /// 0부터 시작하는 넘버 테이블 일 경우, 테이블 id에 대한 numbar 값을 반환
        /// * ex : 1, 2, 3의 값중 1이 가장 높은 값일 경우 1을 반환
        /// </summary>
        public int GetValuPerNumberMaxNum(string tableID)
        {
            // An unknown tableID gives 0, so a result of 0 cannot tell a missing table from one
            // whose largest num is 0.
            if (!_vpnMaxNum.TryGetValue(tableID, out var v))
                return 0;
            return v;
        }

        private Dictionary<string, int> _vpnMaxNum;
        private void SetupValuPerNumberCache()
        {
            _vpnMaxNum = new Dictionary<string, int>();
            // Keeps the largest num per tableID. For rows (A,2), (A,5) and (A,3), A ends at 5,
            // because a row only replaces a stored value that is not larger than its own.
            foreach (var row in GetList<ValuPerNumber>())
            {
                //  DB에 입력된 테이블 아이디 값들로 테이블 구조체 생성
                //  각들 테이블 id에 해당하는 중복 Number 값을 체크하고 ValuPerNumber 테이블에 입력된 number이 더 크면, number을 저장
                //  몇 id에 NUmber값 들어가는 경우도 있고 아닌 경우도 있으므로, max값만 저장
                
                //  캐싱해놓은 딕셔너리에 key값이 없거나 
                //  만약 캐싱하려는 row가 개별 tableID 중에 최대값을 갖는 row라면
                if(!_vpnMaxNum.ContainsKey(row.tableID) || _vpnMaxNum[row.tableID] <= row.num)
                    _vpnMaxNum[row.tableID] = row.num;
            }
        }
        
    }

    [Serializable]
    public class ActivityList : Base
    {
        public int id;
        public string startTime;
        public string endTime;
        public int lastTime;
        public int triggerTimeType;
        public int circleTime;
    }

    [Serializable]
    public class Act1001 : Base
    {
        public int id;
        public string des;
        public string type;
        public int num;
        public List<string> strValus;
        public List<FF.Types.Valu.ValuObj> rewardValus;
        public FF.Types.WorldState.MissionObj mission;
    }

    [Serializable]
    public class Act1002 : Base
    {
        public int id;
        public string des;
        public string des1;
        public int taskCategory;
        public FF.Types.WorldState.MissionObj mission;
        public int days;
        public List<string> strValus;
        public List<int> includeTask;
        public List<FF.Types.Valu.ValuObj> rewardValus;
    }

    [Serializable]
    public class ArenaRankReward : BaseGenWithStringID<ArenaRankReward>
    {
        public int rank  ;
        public List<FF.Types.Valu.ValuObj> arrValus;
        
        /// <summary>
        /// Groups rows by id into sub-lists in row order, so GetList&lt;ArenaRankReward&gt;(id)
        /// returns every row that shares that id; each call appends the rows again.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<ArenaRankReward> dt)
        {
            foreach (var row in dt.GetRows())
            {
                dt.GetSubList(row.id).Add(row);
            }
        }

    }

    [Serializable]
    public class ArenaTier : BaseWithStringID
    {
        public int index;
        public string nameTextKey;
        public string iconPrefabPath;
        public int minPoint;
        public int resignPoint;
        public List<FF.Types.Valu.ValuObj> rewardValus;
    }

    [Serializable]
    public class ArenaTierReward : BaseGenWithStringID<ArenaTierReward>
    {
        public string tier;
        public List<FF.Types.Valu.ValuObj> arrValus;
        public int left;
        public int right;
    
        /// <summary>
        /// Uses the same grouping by id as ArenaRankReward, giving each id's tier rows in row
        /// order.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<ArenaTierReward> dt)
        {
            foreach (var row in dt.GetRows())
            {
                dt.GetSubList(row.id).Add(row);
            }
        }
    }
}
