/*
 * Battle component for a timed DmgAcc effect with Any-target events; EffectID is obscured while
 * the prefab name stays a plain string.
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
    public class DmgAccComponent : IComponent
    {
        /// <summary>
        /// Non-unique index: one owner can hold several DmgAcc entities at once.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public ObscuredString EffectID;
        public ObscuredFloat Value;
        public ObscuredFloat Duration;
        public string EffPrefab;
    }
}
