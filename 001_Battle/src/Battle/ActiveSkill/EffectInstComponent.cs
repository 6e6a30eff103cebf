/*
 * Field-less Battle flag component; its presence alone marks an entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class EffectInstComponent : IComponent
    {
    }
}
