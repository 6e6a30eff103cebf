/*
 * Unique, field-free World flag; only whether an entity carries it matters to readers.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Proxy {
    [Unique]
    [Core]
    [Context(EContext.World)]
    public class UpdateAccountPowerComponent : Entitas.IComponent { }
}
