/*
 * Battle component describing an aura by type, duration, radius and effect set ID, with Any-target
 * change events.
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
    public class AuraComponent : IComponent
    {
        /// <summary>
        /// Non-unique entity index, so all aura entities of one owner can be fetched by its id.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public GameEnums.AuraType Type;
        public ObscuredFloat Duration;
        public ObscuredFloat Radius;
        public string EffectSetID;
    }
}
