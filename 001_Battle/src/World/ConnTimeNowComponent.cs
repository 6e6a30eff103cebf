/*
 * Unique double value held once per world context, raising no events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Unique]
public class ConnTimeNowComponent : IComponent {

    public double Value;
}
}
