/*
 * Describes a HIT_THORN passive effect with a chance and a value, both copied into secured floats
 * by SetupSecurity. The text suffix has four parts ending with the inherited apply type. Customize
 * publishes chance, value and the apply count.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_HIT_THORN : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 반사 데미지 확률
        [SerializeField]
        float value;                        // 반사 데미지 수치


        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  value_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.HIT_THORN; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            chance_s = chance;
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}", contentType_s, useType_s, targetType_s, effApplyType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // The apply count is cast to int before being stored as a double alongside the two
            // float values; keys and values line up by position.
            SetKeysAndValuesForText(
                new string[]    {   "chance",   "value",    "effApplyCount"         },
                new double[]    {       chance,     value,  (int)effApplyCount_s    }
            );
        }
    }
}
