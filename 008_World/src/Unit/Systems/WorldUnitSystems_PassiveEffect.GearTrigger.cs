using Entitas;

namespace World.Unit.Systems
{
    public partial class PassiveEffectUpdateByGearSystem
    {
        /// <summary>
        /// Fires when any of the unit's three gear parts is set or replaced; the filter then keeps
        /// the units that hold all three.
        /// </summary>
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.AnyOf(WorldMatcher.WorldUnitGearPartGA, WorldMatcher.WorldUnitGearPartGB, WorldMatcher.WorldUnitGearPartGC));
    }
}
