/*
 * Turns a numeric value into currency rewards or monster wave setups by way of scaled tables. A
 * ScaledReward row holds a base and a constant for each currency. After Customize, it also holds
 * its ScaledRewardSelect rows sorted by index. A caller picks a select by value range, and
 * GetRewardForSelVal then combines the table's figures with the select's rates and an optional
 * ScaledRewardBonus. ScaledSpawn works the same way for ScaledSpawnSelect rows; each select groups
 * its ScaledSpawnWave rows by season and wave, and each wave derives its levels from the select's
 * mobLv. Customize must run before any lookup, since the links and lists it builds start out null.
 */
namespace GameData.JsonObject
{
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using UnityEngine;
    using FF.Types.Valu;

    [Serializable]
    public class ScaledReward : BaseWithStringID
    {
        public string type;

        /// <summary>
        /// Each currency has a base and a constant, and GetRewardForSelVal multiplies the base by
        /// the constant plus the select's rate.
        /// </summary>
        [SerializeField]
        protected float gold_base;
        [SerializeField]
        protected float gold_const1;
        [SerializeField]
        protected float crystal_base;
        [SerializeField]
        protected float crystal_const1;
        [SerializeField]
        protected float essence_base;
        [SerializeField]
        protected float essence_const1;
        [SerializeField]
        protected float regioncoin_base;
        [SerializeField]
        protected float regioncoin_const1;
        [SerializeField]
        protected float dungeoncoin_base;
        [SerializeField]
        protected float dungeoncoin_const1;

        /// <summary>
        /// Position matters: GetBase, GetConst1 and both GetRate methods map index 0 to gold
        /// through index 4 to dungeoncoin, so reordering this array would pair keys with the wrong
        /// fields. The first three keys are CrnType member names.
        /// </summary>
        public static readonly string[] RewTypeKeys = new string[] {
            CrnType.gold.ToString(),
            CrnType.crystal.ToString(),
            CrnType.essence.ToString(),
            "regioncoin",
            "dungeoncoin",
        };
        /// <summary>
        /// These two arrays split RewTypeKeys into the dungeoncoin key and the other four; either
        /// can be passed as typeKeys to GetRewardForSelVal to limit which currencies are produced.
        /// </summary>
        public static readonly string[] RewTypeKeysDgnCoinOnly = new string[] {
            "dungeoncoin",
        };
        public static readonly string[] RewTypeKeysOther = new string[] {
            CrnType.gold.ToString(),
            CrnType.crystal.ToString(),
            CrnType.essence.ToString(),
            "regioncoin",
        };


        /// <summary>
        /// Returns 0 for any key outside RewTypeKeys, and GetRewardForSelVal treats that as no
        /// reward of that kind.
        /// </summary>
        internal float GetBase(string key)
        {
            if (key == RewTypeKeys[0]) return gold_base;
            if (key == RewTypeKeys[1]) return crystal_base;
            if (key == RewTypeKeys[2]) return essence_base;
            if (key == RewTypeKeys[3]) return regioncoin_base;
            if (key == RewTypeKeys[4]) return dungeoncoin_base;
            return 0;
        }
        /// <summary>
        /// Uses the same key mapping as GetBase, and unknown keys give 0.
        /// </summary>
        internal float GetConst1(string key)
        {
            if (key == RewTypeKeys[0]) return gold_const1;
            if (key == RewTypeKeys[1]) return crystal_const1;
            if (key == RewTypeKeys[2]) return essence_const1;
            if (key == RewTypeKeys[3]) return regioncoin_const1;
            if (key == RewTypeKeys[4]) return dungeoncoin_const1;
            return 0;
        }

        /// <summary>
        /// Filled only by Customize, so Selects is null until then.
        /// </summary>
        [NonSerialized]
        protected List<ScaledRewardSelect> _selects;
        public List<ScaledRewardSelect> Selects { get { return _selects; } }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Collects every ScaledRewardSelect whose tableID names this table and orders them by
            // ascending index; that order decides which range GetSelectForValue tests first.
            _selects = gameData.GetList<ScaledRewardSelect>().Where(e => e.tableID == id).ToList();
            Selects.Sort((a, b) => a.index - b.index);
        }

        /// <summary>
        /// Returns the first select, in index order, whose range holds rangeValue; a maxVal of 0
        /// leaves the upper end open. With selects covering 1 to 100 and 101 to 0, a value of 500
        /// matches the second and a value of 0 matches neither, giving null. Overlapping ranges
        /// resolve to the lower index.
        /// </summary>
        public ScaledRewardSelect GetSelectForValue(long rangeValue)
        {
            foreach (var select in Selects)
            {
                if (select.minVal <= rangeValue && (rangeValue <= select.maxVal || select.maxVal == 0))
                    return select;
            }
            return null;
        }

        /// <summary>
        /// Same first-match rule as GetSelectForValue, but tested against dropMinVal and
        /// dropMaxVal, where a dropMaxVal of 0 is open-ended.
        /// </summary>
        public ScaledRewardSelect GetSelectDropForValue(long dropSelVal)
        {
            foreach (var select in Selects)
            {
                if(select.dropMinVal <= dropSelVal && (dropSelVal <= select.dropMaxVal || select.dropMaxVal == 0))
                    return select;
            }
            return null;
        }
    }

    [Serializable]
    public class ScaledRewardSelect : BaseWithStringID
    {
        /// <summary>
        /// Id of the owning ScaledReward; Customize resolves it into Table, and
        /// ScaledReward.Customize uses it to gather its selects.
        /// </summary>
        [SerializeField]
        internal string tableID;

        [NonSerialized]
        protected ScaledReward _table;
        /// <summary>
        /// Sort key within the table, and so the order in which range checks run.
        /// </summary>
        public int index;
        public long minVal;
        public long maxVal;
        /// <summary>
        /// Per-currency rates that GetRewardForSelVal adds to the table's constant before
        /// multiplying by the base.
        /// </summary>
        [SerializeField]
        protected float rate_gold;
        [SerializeField]
        protected float rate_crystal;
        [SerializeField]
        protected float rate_essence;
        [SerializeField]
        protected float rate_regioncoin;
        [SerializeField]
        protected float rate_dungeoncoin;

        public long dropMinVal;
        public long dropMaxVal;
        [System.Serializable]
        public class CandiList
        {
            public List<ValuObj> candis;

            /// <summary>
            /// A null candis list counts as empty.
            /// </summary>
            public int Count => candis?.Count ?? 0;
        }
        [SerializeField]
        protected List<ValuObj> candiValuObjs;
        [SerializeField]
        protected List<CandiList> gcObjCandiLists;
        [SerializeField]
        protected List<bool> gcObjEnables;

        public ScaledReward Table { get { return _table; } }
        public List<ValuObj> CandiValuObjs { get { return candiValuObjs; } }
        public List<CandiList> CandiLists { get { return gcObjCandiLists; } }
        public List<bool> GCObjEnables { get { return gcObjEnables; } }

        /// <summary>
        /// Maps keys to fields by position in RewTypeKeys, like the table's getters; unknown keys
        /// give 0.
        /// </summary>
        internal float GetRate(string key)
        {
            if (key == ScaledReward.RewTypeKeys[0]) return rate_gold;
            if (key == ScaledReward.RewTypeKeys[1]) return rate_crystal;
            if (key == ScaledReward.RewTypeKeys[2]) return rate_essence;
            if (key == ScaledReward.RewTypeKeys[3]) return rate_regioncoin;
            if (key == ScaledReward.RewTypeKeys[4]) return rate_dungeoncoin;
            return 0;
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _table = gameData.Get<ScaledReward>(tableID);
        }

        /// <summary>
        /// Builds the reward list for this select. For each key in typeKeys (all five keys when
        /// null), it computes a floored amount from the table, the select and the bonus, and adds
        /// it only when positive. It then optionally adds buff extras on top. Table must already be
        /// set by Customize.
        /// </summary>
        public List<ValuObj> GetRewardForSelVal(long selValue, ScaledRewardBonus bonus,
            GameEnums.DictRewardBuffsBySource rewardBuffsBySource = null, string rewTypePrefix = null, string[] typeKeys = null)     // NOTE: rewTypePrefix : regionCoin, abyssCoin, raidCoin, dgnCoin
        {
            List<ValuObj> list = new List<ValuObj>();

            if (typeKeys == null)
                typeKeys = ScaledReward.RewTypeKeys;

            foreach (var key in typeKeys)
            {
                // When a table has no positive base for a currency, that currency yields nothing,
                // whatever the rates.
                var rewardBase = Table.GetBase(key);
                if (rewardBase <= 0)
                    continue;

                var rewardConst = Table.GetConst1(key);
                var rate = GetRate(key);
                // A null bonus leaves the product unchanged. A bonus whose rate for this key is 0
                // zeroes the product, so the currency is skipped.
                var rateBonus = bonus?.GetRate(key) ?? 1;
                // Example: base 100, const1 1.5, rate 0.5 and a bonus rate of 1.5 give 100 * 2 *
                // 1.5 = 300. Fractions are floored, so a product of 0.9 becomes 0 and is skipped
                // below.
                var result = (long)Math.Floor(rewardBase * (rewardConst + rate) * rateBonus);
                if (result <= 0)
                    continue;

                var rewrdValu = ValuObj.CreateValuCrnOrItem(key, result);
                list.Add(rewrdValu);

                // Buffs apply only when both the buff dictionary and a prefix are given.
                if (rewardBuffsBySource != null && !string.IsNullOrEmpty(rewTypePrefix))
                {
                    foreach(var source in rewardBuffsBySource.Keys)
                    {
                        var buffDict = rewardBuffsBySource[source];
                        foreach (var type in buffDict.Keys)
                        {
                            // A buff matches when its type name starts with the prefix, ends with
                            // the currency key and has a positive value.
                            if (type.ToString().StartsWith(rewTypePrefix) && type.ToString().EndsWith(key) && buffDict[type] > 0)
                            {
                                // Each buff is taken from the unbuffed result, so several buffs
                                // add side by side rather than compounding. A floored value of 0
                                // or less adds nothing.
                                var buffResult = (long)Math.Floor(result * (buffDict[type] / 100));
                                if (buffResult <= 0)
                                    continue;

                                var buffValu = ValuObj.CreateValuCrnOrItem(key, buffResult);
                                // The source is stored on the value under buffSrc before it goes
                                // to the list helper that also holds the base entries.
                                buffValu.SetValuProp<string>("buffSrc", source);
                                ValuObjUtil.AddValuIntoListMergingMUTABLE(list, buffValu);
                            }
                        }
                    }
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Optional multiplier passed into GetRewardForSelVal, where the product for each currency is
    /// multiplied by this row's rate for that key.
    /// </summary>
    [Serializable]
    public class ScaledRewardBonus : BaseWithStringID
    {
        public int index;
        [SerializeField]
        protected float rate_gold;
        [SerializeField]
        protected float rate_crystal;
        [SerializeField]
        protected float rate_essence;
        [SerializeField]
        protected float rate_regioncoin;
        [SerializeField]
        protected float rate_dungeoncoin;

        [SerializeField]
        protected List<bool> gcObjEnables;
        public List<bool> GCObjEnables { get { return gcObjEnables; } }

        /// <summary>
        /// Unknown keys give 0, which zeroes that currency's reward whenever this bonus is passed
        /// in.
        /// </summary>
        internal float GetRate(string key)
        {
            if (key == ScaledReward.RewTypeKeys[0]) return rate_gold;
            if (key == ScaledReward.RewTypeKeys[1]) return rate_crystal;
            if (key == ScaledReward.RewTypeKeys[2]) return rate_essence;
            if (key == ScaledReward.RewTypeKeys[3]) return rate_regioncoin;
            if (key == ScaledReward.RewTypeKeys[4]) return rate_dungeoncoin;
            return 0;
        }
    }
    
    [Serializable]
    public class ScaledSpawn : BaseWithStringID
    {
        /// <summary>
        /// When type equals this value, GetWaveSpawnInfoFor adds the select value to both mob and
        /// boss levels.
        /// </summary>
        const string TypeKeyToAddLevel = "MAX_UNIT_LEVEL_ADD";
        public string type;
        public bool IsTypeToAddLevel => type == TypeKeyToAddLevel;


        [NonSerialized]
        protected List<ScaledSpawnSelect> _selects;
        public List<ScaledSpawnSelect> Selects { get { return _selects; } }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Gathers the selects that name this table, ordered by index for GetSelectForValue.
            _selects = gameData.GetList<ScaledSpawnSelect>().Where(e => e.tableID == id).ToList();
            Selects.Sort((a, b) => a.index - b.index);
        }

        /// <summary>
        /// Returns the first select, in index order, whose minVal to maxVal range holds the value.
        /// A maxVal of 0 has no upper bound, and no match gives null.
        /// </summary>
        public ScaledSpawnSelect GetSelectForValue(long rangeValue)
        {
            foreach (var select in Selects)
            {
                if (select.minVal <= rangeValue && (rangeValue <= select.maxVal || select.maxVal == 0))
                    return select;
            }
            return null;
        }
    }

    [Serializable]
    public class ScaledSpawnSelect : BaseWithStringID
    {
        public string tableID;

        [NonSerialized]
        protected ScaledSpawn _table;
        public int index;
        public long minVal;
        public long maxVal;
        /// <summary>
        /// Base level from which every wave's mob and boss levels are derived by adding deltas.
        /// </summary>
        public long mobLv;
        
        [NonSerialized]
        protected List<int> _waveSeasons;
        [NonSerialized]
        protected List<ScaledSpawnWave> _wavesForAllSeasons;
        /// <summary>
        /// Maps a season index to that season's waves in wave order; Customize builds it and
        /// GetWave reads it by position.
        /// </summary>
        [NonSerialized]
        protected Dictionary<int, List<ScaledSpawnWave>> _wavesForSeason;

        public ScaledSpawn Table { get { return _table; } }
        /// <summary>
        /// Distinct season indices, in ascending order.
        /// </summary>
        public List<int> WavwSeasons { get { return _waveSeasons; } }
        public List<ScaledSpawnWave> WavesForAllSeasons { get { return _wavesForAllSeasons; } }

        /// <summary>
        /// The wave argument is 1-based and picks a position in the season's sorted list, not a
        /// match on the Wave field. With waves numbered 1, 2 and 5 in season 0, GetWave(3) returns
        /// the wave numbered 5 and GetWave(4) returns null. An unknown season also gives null.
        /// </summary>
        public ScaledSpawnWave GetWave(int wave, int seasonIdx = 0)
        {
            if (!_wavesForSeason.TryGetValue(seasonIdx, out var waves))
                return null;

            int realIdx = wave - 1;

            if (realIdx < 0 || realIdx >= waves.Count)
                return null;

            return waves[realIdx];
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _table = gameData.Get<ScaledSpawn>(tableID);
            _waveSeasons = new List<int>();
            // Waves that name this select, ordered by season first and wave second.
            _wavesForAllSeasons = gameData.GetList<ScaledSpawnWave>().Where(e => e.selectID == id).ToList();
            _wavesForAllSeasons.Sort((a, b) => a.SeasonIdx != b.SeasonIdx ? a.SeasonIdx - b.SeasonIdx : a.Wave - b.Wave);

            _wavesForSeason = new Dictionary<int, List<ScaledSpawnWave>>();
            // The list is already in season order, so each season is appended to _waveSeasons in
            // ascending order the first time it appears.
            foreach (var waveObj in _wavesForAllSeasons)
            {
                if (!_wavesForSeason.ContainsKey(waveObj.SeasonIdx))
                {
                    _wavesForSeason[waveObj.SeasonIdx] = new List<ScaledSpawnWave>();
                    _waveSeasons.Add(waveObj.SeasonIdx);
                }
                _wavesForSeason[waveObj.SeasonIdx].Add(waveObj);
            }

            // These sorts keep each season list and the season list itself ordered on their own
            // terms, so GetWave's positional lookup does not depend on the earlier sort.
            foreach (var kv in _wavesForSeason)
                kv.Value.Sort((a, b) => a.Wave - b.Wave);

            _waveSeasons.Sort((a, b) => a - b);
        }
    }

    [Serializable]
    public class ScaledSpawnWave : BaseWithStringID
    {
        [SerializeField]
        public string selectID;

        [NonSerialized]
        protected ScaledSpawnSelect _select;
        [SerializeField]
        private int seasonIdx;
        [SerializeField]
        private int wave;
        [SerializeField]
        private float spawnCool;
        [SerializeField]
        private string bg;
        /// <summary>
        /// Mob ids that GetWaveSpawnInfoFor passes as the candidate list.
        /// </summary>
        [SerializeField]
        private List<string> spawnCandis;
        [SerializeField]
        private int unitLvDelta;
        [SerializeField]
        private string bossUnitID;
        [SerializeField]
        private int bossLvDelta;
        [SerializeField]
        private int boss_atkFactor;
        [SerializeField]
        private int boss_hpFactor;
        [SerializeField]
        private int boss_rarity;
        [SerializeField]
        private int boss_gearGrade;
        [SerializeField]
        private int boss_gearUpgrade;

        [System.Serializable]
        public class ScaledSpawnGroup
        {
            public List<MonIDAndCount> monList;
            public int lvDelta;
            public float gap;
            public int rarity;
            public float atkFactor;
            public float hpFactor;
            public int gearGrade;
            public int gearUpgrade;
        }
        /// <summary>
        /// Groups that GetRealWaveSpawnListFor turns into units; the boss fields attach to the last
        /// group.
        /// </summary>
        public List<ScaledSpawnGroup> spawnGroups;
        public long ScaledSpawnWavePower;

        public ScaledSpawnSelect Select { get { return _select; } }
        public int SeasonIdx { get { return seasonIdx; } }
        public int Wave { get { return wave; } }
        public string BG { get { return bg; } }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _select = gameData.Get<ScaledSpawnSelect>(selectID);
        }

        /// <summary>
        /// Levels are clamped to at least 1 before the select value is added. With mobLv 10,
        /// unitLvDelta -3 and lvDeltaMob -9, the mob level is max(1, -2) = 1; on a
        /// MAX_UNIT_LEVEL_ADD table with selectValue 5, it becomes 6. Select and its Table must
        /// already be resolved by Customize.
        /// </summary>
        public FF.Res.WaveSpawn GetWaveSpawnInfoFor(long selectValue, int lvDeltaMob, int lvDeltaBoss)
        {
            int mLv = (int)Math.Max(1, Select.mobLv + unitLvDelta + lvDeltaMob);
            int bLv = (int)Math.Max(1, Select.mobLv + bossLvDelta + lvDeltaBoss);
            if (Select.Table.IsTypeToAddLevel)
            {
                mLv += (int)selectValue;
                bLv += (int)selectValue;
            }
            // Both sets of literal arguments after the levels equal the defaults
            // GetRealWaveSpawnListFor passes for the boss slot of a group without a boss.
            return FF.Res.WaveSpawn.CreateSingleGroupWave(wave, spawnCandis, mLv,
                -1, 1, 1, 0, 0, spawnCool,
                bossUnitID, bLv, -1, 1, 1, 0, 0);
        }

        /// <summary>
        /// Builds one single-group wave per spawn group and joins their unit infos in group order.
        /// An empty spawnGroups gives an empty list.
        /// </summary>
        public List<FF.Res.GroupSpawnBase.UnitInfo> GetRealWaveSpawnListFor(int lvDeltaMob, int lvDeltaBoss)
        {
            var unitList = new List<FF.Res.GroupSpawnBase.UnitInfo>();

            foreach(var spawnGrp in spawnGroups)
            {

                List<string> monIDs = new List<string>();
                // Each id is repeated cnt times, so a count of 3 adds it three times and a count
                // of 0 or less adds none.
                foreach(var monIDAndCnt in spawnGrp.monList)
                {
                    for(int i=0; i<monIDAndCnt.cnt; i++)
                    {
                        monIDs.Add(monIDAndCnt.id);
                    }
                }

                // The group level is mobLv plus the group's delta plus lvDeltaMob, floored at 1.
                // Levels here use only these deltas, never a select value.
                int spnlv = (int)Math.Max(1, Select.mobLv + spawnGrp.lvDelta + lvDeltaMob);
                string bossID = null;
                int bspnlv = 0;
                int bossrarity = -1;
                float bossAtkFactor = 1;
                float bossHpFactor = 1;
                int boss_gearGrade = 0;
                int boss_gearUpgrade = 0;
                // Only the last group carries the boss, and only when bossUnitID is set; every
                // other group keeps the no-boss defaults set just above.
                if (spawnGrp == spawnGroups.Last() && !string.IsNullOrEmpty(bossUnitID))
                {
                    bossID = bossUnitID;
                    bspnlv = (int)Math.Max(1, Select.mobLv + bossLvDelta + lvDeltaBoss);
                    bossrarity = boss_rarity;
                    // The integer boss factors are widened to float here.
                    bossAtkFactor = boss_atkFactor;
                    bossHpFactor = boss_hpFactor;
                    // These locals shadow the gear fields of the same name, so the fields are read
                    // through this.
                    boss_gearGrade = this.boss_gearGrade;
                    boss_gearUpgrade = this.boss_gearUpgrade;
                }

                unitList.AddRange(FF.Res.WaveSpawn.CreateSingleGroupWave(wave, monIDs, spnlv,
                    spawnGrp.rarity, spawnGrp.atkFactor, spawnGrp.hpFactor, spawnGrp.gearGrade, spawnGrp.gearUpgrade, spawnCool,
                    bossID, bspnlv, bossrarity, bossAtkFactor, bossHpFactor, boss_gearGrade, boss_gearUpgrade
                    ).GetAllUnitInfos(false));
            }

            return unitList;
        }
    }
}
