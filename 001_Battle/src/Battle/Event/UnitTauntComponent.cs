/*
 * A flag event with no data, delivered to listeners on its entity only.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitTauntComponent : Entitas.IComponent
    {}
}
