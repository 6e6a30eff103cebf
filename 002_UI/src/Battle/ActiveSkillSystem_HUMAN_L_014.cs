/*
 * When a trigger of this skill ends, the owner hits the target once in melee through the base
 * helper. The bonus is valueA_s / 100, and the skill's attack action is used. It needs an existing
 * owner and a target in combat.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_HUMAN_L_014: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HUMAN_L_014 (BattleContext battleContext) : base (battleContext, "HUMAN_L_014_SKILL") {
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];
						// For example, valueA_s of 120 gives a bonus of 1.2.
						var dmg = (float)gdActiveSkill.valueA_s / 100f;
						var attackAction = gdActiveSkill.attackActionA_s;

						ProcessSimpleMeleeAttackToOneTargetType (battleEntity, targetEntity, dmg, attackAction);
					}

				}
			}
		}
	}
}
