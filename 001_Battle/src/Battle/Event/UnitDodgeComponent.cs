/*
 * A data-less event flag; only listeners on that same entity react to it.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitDodgeComponent : Entitas.IComponent
    {
    }
}
