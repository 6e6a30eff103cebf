/*
 * Battle component holding a cooltime value as an obscured float, with no generated events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class CooltimeComponent : IComponent
    {
        public ObscuredFloat Value;
    }
}
