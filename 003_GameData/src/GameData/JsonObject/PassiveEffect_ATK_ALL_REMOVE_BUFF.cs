/*
 * Passive effect that carries only a chance, so its text has a single key.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_ALL_REMOVE_BUFF : PassiveEffect {

        [UnityEngine.SerializeField]
        private float chance;  //Load from json


        // Securities
        [System.NonSerialized]
        public ObscuredFloat chance_s;  //obscured version of chance


        public override GameEnums.PassiveEffectType GetPassiveEffectType()
        {
            return GameEnums.PassiveEffectType.ATK_ALL_REMOVE_BUFF;
        }


        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            chance_s = chance;
        }


        protected override string GetTextIDSuffix()
        {
            // Unlike the sibling effects that take four or five parts, this suffix leaves out
            // effApplyType and has three.
            return string.Format("{0}_{1}_{2}",
                    contentType_s, useType_s,
                    targetType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);
            
            // With one key, chance is both {0} in Desc templates and the major value;
            // effApplyCount has no slot in this effect's text.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                },
                new double[] {
                    chance,
                }
            );
        }
    }
}
