/*
 * Logs an enchant in steps. SetOldEffect reads the gear's MC item id before the enchant and
 * SetCurEquip reads it again after, so calling them in the wrong order records the same id twice.
 * SetEnchantData adds the consumed item as an ITM entry with count one.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.equip {
[System.Serializable]
public class equip_enchant : BaseParam<equip_enchant.Data>
{
    public void SetOldEffect(WorldEntity gearE) {
        data.old_effect = GetGearMCEffectID(gearE);
    }

    public void SetCurEquip(WorldEntity gearE) {
        data.cur_effect = GetGearMCEffectID(gearE);
        data.equip_data.Add(Util.CommonKeyDataUtil.GetEquipData(gearE));
    }

    private string GetGearMCEffectID(WorldEntity gearE) {
        // Gear without the MC item component logs a null effect.
        if (!gearE.hasWorldGearMCItemID) {
            return null;
        }
        return gearE.worldGearMCItemID.Value;
    }

    public void SetEnchantData(string mcItemID) {
        Types.Valu.ValuObj valuObj = Types.Valu.ValuObj.CreateValuITM(mcItemID, 1);
        data.enchant_data.Add(Util.CommonKeyDataUtil.GetItemData(valuObj));
    }


    [System.Serializable]
    public class Data : EquipData
    {
        public string old_effect = default;
        public string cur_effect = default;
        public List<commonKeyData.item_data> enchant_data = new List<commonKeyData.item_data>();
    }
}
}
