/*
 * Battle-context obscured float holding a Y-axis speed value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

[Battle]
public sealed class YAxisSpeedComponent : IComponent
{
    public ObscuredFloat Value;
}
