/*
 * String key under a primary index, so each value maps to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World]
public class ActivityKeyComponent : IComponent {

    [PrimaryEntityIndex]
    public string Value;
}
}
