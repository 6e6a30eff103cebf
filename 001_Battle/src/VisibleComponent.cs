/*
 * Obscured boolean for Battle entities; changes notify listeners on the same entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Self)]
public sealed class VisibleComponent : IComponent
{
    public ObscuredBool Value;
}
