/*
 * When a trigger of this skill ends, creates one splash attack centred on the owner with no delay.
 * The radius comes from valueA_s, the bonus is valueB_s / 100, and the skill's attack action is
 * attached. The splash needs an existing owner and a target in combat.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_GOBLIN_14 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_GOBLIN_14 (BattleContext battleContext) : base (battleContext, "GOBLIN_14_SKILL") {
			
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
						// Only the bonus is scaled. For example, valueA_s of 2 gives radius 2, and
						// valueB_s of 250 gives bonus 2.5.
						var range = gdActiveSkill.valueA_s;
						var dashSpeed = gdActiveSkill.valueB_s / 100f;

						// The group uses no suspend flag, and the splash is linked to it by the
						// group's id.
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity (battleEntity.id.Value, AttackSuspendFlag.None);

						var splashAtkE = _battleContext.LogicService.CreateSplashAttackEntityByPos (battleEntity, attackGroupE.id.Value, battleEntity.position.Value,
							range, 0f, GameEnums.AttackMode.OneTimeAtk);
						splashAtkE.AddBattleActiveSkillBonus (dashSpeed);

						// The action is attached after the splash entity exists, because it is
						// added to that entity.
						_battleContext.LogicService.AddAttackAction (splashAtkE, gdActiveSkill.attackActionA_s);
					}

				}
			}
		}
	}
}
