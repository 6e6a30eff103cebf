/*
 * Curse status with an encoded float duration; Self events fire when it is removed.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class CurseComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
