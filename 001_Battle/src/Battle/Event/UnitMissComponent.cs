/*
 * A data-less event flag; only listeners on that same entity are notified.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitMissComponent : Entitas.IComponent
    {
    }
}
