using System;
using System.Collections.Generic;
using System.Linq;
using Views.Config;

namespace Battle
{
    /// <summary>
    /// Y slots of a battle's spawn stand: the span from -DistYPlayer to +DistYPlayer around the spawn centre
    /// is split into SlotCountInWorldStand equal slots (the layout that GetUnitGenPos places units in).
    /// </summary>
    public static class SpawnUtil
    {
        /// <summary>The slot that a Y position lies in, clamped to the stand.</summary>
        public static int GetYSlotIndex(string battleName, float y)
        {
            var posSO = BattlePositionSO.GetStaticForBattleName(battleName);
            float slotHeight = posSO.DistYPlayer * 2f / posSO.SlotCountInWorldStand;
            float bottom = posSO.SpawnCenterY + posSO.UnitSpawnYCorrection - posSO.DistYPlayer;
            int idx = slotHeight > 0f ? (int)Math.Floor((y - bottom) / slotHeight) : posSO.CenterSlotIndex;
            return Math.Min(Math.Max(0, idx), posSO.SlotCountInWorldStand - 1);
        }

        /// <summary>Slot order from the centre outward: centre, one above, one below, ...</summary>
        static List<int> SlotsFromCenter(BattlePositionSO posSO)
        {
            return Enumerable.Range(0, posSO.SlotCountInWorldStand)
                .OrderBy(i => Math.Abs(i - posSO.CenterSlotIndex)).ThenBy(i => i).ToList();
        }

        /// <summary>The free slot nearest the centre for a joining unit (the least used one when all are taken).</summary>
        public static int GetSpawnSlotToJoin(string battleName, List<BattleEntity> existUnitEs, WorldEntity joinUnitE)
        {
            var posSO = BattlePositionSO.GetStaticForBattleName(battleName);
            var used = existUnitEs.Where(e => e.hasPosition).GroupBy(e => GetYSlotIndex(battleName, e.position.Value.Y))
                .ToDictionary(g => g.Key, g => g.Count());
            return SlotsFromCenter(posSO).OrderBy(i => used.TryGetValue(i, out var n) ? n : 0).First();
        }

        /// <summary>A slot for each unit of a list (negative eids are empty places and get none), filled from the centre outward.</summary>
        public static Dictionary<int, int> GetSpawnSlotsForUnits(string battleName, List<int> worldEids)
        {
            var slots = SlotsFromCenter(BattlePositionSO.GetStaticForBattleName(battleName));
            var result = new Dictionary<int, int>();
            int n = 0;
            foreach (var eid in worldEids.Where(eid => eid >= 0))
                result[eid] = slots[n++ % slots.Count];
            return result;
        }
    }
}
