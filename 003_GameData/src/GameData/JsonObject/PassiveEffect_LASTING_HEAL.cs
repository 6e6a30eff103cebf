/*
 * Describes a LASTING_HEAL passive effect with a heal interval and a heal amount. SetupSecurity
 * copies both into secured floats, and Customize publishes both under "interval" and "value" for
 * text. The text suffix is the fixed string "NOT_DEFINED".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_LASTING_HEAL : PassiveEffect
    {
        [SerializeField]
        float interval;                     // 회복 주기
        [SerializeField]
        float value;                        // 회복량

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  interval_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  value_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.LASTING_HEAL; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Until this runs, interval_s and value_s hold their defaults.
            interval_s = interval;
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return "NOT_DEFINED"; }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Keys and values are listed in the same order, so "interval" pairs with interval and
            // "value" pairs with value.
            SetKeysAndValuesForText(
                new string[]    {   "interval", "value"     },
                new double[]    {       interval,   value   }
            );
        }
    }
}
