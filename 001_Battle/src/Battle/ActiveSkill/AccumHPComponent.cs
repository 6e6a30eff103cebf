/*
 * Battle-context component holding an AccumHP total as an obscured long; any change to it raises
 * an Any-target event.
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
    public class AccumHPComponent : IComponent
    {
        public ObscuredLong Value;
    }
}
