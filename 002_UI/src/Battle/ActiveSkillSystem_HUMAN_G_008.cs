/*
 * Fires one projectile that follows the target, after a delay taken from an animation event. It
 * has a bonus of 0 and damage based on max HP from valueA_s, and is flagged as the main attack.
 */
using Views.ActiveSkill;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Entitas;
using static Views.SpineInfo;

namespace Battle
{
	public class ActiveSkillSystem_HUMAN_G_008: ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HUMAN_G_008 (BattleContext battleContext) : base (battleContext, "HUMAN_G_008_SKILL") {
			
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

						// The delay is measured from Skill3EventTime. For example, a throw event
						// at 1.1 with Skill3EventTime 0.7 gives 0.4.
						var atkIntervalSec = battleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "human_g_008_throw").EventTime - 
							battleEntity.battleUnitPropertySpineInfo.Value.Skill3EventTime;

						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity (battleEntity.id.Value, AttackSuspendFlag.JumpingStart);
						// The projectile's effect id is resolved for the owner's skin from
						// "SE_SkillThrow".
						var attackE = _battleContext.LogicService.CreateFollowFireAttackEntity (battleEntity , targetEntity , attackGroupE.id.Value, atkIntervalSec, GameEnums.AttackMode.OneTimeAtk, 1, true, 
							SkinViewEffectSO.GetStatic (battleEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(
							battleEntity.battleGDUnit.GDUnit.ViewID, 
							"SE_SkillThrow" ) );

						// The bonus is 0. The skill's value goes into the max-HP proportion
						// component instead, with 100 as its first argument.
						attackE.AddBattleActiveSkillBonus (0f);
						var ratioDmg = gdActiveSkill.valueA_s;
						attackE.AddBattleAttackMaxHPProportionDmg (100, ratioDmg);
						attackE.isBattleMainAttack = true;
					}

				}
			}
		}
	}
}
