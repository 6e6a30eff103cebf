/*
 * When a trigger of this skill ends, activates the buffs named by the skill's strValueA_s. The
 * owner entity is passed as both unit arguments to ActivateActiveSkillBuffs.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_GIANT_3: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_GIANT_3 (BattleContext battleContext) : base (battleContext, "GIANT_3_SKILL") {
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					// The target must still be in combat even though it is not used afterwards. If
					// it is not, no buff is applied.
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var srcActiveSkillData = _gdSkillDic[skillID];
						var buffID = srcActiveSkillData.strValueA_s;

						_battleContext.LogicService.ActivateActiveSkillBuffs (buffID, battleEntity, battleEntity);
					}

				}
			}
		}
	}
}
