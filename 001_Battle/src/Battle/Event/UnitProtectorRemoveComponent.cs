/*
 * A flag event with no fields, raised only to the owning entity's listeners.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitProtectorRemoveComponent : Entitas.IComponent
    {}
}
