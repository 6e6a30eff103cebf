/*
 * Per-entity VaultCrn value whose replacement raises events on that entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.Res;

namespace World {

[World, Event(EventTarget.Self)]
public class VaultValueComponent : IComponent {

    public VaultCrn Value;
}
}
