/*
 * Resolves an areal effect entity once its pre-attack delay reaches zero. It checks activation and
 * picks a center point, then hits every in-combat unit whose X position lies within the radius and
 * whose team fits the effect's target kind. The center is the target's current position, the
 * target's last recorded position if the target entity is gone, or the effect's own position when
 * it has no target info. After the unit loop it runs the no-follow attack features once and
 * destroys the effect entity.
 */
using System.Collections.Generic;
using System.Numerics;
using Entitas;

namespace Battle
{
    public class ArealEffectResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        /// <summary>
        /// All battle units, scanned once for each effect that resolves.
        /// </summary>
        private IGroup<BattleEntity> _units;
        
        public ArealEffectResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The collector fires on every add or replace of the delay component, so Filter drops
            // entities whose delay is still counting down.
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return  entity.hasBattleArealEffect && 
                    entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entityRETR in entities)
            {
                // An effect that can't activate is destroyed without touching any unit.
                if (!_battleContext.LogicService.IsAttackActivationAvail( entityRETR))
                {
                    entityRETR.isBattleDestroyed = true;
                    continue;
                }

                _battleContext.LogicService.ActivateAttackLogicExtension(entityRETR);

                Vector2 center;
                if (entityRETR.hasBattleTargetInfo)
                {
                    var targetE = _battleContext.GetEntityWithId(entityRETR.battleTargetInfo.Eid);
                    if (targetE == null)
                    {
                        center = entityRETR.battleTargetInfo.LastPosition;
                    }
                    else
                    {
                        center = targetE.position.Value;
                    }
                }
                else
                {
                    // With neither target info nor a position, the effect is skipped before the
                    // destroy step, so it is left alive.
                    if (!entityRETR.hasPosition)
                        continue;
                    
                    center = entityRETR.position.Value;
                }
                
                // Only X is tested, giving an inclusive span: center X 5 and radius 2 give [3, 7],
                // whatever the Y.
                float left = center.X - entityRETR.battleArealEffect.Radius;
                float right = center.X + entityRETR.battleArealEffect.Radius;
                var target = entityRETR.battleArealEffect.Target;

                foreach (var unit in _units)
                {
                    var isSameTeam = unit.battleTeam.Value == entityRETR.battleAttackerInfo.Team;
                    // ALLY keeps only same-team units and ENEMY drops them. Any other target kind
                    // passes units of both teams.
                    if (target != GameEnums.EffectTarget.ALLY || isSameTeam)
                    {
                        if (!(target == GameEnums.EffectTarget.ENEMY && isSameTeam))
                        {
                            if (_battleContext.LogicService.IsBtlUnitInCombat(unit))
                            {
                                var posX = unit.position.Value.X;
                                if (posX >= left && posX <= right)
                                {
                                    // For heal entities the heal is applied before the areal
                                    // effects, buffs and attack features on the same unit.
                                    if (entityRETR.isBattleHeal)
                                    {
                                        _battleContext.LogicService.ProcessHealByHealEntity(entityRETR, unit);
                                    }
                                    
                                    _battleContext.LogicService.ProcessAllArealEffects(entityRETR, unit);
                                    _battleContext.LogicService.ProcessActiveSkillBuffByAttackEntity(entityRETR, unit);
                                    _battleContext.LogicService.ProcessAttackActionFeaturesToTarget(entityRETR, unit, false);
                                }
                            }
                        }
                    }
                }
                
                // Runs once per effect, even when no unit was in range.
                _battleContext.LogicService.ProcessAttackActionFeaturesWithNoAttackFollow(entityRETR);

                entityRETR.isBattleDestroyed = true;
            }
        }
    }
}
