/*
 * Battle component holding one obscured float duration, with no events and no owner index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class DotDurationComponent : IComponent
    {
        public ObscuredFloat Value;
    }
}
