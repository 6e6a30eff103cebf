/*
 * Resolves a finished SHADOW_R_3_NO_1 cast into an area hit at the target's position, plus a set
 * of debuffs. Five skill values come from game data: the damage value, then two duration and
 * percentage pairs. The area effect is timed to a Spine event and hits enemies. Next, the effect
 * set named by EFF_SET_ID is attached to it, with the durations and percentages overridden from
 * those values.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;
using Battle.ActiveSkill;
using static Views.SpineInfo;

namespace Battle
{

    public class ActiveSkillSystem_SHADOW_R_3_NO_1 : ActiveSkillSystemBase
	{
		private readonly string EFF_SET_ID = "HC_SHADOW_R_3_NO_1_SKILL";
		
		public ActiveSkillSystem_SHADOW_R_3_NO_1(BattleContext battleContext) : base(battleContext, "SHADOW_R_3_NO_1_SKILL") {}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed)
				{
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
					var targetE = _battleContext.GetEntityWithId(battleE.battleTargetInfo.Eid);
					if (ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat(targetE))
					{
						var skillID = battleE.battleActiveSkillTriggered.SkillID;
						
						var gdSkill = _gdSkillDic[skillID];
						// Unlike the other skills, valueA_s is cast and used as is, without
						// dividing by 100. A configured value of 150 is therefore passed as 150.
						var damageScaleRatio = (float)gdSkill.valueA_s;
						var silenceTime = gdSkill.valueB_s;
						var reducePct = gdSkill.valueC_s;
						var appendedDuration = gdSkill.valueD_s;
						var appendedReducePct = gdSkill.valueE_s;

						var atkDelay = ownerE.battleUnitPropertySpineInfo.Value.TryGet( Views.SpineInfo.EventT.ActiveSkill, "EC_GHANC_skill_1_atk_delay" ).EventTime;
						var atkE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
						
						var arealE = _battleContext.LogicService.CreateArealEffectByPos(ownerE, atkE.id.Value, 
							targetE.position.Value, GameEnums.EffectTarget.ENEMY, damageScaleRatio, atkDelay, AttackMode.AtkOnly, true);
						// The overrides are listed in order: the valueB/valueC pair first, then
						// the valueD/valueE pair. Reordering the list changes which pair goes with
						// which entry of the effect set.
						_battleContext.LogicService.AppendActiveEffects(arealE, ownerE, EFF_SET_ID, new List<ActiveEffectOverride>
						{
							new ActiveEffectOverride
							{
								NewDuration = silenceTime,
								NewValuePct = reducePct
							},
							new ActiveEffectOverride
							{
								NewDuration = appendedDuration,
								NewValuePct = appendedReducePct
							}
						});
					}
				}
		}
	}
}
