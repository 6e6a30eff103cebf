/*
 * When a trigger of this skill ends, creates one splash attack centred on the owner with no delay.
 * Its radius is the skill's valueA_s, and the attack gets a cooltime-reset component. No attack
 * action and no bonus are attached, unlike most other skill systems here.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_DICE_2: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_DICE_2 (BattleContext battleContext) : base (battleContext, "DICE_2_SKILL") {
			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					// The splash is only made if the owner still exists and the target is in
					// combat, even though the target is not otherwise used.
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];
						// The radius is taken as stored, with no division by 100.
						var range = gdActiveSkill.valueA_s;
						
						// The attack group has no suspend flag, and the splash is linked to it by
						// the group's id.
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(battleEntity.id.Value, AttackSuspendFlag.None);

						var splashAtkE = _battleContext.LogicService.CreateSplashAttackEntityByPos(battleEntity, attackGroupE.id.Value, battleEntity.position.Value,
							range, 0f, GameEnums.AttackMode.OneTimeAtk);

						splashAtkE.AddBattleAttackCooltimeReset (100, 100, false);
					}
					
				}
			}
		}
	}
}
