/*
 * Describes a LOSE_HP passive effect with an HP percentage, an optional active effect set ID and a
 * cooldown reset value. SetupSecurity secures all three. GetActiveEffectSetID hands the secured ID
 * to the base class. GetTextIDSuffix picks its form depending on which of the set ID and the reset
 * value applies. Only hpPct is published for text.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_LOSE_HP : PassiveEffect
    {
        [SerializeField]
        float hpPct;                        // 체력 감소 비율
        [SerializeField]
        string activeEffectSetID;           // 표시될 액티브 효과 셋 ID
        [SerializeField]
        float resetCool;                    // 쿨타임 감소

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  hpPct_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString activeEffectSetID_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  resetCool_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.LOSE_HP; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            hpPct_s = hpPct;
            activeEffectSetID_s = activeEffectSetID;
            resetCool_s = resetCool;
        }


        protected override string GetActiveEffectSetID()
        { return activeEffectSetID_s; }


        protected override string GetTextIDSuffix()
        {
            // The set ID wins when it is non-empty: A, B and set S give "A_B_S". Otherwise a
            // resetCool_s of zero or more gives "A_B_resetCool", so even a resetCool of 0 takes
            // that branch.
            if(!string.IsNullOrEmpty(activeEffectSetID_s))
                return string.Format("{0}_{1}_{2}", contentType_s, useType_s, activeEffectSetID_s);

            else if(resetCool_s >= 0f)
                return string.Format("{0}_{1}_resetCool", contentType_s, useType_s);

            // Reached only when the set ID is null or empty and resetCool_s is negative.
            return "INVALID_SUFFIX";
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "hpPct" },
                new double[]    {   hpPct   }
            );
        }
    }
}
