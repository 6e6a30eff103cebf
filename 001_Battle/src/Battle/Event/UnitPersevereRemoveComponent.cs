/*
 * A flag event with no data, delivered to its own entity's listeners.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitPersevereRemoveComponent : Entitas.IComponent
    { }
}
