/*
 * String id under a primary index, with change events on its entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Self)]
public sealed class UnitMapIdComponent : IComponent {

    [PrimaryEntityIndex]
    public string Value;
}
}
