/*
 * Holds a per-entity cooldown reduction in seconds, as the field note says, stored as an
 * ObscuredFloat.
 */
namespace Battle.Deck.PassiveEffect {
    [Battle]
    public class OutFieldCoolReduceComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat /* [초] */ Second;
    }
}
