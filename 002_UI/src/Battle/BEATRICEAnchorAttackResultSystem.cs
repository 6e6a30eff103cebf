/*
 * Applies the hit of an anchor attack that has reached LINKED state. After the attack extension
 * logic, the hit lands only if the target exists, is in combat, has HP above zero and
 * ProcessHitDodge returns true. It is then either absorbed by a protector or applied to the target
 * directly. A direct hit applies damage and skill buffs only in DAMAGE mode and CC in every mode,
 * then records the missile result and sets a glow on the target.
 */
using System.Collections.Generic;
using Entitas;



namespace Battle
{
    public class BEATRICEAnchorAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public BEATRICEAnchorAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Only changes to the anchor attack component trigger this. Filter reads the state
            // component at that moment, so a later change to the state alone doesn't re-collect
            // the entity.
            return context.CreateCollector(BattleMatcher.BattleBEATRICEAnchorAttack);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleBEATRICEAnchorAttack && entity.hasBattleBEATRICEAnchorAttackState &&
                   entity.battleBEATRICEAnchorAttackState.State == BEATRICEAnchorAttackState.LINKED;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var battleEntity in entities)
            {
                // Runs before the target checks, so it happens even when the hit doesn't land.
                _battleContext.LogicService.ActivateAttackLogicExtension(battleEntity);
                
                var targetEntity = _battleContext.GetEntityWithId(battleEntity.battleTargetInfo.Eid);
                
                if (targetEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity) 
                    && targetEntity.battleCurHP.Value > 0 && _battleContext.LogicService.ProcessHitDodge(targetEntity, battleEntity))
                {
                    _battleContext.LogicService.RecoveryByHit(targetEntity);

                    if (_battleContext.LogicService.DamageProtector(battleEntity.battleAttackerInfo.GDUnit, targetEntity))
                    {
                        // Clearing the flag before setting it removes and re-adds the component,
                        // so systems that watch it see a fresh add even when it was already set.
                        targetEntity.isBattleEventUnitProtectorHit = false;
                        targetEntity.isBattleEventUnitProtectorHit = true;
                    }
                    else
                    {
                        // The shield is read before damage is processed, so the recorded result
                        // reflects the shield as it was before this hit.
                        var hasShield = _battleContext.LogicService.HasShield(targetEntity);
                        if (battleEntity.battleAttackMode.Value == GameEnums.AttackMode.DAMAGE)
                        {
                            _battleContext.LogicService.ProcessDamageByAttackEntity(battleEntity, targetEntity);
                            _battleContext.LogicService.ProcessActiveSkillBuffByAttackEntity(battleEntity, targetEntity);
                        }
                        _battleContext.LogicService.ProcessCCByAttackEntity(battleEntity, targetEntity);
                        
                        // The last argument is true in every non-DAMAGE mode.
                        battleEntity.ReplaceBattleMissileResult(false, hasShield,
                            battleEntity.battleAttackMode.Value != GameEnums.AttackMode.DAMAGE);

                        targetEntity.ReplaceBattleEventGlow(AttackEntityHelper.GetUnitGlowColorFromAttackE(battleEntity),false);
                    }
                }
            }
        }
    }
}
