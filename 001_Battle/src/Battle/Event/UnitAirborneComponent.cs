/*
 * A data-less event flag that notifies only listeners on the entity it is added to.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitAirborneComponent : Entitas.IComponent
    {}    
}
