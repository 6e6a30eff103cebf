/*
 * A data-less flag that notifies only the listeners of the entity it marks.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitFearComponent : Entitas.IComponent
    {}
}
