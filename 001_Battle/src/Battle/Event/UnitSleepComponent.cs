/*
 * A data-less event, delivered only to listeners on the same entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitSleepComponent : Entitas.IComponent
    {}
}
