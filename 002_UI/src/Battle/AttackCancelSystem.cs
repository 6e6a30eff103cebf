/*
 * On each execute, unless the context is ready to deactivate, scans cancellable attacks that are
 * still in their pre-attack delay. If the attack's target is no longer in combat, it destroys the
 * attack entity and cancels the attack on its attacker.
 */
using Entitas;

namespace Battle
{
    public class AttackCancelSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _attacks;
        
        public AttackCancelSystem(BattleContext battleContext)
        {
           _battleContext = battleContext;
           _attacks = battleContext.GetGroup(BattleMatcher.BattleAttackCancellable);
        }
        
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;
            
            foreach (var attackEntity in _attacks)
            {
                // Only attacks that have not fired yet are checked: a delay of 0.3 is examined,
                // while 0 or below is skipped.
                if (attackEntity.battleTimerPreAtkDelay.Value > 0f)
                {
                    var attackerE = _battleContext.GetEntityWithId(attackEntity.battleAttackerInfo.Eid);
                    var targetE = _battleContext.GetEntityWithId(attackEntity.battleTargetInfo.Eid);
                    
                    if (!_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                    {
                        attackEntity.isBattleDestroyed = true;
                        _battleContext.LogicService.CancelAttack(attackerE);
                    }
                }
            }
        }
    }
}
