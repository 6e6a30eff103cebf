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
	public class ActiveSkillSystem_WOLF_8 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_WOLF_8(BattleContext battleContext) : base(battleContext, "WOLF_8_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					// The owner is only checked to exist; beyond that only the target being in combat gates the
					// attack.
					var ownerEntity = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

					if (ownerEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity)) //타겟이 될 수 있는 상태
					{
						// 필수 스킬 공유 데이터를 읽어온다.
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						// Damage coefficient in hundredths: 130 becomes 1.3.
						float attackActionCoeff = (float)skillData.valueA_s / 100.0f;

						ObscuredString attackActionId = skillData.attackActionA_s;

						// Deals scaled damage and applies the skill-data attack action to the
						// single target.
						ProcessSimpleMeleeAttackToOneTargetType(ownerEntity, targetEntity,
							attackActionCoeff, attackActionId, AttackMode.GENERAL, 0f, 
							UnitHitEffectType.BTL_ENTITY_POS);
					}
				}
			}
		}
	}
}
