/*
 * Builds a serializable unit snapshot for log records, either from a world entity or directly from
 * a game-data unit definition. Both constructors end in SetData, which copies the definition's id,
 * grade, faction, specialty and region. SetData also turns each qualifying public obscured-float
 * field of UnitStat into a Stat entry by reflection.
 */
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class char_data
{
    public string idx = default;
    public string uid = default;
    public string region = default;
    public int lv = 0;
    public string grade = default;
    public string disposition = default;  // faction
    public List<Role> role = new List<Role>();
    public List<Stat> stat = new List<Stat>();

    public char_data(WorldEntity e)
    {
        // Each component is optional here. No guid gives an empty uid and no body level gives
        // level 1. With no game-data unit, SetData is skipped, so idx, grade and the rest keep
        // their defaults and both lists stay empty.
        this.uid = e.hasWorldUnitGuid ? e.worldUnitGuid.Value : "";

        this.lv = e.hasWorldUnitBodyLevel ? (int)e.worldUnitBodyLevel.Value : 1;
        if (e.hasWorldGDUnit && e.worldGDUnit.GDUnit != null)
        {
            SetData(e.worldGDUnit.GDUnit);
        }
    }

    public char_data(GameData.JsonObject.Unit gdUnit)
    {
        this.lv = 1;
        SetData(gdUnit);
    }

    /// <summary>
    /// Appends to role and stat rather than replacing them, so calling it twice on one object
    /// duplicates entries.
    /// </summary>
    public void SetData(GameData.JsonObject.Unit gdUnit) {
        this.idx = gdUnit.id;
        this.grade = gdUnit.GradeName.ToString();
        this.disposition = gdUnit.faction_s;
        this.role.Add(new Role(gdUnit.specialty_s, null));
        var fields = gdUnit.UnitStat.GetType().GetFields();
        foreach	(var field in fields) {
            if (field.FieldType == typeof(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)) {
                // Every "_s" is removed before uppercasing, so a field named hp_s becomes HP.
                // Names that then contain UP, or that do not exactly match a StatTypeEnum member,
                // are skipped.
                string statType = field.Name.Replace("_s", "").ToUpper();
                if (!statType.Contains("UP") && Enum.IsDefined(typeof(GameEnums.StatTypeEnum), statType)) {
                    // type is 1 when the name is also a StatTypeEnumPct member, otherwise 0.
                    int ratio = Enum.IsDefined(typeof(GameEnums.StatTypeEnumPct), statType) ? 1 : 0;
                    this.stat.Add(new Stat(statType, ratio, (float)(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)field.GetValue(gdUnit.UnitStat)));
                }
            }
        }
        this.region = gdUnit.region_s;
    }
    
    [System.Serializable]
    public class Role
    {
        public string main = default;
        public string sub = default;

        public Role(string main, string sub = null)
        {
            this.main = main;
            this.sub = sub;
        }
    }

    [System.Serializable]
    public class Skill
    {
        public string skill_idx = default;
        public int skill_lv = default;
        public Skill(string skillIdx, int skillLv)
        {
            this.skill_idx = skillIdx;
            this.skill_lv = skillLv;
        }
    }

    [System.Serializable]
    public class Stat
    {
        public string stat_id = default;
        public int type = default;
        public float value = default;

        public Stat(string statID, int type, float value) {
            this.stat_id = statID;
            this.type = type;
            this.value = value;
        }
    }
}
}
