/*
 * Holds a unit's current HP as an ObscuredLong. Listeners for any entity are notified whenever the
 * value is replaced.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class UnitHPComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value;
    }
}
