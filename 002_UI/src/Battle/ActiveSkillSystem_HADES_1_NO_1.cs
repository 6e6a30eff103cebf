/*
 * Resolves a finished HADES_1_NO_1 cast into one area attack around the caster. If the owner
 * exists and the target is still in combat, the attack is timed to a Spine animation event and
 * hits enemies around the caster's own position, scaled by the skill's damage percentage. The
 * skill's configured attack action is then attached to it.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class ActiveSkillSystem_HADES_1_NO_1 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HADES_1_NO_1(BattleContext battleContext) : base(battleContext, "HADES_1_NO_1_SKILL") {}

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
						
						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
						// The delay comes from the owner's animation data, so the area hit lines
						// up with the "skill_2_atk" event instead of a fixed time.
						var aeAttackTiming = ownerE.battleUnitPropertySpineInfo.Value.TryGet( Views.SpineInfo.EventT.ActiveSkill, "skill_2_atk" ).EventTime;
						// The area is centred on the owner, not the target; the target only has to
						// be in combat for the skill to fire.
						var arealE = _battleContext.LogicService.CreateArealEffectByPos(ownerE, attackGroupE.id.Value,
							ownerE.position.Value, GameEnums.EffectTarget.ENEMY, damageScaleRatio, aeAttackTiming, GameEnums.AttackMode.AtkOnly, true);
						_battleContext.LogicService.AddAttackAction(arealE, gdSkill.attackActionA_s);
					}
				}
		}
	}
}
