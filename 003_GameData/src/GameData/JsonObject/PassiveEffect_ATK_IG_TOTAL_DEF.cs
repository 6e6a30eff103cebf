/*
 * Holds the data for an ATK_IG_TOTAL_DEF passive effect read from serialized fields. SetupSecurity
 * copies the two plain floats into ObscuredFloat counterparts. GetTextIDSuffix joins inherited
 * type strings into a text key suffix. Customize passes the plain values to the base text
 * formatter under the keys "chance" and "value".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_ATK_IG_TOTAL_DEF : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 방어 무시 확률
        [SerializeField]
        float value;                        // 방어 무시량

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  value_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.ATK_IG_TOTAL_DEF; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // chance_s and value_s keep their default values until this method runs, so any reader
            // of them depends on it being called after loading.
            chance_s = chance;
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}", contentType_s, useType_s, targetType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "chance", "value"                },
                new double[]    {       chance,       value          }
            );
        }
    }
}
