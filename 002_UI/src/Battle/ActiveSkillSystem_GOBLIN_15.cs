/*
 * Throws three curved projectiles when a trigger ends. Each lands at a random spot near the owner
 * and is timed by its own animation event. All three share one attack group with the JumpingStart
 * flag. Each projectile gets its dish index, a facing taken from the side it lands on, and its hit
 * effects.
 */
using Views.ActiveSkill;
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using System.Numerics;
using static Views.SpineInfo;

namespace Battle
{
	public class ActiveSkillSystem_GOBLIN_15: ActiveSkillSystemBase
	{
		/// <summary>
		/// Vertical scatter bound, so every Y offset falls between -0.3 and 0.3.
		/// </summary>
		private const float DISH_Y_VAR = 0.3f;

		public ActiveSkillSystem_GOBLIN_15 (BattleContext battleContext) : base (battleContext, "GOBLIN_15_SKILL") {			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {

					var battleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);
					var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
					if (battleEntity != null && _battleContext.LogicService.IsBtlUnitInCombat (targetEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var gdActiveSkill = _gdSkillDic[skillID];
						var range = gdActiveSkill.valueA_s;

						// One group holds all three throws, linked by the group's id.
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity ( battleEntity.id.Value, AttackSuspendFlag.JumpingStart );

						var eventInfoEntryList = new List<float>();
						// Each delay is the throw event time minus Skill3EventTime, so it is
						// measured from the skill's start. For example, a throw event at 1.2 with
						// Skill3EventTime 0.8 gives 0.4.
						var throw1Time = battleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "goblin_15_throw1").EventTime - 
							battleEntity.battleUnitPropertySpineInfo.Value.Skill3EventTime;
						var throw2Time = battleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "goblin_15_throw2").EventTime - 
							battleEntity.battleUnitPropertySpineInfo.Value.Skill3EventTime;
						var throw3Time = battleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "goblin_15_throw3").EventTime - 
							battleEntity.battleUnitPropertySpineInfo.Value.Skill3EventTime;
						eventInfoEntryList.Add (throw1Time);
						eventInfoEntryList.Add (throw2Time);
						eventInfoEntryList.Add (throw3Time);
						// The list order sets idx, which picks the delay, the dish index and the
						// effect id SE_SkillThrow_1 to SE_SkillThrow_3.
						for (int idx = 0; idx < eventInfoEntryList.Count; idx++) {
							
							// The horizontal offset falls within plus or minus valueA_s. It is
							// drawn from the shared random service under the battle name.
							var offsetX = Contexts.Meta.RandomService.Float(_battleName, -range, range);
							var offsetY = Contexts.Meta.RandomService.Float(_battleName, -DISH_Y_VAR, DISH_Y_VAR);

							var offsetV2 = new Vector2 (offsetX, offsetY);
							var fireAtkPos = battleEntity.position.Value + offsetV2;

							var shootAtkEntity = _battleContext.LogicService.CreateCurveFireAttackEntityWithCustomPositionAndProjectile (battleEntity, 
								fireAtkPos, attackGroupE.id.Value, eventInfoEntryList [idx], GameEnums.AttackMode.OneTimeAtk, SkinViewEffectSO.GetStatic (battleEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(
								battleEntity.battleGDUnit.GDUnit.ViewID, 
								string.Format ("SE_SkillThrow_{0}", ( idx + 1) ) ), 
								1, true);
							shootAtkEntity.AddBattleUnitMORIHWADishIndex (idx);
							// A positive X offset faces right; zero or a negative offset faces
							// left.
							shootAtkEntity.ReplaceBattleFaceDir (offsetX > 0 ? GameEnums.DirX.Right : GameEnums.DirX.Left);
							shootAtkEntity.ReplaceBattleAttackUnitHitEffect( new List<String>() { "damage_003", "damage_004"}, 
								new List<String>() { "damage_critical" }, 
								UnitHitEffectType.Center);
						}
					}

				}
			}
		}
	}
}
