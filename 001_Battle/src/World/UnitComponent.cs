/*
 * Unique Core marker for World entities, holding no data of its own.
 */
using Entitas.CodeGeneration.Attributes;

namespace World {
    [Core]
    [Context(EContext.World)]
    [Unique]
    public class UnitComponent : Entitas.IComponent { }
}
