/*
 * Holds a single battle-wide interval in seconds for out-field cooldown reduction. It is Unique,
 * so only one entity holds it, and it is stored as an ObscuredFloat.
 */
using System.Numerics;

namespace Battle.Deck.PassiveEffect {
    [Battle, Entitas.CodeGeneration.Attributes.Unique]
    public class OutFieldCoolReduceGlobalIntervalComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value; // ex) [초]
    }
}
