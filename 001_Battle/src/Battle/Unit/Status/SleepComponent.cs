/*
 * Sleep status with an encoded float duration; Self events fire when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class SleepComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
