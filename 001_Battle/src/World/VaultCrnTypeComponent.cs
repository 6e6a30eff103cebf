/*
 * CrnType under a primary index, so one entity per currency type.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World]
public class VaultCrnTypeComponent : IComponent {

    [PrimaryEntityIndex]
    public CrnType Value;
}
}
