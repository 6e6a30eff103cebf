/*
 * Holds a skill concept's icon path and derives its name and description text keys from the row
 * id, so id X gives UAN_X and UAD_X.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitActiveSkillConcept : BaseGenWithStringID<UnitActiveSkillConcept>
    {
        public string NameTextID => "UAN_" + id;		// 스킬이름
        public string DescTextID => "UAD_" + id;        // 스킬설명
        public string iconPath;
    }
}
