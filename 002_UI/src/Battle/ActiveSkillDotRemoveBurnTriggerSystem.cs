/*
 * Runs the periodic tick of an active skill that removes burn. An effect entity whose countdown
 * has reached zero or below makes its in-combat owner try a burn recovery. The view is flagged
 * with RECOVERY_BURN when that succeeds, and the countdown moves on by DOT_EFFECT_INTERVAL.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ActiveSkillDotRemoveBurnTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public ActiveSkillDotRemoveBurnTriggerSystem(BattleContext battleContext) : base(battleContext) { _battleContext = battleContext; }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Collects every change to the duration component. Filter narrows this to burn-removal
            // effects that are due.
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotRemoveBurn
                && entity.hasBattleActiveSkillDotDuration
                && (float)entity.battleActiveSkillDotDuration.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var dotEffectSatisfiedE in entities)
            {
                var unitE = _battleContext.GetEntityWithId(dotEffectSatisfiedE.battleActiveSkillDotRemoveBurn.OwnerEID);
                if (unitE != null && _battleContext.LogicService.IsBtlUnitInCombat(unitE))
                {
                    if (_battleContext.LogicService.RecoveryUnitDotDmg(unitE, GameEnums.ActiveSkillEffectType.DOT_REMOVE_BURN))
                    {
                        unitE.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.RECOVERY_BURN);
                    }

                    // Adding keeps the overshoot: a countdown of -0.25 with an interval of 1
                    // becomes 0.75. A missing or out-of-combat owner skips this, leaving the
                    // countdown at or below zero.
                    dotEffectSatisfiedE.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
