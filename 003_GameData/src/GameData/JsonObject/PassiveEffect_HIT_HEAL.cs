/*
 * Describes a HIT_HEAL passive effect with a trigger chance, a heal value and two rate
 * coefficients. SetupSecurity copies each of the four floats into an ObscuredFloat counterpart.
 * Only chance and value are published for text, with a three-part suffix of content, use and
 * target types. The rate coefficients have no text key, and the apply count is not published.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_HIT_HEAL : PassiveEffect
    {
        [SerializeField]
        float chance;               // 발동 확률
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


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.HIT_HEAL; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Each serialized float needs its own copy line here; a field left out keeps its
            // secured copy at the default value.
            chance_s = chance;
            value_s = value;
            ad_rate_s = ad_rate;
            ap_rate_s = ap_rate;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}", contentType_s, useType_s, targetType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
            
            SetKeysAndValuesForText(
                new string[]    {   "chance",   "value"                         },
                new double[]    {       chance,     value                       }
            );
        }
    }
}
