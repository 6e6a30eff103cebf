/*
 * Carries one damage or heal number to show. The value is already text and is tied to an owner
 * entity id; listeners for any entity are notified.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class DamageNumComponent : Entitas.IComponent
    {
        public int  OwnerEid;
        public bool IsHeal;
        public string DamageValue;
        public bool IsCritical;
    }
}
