/*
 * Per-entity double value; not unique, so any world entity can carry it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World]
public class CreateDateComponent : IComponent {

    public double Value;
}
}
