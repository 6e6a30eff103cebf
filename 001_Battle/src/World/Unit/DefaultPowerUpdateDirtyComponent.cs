/*
 * Unique, field-free Core flag in the World context, meaningful only by its presence.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Unit {
    [Unique]
    [Context(EContext.World)]
    [Core]
    public class DefaultPowerUpdateDirtyComponent : Entitas.IComponent { }
}
