/*
 * Battle-context data pairing an acceleration value with a duration, both held as ObscuredFloat so
 * they stay encoded in memory.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

[Battle]
public class AccelerationComponent : IComponent
{
    public ObscuredFloat Accel;
    public ObscuredFloat Duration;
}
