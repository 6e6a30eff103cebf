/*
 * Resolves Hill's splash stun once its pre-attack delay has run out and its timer is marked
 * activated. Every unit of another team that is in combat and whose body overlaps the splash range
 * around the splash target position gets a dodge check. Units that are hit get hit recovery.
 * Unless a protector takes the hit or the unit is a boss or elite, they also receive the skill's
 * buffs and crowd control, plus glow, sound and hit-effect events. The attack entity is handed to
 * DestoryAttackEntity after all units are checked.
 */
using Entitas;
using UnityEngine;
using FF;
using System.Collections.Generic;

namespace Battle.Hill
{
	public class StunSplashAttackResultSystem : ReactiveSystem<BattleEntity>
	{
		BattleContext _battleContext;
		IGroup<BattleEntity> _units;

		public StunSplashAttackResultSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
			// Holds all battle units, not just those in combat, so the loop checks combat state
			// itself.
			_units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			// Either a target or a position is enough, because the splash centre comes from
			// GetSplashTargetPos.
			return entity.hasBattleHILLStunSplashAttack && entity.hasBattleAttackerInfo && (entity.hasBattleTargetInfo || entity.hasPosition) && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0 && entity.battleTimerPreAtkDelay.Activated;
		}


		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var entity in entities) {
				_battleContext.LogicService.ActivateAttackLogicExtension(entity);
				var splashTargetPos = _battleContext.LogicService.GetSplashTargetPos(entity);
				var splashMinX = splashTargetPos.X - entity.battleHILLStunSplashAttack.Radius;
				var splashMaxX = splashTargetPos.X + entity.battleHILLStunSplashAttack.Radius;
				var hasHit = false;
				foreach (var enemyUnit in _units)
				{
					if (enemyUnit.battleTeam.Value == entity.battleAttackerInfo.Team)
						continue;
					if (!_battleContext.LogicService.IsBtlUnitInCombat(enemyUnit))
						continue;
					// The overlap test uses X only; e.g. centre 20 and Radius 2 give 18 to 22, and
					// an enemy at 23 with radius 0.5 starts at 22.5, past 22, so it is skipped.
					if (enemyUnit.position.Value.X + enemyUnit.battleUnitPropertyRadius.Value < splashMinX || enemyUnit.position.Value.X - enemyUnit.battleUnitPropertyRadius.Value > splashMaxX)
						continue;
					if (!_battleContext.LogicService.ProcessHitDodge(enemyUnit, entity))
						continue;

					hasHit = true;
					_battleContext.LogicService.RecoveryByHit(enemyUnit);

					if (_battleContext.LogicService.DamageProtector(entity.battleAttackerInfo.GDUnit, enemyUnit))
					{
						continue;
					}
					// Bosses and elites still count as hit and get hit recovery, but they receive
					// no buffs, crowd control or hit events.
					if (enemyUnit.battleGDUnit.GDUnit.IsMonTypeBossOrElite())
					{
						continue;
					}

					bool hasShield = _battleContext.LogicService.HasShield(enemyUnit);
					bool isCri = false;
					_battleContext.LogicService.ProcessActiveSkillBuffByAttackEntity(entity, enemyUnit);
					_battleContext.LogicService.ProcessCCByAttackEntity(entity, enemyUnit);
					enemyUnit.ReplaceBattleEventGlow(AttackEntityHelper.GetUnitGlowColorFromAttackE(entity), isCri);
					enemyUnit.ReplaceBattleEventUnitSoundEffect(AttackEntityHelper.GetHitSoundID(entity));
					enemyUnit.ReplaceBattleEventUnitHitEffect(
						isCri,
						AttackEntityHelper.GetUnitHitEffectTypeFromAttackE(entity),
						AttackEntityHelper.GetUnitHitEffectPrefabIDFromAttackE(entity, isCri, hasShield,_battleContext.battleName.Value)
					);
				}
				// Runs after the unit loop, even when no unit was hit.
				_battleContext.LogicService.DestoryAttackEntity(entity);
			}
		}
	}
}
