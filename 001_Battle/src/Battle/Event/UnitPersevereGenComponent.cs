/*
 * An event carrying a float duration, sent only to listeners on the same entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitPersevereGenComponent: Entitas.IComponent
    { 
        public float Duration;
    }
}
