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
	public class ActiveSkillSystem_SKELETON_12 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SKELETON_12(BattleContext battleContext) : base(battleContext, "SKELETON_12_SKILL")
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

						// Damage coefficient in hundredths: 150 becomes 1.5.
						float attackActionCoeff = (float)skillData.valueA_s / 100.0f;
						ObscuredFloat vampCoeff = skillData.valueB_s;

						// Same melee-and-drain pattern as the other vamp skills. The raw valueB_s
						// is used for both vamp arguments.
						ProcessSimpleMeleeAttackToOneTargetType(ownerEntity, targetEntity,
							attackActionCoeff, null, AttackMode.GENERAL, 0f, UnitHitEffectType.BTL_ENTITY_POS)
							.AddBattleAttackVamp(vampCoeff, vampCoeff);
					}
				}
			}
		}
	}
}
