/*
 * Unique Core marker with no fields; the isWorldUserSelf property attaches it to World entities.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.User {
    [Unique]
    [Core]
    [Context(EContext.World)]
    public class SelfComponent : Entitas.IComponent { }
}
