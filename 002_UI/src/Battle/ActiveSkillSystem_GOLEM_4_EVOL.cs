/*
 * When a trigger of this skill ends, activates the buffs named by strValueA_s. The owner entity is
 * passed as both unit arguments to ActivateActiveSkillBuffs.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_GOLEM_4_EVOL: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_GOLEM_4_EVOL (BattleContext battleContext) : base (battleContext, "GOLEM_4_EVOL_SKILL") {
			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {
					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					// The target must be in combat even though only the owner gets the buffs. If
					// it is not, nothing is applied.
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];
						var buffID = gdActiveSkill.strValueA_s;
						_battleContext.LogicService.ActivateActiveSkillBuffs (buffID, battleEntity, battleEntity);
					}

				}
			}
		}
	}
}
