/*
 * Battle-context acceleration data that also records a starting Y position and a duration, all as
 * obscured floats.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

[Battle]
public class AirborneAccelComponent : IComponent
{
    public ObscuredFloat Accel;
    public ObscuredFloat StartYPos;
    public ObscuredFloat Duration;
}
