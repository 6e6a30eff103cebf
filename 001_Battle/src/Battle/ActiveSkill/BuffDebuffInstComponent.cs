/*
 * Battle component for one buff or debuff instance: the stat it touches, how it applies, how long
 * it lasts, its value and its prefab.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    [Event(EventTarget.Any)]
    public class BuffDebuffInstComponent : IComponent
    {
        /// <summary>
        /// Non-unique index on the owner id, so one owner may have many instances and can look them
        /// all up at once.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public string EffectID;
        public GameEnums.ActiveSkillEffectType BuffType;
        public GameEnums.StatTypeEnum statTypeEnum;
        public GameEnums.StatApplyTypeEnum statApplyTypeEnum;
        public ObscuredFloat Duration;
        public ObscuredFloat Value;
        public string EffPrefab;
    }
}
