/*
 * Shared flow for dash skills. When a trigger ends, one melee attack on the target is queued in a
 * new attack group with the JumpingStart flag, delayed by ATK_INTERVAL. The owner then gets an
 * attack sequence and dashes to the target's position, both lasting DASH_DURATION. Subclasses only
 * choose the skill category through the constructor.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_DASH_TYPE: ActiveSkillSystemBase
	{
		/// <summary>
		/// These are protected and not const, so a subclass can assign other timings; the shown
		/// subclass keeps these values.
		/// </summary>
		protected float ATK_INTERVAL = 0.16666667f;
		protected float DASH_DURATION = 0.56666666f;

		public ActiveSkillSystem_DASH_TYPE (BattleContext battleContext, string categoryID) : base (battleContext, categoryID) {
			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					// The attack needs an existing owner and a target still in combat; otherwise
					// nothing is created for this trigger.
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];
						// The table value is divided by 100 before it becomes the attack's bonus.
						// For example, valueA_s of 150 gives 1.5.
						var dashSpeed = gdActiveSkill.valueA_s / 100f;
						var attackAction = gdActiveSkill.attackActionA_s;

						// The group is created first because the melee attack is linked to it by
						// the group's id.
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(battleEntity.id.Value, AttackSuspendFlag.JumpingStart);
					        
						var attackE = _battleContext.LogicService.CreateMeleeAttackEntity(battleEntity, targetEntity, attackGroupE.id.Value, (float) ATK_INTERVAL, GameEnums.AttackMode.OneTimeAtk);
						attackE.AddBattleActiveSkillBonus (dashSpeed);
						attackE.ReplaceBattleAttackUnitHitEffect(new List<String>() { "damage_001", "damage_002" }, 
							new List<String>() { "damage_critical" }, 
							UnitHitEffectType.HereAndThere);
						attackE.isBattleMainAttack = true;

						_battleContext.LogicService.AddAttackAction (attackE, attackAction);

						// One DASH_DURATION drives both the attack sequence and the dash, so
						// changing it changes both. The dash goes to the target position read at
						// this moment.
						battleEntity.ReplaceBattleUnitAttackSequence (0, DASH_DURATION, true);
						_battleContext.LogicService.ProcessUnitDash (battleEntity, targetEntity.position.Value, DASH_DURATION);
					}
					
				}
			}
		}
	}
}
