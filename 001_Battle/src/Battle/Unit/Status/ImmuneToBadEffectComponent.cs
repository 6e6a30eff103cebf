/*
 * Grants immunity to bad effects for an encoded float duration; it raises no events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.Status
{
    [Battle]
    public class ImmuneToBadEffectComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
