/*
 * Describes an AURA passive effect: a radius and the ID of an active effect set. SetupSecurity
 * copies the radius into a secured float and the set ID into a plain string. GetActiveEffectSetID
 * hands that ID to the base class. The text suffix and the "auraRadius" text value both draw on
 * these fields.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_AURA : PassiveEffect
    {
        [SerializeField]
        float auraRadius;                   // 영향 받는 범위 (궁극기 아우라)
        [SerializeField]
        string activeEffectSetID;           // 표시될 액티브 효과 셋 ID

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  auraRadius_s;
        public string  activeEffectSetID_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.AURA; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            auraRadius_s = auraRadius;
            activeEffectSetID_s = activeEffectSetID;
        }


        protected override string GetActiveEffectSetID()
        { return activeEffectSetID_s; }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}", contentType_s, useType_s, activeEffectSetID_s, targetType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "auraRadius"    },
                new double[]    {       auraRadius  }
            );
        }
    }
}
