/*
 * Runs the periodic tick of an active skill that removes bleed. When an effect entity's countdown
 * reaches zero or below, its owning unit is looked up. If that unit exists and is in combat, bleed
 * recovery is attempted, the view is flagged when it succeeds, and the countdown moves on by one
 * DOT_EFFECT_INTERVAL.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ActiveSkillDotRemoveBleedTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public ActiveSkillDotRemoveBleedTriggerSystem(BattleContext battleContext) : base(battleContext) { _battleContext = battleContext; }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Any change to the duration component is collected. Filter then keeps only
            // bleed-removal effects whose countdown has run out.
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotRemoveBleed
                && entity.hasBattleActiveSkillDotDuration
                && (float)entity.battleActiveSkillDotDuration.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var dotEffectSatisfiedE in entities)
            {
                var unitE = _battleContext.GetEntityWithId(dotEffectSatisfiedE.battleActiveSkillDotRemoveBleed.OwnerEID);
                if (unitE != null && _battleContext.LogicService.IsBtlUnitInCombat(unitE))
                {
                    if (_battleContext.LogicService.RecoveryUnitDotDmg(unitE, GameEnums.ActiveSkillEffectType.DOT_REMOVE_BLEED))
                    {
                        // Only set when RecoveryUnitDotDmg reports true, so the view hears of real
                        // recoveries only.
                        unitE.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.RECOVERY_BLEED);
                    }

                    // The interval is added to what is left rather than set, so overshoot carries
                    // over: -0.1 with an interval of 1 becomes 0.9. With no owner, or one out of
                    // combat, this is skipped and the value stays at or below zero.
                    dotEffectSatisfiedE.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
