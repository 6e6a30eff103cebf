/*
 * Resolves Hill's single-target stun attacks once their pre-attack delay runs out. The attack's
 * logic extension is activated and the entity is handed to DestoryAttackEntity first. Then, if the
 * target is alive, in combat and does not dodge, the target gets hit recovery. Unless a protector
 * takes the hit, the target also receives the skill's buffs and crowd control, plus glow,
 * hit-effect and sound events.
 */
using Entitas;
using UnityEngine;
using FF;
using System.Collections.Generic;

namespace Battle.Hill
{
	public class StunAttackResultSystem : ReactiveSystem<BattleEntity>
	{
		BattleContext _battleContext;

		public StunAttackResultSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			return entity.isBattleHILLStunAttack && entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0;
		}


		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var entity in entities) {
				var battleName  = _battleContext.battleName.Value;
				_battleContext.LogicService.ActivateAttackLogicExtension(entity);
				_battleContext.LogicService.DestoryAttackEntity(entity);

                var attackU = _battleContext.GetEntityWithId(entity.battleAttackerInfo.Eid);
                var enemyUnit = _battleContext.GetEntityWithId(entity.battleTargetInfo.Eid);
                // Any failed check ends processing for this attack, and the short-circuit order
                // means ProcessHitDodge is only called for a live target that is in combat.
                if (!_battleContext.LogicService.IsAttackActivationAvail(entity) || !_battleContext.LogicService.IsBtlUnitInCombat(enemyUnit) || enemyUnit.battleCurHP.Value <= 0 || !_battleContext.LogicService.ProcessHitDodge(enemyUnit, entity))
                {
                continue;
                }

                _battleContext.LogicService.RecoveryByHit(enemyUnit);

                if (_battleContext.LogicService.DamageProtector(entity.battleAttackerInfo.GDUnit, enemyUnit))
                {
                    // Setting the flag false and then true removes and re-adds the flag component,
                    // so systems reacting to it fire again even if it was already set.
                    enemyUnit.isBattleEventUnitProtectorHit = false;
                    enemyUnit.isBattleEventUnitProtectorHit = true;
                    continue;
                }

                bool hasShield = _battleContext.LogicService.HasShield(enemyUnit);
                // Stun hits never crit, and this false value is passed to the glow and hit-effect
                // events.
                bool hasCri = false;
                _battleContext.LogicService.ProcessActiveSkillBuffByAttackEntity(entity, enemyUnit);
                _battleContext.LogicService.ProcessCCByAttackEntity(entity, enemyUnit);
                // Shield state is read before buffs and crowd control are applied, and it only
                // feeds the choice of hit-effect prefab.
                enemyUnit.ReplaceBattleEventGlow(AttackEntityHelper.GetUnitGlowColorFromAttackE(entity), hasCri);
                enemyUnit.ReplaceBattleEventUnitHitEffect(hasCri, AttackEntityHelper.GetUnitHitEffectTypeFromAttackE(entity),
                    AttackEntityHelper.GetUnitHitEffectPrefabIDFromAttackE(entity, hasCri, hasShield,battleName));
                enemyUnit.ReplaceBattleEventUnitSoundEffect(AttackEntityHelper.GetHitSoundID(entity));
			}
		}
	}
}
