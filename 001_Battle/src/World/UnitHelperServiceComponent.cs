/*
 * Unique world slot holding the UnitHelperService instance, one per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Unique]
public sealed class UnitHelperServiceComponent : IComponent {

    public UnitHelperService instance;
}
}
