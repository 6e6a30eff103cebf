/*
 * Battle component holding an OutFieldRevive interval value as an obscured float, with no events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Deck.PassiveEffect
{
    [BattleAttribute]
    public class OutFieldReviveIntervalComponent : IComponent
    {
        public ObscuredFloat Value;
    }
}
