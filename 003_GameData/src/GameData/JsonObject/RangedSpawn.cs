/*
 * Picks a spawn step of monster settings by a range value such as battle power.
 * RangedSpawn.Customize gathers every RangedSpawnStep whose tableID matches its own id and sorts
 * them by index. GetStepForValue then scans that sorted list, so Customize must run first or Steps
 * is null. Each step holds unit stats and two candidate ID lists that its Pick methods draw from.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace GameData.JsonObject
{
    [Serializable]
    public class RangedSpawn : BaseWithStringID
    {
        public string spawnType;
        public float waveInterval;
        public float waveDelay;

        [NonSerialized] protected List<RangedSpawnStep> _step; // LazyLoad 로딩 & 해당 tableID 에 대한 List 로 구성.

        public List<RangedSpawnStep> Steps => _step;

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _step = gameData.GetList<RangedSpawnStep>().Where(e => e.tableID == id).ToList();

            // Sorting by index makes the scan in GetStepForValue follow table order, so when
            // ranges overlap the step with the lower index wins.
            Steps.Sort((a, b) => a.index - b.index);
        }

        /// <summary>
        /// 전투력 등까지 comp 배치된 상태에서 호출. (RoomIncident, RoomDoomsday)
        /// </summary>
        /// <param name="rangeValue">Battle Power</param>
        public RangedSpawnStep GetStepForValue(int rangeValue)
        {
            foreach (var v in Steps)
            {
                if (v.minVal <= rangeValue)
                {
                    // A maxVal of 0 means no upper bound. With steps {0..999} and {1000..0}, a
                    // value of 1500 fails the first step's cap and matches the second; a value
                    // below every minVal falls through to null.
                    if (rangeValue <= v.maxVal || v.maxVal == 0)
                        return v;
                }
            }

            return null; // 값이 벗어나는 경우 null 리턴.
        }

        public RangedSpawnStep GetLastStep()
        {
            // Expects at least one step and returns the one with the highest index after the sort
            // in Customize.
            return Steps[Steps.Count - 1];
        }
    }

    [Serializable]
    public class RangedSpawnStep : BaseWithStringID
    {
        public string tableID;
        public int index;
        public long minVal;
        public long maxVal;
        public int maxMonCount;
        public double spawnCool;

        public int unitLevel;
        public int unit_rarity;

        public double unit_atkFactor;
        public double unit_hpFactor;

        public int unit_gearGrade;
        public int unit_gearUpgrade;

        public float waveExtraTime;
        public float stepInterval;

        public float spawn1UnitPct;
        public List<string> spawn1UnitIDs; // Spawn1 후보
        public List<string> spawn2UnitIDs; // Spawn2 후보 (필수 객체인 경우 넣는다. 보스 등)
        
        public float incidentPortalDmgPct;

        public string PickSpawn1Random()
        {
            // Returns null when no candidates are set instead of drawing from an empty list.
            if (spawn1UnitIDs == null || spawn1UnitIDs.Count == 0) return null;
            return spawn1UnitIDs[FENVOLIA.Helper.Utils.RandIntIn(0, spawn1UnitIDs.Count)];
        }

        public string PickSpawn2Random()
        {
            if (spawn2UnitIDs == null || spawn2UnitIDs.Count == 0) return null;
            return spawn2UnitIDs[FENVOLIA.Helper.Utils.RandIntIn(0, spawn2UnitIDs.Count)];
        }
    }
}
