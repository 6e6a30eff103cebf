/*
 * When a trigger of this skill ends, places one area effect at the owner's position, with target
 * type OnlyDestination. Its size is valueA_s and its delay is taken from an animation event, and
 * the skill's attack action is attached. It needs an existing owner and a target in combat.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using System.Numerics;

namespace Battle
{
	public class ActiveSkillSystem_GOBLIN_16: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_GOBLIN_16 (BattleContext battleContext) : base (battleContext, "GOBLIN_16_SKILL") {			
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
						var range = gdActiveSkill.valueA_s;

						// The delay is measured from the skill's start. For example, an event time
						// of 1.0 with Skill2EventTime 0.6 gives 0.4.
						var exactAtkTime = battleEntity.battleUnitPropertySpineInfo.Value.TryGet (Views.SpineInfo.EventT.AttackTime, "goblin_16_atkEff2_start").EventTime - 
						                   battleEntity.battleUnitPropertySpineInfo.Value.Skill2EventTime;

						// The group uses no suspend flag, and the area effect is linked to it by
						// the group's id.
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity (battleEntity.id.Value, AttackSuspendFlag.None);
						var attackE = _battleContext.LogicService.CreateArealEffectByPos(battleEntity, attackGroupE.id.Value, battleEntity.position.Value, GameEnums.EffectTarget.OnlyDestination, range, exactAtkTime, 
							GameEnums.AttackMode.OneTimeAtk);


						_battleContext.LogicService.AddAttackAction (attackE, gdActiveSkill.attackActionA_s);

					}

				}
			}
		}
	}
}
