/*
 * Tells the entity's own listeners which CCType this event concerns.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitImmuneCCComponent : Entitas.IComponent
    {
        public GameEnums.CCType CCType;
    }
}
