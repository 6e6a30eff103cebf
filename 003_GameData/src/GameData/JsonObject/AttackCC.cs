/*
 * Crowd-control detail of an attack, adding CC type, chance, duration, effect range, radius and
 * target to the shared target settings. SetupSecurity mirrors each serialized value into an
 * Obscured field. Three getters parse their enums from those mirrors on first use, each with its
 * own NULL_VAL-marked cache.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackCC : AttackActionDetailBase
    {
        public GameEnums.CCType CCType
        {
            get
            {
                // Each getter is independent. A failed parse in one throws from Enum.Parse without
                // affecting the others, and nothing is cached for it, so the next call tries
                // again.
                if ( _ccType == GameEnums.CCType.NULL_VAL )
                {
                    _ccType = ( GameEnums.CCType) Enum.Parse(
                        typeof(GameEnums.CCType), ccType_s);
                }
                return _ccType;
            }
        }
        
        public GameEnums.EffectRangeType EffectRangeType
        {
            get
            {
                // Same parse-once pattern as CCType, reading effectRangeType_s.
                if ( _effectRangeType == GameEnums.EffectRangeType.NULL_VAL )
                {
                    _effectRangeType = (GameEnums.EffectRangeType) Enum.Parse(
                        typeof(GameEnums.EffectRangeType), effectRangeType_s);
                }
                return _effectRangeType;
            }
        }
        
        public GameEnums.EffectTarget EffectTarget
        {
            get
            {
                // Reads effectTarget_s, which stays unset until SetupSecurity copies effectTarget
                // into it.
                if ( _effectTarget == GameEnums.EffectTarget.NULL_VAL )
                {
                    _effectTarget = ( GameEnums.EffectTarget) Enum.Parse(
                        typeof(GameEnums.EffectTarget), effectTarget_s);
                }
                return _effectTarget;
            }
        }

        public override void SetupSecurity()
        {
            // The base call comes first so aaTargetType_s, excludeTarget_s and id_s are set along
            // with the CC fields.
            base.SetupSecurity();
            ccType_s = ccType;
            chance_s = chance;
            duration_s = duration;
            effectRangeType_s = effectRangeType;
            effectRadius_s = effectRadius;
            effectTarget_s = effectTarget;
        }

        [SerializeField] private string ccType;
        [SerializeField] private float chance;
        [SerializeField] private float duration;
        [SerializeField] private string effectRangeType;
        [SerializeField] private float effectRadius;
        [SerializeField] private string effectTarget;
        
        [NonSerialized] public ObscuredString ccType_s;
        [NonSerialized] public ObscuredFloat chance_s;
        [NonSerialized] public ObscuredFloat duration_s;
        [NonSerialized] public ObscuredString effectRangeType_s;
        [NonSerialized] public ObscuredFloat effectRadius_s;
        [NonSerialized] public ObscuredString effectTarget_s;
        
        private GameEnums.CCType _ccType = GameEnums.CCType.NULL_VAL;
        private GameEnums.EffectRangeType _effectRangeType = GameEnums.EffectRangeType.NULL_VAL;
        private GameEnums.EffectTarget _effectTarget = GameEnums.EffectTarget.NULL_VAL;
    }
}
