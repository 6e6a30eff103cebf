/*
 * Sealed Battle component holding a mutable list of string IDs, with no generated events.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public sealed class CurrentIDComponent : IComponent
    {
        public List<string> IDs;
    }
}
