/*
 * Reacts to HP changes on unit entities by moving each of the unit's lose-HP passive effect
 * instances to the step that matches the current HP rate. Each newly reached step applies the
 * instance's effect set once. When no effect set is named, a single cooldown reset is queued
 * instead.
 */
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;

namespace Battle
{
    public class PassiveEffectLoseHPSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public PassiveEffectLoseHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleCurHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The isBattleUnit check limits the reaction to entities flagged as units, even though
            // other entities may carry current HP.
            return entity.hasBattleCurHP && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var ent in entities)
            {
                var instEs = _battleContext.LogicService.GetPsvEffInstEsForUnit(ent.id.Value, ent.battleTeam.Value).Where(instE => instE.hasBattleUnitPassiveEffectLoseHP == true);

                if (instEs.Any() == true)
                {
                    var curHPRate = _battleContext.LogicService.GetBattleUnitHPRate(ent);

                    foreach (var instE in instEs)
                    {
                        var prevStep = instE.battleUnitPassiveEffectLoseHPCurStep.Value;
                        var curStep = instE.battleUnitPassiveEffectLoseHP.GetCurStepByHPRate(curHPRate);
                        // Only a higher step acts. If HP rises and the computed step falls, the
                        // stored step is kept, so a step already passed does not fire again after
                        // healing.
                        var stepDiff = curStep - prevStep;

                        if (stepDiff > 0)
                        {
                            instE.ReplaceBattleUnitPassiveEffectLoseHPCurStep(curStep);

                            if (string.IsNullOrEmpty(instE.battleUnitPassiveEffectLoseHP.EffectSetID) == false)
                            {
                                // Jumping from step 1 to step 3 in one HP change applies the set
                                // twice, with the unit as both source and target.
                                for (int i = 0; i < stepDiff; i++)
                                {
                                    _battleContext.LogicService.ActivateActiveSkillBuffs(instE.battleUnitPassiveEffectLoseHP.EffectSetID, ent, ent, null);
                                }
                            }
                            else
                            {
                                // A negative ResetCool means no reset. Otherwise one reset request
                                // entity is created with a zero timer, however many steps were
                                // crossed.
                                if (instE.battleUnitPassiveEffectLoseHP.ResetCool >= 0)
                                {
                                    var resetEntity = _battleContext.CreateEntity();
                                    resetEntity.AddBattleUnitCooltimeReset(ent.id.Value, instE.battleUnitPassiveEffectLoseHP.ResetCool, false, true);
                                    resetEntity.AddTimer(0f);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
