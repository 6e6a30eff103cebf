/*
 * Fires a curved projectile from the skill owner at its current target when an active-skill
 * trigger entity is destroyed. The hit carries the skill's attack action, a percentage bonus from
 * valueA_s and the main-attack flag. Nothing is created if the owner fails IsOwnerValid or the
 * target is not in combat.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
	public class ActiveSkillSystem_JACK_O_LANTERN_4 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_JACK_O_LANTERN_4(BattleContext battleContext) : base(battleContext,
			"JACK_O_LANTERN_4_SKILL")
		{
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var e in entities)
			{
				if (e.isBattleDestroyed)
				{
					var ownerEntity = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);

					if (IsOwnerValid(ownerEntity))
					{
						// 필수 스킬 공유 데이터를 읽어온다.
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];

						var target = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

						if (_battleContext.LogicService.IsBtlUnitInCombat(target))
						{
							var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownerEntity.id.Value, AttackSuspendFlag.EXPECTED_HIT);

							// The missile effect id is looked up from the owner's prefab group and
							// view id, so each skin resolves its own projectile; the delay
							// argument is 0.
							var arealEntity = _battleContext.LogicService.CreateCurveFireAttackEntityWithCustomProjectile(ownerEntity, target,
								attackGroupEntity.id.Value, 0, GameEnums.AttackMode.GENERAL, 
								Views.ActiveSkill.SkinViewEffectSO.GetStatic(ownerEntity.battleGDUnit.GDUnit.PrefabGroup)
								.GetEffectIDForSkin(ownerEntity.battleGDUnit.GDUnit.ViewID, UnitActiveSkill.SkinViewEffectType.MISSILE_ID),
								(int)HitType.NORMAL, true);
							
							_battleContext.LogicService.AddAttackAction(arealEntity, skillData.attackActionA_s);

							// valueA_s is a percentage: 120 becomes a 1.2 active skill bonus.
							ObscuredFloat attackActionCoeff = skillData.valueA_s;
							arealEntity.AddBattleActiveSkillBonus((float) attackActionCoeff / 100.0f);

							arealEntity.isBattleMainAttack = true;
						}
					}
				}
			}
		}
	}
}
