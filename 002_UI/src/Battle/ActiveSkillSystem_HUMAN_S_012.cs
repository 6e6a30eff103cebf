/*
 * Turns a destroyed active-skill trigger into a delayed area heal centered on its owner. Execute
 * runs the base system first. Then, for each destroyed trigger whose owner exists and whose target
 * is in combat, it builds an attack group and an ally-targeted areal effect at the owner's
 * position, and tags that effect as a heal.
 */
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
	public class ActiveSkillSystem_HUMAN_S_012 : ActiveSkillSystemBase
	{
		/// <summary>
		/// Passed as the areal effect's delay argument; the value is the float closest to one
		/// third.
		/// </summary>
		private const float HEAL_DELAY = 0.33333334f;

		public ActiveSkillSystem_HUMAN_S_012(BattleContext battleContext) : base(battleContext, "HUMAN_S_012_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					// The owner is only checked to exist here; beyond that only the target's combat state
					// gates the heal.
					var ownerEntity = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

					if (ownerEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity)) //타겟이 될 수 있는 상태
					{
						// 필수 스킬 공유 데이터를 읽어온다.
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						// valueA_s goes to the areal effect unscaled, while valueB_s is read as a
						// percentage: 50 becomes 0.5 and is stored as the effect's active skill
						// bonus.
						ObscuredFloat healPower = skillData.valueA_s;
						float healScheduleTime = (float)skillData.valueB_s / 100f;

						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownerEntity.id.Value);
						var arealEntity = _battleContext.LogicService.CreateArealEffectByPos(ownerEntity, attackGroupEntity.id.Value, ownerEntity.position.Value,
							EffectTarget.ALLY, healPower, HEAL_DELAY, GameEnums.AttackMode.GENERAL);
						arealEntity.AddBattleActiveSkillBonus(healScheduleTime);
						arealEntity.isBattleHeal = true;
					}
				}
			}
		}
	}
}
