/*
 * Resolves a finished SHADOW_T_1_NO_1 cast into two penetrating attacks that start at the caster
 * and go out to both sides. Each attack stops after one target, applies the skill's damage
 * multiplier and pushes the unit it hits away at the configured speed. Both attacks belong to one
 * attack group.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;

namespace Battle
{
    public class ActiveSkillSystem_SHADOW_T_1_NO_1 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_SHADOW_T_1_NO_1(BattleContext battleContext) : base(battleContext, "SHADOW_T_1_NO_1_SKILL") {}
		
		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed)
				{
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
					var targetE = _battleContext.GetEntityWithId(battleE.battleTargetInfo.Eid);
					if (ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat( targetE ))
					{
						var skillID = battleE.battleActiveSkillTriggered.SkillID;
						
						var gdSkill = _gdSkillDic[skillID];
						var damageScaleRatio = gdSkill.valueA_s / 100f;
						var pushSpeed = gdSkill.valueB_s;
						
						var atkE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
						// The two attacks use this value with opposite signs, −20 and +20 on X, so
						// the skill covers both sides regardless of which way the owner faces.
						var range = 20f;
						
						var atkE1 = _battleContext.LogicService.CreatePenetrationAttackEntity(ownerE, atkE.id.Value,
							ownerE.position.Value, atkPosX: -range, atkMultiHitTime: 100f, 0, attackMode: AttackMode.AtkOnly, penetrationTargetCount:1, true);
						atkE1.AddBattleActiveSkillBonus(damageScaleRatio);
						atkE1.AddBattleAttackPushUnit(100f, pushSpeed, UnitPushType.Push);

						// This call matches the previous one except for the sign of atkPosX.
						// Because both attacks share atkE's group, they count as one attack of the
						// owner.
						var atkE2 = _battleContext.LogicService.CreatePenetrationAttackEntity(ownerE, atkE.id.Value, 
							ownerE.position.Value, atkPosX: range, atkMultiHitTime: 100f, 0, attackMode: AttackMode.AtkOnly, penetrationTargetCount: 1, true);
						atkE2.AddBattleActiveSkillBonus(damageScaleRatio);
						atkE2.AddBattleAttackPushUnit(100f, pushSpeed, UnitPushType.Push);
					}
				}
		}
	}
}
