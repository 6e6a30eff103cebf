/*
 * Resolves Helena attack entities once their pre-attack delay has counted down to zero or below,
 * split by attack mode. NormalAttackResultSystem handles normal attacks, and
 * SkillAttackResultWithAttackActionSystem selects the other modes that carry an attack action ID,
 * leaving execution to its base class NewAttackResultSystem. Normal attacks form a chain: each
 * resolved hit spawns the next one while the target is still in combat, and the resolved entity is
 * then handed to DestoryAttackEntity.
 */
using Entitas;
using UnityEngine;
using FF;
using GameEnums;
using System.Collections.Generic;

namespace Battle.Helena
{
	public class NormalAttackResultSystem : ReactiveSystem<BattleEntity>
	{
		BattleContext _battleContext;

		public NormalAttackResultSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			// The collector fires on every add or replace of the pre-attack timer, so this
			// re-checks that the timer has reached zero or below and that attacker and target info
			// exist.
			return entity.hasBattleHelenaAttack && entity.battleAttackMode.Value == AttackMode.NORMAL_ATTACK && entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0;
		}


		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var entity in entities) {
				// An attack that can no longer activate is only flagged destroyed and skipped, so
				// it spawns no follow-up hit.
				if (!_battleContext.LogicService.IsAttackActivationAvail(entity)) {
                    entity.isBattleDestroyed = true;
					continue;
                }

				var helenaUnitE = _battleContext.GetEntityWithId(entity.battleAttackerInfo.Eid);

                //获取攻击目标实体,可能会超出攻击距离范围
                var enemyUnit = _battleContext.LogicService.GetAttackTargetEntityForAttackResult(entity);

                _battleContext.LogicService.ProcessSingleAttackResult(entity, enemyUnit);
                // The follow-up is created only if the target is still in combat after this hit,
                // so a kill ends the chain.
                if (_battleContext.LogicService.IsBtlUnitInCombat(enemyUnit))
                {
                    BattleEntity attackGE = _battleContext.LogicService.CreateAttackGroupEntity(helenaUnitE.id.Value, AttackSuspendFlag.HELENA_NORMAL_ATTACK);
                    // Order caps the chain: an attack with Order 3 spawns one with Order 4, and
                    // that one spawns nothing; the gap comes from the spine atk_interval event
                    // time.
                    if (entity.battleHelenaAttack.Order < 4) {
                        var interval = helenaUnitE.battleUnitPropertySpineInfo.Value.TryGet(Views.SpineInfo.EventT.AttackAction, "atk_interval").EventTime;
                        _battleContext.LogicService.CreateAttackEntity_HELENA(helenaUnitE, enemyUnit, attackGE.id.Value, interval, AttackMode.NORMAL_ATTACK, 5, entity.battleHelenaAttack.Order + 1);
                    }

                }

                _battleContext.LogicService.DestoryAttackEntity(entity);
            }
		}
	}

	public class SkillAttackResultWithAttackActionSystem : NewAttackResultSystem
    {
        public SkillAttackResultWithAttackActionSystem(BattleContext battleContext) : base(battleContext)
        {
        }
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
		}
		protected override bool Filter(BattleEntity entity)
		{
			// Same conditions as the skill result filter, plus an attack action ID.
			return entity.hasBattleHelenaAttack && entity.battleAttackMode.Value != AttackMode.NORMAL_ATTACK && entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0 && entity.hasBattleAttackActionID;
		}

    }
}
