/*
 * A data-less event, delivered to listeners registered on the same entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitDmgAccRemoveComponent : Entitas.IComponent
    {}
}
