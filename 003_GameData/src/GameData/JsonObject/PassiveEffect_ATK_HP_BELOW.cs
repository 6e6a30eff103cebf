/*
 * Passive effect holding chance, hpPct, value and a stat name. SetupSecurity copies all four
 * fields into obscured fields, and StatType parses the copied stat name into StatTypeEnum on first
 * read. The text keys are chance, hpPct and value.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_HP_BELOW : PassiveEffect {

        [UnityEngine.SerializeField]
        private float chance;  //Load from json

        [UnityEngine.SerializeField]
        private float hpPct;  //Load from json

        [UnityEngine.SerializeField]
        private float value;  //Load from json

        [UnityEngine.SerializeField]
        private string stat;  //Load from json


        // Securities
        [System.NonSerialized]
        public ObscuredFloat chance_s;  //obscured version of chance

        [System.NonSerialized]
        public ObscuredFloat hpPct_s;  //obscured version of hpPct

        [System.NonSerialized]
        public ObscuredFloat value_s;  //obscured version of value

        [System.NonSerialized]
        public ObscuredString stat_s;  //obscured version of stat


        // Manual typed enums
        private GameEnums.StatTypeEnum _statType = GameEnums.StatTypeEnum.NULL_VAL;  //typed version of stat

        public override GameEnums.PassiveEffectType GetPassiveEffectType()
        {
            return GameEnums.PassiveEffectType.ATK_HP_BELOW;
        }

        /// <summary>
        /// Parses stat_s lazily and caches the result, with NULL_VAL as the unparsed marker; a name
        /// that matches no StatTypeEnum member makes Enum.Parse throw.
        /// </summary>
        public GameEnums.StatTypeEnum StatType {  get {
            if (_statType == GameEnums.StatTypeEnum.NULL_VAL) {
                _statType = (GameEnums.StatTypeEnum)System.Enum.Parse(typeof(GameEnums.StatTypeEnum), stat_s);
            }
            return _statType;
        }}

        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            chance_s = chance;
            hpPct_s = hpPct;
            value_s = value;
            stat_s = stat;
        }

        protected override string GetTextIDSuffix()
        {
            // The suffix includes the stat name and leaves out effApplyType:
            // contentType_useType_stat_targetType.
            return string.Format("{0}_{1}_{2}_{3}",
                    contentType_s, useType_s, stat_s,
                    targetType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);
            
            // effApplyCount is not among the text keys here. The placeholders are {0} chance, {1}
            // hpPct and {2} value, and stat has no text slot.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                    "hpPct",
                    "value",
                },
                new double[] {
                    chance,
                    hpPct,
                    value,
                }
            );
        }
    }
}
