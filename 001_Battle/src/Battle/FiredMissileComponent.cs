using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    /// <summary>
    /// Tag raised through a Self event when a missile has been fired.
    /// </summary>
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class FiredMissileComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
