/*
 * Serializable response classes for the cheat calls of the same names in FF.Param. Each carries
 * the values reported after the change, such as new levels, upgrade counts, item IDs or equipped
 * gear.
 */
using System;
using FF;
using UnityEngine;
using System.Collections.Generic;


namespace FF.Res
{
    [System.Serializable]
    public class CheatMaxSlotLimit : FF.FuncResBase
    {
        public int  newSlotExpand;
    }

    [System.Serializable]
    public class GearEnchantGear : FF.FuncResBase
    {
        public string  mcItemID;
    }

    [System.Serializable]
    public class GearCheatFullGrowth : FF.FuncResBase
    {
        public int  newUpgrade;
        public string  newMCItemID;
    }

    /// <summary>
    /// Returns the unit's level, passive level and equipped gear after growth, so the client can
    /// update that unit without fetching it again.
    /// </summary>
    [System.Serializable]
    public class UnitCheatFullGrowth : FF.FuncResBase
    {
        public int  newLevel;
        public int  newUpPsvLv;
        public Unit.Gears  newGearEquip;
    }

    [System.Serializable]
    public class UnitCheatFullGrowthAll : FF.FuncResBase
    {
        /// <summary>
        /// One entry per affected unit. The guid field tells which unit it is, because the request
        /// names none.
        /// </summary>
        [System.Serializable]
        public class UnitCheatRes : FF.FuncResBase
        {
            public string  guid;
            public int  newLevel;
            public int  newUpPsvLv;
            public Unit.Gears  newGearEquip;
        }

        public List<UnitCheatRes>  resUnits;
    }

    [System.Serializable]
    public class GalleryLevelUpRelicV2 : FF.FuncResBase
    {
        public int  newLevel;
    }

    [System.Serializable]
    public class GalleryEnchantRelic : FF.FuncResBase
    {
        public string  mcItemID;
    }
}
