/*
 * Cases that decide when a body effect on a battle entity is cleared.
 */
namespace FF.EntityView
{
    public class BattleView
    {
        public enum BodyEffectClearType
        {
            AfterTime,
            WhenStunFinished,
            EntityDestroyed,
            Manual,
            BattleEnd,
            CLEAR_WITH_MINUS_DURATION,
            /// <summary>
            /// These aliases add no cases: BATTLE_ENDED, ON_BATTLE_WIN and ByBattleEnd all equal
            /// BattleEnd (4), so a switch cannot tell them apart.
            /// </summary>
            BATTLE_ENDED = BattleEnd,
            ON_BATTLE_WIN = BattleEnd,
            TIME_DURATION = AfterTime,
            ByBattleEnd = BattleEnd,
            STUN_END = WhenStunFinished,
            REFERENCED_ENTITY_DESTROYED = EntityDestroyed,
        }

    }
}
