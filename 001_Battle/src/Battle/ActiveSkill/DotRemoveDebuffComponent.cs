/*
 * Battle component for a timed DotRemoveDebuff effect, indexed by owner id, raising Any-target
 * events that carry all four fields.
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
    public class DotRemoveDebuffComponent : IComponent
    {
        [EntityIndex] public int OwnerEID;
        public string EffectID;
        public ObscuredFloat Duration;
        public string EffPrefab;
    }
}
