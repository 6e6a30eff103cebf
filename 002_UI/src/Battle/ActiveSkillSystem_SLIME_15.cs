/*
 * Delivers an immediate splash attack centered on the skill owner when an active-skill trigger is
 * destroyed. After confirming the owner exists and the target is in combat, Execute builds an
 * attack group and the splash. It then attaches a percentage damage bonus and the skill's attack
 * action.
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
using Meta;

namespace Battle
{
	public class ActiveSkillSystem_SLIME_15 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SLIME_15(BattleContext battleContext) : base(battleContext, "SLIME_15_SKILL")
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
						String SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						// Here valueA_s is the raw splash range and valueB_s is the percentage
						// (180 becomes a 1.8 bonus), the reverse of the slot order SLIME_13 uses.
						ObscuredFloat range = skillData.valueA_s;
						float attackCoeff = (float) skillData.valueB_s / 100.0f;

						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value);
						var arealEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(owner,
							attackGroupEntity.id.Value, owner.position.Value, range, 0,
							GameEnums.AttackMode.GENERAL, invokedByActiveSkill: true);
						arealEntity.AddBattleActiveSkillBonus(attackCoeff);

						String attackActionId = skillData.attackActionA_s;
						_battleContext.LogicService.AddAttackAction(arealEntity, attackActionId);
					}
				}
			}
		}
	}
}
