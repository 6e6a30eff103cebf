/*
 * When a trigger of this skill ends, the owner hits the target once in melee. It then places a
 * crowd-control area effect at the owner's position, with a custom CC effect and the same attack
 * action. Last, it shows the skill's effect group at the owner. All of this needs an existing
 * owner and a target in combat.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
	public class ActiveSkillSystem_HUMAN_G_006: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HUMAN_G_006 (BattleContext battleContext) : base (battleContext, "HUMAN_G_006_SKILL") {
			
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
						// For example, valueA_s of 200 gives a melee bonus of 2.0.
						var dmg = (float) gdActiveSkill.valueA_s / 100f;
						var attackID = gdActiveSkill.attackActionA_s;
							
						ProcessSimpleMeleeAttackToOneTargetType (battleEntity, targetEntity, dmg, attackID);

						var range = gdActiveSkill.valueA_s;
						var ccDuration = 0.5f;

						// The area effect gets its own group, separate from the melee hit. Its
						// target type is OnlyDestination, and 0.5 is passed after the range.
						var physicalAtkGroupEnt = _battleContext.LogicService.CreateAttackGroupEntity(battleEntity.id.Value, AttackSuspendFlag.None);
						var ccAtkEnt = _battleContext.LogicService.CreateArealEffectByPos(battleEntity, physicalAtkGroupEnt.id.Value, battleEntity.position.Value,
							GameEnums.EffectTarget.OnlyDestination, range, ccDuration, GameEnums.AttackMode.OneTimeAtk);
						_battleContext.LogicService.AddAttackAction (ccAtkEnt, gdActiveSkill.attackActionA_s);
						// The CC effect is chosen by the string id given here.
						ccAtkEnt.AddBattleAttackCustomCCEffect ("plants_bind_eff_1");

						//======View Effect======
						var totalEffectData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData (battleEntity.battleGDUnit.GDUnit, (int) EffectVar.ID.ACTIVE_SKILL_NO_STATE);
						totalEffectData.Pos = battleEntity.position.Value.ToUnityVector();
						totalEffectData.FaceDir = battleEntity.battleFaceDir.Value;
						totalEffectData.behaviorData.Direction = battleEntity.battleFaceDir.Value;
						var viewEffGentity = _battleContext.CreateEntity ();
						viewEffGentity.AddBattleViewEffectGroup (totalEffectData, true);
					}
				}
			}
		}
	}
}
