/*
 * Passive effect holding a chance and a value and reporting type ATK_COOLTIME_RESET; SetupSecurity
 * copies both into obscured fields after the base copies.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_COOLTIME_RESET : PassiveEffect {

        [UnityEngine.SerializeField]
        private float chance;  //Load from json

        [UnityEngine.SerializeField]
        private float value;  //Load from json


        // Securities
        [System.NonSerialized]
        public ObscuredFloat chance_s;  //obscured version of chance

        [System.NonSerialized]
        public ObscuredFloat value_s;  //obscured version of value


        public override GameEnums.PassiveEffectType GetPassiveEffectType()
        {
            return GameEnums.PassiveEffectType.ATK_COOLTIME_RESET;
        }


        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            chance_s = chance;
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        {
            // A four-part underscore suffix built from the obscured fields: contentType, useType,
            // targetType, effApplyType.
            return string.Format("{0}_{1}_{2}_{3}",
                    contentType_s, useType_s,
                    targetType_s, effApplyType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);
            
            // chance comes first and so is the major value for Name texts. value and the obscured
            // effApplyCount follow at {1} and {2}; the count holds the loaded value only if
            // SetupSecurity ran before Customize.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                    "value",
                    "effApplyCount",
                },
                new double[] {
                    chance,
                    value,
                    effApplyCount_s,
                }
            );
        }
    }
}
