/*
 * Super armor status with an encoded float duration.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class SuperArmorComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
