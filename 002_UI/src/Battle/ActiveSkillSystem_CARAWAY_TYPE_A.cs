/*
 * Resolves the CARAWAY_TYPE_A_SKILL trigger. After the base pass, each trigger entity flagged
 * destroyed with a valid owner restarts that owner's attack sequence, offset by timings read from
 * the owner's spine info.
 */
using System.Collections.Generic;

namespace Battle
{
    public class ActiveSkillSystem_CARAWAY_TYPE_A : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_CARAWAY_TYPE_A(BattleContext battleContext) : base(battleContext, "CARAWAY_TYPE_A_SKILL")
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
                // The offset is the ATTACK "contract" event time minus the type A skill event
                // time, e.g. 1.2 - 0.5 = 0.7.
                var attackTimeOffset =
                    spineInfoEvent.EventTime - spineInfo.SkillTypeAEventTime;

                owner.ReplaceBattleUnitAttackSequence(0, attackTimeOffset, true);
            }
        }
    }
}
