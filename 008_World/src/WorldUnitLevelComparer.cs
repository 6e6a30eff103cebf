/*
 * Orders unit entities by inner level, highest first; a null entity gets -99999, so null entries
 * sort last.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;

namespace World
{
    public class WorldUnitLevelComparer : IComparer<WorldEntity>
    {
        private int GetInnerLevel(WorldEntity unitE)
        {
            if (unitE == null) return -99999;

            ObscuredInt rarity = unitE.worldGDUnit.GDUnit.rarity_s;
            UnitStatBonusLevel unitStatBonusLevel = Contexts.GameData.Get<UnitStatBonusLevel>(rarity);
            int followLevel = unitE.worldUnitFollowLevel.Value;
            // Inner level is the follow level plus the rarity's bonus minus one, e.g. follow level
            // 10 with bonus 5 gives 14.
            return followLevel + unitStatBonusLevel.innerLevel_s - 1;
        }
        
        public int Compare(WorldEntity xUnitE, WorldEntity yUnitE)
        {
            int xInnerLevel = GetInnerLevel(xUnitE);
            int yInnerLevel = GetInnerLevel(yUnitE);
            
            // The operands are swapped so a higher level sorts first.
            return yInnerLevel.CompareTo(xInnerLevel);
        }
    }
}
