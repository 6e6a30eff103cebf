/*
 * Describes an ATK_VAMP passive effect with a chance, a flat value and two rate coefficients.
 * SetupSecurity copies all four serialized floats into secured counterparts. Customize publishes
 * only chance, value and the inherited effApplyCount_s for text, so the two rates have no text
 * key. The text suffix has four parts ending with the apply type.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_ATK_VAMP : PassiveEffect
    {
        [SerializeField]
        float chance;               // 회복 발동 확률
        [SerializeField]
        float value;                // 회복량
        [SerializeField]
        float ad_rate;              // 공격력 계수
        [SerializeField]
        float ap_rate;              // 주문력 계수

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  value_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  ad_rate_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  ap_rate_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.ATK_VAMP; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Each plain field maps to the _s field of the same name. A new serialized value needs
            // a matching line here, or its secured copy stays at its default.
            chance_s = chance;
            value_s = value;
            ad_rate_s = ad_rate;
            ap_rate_s = ap_rate;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}", contentType_s, useType_s, targetType_s, effApplyType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // effApplyCount_s is cast to int and then widened to double to fit the values array,
            // which lists its entries in the same order as the keys.
            SetKeysAndValuesForText(
                new string[]    {   "chance",   "value",    "effApplyCount"             },
                new double[]    {       chance,     value,  (int)effApplyCount_s        }
            );
        }
    }
}
