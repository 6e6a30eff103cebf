/*
 * Records a party member for logs: guid, unit id, body level, region, grade, a bench flag, and one
 * EquipData per equipped gear. The entity must carry guid, body level and game-data unit
 * components, because they are read directly. Gear is collected from the GA, GB and GC slots in
 * that order, looking up each slot's gear guid in the world context.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class party_data
{
    public string char_uid = default;
    public string char_idx = default;
    public int char_lv = default;
    public string region = default;
    public string grade = default;
    public int await = default;
    public List<EquipData> equip_data = new List<EquipData>();

    public party_data(WorldEntity unitE, bool infield)
    {
        GameData.JsonObject.Unit gdUnit = unitE.worldGDUnit.GDUnit;
        char_uid = unitE.worldUnitGuid.Value;
        char_idx = gdUnit.id;
        char_lv = (int)unitE.worldUnitBodyLevel.Value;
        region = gdUnit.region_s;
        grade = gdUnit.GradeName.ToString();
        AddEquipData(unitE);
        // await is 0 for a unit in the field and 1 otherwise.
        await = infield ? 0 : 1;
    }

    private void AddEquipData(WorldEntity unitE)
    {
        // A slot that is absent or holds an empty guid adds nothing, so equip_data ends with zero
        // to three entries.
        if (unitE.hasWorldUnitGearPartGA && !string.IsNullOrEmpty(unitE.worldUnitGearPartGA.gearGuid))
        {
            AddGearToEquipData(Contexts.World.GetEntityWithWorldGearGuid(unitE.worldUnitGearPartGA.gearGuid));
        }
        if (unitE.hasWorldUnitGearPartGB && !string.IsNullOrEmpty(unitE.worldUnitGearPartGB.gearGuid))
        {
            AddGearToEquipData(Contexts.World.GetEntityWithWorldGearGuid(unitE.worldUnitGearPartGB.gearGuid));
        }
        if (unitE.hasWorldUnitGearPartGC && !string.IsNullOrEmpty(unitE.worldUnitGearPartGC.gearGuid))
        {
            AddGearToEquipData(Contexts.World.GetEntityWithWorldGearGuid(unitE.worldUnitGearPartGC.gearGuid));
        }
    }

    private void AddGearToEquipData(WorldEntity gearE)
    {
        // The gear entity needs both a game-data gear component and a gear guid component.
        GameData.JsonObject.Gear gdGear = gearE.worldGDGear.GDGear;

        equip_data.Add(new EquipData(gearE.worldGearGuid.Value, gdGear.id_s, gdGear.GradeName.ToString(), gdGear.Region.ToString()));
    }

}

[System.Serializable]
public class EquipData
{
    public string equip_uid = default;
    public string equip_idx = default;
    public string equip_grade = default;
    public string equip_region = default;

    public EquipData(string equipUid, string equipIdx, string equipGrade, string equipRegion)
    {
        this.equip_uid = equipUid;
        this.equip_idx = equipIdx;
        this.equip_grade = equipGrade;
        this.equip_region = equipRegion;
    }
}
}
