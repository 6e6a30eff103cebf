/*
 * Runs the periodic tick of an active skill that clears one debuff. When an effect's countdown
 * hits zero or below and its owner exists and is in combat, RecoveryUnitFor1Effect is asked to
 * cleanse the owner. The view is flagged on success, and the next tick is scheduled by adding
 * DOT_EFFECT_INTERVAL.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ActiveSkillDotRemoveDebuffTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public ActiveSkillDotRemoveDebuffTriggerSystem(BattleContext battleContext) : base(battleContext) { _battleContext = battleContext; }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotRemoveDebuff
                && entity.hasBattleActiveSkillDotDuration
                && (float)entity.battleActiveSkillDotDuration.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var dotEffectSatisfiedE in entities)
            {
                var unitE = _battleContext.GetEntityWithId(dotEffectSatisfiedE.battleActiveSkillDotRemoveDebuff.OwnerEID);
                if (unitE != null && _battleContext.LogicService.IsBtlUnitInCombat(unitE))
                {
                    // Unlike the DoT variants, no effect type is passed here. The view flag is
                    // raised only when this call returns true.
                    if (_battleContext.LogicService.RecoveryUnitFor1Effect(unitE))
                    {
                        unitE.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.RECOVERY_DEBUFF);
                    }

                    // The interval is added to the remaining value, so a countdown of -0.2 with an
                    // interval of 1 becomes 0.8. A missing or out-of-combat owner leaves it
                    // unchanged.
                    dotEffectSatisfiedE.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
