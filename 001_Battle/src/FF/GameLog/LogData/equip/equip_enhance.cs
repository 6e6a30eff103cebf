/*
 * Logs a gear enhancement as a before-and-after pair. SetOldEquipData captures the snapshot,
 * upgrade and point beforehand, and SetCurEquipData captures the same afterwards. SetMaterialData
 * records what was consumed. Both snapshot methods read the same entity, so the old one must run
 * before the enhancement is applied. Every call appends, so repeating one duplicates entries.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.equip {
[System.Serializable]
public class equip_enhance : BaseParam<equip_enhance.Data>
{
    public void SetOldEquipData(WorldEntity equipE) {
        data.old_equip_data.Add(Util.CommonKeyDataUtil.GetEquipData(equipE));
        data.old_grade = equipE.worldGearUpgrade.Value;
        data.old_point = equipE.worldGearPoint.Value;
    }

    /// <summary>
    /// Each key's dictionary value is its amount. Cold-armory gear becomes a material_data with its
    /// id, grade, upgrade and point. Inventory items become ITM pr_data entries, and entities with
    /// neither component are skipped. Entries follow the dictionary's enumeration order.
    /// </summary>
    public void SetMaterialData(Dictionary<WorldEntity, int> materialEDict) {
        foreach (WorldEntity mEntity in materialEDict.Keys) {
            if (mEntity.hasWorldArmoryColdGearID) {
                GameData.JsonObject.Gear gdGear = mEntity.worldArmoryColdGearIDObj.GDGear;
                data.material_data.Add(new material_data(gdGear.id_s, gdGear.GradeName.ToString(),
                    mEntity.worldArmoryColdGearIDObj.CGIDObj.upgrade, mEntity.worldArmoryColdGearIDObj.CGIDObj.point,
                    materialEDict[mEntity]));
            } else if (mEntity.hasWorldInvenItemID) {
                // PR data
                Types.Valu.ValuObj valuObj = Types.Valu.ValuObj.CreateValuITM(mEntity.worldInvenItemID.Value, materialEDict[mEntity]);

                data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(valuObj));
            }
        }
    }

    public void SetCurEquipData(WorldEntity equipE) {
        data.cur_equip_data.Add(Util.CommonKeyDataUtil.GetEquipData(equipE));
        data.cur_grade = equipE.worldGearUpgrade.Value;
        data.cur_point = equipE.worldGearPoint.Value;
    }


    [System.Serializable]
    public class Data : PlayerGameData
    {
        public int old_grade = default;
        public int cur_grade = default;
        public int old_point = default;
        public int cur_point = default;
        public List<commonKeyData.equip_data> old_equip_data = new List<commonKeyData.equip_data>();
        public List<commonKeyData.equip_data> cur_equip_data = new List<commonKeyData.equip_data>();
        public List<material_data> material_data = new List<material_data>();
        public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
    }
    
    /// <summary>
    /// One consumed gear stack, with amt taken from the material dictionary.
    /// </summary>
    [System.Serializable]
    public class material_data {
        public string idx = default;
        public string grade = default;
        public int upgrade = default;
        public int point = default;
        public int amt = default;

        public material_data(string idx, string grade, int upgrade, int point, int amt)
        {
            this.idx = idx;
            this.grade = grade;
            this.upgrade = upgrade;
            this.point = point;
            this.amt = amt;
        }
    }
}
}
