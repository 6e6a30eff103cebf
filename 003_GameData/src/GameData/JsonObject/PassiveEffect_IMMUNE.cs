/*
 * Describes an IMMUNE passive effect that names what it is immune to as a string, plus a chance.
 * SetupSecurity secures both values. The ImmuneTo property parses the name into
 * GameEnums.ImmuneType on first read and caches it. The text suffix ends with the immunity name,
 * and only the chance is published for text.
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_IMMUNE : PassiveEffect
    {
        [SerializeField]
        string immuneTo;
        [SerializeField]
        float chance;


        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString immuneTo_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  chance_s;


        /// <summary>
        /// Cache for ImmuneTo; NULL_VAL means the name has not been parsed yet.
        /// </summary>
        private GameEnums.ImmuneType _immuneTo = GameEnums.ImmuneType.NULL_VAL;


        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.IMMUNE; }

        public GameEnums.ImmuneType ImmuneTo             
        {
            get
            {
                if(_immuneTo == GameEnums.ImmuneType.NULL_VAL)
                {
                    // Parses the plain serialized immuneTo, so this getter works without
                    // SetupSecurity. A null or unknown name throws, matching is case sensitive,
                    // and a result of NULL_VAL is parsed again on the next read.
                    _immuneTo = (GameEnums.ImmuneType)Enum.Parse(typeof(GameEnums.ImmuneType), immuneTo);
                }

                return _immuneTo;
            }
        }


        public override void SetupSecurity()
        {
            base.SetupSecurity();
            immuneTo_s = immuneTo;
            chance_s = chance;
        }


        protected override string GetTextIDSuffix()
        { return string.Format("{0}_{1}_{2}", contentType_s, useType_s, immuneTo_s); }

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
