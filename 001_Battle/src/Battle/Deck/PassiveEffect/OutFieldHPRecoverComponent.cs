/*
 * Battle component holding an OutFieldHPRecover percentage as an obscured float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.Deck.PassiveEffect
{
    [BattleAttribute]
    public class OutFieldHPRecoverComponent : IComponent
    {
        public ObscuredFloat Pct;
    }
}
