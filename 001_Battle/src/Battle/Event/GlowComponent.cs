/*
 * Holds a glow colour and a critical flag for one entity; only listeners on that same entity are
 * notified.
 */
using System.Numerics;

namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class GlowComponent : Entitas.IComponent
    {
        public GlowColor DamageColor;
        public bool IsCritical;
    }
}
