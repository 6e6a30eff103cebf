/*
 * Hits enemies within a fixed radius around the skill owner with the skill's attack action when an
 * active-skill trigger is destroyed. Only the owner's existence and the target's combat state are
 * checked before the attack group and the immediate enemy-targeted areal effect are created.
 */
using System;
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
	public class ActiveSkillSystem_ZOMBIE_11 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_ZOMBIE_11(BattleContext battleContext) : base(battleContext, "ZOMBIE_11_SKILL")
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

						// The radius is fixed at 100 rather than read from the skill row; only
						// attackActionA_s comes from data.
						float range = 100f;

						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value);
						var arealEntity = _battleContext.LogicService.CreateArealEffectByPos(owner,
							attackGroupEntity.id.Value, owner.position.Value, EffectTarget.ENEMY, range, 0,
							GameEnums.AttackMode.GENERAL);

						ObscuredString attackActionId = skillData.attackActionA_s;
						_battleContext.LogicService.AddAttackAction(arealEntity, attackActionId);
					}
				}
			}
		}
	}
}
