/*
 * Unique Battle component holding the single global OutFieldHPRecover interval, stored as an
 * obscured float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Deck.PassiveEffect
{
    [BattleAttribute]
    [Unique]
    public class OutFieldHPRecoverGlobalIntervalComponent : IComponent
    {
        public ObscuredFloat Value;
    }
}
