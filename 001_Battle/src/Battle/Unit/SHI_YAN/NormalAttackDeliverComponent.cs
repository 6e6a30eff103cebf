/*
 * Normal attack delivery data with an encoded check radius, a target id and an index; Self events
 * fire when the component is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.SHI_YAN
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class NormalAttackDeliverComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat CheckRadius;
        public int TargetEid;
        public int Index;
    }
}
