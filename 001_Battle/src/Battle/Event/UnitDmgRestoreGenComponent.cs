/*
 * An event carrying a float duration, delivered only to listeners on that entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitDmgRestoreGenComponent : Entitas.IComponent
    {
        public float Duration;
    }
}
