/*
 * Runs the periodic tick of an active skill that removes poison. Due effect entities, those with a
 * countdown at or below zero, make their existing in-combat owner attempt a poison recovery. The
 * view gets RECOVERY_POISON on success, and the countdown is advanced by DOT_EFFECT_INTERVAL.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ActiveSkillDotRemovePoisonTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public ActiveSkillDotRemovePoisonTriggerSystem(BattleContext battleContext) : base(battleContext) { _battleContext = battleContext; }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Every change to the duration component is collected. Filter keeps only
            // poison-removal effects whose countdown is spent.
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotRemovePoison
                && entity.hasBattleActiveSkillDotDuration
                && (float)entity.battleActiveSkillDotDuration.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var dotEffectSatisfiedE in entities)
            {
                var unitE = _battleContext.GetEntityWithId(dotEffectSatisfiedE.battleActiveSkillDotRemovePoison.OwnerEID);
                if (unitE != null && _battleContext.LogicService.IsBtlUnitInCombat(unitE))
                {
                    if (_battleContext.LogicService.RecoveryUnitDotDmg(unitE, GameEnums.ActiveSkillEffectType.DOT_REMOVE_POISON))
                    {
                        unitE.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.RECOVERY_POISON);
                    }

                    // Overshoot is kept: -0.3 plus an interval of 1 gives 0.7. This step does not
                    // run when the owner is missing or out of combat.
                    dotEffectSatisfiedE.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
