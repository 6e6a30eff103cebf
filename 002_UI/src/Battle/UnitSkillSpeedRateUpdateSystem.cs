/*
 * Recomputes a unit's skill speed rate whenever its final cooltime component is added or replaced.
 * The rate is the base skill cooltime from game data divided by the final cooltime, so a shorter
 * final cooltime gives a rate above 1. BATI-group units also push the rate to the first entity
 * linked to them by parent DOPE eid. The nontargetable status timers read this rate when they
 * scale their countdown.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using Views;

namespace Battle
{
    public class UnitSkillSpeedRateUpdateSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        
        public UnitSkillSpeedRateUpdateSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatCooltime);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Drops collected entities that are not units or have lost the cooltime component by
            // Execute time.
            return entity.isBattleUnit && entity.hasBattleFinalStatCooltime;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Base 10 s and final 8 s give 10 / 8 = 1.25.
                float skillSpeedRate = (float)entity.battleGDUnit.GDUnit.skillCooltime_s / entity.battleFinalStatCooltime.Value;
                entity.ReplaceBattleUnitSkillSpeedRate(skillSpeedRate);
                
                if (entity.battleGDUnit.GDUnit.LogicGroup == GameEnums.UnitLogicGroup.BATI)
                {
                    _battleContext.GetEntitiesWithBattleParentUnitDOPEEid(entity.id.Value).FirstOrDefault()?.ReplaceBattleUnitSkillSpeedRate(skillSpeedRate);
                }
            }
        }
    }
}
