/*
 * Holds a single value for a CRIR_DECREASE passive effect. SetupSecurity copies it into the
 * secured value_s, and Customize publishes the plain field under "value". The text suffix is
 * always the constant "NOT_DEFINED", whatever the inherited type fields hold.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_CRIR_DECREASE : PassiveEffect
    {
        [SerializeField]
        float value;

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat value_s;

    
        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.CRIR_DECREASE; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Readers of value_s depend on this having run after loading.
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return "NOT_DEFINED"; }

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
