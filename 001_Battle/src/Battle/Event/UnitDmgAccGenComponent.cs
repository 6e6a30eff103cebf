/*
 * An event carrying a float duration, delivered only to listeners on the same entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitDmgAccGenComponent : Entitas.IComponent
    {
        public float Duration;
    }
}
