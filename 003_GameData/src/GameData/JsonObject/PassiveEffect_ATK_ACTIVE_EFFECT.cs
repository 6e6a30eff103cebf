/*
 * Passive effect that points to an active-effect set by ID and carries a chance. Its
 * GetActiveEffectSetID override sends GetEffectTextFull down the SetAETextByPassiveEffect path:
 * chance fills {0}, effApplyCount fills {1}, and the set's active effects continue from {2}.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [System.Serializable()]
    public class PassiveEffect_ATK_ACTIVE_EFFECT : PassiveEffect
    {
        [UnityEngine.SerializeField]
        private string activeEffectSetID;  //Load from json

        [UnityEngine.SerializeField]
        private float chance;  //Load from json


        // Securities
        [System.NonSerialized]
        public ObscuredString activeEffectSetID_s;  //obscured version of activeEffectSetID

        [System.NonSerialized]
        public ObscuredFloat chance_s;  //obscured version of chance


        public override GameEnums.PassiveEffectType GetPassiveEffectType()
        {
            return GameEnums.PassiveEffectType.ATK_ACTIVE_EFFECT;
        }


        public override void SetupSecurity() 
        {
            base.SetupSecurity();
            activeEffectSetID_s = activeEffectSetID;
            chance_s = chance;
        }


        /// <summary>
        /// Returns the obscured copy, which holds the loaded ID only after SetupSecurity.
        /// </summary>
        protected override string GetActiveEffectSetID()
        {
            return activeEffectSetID_s;
        }


        protected override string GetTextIDSuffix()
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}",
                    contentType_s, useType_s, activeEffectSetID_s,
                    targetType_s, effApplyType_s);
        }


        public override void Customize(IGameData gameData) 
        {
            base.Customize(gameData);           

            // chance is read from the raw field but effApplyCount from its obscured copy, so
            // Customize must follow SetupSecurity for the count to be the loaded one.
            this.SetKeysAndValuesForText(
                new string[] {
                    "chance",
                    "effApplyCount",
                },
                new double[] {
                    chance, 
                    effApplyCount_s,
                }
            );
        }
    }
}
