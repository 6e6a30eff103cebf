/*
 * Passive effect with a chance and a value, reporting type ATK_IG_AD_DEF, so its format texts use
 * the PEF_ATK_IG_AD_DEF prefix.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_IG_AD_DEF : PassiveEffect {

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
            return GameEnums.PassiveEffectType.ATK_IG_AD_DEF;
        }


        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            chance_s = chance;
            value_s = value;
        }


        protected override string GetTextIDSuffix()
        {
            // The suffix joins contentType, useType and targetType from the obscured copies, which
            // hold the loaded values only after SetupSecurity.
            return string.Format("{0}_{1}_{2}",
                    contentType_s, useType_s,
                    targetType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);
            
            // There are two keys: chance fills {0} and is the major value, and value fills {1} and
            // resolves its pattern through PEF_ATK_IG_AD_DEF_VALUE.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                    "value",
                },
                new double[] {
                    chance,
                    value,
                }
            );
        }
    }
}
