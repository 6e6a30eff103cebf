/*
 * Acts on the player's confirmation of the main battle's defeat. It moves the main battle manager
 * from the Defeat state to End, and only when the manager is currently in Defeat.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// The player confirmed the main battle's defeat: the main battle leaves Defeat for End.
    /// </summary>
    public class MainBattleDefeatConfirmSystem : ReactiveSystem<InputEntity> {
        public MainBattleDefeatConfirmSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputMainBattleDefeatConfirm);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.isFFInputMainBattleDefeatConfirm;
        }

        protected override void Execute(List<InputEntity> entities) {
            // Ignores how many confirm inputs were collected; one batch causes at most one
            // transition.
            var stateEntity = Contexts.BattleManager(GameConsts.BattleNameConst.MainBattleName).btlMgrStateEntity;
            // Confirmation outside Defeat is ignored, so a stray or repeated confirm cannot end a
            // battle still in combat.
            if (stateEntity.isBtlMgrStateDefeat) {
                stateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Defeat, GameEnums.BattleState.End, 0);
            }
        }
    }
}
