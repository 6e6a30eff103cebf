/*
 * Describes a HIT_ACTIVE_EFFECT passive effect: the ID of an active effect set to grant and the
 * chance of granting it. SetupSecurity secures both values. GetActiveEffectSetID returns the
 * secured ID to the base class, and Customize publishes the chance and the inherited apply count
 * for text.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_HIT_ACTIVE_EFFECT : PassiveEffect
    {
        [SerializeField]
        string activeEffectSetID;           // 부여될 액티브 이펙트 ID
        [SerializeField]
        float chance;                       // 부여 확률


        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString activeEffectSetID_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.HIT_ACTIVE_EFFECT; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            activeEffectSetID_s = activeEffectSetID;
            chance_s = chance;
        }

        protected override string GetActiveEffectSetID()
        { return activeEffectSetID_s; }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, activeEffectSetID_s, targetType_s, effApplyType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // The apply count is cast to int and then stored as a double beside the chance, in the
            // same order as the keys.
            SetKeysAndValuesForText(
                new string[]    {   "chance",   "effApplyCount"     },
                new double[]    {       chance,     (int)effApplyCount_s    }
            );
        }
    }
}
