/*
 * Unique world slot holding the IWorldInstService implementation, one per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Unique]
public sealed class WorldInstServiceComponent : IComponent {

    public IWorldInstService instance;
}
}
