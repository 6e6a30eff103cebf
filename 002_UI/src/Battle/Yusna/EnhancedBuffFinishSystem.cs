/*
 * Plays the Yusna enhance-buff finish animation when the buff timer runs out.
 * TimerEnhanceBuffSystem replaces the timer each frame only while it is positive, so the collector
 * sees the replacement that brings it to zero or below and none after that. The command is
 * therefore sent once per countdown, and only if the unit is still in combat.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle.Yusna
{
    public class EnhancedBuffFinishSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public EnhancedBuffFinishSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(
                BattleMatcher.BattleUnitYUSNATimerEnhanceBuff
            );
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitYUSNATimerEnhanceBuff && entity.battleUnitYUSNATimerEnhanceBuff.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var battleUnitE in entities)
            {
                if (_battleContext.LogicService.IsBtlUnitInCombat(battleUnitE))
                {
                    battleUnitE.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.YUSNA_ENHANCE_BUFF_FINISH);
                }
            }
        }
    }
}
