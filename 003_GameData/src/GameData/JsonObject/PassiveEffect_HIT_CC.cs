/*
 * Describes a HIT_CC passive effect that names a CC type as a string, together with its chance and
 * duration. SetupSecurity copies all three into secured fields. The CCType property turns the
 * secured string into a GameEnums.CCType on first read and caches it. The text suffix embeds the
 * raw type string, and Customize publishes chance, duration and the apply count.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_HIT_CC : PassiveEffect
    {
        [SerializeField]
        string ccType;              // CC 효과 타입
        [SerializeField]
        float chance;               // 적용 확률
        [SerializeField]
        float duration;             // 적용 시간


        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString ccType_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  duration_s;


        /// <summary>
        /// Cache for the CCType property; NULL_VAL means the string has not been parsed yet.
        /// </summary>
        private GameEnums.CCType _ccType = GameEnums.CCType.NULL_VAL;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.HIT_CC; }
 
        public GameEnums.CCType CCType             
        {
            get
            {
                if(_ccType == GameEnums.CCType.NULL_VAL)
                {
                    // Case-sensitive parse of ccType_s. A null or unknown name throws, and a value
                    // equal to NULL_VAL is parsed again on every read. SetupSecurity must have run
                    // first, because that is where ccType_s is set.
                    _ccType = (GameEnums.CCType)Enum.Parse(typeof(GameEnums.CCType), ccType_s);
                }

                return _ccType;
            }
        }


        public override void SetupSecurity()
        {
            base.SetupSecurity();
            ccType_s = ccType;
            chance_s = chance;
            duration_s = duration;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, ccType_s, targetType_s, effApplyType_s); }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            SetKeysAndValuesForText(
                new string[]    {   "chance",   "duration", "effApplyCount"             },
                new double[]    {       chance,     duration,   (int)effApplyCount_s    }
            );
        }
    }
}
