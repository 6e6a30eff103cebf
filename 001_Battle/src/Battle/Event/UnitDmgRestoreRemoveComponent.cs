/*
 * A flag event with no data, heard by listeners on its own entity only.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitDmgRestoreRemoveComponent : Entitas.IComponent
    {}
}
