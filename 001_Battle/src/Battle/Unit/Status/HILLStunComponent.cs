/*
 * Stun variant that holds an encoded duration and an encoded HILLEid entity id; Self events fire
 * when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
 public class HILLStunComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt HILLEid;
    }

}
