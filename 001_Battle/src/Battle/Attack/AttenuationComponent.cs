/*
 * Battle component pairing an attack index with an attenuation rate, both stored as obscured
 * values.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Attack
{
    [BattleAttribute]
    public class AttenuationComponent : IComponent
    {
        public ObscuredInt AttackIndex;
        public ObscuredFloat AttenuationRate;
    }
}
