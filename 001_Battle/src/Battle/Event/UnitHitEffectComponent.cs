/*
 * Asks an entity's own listeners to play a hit effect. It carries a critical flag, an effect type
 * and a prefab id string, and only listeners registered on that same entity are notified.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class UnitHitEffectComponent : Entitas.IComponent
    {
        public bool        IsCritical;
        public UnitHitEffectType HitEffectType;
        public string      HitEffectPrefabID;
    }
}
