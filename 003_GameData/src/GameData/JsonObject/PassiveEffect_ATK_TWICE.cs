/*
 * Holds the chance for an ATK_TWICE passive effect and mirrors it into a secured ObscuredFloat in
 * SetupSecurity. It builds a three-part text suffix from inherited type strings and passes the
 * chance to the text formatter under "chance".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_ATK_TWICE : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 1회 추가 발동 확률

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.ATK_TWICE; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Until this runs, chance_s holds its default value, so any code that reads chance_s
            // needs this called first.
            chance_s = chance;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}", contentType_s, useType_s, targetType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "chance"    },
                new double[]    {       chance      }
            );
        }
    }
}
