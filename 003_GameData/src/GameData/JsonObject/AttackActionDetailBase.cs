/*
 * Common base for attack detail rows such as area effect, CC, push and protector. It holds the
 * target type and exclude flag, copies them into Obscured fields in SetupSecurity, and parses the
 * target type on first request.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackActionDetailBase : BaseWithStringID
    {
        public GameEnums.AATargetType AATargetType
        {
            get
            {
                if ( _aaTargetType == GameEnums.AATargetType.NULL_VAL )
                {
                    _aaTargetType = (GameEnums.AATargetType) Enum.Parse(
                        typeof(GameEnums.AATargetType), aaTargetType_s);
                }
                return _aaTargetType;
            }
        }
        /// <summary>
        /// Reads AATargetType, so the first call triggers the parse and needs SetupSecurity to have
        /// filled aaTargetType_s.
        /// </summary>
        public bool IsFollowAttack()
        {
            return ( AATargetType == GameEnums.AATargetType.FOLLOW_ATK );
        }
        
        public override void SetupSecurity()
        {
            // The base copies id into id_s.
            base.SetupSecurity();
            aaTargetType_s = aaTargetType;
            excludeTarget_s = excludeTarget;
        }

        [SerializeField] private string aaTargetType;
        [SerializeField] private bool excludeTarget;
        
        [NonSerialized] public ObscuredString aaTargetType_s;
        [NonSerialized] public ObscuredBool excludeTarget_s;
        
        private GameEnums.AATargetType _aaTargetType = GameEnums.AATargetType.NULL_VAL;
    }
}
