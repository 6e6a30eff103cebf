/*
 * Passive effect holding a crowd-control type name, a chance and a duration. SetupSecurity copies
 * all three fields into obscured fields, and CCType parses the copied name lazily. chance,
 * duration and effApplyCount form the text keys.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_CC : PassiveEffect {

        [UnityEngine.SerializeField]
        private string ccType;  //Load from json

        [UnityEngine.SerializeField]
        private float chance;  //Load from json

        [UnityEngine.SerializeField]
        private float duration;  //Load from json


        // Securities
        [System.NonSerialized]
        public ObscuredString ccType_s;  //obscured version of ccType

        [System.NonSerialized]
        public ObscuredFloat chance_s;  //obscured version of chance

        [System.NonSerialized]
        public ObscuredFloat duration_s;  //obscured version of duration


        // Manual typed enums
        private GameEnums.CCType _ccType = GameEnums.CCType.NULL_VAL;  //typed version of ccType

        public override GameEnums.PassiveEffectType GetPassiveEffectType()
        {
            return GameEnums.PassiveEffectType.ATK_CC;
        }

        /// <summary>
        /// Parses ccType_s once and caches the result, with NULL_VAL as the unparsed marker;
        /// Enum.Parse throws if the name matches no CCType member.
        /// </summary>
        public GameEnums.CCType CCType {  get {
            if (_ccType == GameEnums.CCType.NULL_VAL) {
                _ccType = (GameEnums.CCType)System.Enum.Parse(typeof(GameEnums.CCType), ccType_s);
            }
            return _ccType;
        }}

        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            ccType_s = ccType;
            chance_s = chance;
            duration_s = duration;
        }

        protected override string GetTextIDSuffix()
        {
            // The CC type name sits in the middle of the suffix, so effects with different CC
            // types get different suffixes.
            return string.Format("{0}_{1}_{2}_{3}_{4}",
                    contentType_s, useType_s, ccType_s,
                    targetType_s, effApplyType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);
            
            // Placeholders are {0} chance, {1} duration and {2} effApplyCount; duration appears
            // only in the text and is never the merged value.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                    "duration",
                    "effApplyCount",
                },
                new double[] {
                    chance,
                    duration,
                    effApplyCount_s,
                }
            );
        }
    }
}
