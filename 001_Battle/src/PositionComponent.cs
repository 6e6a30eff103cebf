/*
 * Two-dimensional position for Battle entities; Event(Self) notifies listeners on the same entity
 * when it changes.
 */
using System.Numerics;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Self)]
public sealed class PositionComponent : IComponent
{
    public Vector2 Value;
}
