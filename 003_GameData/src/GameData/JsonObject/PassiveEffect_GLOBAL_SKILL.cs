/*
 * Holds the global skill ID of a GLOBAL_SKILL passive effect and copies it into a secured string
 * in SetupSecurity. It reports the fixed text suffix "NOT_DEFINED" and publishes no text values.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_GLOBAL_SKILL : PassiveEffect
    {
        [SerializeField]
        string globalSkillID;               // ID

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString globalSkillID_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.GLOBAL_SKILL; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            globalSkillID_s = globalSkillID;
        }


        protected override string GetTextIDSuffix()
        { return "NOT_DEFINED"; }
    }
}
