/*
 * Battle component for a timed DmgImmune effect on one stat type, shown with a prefab; changes
 * raise Any-target events.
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
    public class DmgImmuneComponent : IComponent
    {
        [EntityIndex] public int OwnerEID;
        public GameEnums.StatTypeEnum ImmuneStat;
        public ObscuredFloat Duration;
        public string EffPrefab;
    }
}
