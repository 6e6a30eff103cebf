/*
 * Resolves the BEATRICE_SKILL trigger. After the base pass, each trigger entity that is flagged
 * destroyed and has a valid owner does one of two things: if its target is out of combat, it
 * cancels the owner's attack; otherwise it opens a new attack group and launches an anchor attack
 * at that target.
 */
using System.Collections.Generic;

namespace Battle
{
    public class ActiveSkillSystem_BEATRICE : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_BEATRICE(BattleContext battleContext) : base(battleContext, "BEATRICE_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleEntity in entities)
            {
                if (!battleEntity.isBattleDestroyed)
                    continue;

                var owner = _battleContext.GetEntityWithId(battleEntity.battleActiveSkillTriggered.OwnerEID);

                if (!IsOwnerValid(owner))
                    continue;

                var skillId = battleEntity.battleActiveSkillTriggered.SkillID;
                _ = _gdSkillDic[skillId];
                var targetEntity = _battleContext.GetEntityWithId(battleEntity.battleTargetInfo.Eid);
                // A target outside combat gets no anchor attack; the owner's attack is cancelled
                // and the loop moves to the next entity.
                if (!_battleContext.LogicService.IsBtlUnitInCombat(targetEntity))
                {
                    _battleContext.LogicService.CancelAttack(owner);
                    continue;
                }

                // The new group's id is passed to the anchor attack below, which ties that attack
                // to this group.
                var attackEntity =
                    _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value,
                        AttackSuspendFlag.CAN_TRIGGER_ACTIVE);

                _battleContext.LogicService.CreateBEATRICEAnchorAttack(owner, targetEntity, attackEntity.id.Value, 0f,
                    0.4f, 0.15f);
            }
        }
    }
}
