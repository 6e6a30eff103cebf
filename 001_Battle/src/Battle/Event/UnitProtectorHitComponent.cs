/*
 * A data-less event, heard only by listeners registered on its entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitProtectorHitComponent : Entitas.IComponent
    {}
}
