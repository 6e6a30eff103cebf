/*
 * Field-less Battle component marked Unique, so the context tracks it on a single entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Arena
{
    [BattleAttribute]
    [Unique]
    public class Bazaar : IComponent
    {
    }
}
