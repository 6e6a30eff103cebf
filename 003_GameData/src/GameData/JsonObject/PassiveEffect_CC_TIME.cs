/*
 * Holds one value for a CC_TIME passive effect. SetupSecurity secures it as value_s, and Customize
 * publishes the plain value under "value". The two-part text suffix and the per-key format lookup
 * both come from inherited fields.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_CC_TIME : PassiveEffect
    {
        [SerializeField]
        float value;

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat value_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.CC_TIME; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}", contentType_s, useType_s); }

        protected override string GetFormatTextIDForKey(string key)
        { return PassiveEffect.BuildFormatTextID(FormatTextPrefix, key); }


        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "value"     },
                new double[]    {       value   }
            );
        }
    }
}
