/*
 * Holds the chance and duration of a HIT_STUN passive effect and copies both into secured
 * ObscuredFloat fields in SetupSecurity. It publishes nothing for text, and its suffix is the
 * constant "NOT_DEFINED".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_HIT_STUN : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 기절 확률
        [SerializeField]
        float duration;                     // 지속시간

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  duration_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.HIT_STUN; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // chance_s and duration_s keep their defaults until this runs.
            chance_s = chance;
            duration_s = duration;
        }


        protected override string GetTextIDSuffix()
        { return "NOT_DEFINED"; }
    }
}
