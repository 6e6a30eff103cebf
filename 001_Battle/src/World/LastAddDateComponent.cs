/*
 * Per-entity double value, with no index, events or uniqueness.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World]
public class LastAddDateComponent : IComponent {

    public double Value;
}
}
