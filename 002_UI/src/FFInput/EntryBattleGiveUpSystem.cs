/*
 * Handles give-up inputs for entry battles by forcing the named battle's manager from combat into
 * defeat. It sets the state transition and the GiveUp defeat type. It also creates a
 * battle-defeated proxy entity in the same manager context, so anything reacting to a lost battle
 * hears about it.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Giving up an entry battle loses it: a battle in combat moves to Defeat with the GiveUp
    /// defeat type, as a lost fight does.
    /// </summary>
    public class EntryBattleGiveUpSystem : ReactiveSystem<InputEntity> {
        public EntryBattleGiveUpSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputEntryBattleGiveUp);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputEntryBattleGiveUp;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                var battleName = e.fFInputEntryBattleGiveUp.BattleName;
                var battleManagerContext = Contexts.BattleManager(battleName);
                var stateEntity = battleManagerContext.btlMgrStateEntity;
                // A battle not in combat is left alone, so a give-up that arrives before or after
                // the fight does nothing and adds no defeat proxy.
                if (!stateEntity.isBtlMgrStateCombat) {
                    continue;
                }
                // Uses Replace, so this overwrites any transition already pending on the state
                // entity. The third value is passed as 0.
                stateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.COMBAT, GameEnums.BattleState.DEFEAT, 0);
                stateEntity.ReplaceBtlMgrTransitToDefeat(GameEnums.BattleDefeatType.GiveUp);
                // The proxy entity is separate from the state entity, which carries only the
                // transition and its type.
                battleManagerContext.CreateEntity().ReplaceBtlMgrProxyBattleDefeated(battleName, GameEnums.BattleDefeatType.GiveUp);
            }
        }
    }
}
