/*
 * A data-less event, raised only to listeners on the entity it is added to.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitHILLStunFailedComponent : Entitas.IComponent
    { }
}
