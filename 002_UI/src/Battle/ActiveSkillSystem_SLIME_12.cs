/*
 * Hits enemies within a data-driven radius around the skill owner as soon as an active-skill
 * trigger is destroyed. Execute checks that the owner exists and the target is in combat. It then
 * creates an attack group and an immediate enemy-targeted areal effect at the owner's position,
 * carrying the skill's attack action.
 */
using System;
using System.Collections.Generic;
using Entitas;
using GameEnums;
using UnityEngine;
using GameData;
using GameData.JsonObject;
using Views.ActiveSkill;

using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
	public class ActiveSkillSystem_SLIME_12 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SLIME_12(BattleContext battleContext) : base(battleContext, "SLIME_12_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					var owner = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);

					var target = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

					if (owner != null && _battleContext.LogicService.IsBtlUnitInCombat(target))
					{
						// 필수 스킬 공유 데이터를 읽어온다.
						String SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						// valueA_s is stored in hundredths: 250 gives a radius of 2.5. No active
						// skill bonus is attached here.
						float splashRange = (float)skillData.valueA_s / 100.0f;

						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value);
						var arealEntity = _battleContext.LogicService.CreateArealEffectByPos(owner, attackGroupEntity.id.Value, owner.position.Value, 
							EffectTarget.ENEMY, splashRange, 0, GameEnums.AttackMode.GENERAL);

						ObscuredString attackActionId = skillData.attackActionA_s;
						_battleContext.LogicService.AddAttackAction(arealEntity, attackActionId);
					}
				}
			}
		}
	}
}
