/*
 * Grants immunity to damage for an encoded float duration.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class ImmuneToDamageComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
