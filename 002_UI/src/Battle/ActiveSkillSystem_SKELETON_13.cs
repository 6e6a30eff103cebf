/*
 * Throws a homing projectile from the skill owner at its in-combat target, timed to the throw
 * event of the owner's Spine animation. For each destroyed trigger whose owner exists, Execute
 * creates an attack group flagged EXPECTED_HIT and a follow-fire attack using the skin's throw
 * effect. It then attaches the valueA_s bonus and the skill's attack action.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;
using UnityEngine;
using GameData;
using GameData.JsonObject;
using Views.ActiveSkill;

using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Views;

namespace Battle
{
	public class ActiveSkillSystem_SKELETON_13 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SKELETON_13(BattleContext battleContext) : base(battleContext, "SKELETON_13_SKILL")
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
						string SKILL_KEY = e.battleActiveSkillTriggered.SkillID;
						UnitActiveSkill skillData = _gdSkillDic[SKILL_KEY];
						
						var attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value, AttackSuspendFlag.EXPECTED_HIT);

						// valueA_s is divided by 100 to get the bonus coefficient.
						var bonusCoeff = skillData.valueA_s;
						bonusCoeff = bonusCoeff / 100;
						// The delay is the gap between the skill event and the named throw event:
						// a throw at 0.9 s and a skill event at 0.6 s schedule the projectile 0.3
						// s out.
						float scheduleTime = owner.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.TONGUE, "skeleton_13_throw").EventTime - owner.battleUnitPropertySpineInfo.Value.Skill3EventTime;

						string projectileEffectId = SkinViewEffectSO.GetStatic(owner.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(owner.battleGDUnit.GDUnit.ViewID, "SE_SkillThrow");
						var arealEntity = _battleContext.LogicService.CreateFollowFireAttackEntity(owner, target,
							attackGroupEntity.id.Value, scheduleTime, GameEnums.AttackMode.GENERAL, 
							invokedByActiveSkill: true, customEffectId: projectileEffectId);
						arealEntity.AddBattleActiveSkillBonus(bonusCoeff);

						string attackActionId = skillData.attackActionA_s;
						_battleContext.LogicService.AddAttackAction(arealEntity, attackActionId);
					}
				}
			}
		}
	}
}
