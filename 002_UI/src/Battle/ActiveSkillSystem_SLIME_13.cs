/*
 * Rains a series of delayed splash hits on randomly picked opponents, each paired with a
 * skin-specific visual effect. For each destroyed trigger whose owner exists and whose target is
 * in combat, Execute reads a percentage coefficient, a splash range and a repeat count. Each
 * repeat then gets one splash attack and one view effect aimed at a random opposing candidate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;
using UnityEngine;
using GameData;
using GameData.JsonObject;

using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
	public class ActiveSkillSystem_SLIME_13 : ActiveSkillSystemBase
	{
		private const float ATK_INTERVAL = 0.25f;
		private const float ACTUAL_DMG_DELAY = 0.5f;
		public ActiveSkillSystem_SLIME_13(BattleContext battleContext) : base(battleContext, "SLIME_13_SKILL")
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

						float attackCoeff = (float)skillData.valueA_s / 100.0f;
						string splashEffectId = SkinViewEffectSO.GetStatic(owner.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(owner.battleGDUnit.GDUnit.ViewID, UnitActiveSkill.SkinViewEffectType.METEOR);

						ObscuredFloat range = skillData.valueB_s;
						ObscuredFloat repeatCount = skillData.valueC_s;
						
						var opps = _battleContext.LogicService.GetTargetCandidateUnitsForOppTeam(owner.battleTeam.Value);
						// With no opposing candidates this returns from Execute itself, so later
						// entities in the same batch are not handled in this call.
						if (!opps.Any())
						{
							return;
						}
						
						// A count of 3 gives i = 0, 1, 2: visuals at 0, 0.25 and 0.5 s, and damage
						// at 0.5, 0.75 and 1.0 s.
						for (int i = 0; i < repeatCount; i++)
						{
							var randomTarget = Contexts.Meta.RandomService.Element(_battleName, opps);
							float delay = i * ATK_INTERVAL;
							// Passes -1 in place of an attack group id; no group is created for
							// these hits.
							var arealEntity = _battleContext.LogicService.CreateSplashAttackEntityByTarget(owner, randomTarget, -1, range, ACTUAL_DMG_DELAY + delay, GameEnums.AttackMode.GENERAL);
							arealEntity.AddBattleActiveSkillBonus(attackCoeff);
							
							var attackActionId = skillData.attackActionA_s;
							_battleContext.LogicService.AddAttackAction(arealEntity, attackActionId);
							
							var splashEffect = _battleContext.CreateEntity();
							var effectData = new EffectData() {Pos = randomTarget.position.Value.ToUnityVector(), FaceDir = owner.battleFaceDir.Value, PrefabID = Contexts.Meta.RandomService.Element(_battleName, new List<string>() {splashEffectId}), LifeTime = 5};
							effectData.Initialize(_battleName);
							splashEffect.AddBattleViewEffectData(effectData, delay, false);
						}
					}
				}
			}
		}
	}
}
