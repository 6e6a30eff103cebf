/*
 * Unique Core marker in the World context with no fields, read by presence alone.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Proxy {
    [Unique]
    [Core]
    [Context(EContext.World)]
    public class UpdateUserNightmareBuffComponent : Entitas.IComponent { }
}
