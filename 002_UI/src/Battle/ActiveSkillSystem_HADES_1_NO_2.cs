/*
 * Resolves a finished HADES_1_NO_2 cast into a single melee stun attack on the current target. It
 * uses the base class helper, passing the skill's damage percentage, and then adds life drain to
 * the attack that the helper returns.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle
{
    //자신이 주는 피해의 100%만큼 체력 회복//
    public class ActiveSkillSystem_HADES_1_NO_2 : ActiveSkillSystemBase
	{
		public ActiveSkillSystem_HADES_1_NO_2(BattleContext battleContext) : base(battleContext, "HADES_1_NO_2_SKILL") { }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

			foreach ( var battleE in entities )
				if( battleE.isBattleDestroyed )
				{
                    var ownerE = _battleContext.GetEntityWithId( battleE.battleActiveSkillTriggered.OwnerEID );
                    var targetE = _battleContext.GetEntityWithId( battleE.battleTargetInfo.Eid );
                    if ( ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat( targetE ) )
                    {
                        var skillID = battleE.battleActiveSkillTriggered.SkillID;
						
						var gdSkill = _gdSkillDic[skillID];
						var damageScaleRatio = gdSkill.valueA_s / 100f;
						var vampRatio = 100f;
						
						// Both vamp arguments receive the same value of 100, and they are set on
						// the attack entity that the helper returns.
						ProcessSimpleMeleeAttackToOneTargetType( ownerE, targetE, damageScaleRatio, null, AttackMode.AtkStun)
							.AddBattleAttackVamp(vampRatio, vampRatio);
					}
				}
		}
	}
}
