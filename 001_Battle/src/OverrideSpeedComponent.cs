/*
 * Battle-context float value stored as an ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

[Battle]
public class OverrideSpeedComponent : IComponent
{
    public ObscuredFloat Value;
}
