/*
 * Holds the single chance value of an ATK_PUSH passive effect. SetupSecurity copies it into a
 * secured ObscuredFloat, and Customize publishes it for text under the key "chance".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_ATK_PUSH : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 넉백 확률

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.ATK_PUSH; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            chance_s = chance;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}", contentType_s, useType_s, targetType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // The text value comes from the serialized field, not from chance_s, so this does not
            // depend on SetupSecurity having run.
            SetKeysAndValuesForText(
                new string[]    {   "chance"    },
                new double[]    {   chance      }
            );
        }
    }
}
