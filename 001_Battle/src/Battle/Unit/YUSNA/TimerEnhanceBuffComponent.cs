/*
 * Holds the enhance buff timer as a plain float that starts at zero.
 */
using Entitas;

namespace Battle.Unit.YUSNA
{
    [Battle]
    public class TimerEnhanceBuffComponent : IComponent
    {
        public float Value = 0f;
    }
}
