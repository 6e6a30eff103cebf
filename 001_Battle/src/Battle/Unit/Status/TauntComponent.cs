/*
 * Taunt status with an encoded duration and the caster's id; Self events fire when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class TauntComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
        /// <summary>
        /// Indexed, so every unit taunted by one caster can be looked up together.
        /// </summary>
        [EntityIndex]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt CastUnitEid;
    }
}
