using System;
using System.Collections.Generic;
using System.Linq;
using Views.Config;

namespace Battle
{
    /// <summary>
    /// The Y slots of a battle's world stand: SlotCountInWorldStand equal lanes across
    /// 2 * DistYPlayer around the spawn centre (as ViewConstantService.GetUnitGenPos places units
    /// in them), filled from CenterSlotIndex outward.
    /// </summary>
    public static class SpawnUtil
    {
        /// <summary>
        /// The lane a Y position lies in, clamped to the stand.
        /// </summary>
        public static int GetYSlotIndex(string battleName, float y)
        {
            var posSO = BattlePositionSO.GetStaticForBattleName(battleName);
            int slotCount = Math.Max(1, posSO.SlotCountInWorldStand);
            float slotHeight = posSO.DistYPlayer * 2f / slotCount;
            if (slotHeight <= 0f)
            {
                return Math.Min(Math.Max(posSO.CenterSlotIndex, 0), slotCount - 1);
            }

            float bottom = posSO.SpawnCenterY + posSO.UnitSpawnYCorrection - posSO.DistYPlayer;
            int index = (int)Math.Floor((y - bottom) / slotHeight);
            return Math.Min(Math.Max(index, 0), slotCount - 1);
        }

        /// <summary>
        /// The lane for a unit joining the field: the least crowded one among those of the units
        /// already there, nearest the centre lane on a tie.
        /// </summary>
        public static int GetSpawnSlotToJoin(string battleName, List<BattleEntity> existUnitEs, WorldEntity joiningUnitE)
        {
            var unitCounts = new Dictionary<int, int>();
            foreach (var unitE in existUnitEs.Where(e => e.hasPosition))
            {
                int slot = GetYSlotIndex(battleName, unitE.position.Value.Y);
                unitCounts[slot] = unitCounts.TryGetValue(slot, out var count) ? count + 1 : 1;
            }

            return GetSlotOrder(battleName)
                .OrderBy(slot => unitCounts.TryGetValue(slot, out var count) ? count : 0)
                .First();
        }

        /// <summary>
        /// A lane for each of the units (negative eids are empty places and get none), dealt out
        /// from the centre lane outward and around again when there are more units than lanes.
        /// </summary>
        public static Dictionary<int, int> GetSpawnSlotsForUnits(string battleName, List<int> worldEids)
        {
            var slotOrder = GetSlotOrder(battleName);
            var slots = new Dictionary<int, int>();
            int next = 0;
            foreach (int worldEid in worldEids)
            {
                if (worldEid < 0 || slots.ContainsKey(worldEid))
                {
                    continue;
                }

                slots[worldEid] = slotOrder[next % slotOrder.Count];
                next++;
            }

            return slots;
        }

        /// <summary>
        /// The lanes from the centre outward: centre, one above, one below, two above ...
        /// </summary>
        private static List<int> GetSlotOrder(string battleName)
        {
            var posSO = BattlePositionSO.GetStaticForBattleName(battleName);
            int slotCount = Math.Max(1, posSO.SlotCountInWorldStand);
            int center = Math.Min(Math.Max(posSO.CenterSlotIndex, 0), slotCount - 1);
            var order = new List<int> { center };
            for (int step = 1; order.Count < slotCount; step++)
            {
                if (center + step < slotCount)
                {
                    order.Add(center + step);
                }
                if (center - step >= 0)
                {
                    order.Add(center - step);
                }
            }

            return order;
        }
    }
}
