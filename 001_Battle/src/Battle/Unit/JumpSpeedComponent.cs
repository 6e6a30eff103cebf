/*
 * Holds a jump's speed and acceleration as two separate encoded floats.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class JumpSpeedComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Speed;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Accel;
    }
}
