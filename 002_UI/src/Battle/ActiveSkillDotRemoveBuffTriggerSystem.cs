/*
 * Runs a periodic dispel. Each time the duration counter on a BattleActiveSkillDotRemoveBuff
 * entity drops to zero or below, and the owner unit exists and is in combat, DispelUnit is called
 * on that unit. The counter is then advanced by one interval.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class ActiveSkillDotRemoveBuffTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillDotRemoveBuffTriggerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotRemoveBuff &&
                entity.hasBattleActiveSkillDotDuration && 
                entity.battleActiveSkillDotDuration.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                var targetEntity = _battleContext.GetEntityWithId(entity.battleActiveSkillDotRemoveBuff.OwnerEID);
                if (targetEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity))
                {
                    //sourceEntity 없어도 처리
                    if (_battleContext.LogicService.DispelUnit(targetEntity, true))
                    {
                        // The view event is raised only when DispelUnit returns true. Replace
                        // works whether or not the unit already has the component and raises an
                        // update each time.
                        targetEntity.ReplaceBattleViewDispelHappened(GameEnums.DispelType.DEBUFF);
                    }
                    // The counter advances even when nothing was dispelled, so the next attempt
                    // still waits a full interval.
                    entity.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
