/*
 * Sets an animation command value on an entity; only that entity's own listeners are notified.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class UnitAnimCommandComponent : Entitas.IComponent
    {
        public GameEnums.UnitAnimCommand Value;
    }
}
