/*
 * Recomputes a unit's attack speed rate whenever its final attack delay component is added or
 * replaced. The rate is the unit's base attack delay from game data divided by its final delay, so
 * a shorter final delay gives a rate above 1. For BATI-group units the same rate is copied to the
 * first entity whose parent DOPE eid is this unit's id.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using Views;

namespace Battle
{
    public class UnitAtkSpeedRateUpdateSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        
        public UnitAtkSpeedRateUpdateSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The collector can hold entities that have lost the component or are not units by the
            // time Execute runs; this filters them out.
            return entity.isBattleUnit && entity.hasBattleFinalStatAtkDelay;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Base 1.0 s and final 0.8 s give 1.0 / 0.8 = 1.25.
                float atkSpeedRate = (float)entity.battleGDUnit.GDUnit.atkDelay_s / entity.battleFinalStatAtkDelay.Value;
                entity.ReplaceBattleUnitAtkSpeedRate(atkSpeedRate);

                if (entity.battleGDUnit.GDUnit.LogicGroup == GameEnums.UnitLogicGroup.BATI)
                {
                    // Only the first linked entity is updated, and nothing happens if none exists.
                    _battleContext.GetEntitiesWithBattleParentUnitDOPEEid(entity.id.Value).FirstOrDefault()?.ReplaceBattleUnitAtkSpeedRate(atkSpeedRate);
                }
            }
        }
    }
}
