/*
 * When a trigger of this skill ends, the owner hits the target once in melee with a bonus of 0.
 * The skill's effect group is then shown at the target's position with the owner's facing.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using FENVOLIA.Helper;
using Views.ActiveSkill;

namespace Battle
{
	public class ActiveSkillSystem_HUMAN_G_007: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HUMAN_G_007 (BattleContext battleContext) : base (battleContext, "HUMAN_G_007_SKILL") {
			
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
						var attackAction = gdActiveSkill.attackActionA_s;

						// The helper's default attack mode is used here, since no mode is passed.
						ProcessSimpleMeleeAttackToOneTargetType (battleEntity, targetEntity, 0f, attackAction);

						
						//======View Effect======
						var totalEffectData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData (battleEntity.battleGDUnit.GDUnit, (int) EffectVar.ID.ACTIVE_SKILL_NO_STATE);
						// The effect is positioned at the target, but its facing comes from the
						// owner.
						totalEffectData.Pos = targetEntity.position.Value.ToUnityVector();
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
