/*
 * Battle-context two-dimensional vector value using the System.Numerics Vector2 type.
 */
using System.Numerics;
using Entitas;

[Battle]
public sealed class LastPositionComponent : IComponent
{
    public Vector2 Value;
}
