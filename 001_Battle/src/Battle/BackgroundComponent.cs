using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    /// <summary>
    /// Unique tag; at most one background entity can exist.
    /// </summary>
    [Battle]
    [Unique]
    public sealed class BackgroundComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
