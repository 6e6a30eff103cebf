using System;
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using UnityEngine;

namespace UI.TestBattle
{
    using Unit = GameData.JsonObject.Unit;
    /// <summary>
    /// One unit of a test battle preset team: the unit ID, its level, its upper passive skill
    /// level and whether it may move, attack and use its active skill. The level is kept between
    /// 1 and the unit grade's max level, the skill level between 0 and the highest level the grade
    /// allows.
    /// </summary>
    [Serializable]
    public class UnitPresetData
    {
        public string unitID;
        public int unitLv = 1;
        public int upperPsvLv;
        public bool move = true;
        public bool normalAtk = true;
        public bool activeSkill = true;

        public UnitPresetData(string unitID)
        {
            this.unitID = unitID;
        }

        private Unit GDUnit => Contexts.GameData.GetUnit(unitID);

        private int GetMaxUnitLv()
        {
            return Contexts.World.GetTotalUnitMaxLevel((int)GDUnit.rarity_s);
        }

        private int GetMaxUpperPsvLv()
        {
            var gdUnit = GDUnit;
            if (string.IsNullOrEmpty(gdUnit.upperPassiveSkillID_s))
            {
                return 0;
            }
            var rows = Contexts.GameData.GetTable<UnitUpperPassiveSkillLevel>().GetRows()
                .Where(row => row.unitRarity <= gdUnit.rarity_s).ToList();
            return rows.Count == 0 ? 0 : rows.Max(row => row.level);
        }

        public void LvMax()
        {
            unitLv = GetMaxUnitLv();
        }

        public void UpperMax()
        {
            upperPsvLv = GetMaxUpperPsvLv();
        }

        public void CheckUnitLv()
        {
            if (!Application.isPlaying || string.IsNullOrEmpty(unitID))
            {
                return;
            }
            unitLv = Mathf.Clamp(unitLv, 1, GetMaxUnitLv());
        }

        public void CheckMaxUpperPsvLv()
        {
            if (!Application.isPlaying || string.IsNullOrEmpty(unitID))
            {
                return;
            }
            upperPsvLv = Mathf.Clamp(upperPsvLv, 0, GetMaxUpperPsvLv());
        }
    }

    /// <summary>
    /// A set of passive effects (relic set, monster card or dungeon buff) picked for a test battle:
    /// its name, the text of its effects and the effect IDs to apply.
    /// </summary>
    [Serializable]
    public class PassiveEffectData
    {
        public string Name;
        public string Desc;
        public List<string> EffectIDs;
    }

    /// <summary>
    /// Marks the preset's editor buttons that are shown in the detailed view of the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DetailAttribute : Attribute
    {
    }
}
