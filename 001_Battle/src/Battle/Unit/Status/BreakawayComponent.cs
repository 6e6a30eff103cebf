/*
 * Breakaway status with an encoded float duration; it raises no events.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class BreakawayComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
