/*
 * Describes an ATK_RCVY_DSP passive effect: a trigger chance plus a dispel type kept as a string.
 * SetupSecurity copies both into secured fields. The RcvyDspType property parses the secured
 * string into PsvEffRecoveryDispelType on first read and caches it. The text suffix includes that
 * type string and the inherited effApplyType_s.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_ATK_RCVY_DSP : PassiveEffect
    {
        [SerializeField]
        float chance;                       // 발동 확률
        [SerializeField]
        string rcvyDspType;                 // 회복 저해 타입

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString rcvyDspType_s;


        /// <summary>
        /// NULL_VAL marks "not parsed yet"; the RcvyDspType getter replaces it on first access.
        /// </summary>
        private GameEnums.PsvEffRecoveryDispelType _rcvyDspType = GameEnums.PsvEffRecoveryDispelType.NULL_VAL;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.ATK_RCVY_DSP; }

        public GameEnums.PsvEffRecoveryDispelType RcvyDspType             
        {
            get
            {
                if(_rcvyDspType == GameEnums.PsvEffRecoveryDispelType.NULL_VAL)
                {
                    // Enum.Parse is case sensitive here and throws if the string is null or names
                    // no member. Because it reads rcvyDspType_s, the getter must run after
                    // SetupSecurity. If the string parses to NULL_VAL itself, the cache never
                    // holds a value and the string is parsed again on every read.
                    _rcvyDspType = (GameEnums.PsvEffRecoveryDispelType)Enum.Parse(typeof(GameEnums.PsvEffRecoveryDispelType), rcvyDspType_s);
                }

                return _rcvyDspType;
            }
        }


        public override void SetupSecurity()
        {
            base.SetupSecurity();
            chance_s = chance;
            rcvyDspType_s = rcvyDspType;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, rcvyDspType_s, targetType_s, effApplyType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Only the apply count is published for text; chance is not passed to the formatter.
            SetKeysAndValuesForText(
                new string[]    {   "effApplyCount"             },
                new double[]    {   (int)effApplyCount_s        }
            );
        }
    }
}
