/*
 * Turns each finished trigger of this skill into one melee hit on the owner's target. The hit is
 * built through the base class helper with a bonus of 0 and is then flagged as a no-damage attack.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;

namespace Battle
{
	public class ActiveSkillSystem_BOOK_003: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_BOOK_003 (BattleContext battleContext) : base (battleContext, "BOOK_003_SKILL") {
			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				// Only trigger entities flagged destroyed are handled. The owner must still exist
				// and the target must be in combat; otherwise the trigger is dropped without an
				// attack.
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];

						// The helper returns the attack entity, so the no-damage component can be
						// added to it in the same statement.
						ProcessSimpleMeleeAttackToOneTargetType (battleEntity, targetEntity, 0f, gdActiveSkill.attackActionA_s, GameEnums.AttackMode.OneTimeAtk).AddBattleNoDamageAttack (true);
					}
				}
			}
		}
	}
}
