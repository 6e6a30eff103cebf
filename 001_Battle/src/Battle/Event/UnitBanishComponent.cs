/*
 * A data-less flag event; adding it notifies only the listeners on that entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitBanishComponent : Entitas.IComponent
    {}    
}
