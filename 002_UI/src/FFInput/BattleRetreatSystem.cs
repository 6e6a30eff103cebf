/*
 * Turns each battle-retreat input into a retreat-unit proxy entity in the named battle's context.
 * The proxy carries the world unit id, the slot it leaves, the destination slot and the user team.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Hands a player's unit leaving its battle slot to that battle as a retreat-unit proxy.
    /// </summary>
    public class BattleRetreatSystem : ReactiveSystem<InputEntity> {
        public BattleRetreatSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputBattleRetreat);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputBattleRetreat;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                var retreat = e.fFInputBattleRetreat;
                // Makes one proxy per collected input, so retreats from several battles in the
                // same frame each reach their own battle context.
                Contexts.Battle(retreat.BattleName).CreateEntity()
                    .AddBattleProxyRetreatUnit(retreat.WorldUnitEid, retreat.SlotIdx, retreat.DstSlotIdx, GameEnums.TeamType.User);
            }
        }
    }
}
