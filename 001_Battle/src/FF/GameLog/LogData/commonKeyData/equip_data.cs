/*
 * Turns a gear entity into a log snapshot: stack count, id, name, grade, region, a specialty_part
 * type, an enchant flag, and one Option per stat passive effect on the gear. Cold-armory gear
 * takes its count and upgrade step from the armory ID object. Other gear counts as one and reads
 * its step from its upgrade component. GetPEStatValue scales each effect's base value by the
 * compounded upgrade bonuses up to that step.
 */
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class equip_data
{
    public int amt = default;
    public string idx = default;
    public string name = default;
    public string grade = default;
    public string region = default;
    public string type = default;
    public int enchant = default;
    public List<Option> option = new List<Option>();

    public equip_data(WorldEntity equipE) {
        GameData.JsonObject.Gear gdGear;
        int upgradeStep;
        
        if (equipE.hasWorldArmoryColdGearIDObj) {
            gdGear = equipE.worldArmoryColdGearIDObj.GDGear;
            amt = equipE.worldArmoryColdGearCount.Value;
            upgradeStep = equipE.worldArmoryColdGearIDObj.CGIDObj.upgrade;
        } else {
            gdGear = equipE.worldGDGear.GDGear;
            amt = 1;
            upgradeStep = equipE.worldGearUpgrade.Value;
        }

        idx = gdGear.id_s;
        name = Meta.GameDataService.GetGearName(gdGear);
        grade = gdGear.GradeName.ToString();
        region = gdGear.Region.ToString();
        type = $"{gdGear.Specialty}_{gdGear.Part}";
        // enchant is 1 only when the MC item component exists and holds a non-empty id.
        bool enchantBool = equipE.hasWorldGearMCItemID && !string.IsNullOrEmpty(equipE.worldGearMCItemID.Value);
        enchant = enchantBool ? 1 : 0;

        foreach (string effectID in gdGear.effectIDs) {
            GameData.JsonObject.PassiveEffect gdPE = Contexts.GameData.GameData.GetPE(effectID);
            // Effects that are not stat effects add no option.
            if (gdPE is GameData.JsonObject.PassiveEffect_STAT) {
                GameData.JsonObject.PassiveEffect_STAT gdPEStat = gdPE as GameData.JsonObject.PassiveEffect_STAT;
                gdPEStat.SetupSecurity();
                // 이펙트 레벨
                float value = GetPEStatValue(gdPEStat, upgradeStep);

                // Enum.Parse throws if applyType_s names no StatApplyTypeEnum member. ABS gives
                // option_type 1, and any other apply type gives 0.
                GameEnums.StatApplyTypeEnum applyType = (GameEnums.StatApplyTypeEnum)Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), gdPEStat.applyType_s);
                option.Add(new Option(effectID, applyType == GameEnums.StatApplyTypeEnum.ABS ? 1 : 0, value));
            }
        }
    }

    /// <summary>
    /// Multiplies the bonuses of steps 1 through upgradeStep. Steps of 10 and 20 give 1.1 × 1.2 =
    /// 1.32, so sum becomes 0.32 and the result is value × 1.32; ADDEDCOSTREG divides instead,
    /// giving value / 1.32. Step 0 leaves sum at 0 and returns the base value.
    /// </summary>
    private float GetPEStatValue(GameData.JsonObject.PassiveEffect_STAT psvEffect, int upgradeStep) {
        float val = psvEffect.value_s;
        float sum = 1;
        float enchantVal = 0;
        for (int i = 1; i <= upgradeStep; i++)
        {
            GameData.JsonObject.GearUpgradeStatV2 gdUpgradeStat = Contexts.GameData.GetGearUpgradeStat(i);
            sum *= 1 + (float)gdUpgradeStat.value_s / 100f;
        }

        sum -=  1;
        if (psvEffect.StatType == GameEnums.StatTypeEnum.ADDEDCOSTREG)
        {
            float denominator = 1 + sum;
            return val * (1 / denominator);
        }

        return val * (1 + sum) + enchantVal;
    }
}

[System.Serializable]
public class Option
{
    public string id = default;
    public int option_type = default; // 0:절대값 1:배수
    public float value = default;

    public Option(string id, int optionType, float value){
        this.id = id;
        this.option_type = optionType;
        this.value = value;
    }
}
}
