/*
 * Unique world slot holding the current IRelicHelperService implementation for lookups.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Unique]
public sealed class RelicHelperServiceComponent : IComponent {

    public IRelicHelperService instance;
}
}
