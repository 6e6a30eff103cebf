/*
 * Battle component carrying one obscured float bonus value; no change events are generated for it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class BonusComponent : IComponent
    {
        public ObscuredFloat Value;
    }
}
