/*
 * Serializable FuncParam subclasses for cheat and test requests. Each holds only the fields its
 * call sends, such as a unit, gear or relic GUID, an item ID, a slot-limit ID, a level or zone
 * number, and boolean switches.
 */
using System;
using FF;
using UnityEngine;

namespace FF.Param
{
    [System.Serializable]
    public class PlayerCheatAddAllUnits : FENVOLIA.Backend.FuncParam
    {
        public bool missingOnly; // 이미 보유한 경우 지급하지 않음
        public bool topGradeOnly; // 최상급 티어만 지급
        public string family; // Lucide/Umbra
    }

    [System.Serializable]
    public class InfiDgnCheatSetLastLevel : FENVOLIA.Backend.FuncParam
    {
        public int abyssNo; // 어비스 번호
        public int lastLevel; // 마지막 레벨
    }

    [System.Serializable]
    public class FieldCheatForceClearZone : FENVOLIA.Backend.FuncParam
    {
        public int zoneToClear; // 정복 코드
    }

    /// <summary>
    /// HeroExpandSlotLimit and CheatMaxSlotLimit have the same single field, so only the class type
    /// tells the two requests apart.
    /// </summary>
    [System.Serializable]
    public class HeroExpandSlotLimit : FENVOLIA.Backend.FuncParam
    {
        public string  slotLimitID;
    }

    [System.Serializable]
    public class CheatMaxSlotLimit : FENVOLIA.Backend.FuncParam
    {
        public string  slotLimitID;
    }

    [System.Serializable]
    public class GearEnchantGear : FENVOLIA.Backend.FuncParam
    {
        public string gearGuid;
        public string itemID;
    }

    [System.Serializable]
    public class GearCheatFullGrowth : FENVOLIA.Backend.FuncParam
    {
        public string  gearGuid;
    }

    /// <summary>
    /// The target unit is named by unitGuid, and the two booleans pick which parts of its growth
    /// the request asks for.
    /// </summary>
    [System.Serializable]
    public class UnitCheatFullGrowth : FENVOLIA.Backend.FuncParam
    {
        public string  unitGuid;
        public bool  levelUp;
        public bool  addGear;
    }

    /// <summary>
    /// Unlike UnitCheatFullGrowth, this class names no unit. The matching response in FF.Res
    /// returns one entry per unit, each with its own guid.
    /// </summary>
    [System.Serializable]
    public class UnitCheatFullGrowthAll : FENVOLIA.Backend.FuncParam
    {
        public bool  levelUp;
        public bool  upPsvLvUp;
        public bool  addGear;
        public bool  keepOldGear;
    }

    [System.Serializable]
    public class UnitCheatSetLevel : FENVOLIA.Backend.FuncParam
    {
        public string unitGuid;
        public int newLv;
    }

    [System.Serializable]
    public class PlayerTestBuyShopPrd : FENVOLIA.Backend.FuncParam
    {
        public string  shopPrdID;
    }

    /// <summary>
    /// The matching response class in FF.Res returns the relic's newLevel.
    /// </summary>
    [System.Serializable]
    public class GalleryLevelUpRelicV2 : FENVOLIA.Backend.FuncParam
    {
        public string  relicGuid;
    }

    /// <summary>
    /// Same shape as GearEnchantGear, a target GUID plus an itemID, but applied to a relic.
    /// </summary>
    [System.Serializable]
    public class GalleryEnchantRelic : FENVOLIA.Backend.FuncParam
    {
        public string  relicGuid;
        public string  itemID;
    }
}
