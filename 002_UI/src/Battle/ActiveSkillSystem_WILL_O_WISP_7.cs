using System.Collections.Generic;
using Entitas;
using GameEnums;
using UnityEngine;
using GameData;
using GameData.JsonObject;

using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
	public class ActiveSkillSystem_WILL_O_WISP_7 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_WILL_O_WISP_7(BattleContext battleContext) : base(battleContext, "WILL_O_WISP_7_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					// The owner is only checked to exist; beyond that only the target being in combat gates the skill.
					var ownerEntity = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

					if (ownerEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity)) //타겟이 될 수 있는 상태
					{
						// 필수 스킬 공유 데이터를 읽어온다.
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						ObscuredString attackActionId = skillData.attackActionA_s;

						// Coefficient 0 plus a no-damage marker, so only the attack action lands.
						// Its hit effect is anchored to the entity's centre rather than its
						// position.
						ProcessSimpleMeleeAttackToOneTargetType(ownerEntity, targetEntity,
								0, attackActionId, AttackMode.GENERAL, 0f, UnitHitEffectType.BTL_ENTITY_CENTER)
							.AddBattleNoDamageAttack(false);
					}
				}
			}
		}
	}
}
