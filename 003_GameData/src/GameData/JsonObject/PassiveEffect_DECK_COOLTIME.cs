/*
 * Holds one value for a DECK_COOLTIME passive effect. It copies the value into a secured float,
 * publishes it as "value" for text and builds a two-part suffix from the content and use types. It
 * does not override the format text lookup, so keys resolve as the base class decides.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_DECK_COOLTIME : PassiveEffect
    {
        [SerializeField]
        float value;

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat value_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.DECK_COOLTIME; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}", contentType_s, useType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "value"     },
                new double[]    {   value       }
            );
        }
    }
}
