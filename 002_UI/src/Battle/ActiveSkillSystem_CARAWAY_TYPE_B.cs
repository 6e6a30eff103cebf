/*
 * Resolves the CARAWAY_TYPE_B_SKILL trigger. After the base pass, each trigger entity flagged
 * destroyed with a valid owner restarts that owner's attack sequence, offset by timings read from
 * the owner's spine info.
 */
using System.Collections.Generic;

namespace Battle
{
    public class ActiveSkillSystem_CARAWAY_TYPE_B : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_CARAWAY_TYPE_B(BattleContext battleContext) : base(battleContext, "CARAWAY_TYPE_B_SKILL")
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

                var spineInfo = owner.battleUnitPropertySpineInfo.Value;
                var spineInfoEvent = spineInfo.TryGet(Views.SpineInfo.EventT.ATTACK, "contract");
                // Unlike type A, this subtracts SkillTypeBEventTime, e.g. contract 1.0 - 0.3 =
                // 0.7. An earlier contract event would give a negative offset.
                var attackTimeOffset =
                    spineInfoEvent.EventTime - spineInfo.SkillTypeBEventTime;

                owner.ReplaceBattleUnitAttackSequence(0, attackTimeOffset, true);
            }
        }
    }
}
