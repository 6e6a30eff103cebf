/*
 * Battle speed stored as an ObscuredFloat, with change events sent to listeners on its own entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Self)]
public sealed class SpeedComponent : IComponent
{
    public ObscuredFloat Value;
}
