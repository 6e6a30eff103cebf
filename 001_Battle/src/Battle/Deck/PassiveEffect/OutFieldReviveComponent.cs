/*
 * Battle component holding an OutFieldRevive percentage as an obscured float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Deck.PassiveEffect
{
    [BattleAttribute]
    public class OutFieldReviveComponent : IComponent
    {
        public ObscuredFloat Pct;
    }
}
