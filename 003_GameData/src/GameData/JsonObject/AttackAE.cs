/*
 * Area effect detail of an attack: SetupSecurity copies its serialized fields into anti-cheat
 * Obscured fields, and the range type is parsed lazily from the stored copy.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackAE : AttackActionDetailBase
    {
        public GameEnums.EffectRangeType EffectRangeType
        {
            get
            {
                // NULL_VAL marks the value as not parsed yet. Enum.Parse throws on a null or
                // unknown name, so SetupSecurity must have run and the data must name a real
                // member.
                if ( _effectRangeType == GameEnums.EffectRangeType.NULL_VAL )
                {
                    _effectRangeType = (GameEnums.EffectRangeType) Enum.Parse(
                        typeof(GameEnums.EffectRangeType), effectRangeType_s);
                }
                return _effectRangeType;
            }
        }
        /// <summary>
        /// Calls the base first so the id and target fields are copied too.
        /// </summary>
        public override void SetupSecurity()
        {
            base.SetupSecurity();
            activeEffectSetID_s = activeEffectSetID;
            effectRangeType_s = effectRangeType;
            effectRadius_s = effectRadius;
        }

        [SerializeField] private string activeEffectSetID;
        [SerializeField] private string effectRangeType;
        [SerializeField] private float effectRadius;

        [NonSerialized] public ObscuredString activeEffectSetID_s;
        [NonSerialized] public ObscuredString effectRangeType_s;
        [NonSerialized] public ObscuredFloat effectRadius_s;
        
        private GameEnums.EffectRangeType _effectRangeType = GameEnums.EffectRangeType.NULL_VAL;
    }
}
