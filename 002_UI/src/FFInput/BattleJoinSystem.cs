/*
 * Turns each battle-join input into a join-unit proxy entity inside the battle context for the
 * named battle. The proxy always carries the user team, together with the world unit id and slot
 * index from the input.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Hands a player's unit joining a battle slot to that battle as a join-unit proxy.
    /// </summary>
    public class BattleJoinSystem : ReactiveSystem<InputEntity> {
        public BattleJoinSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputBattleJoin);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputBattleJoin;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                var join = e.fFInputBattleJoin;
                // Makes one proxy per input entity, so several joins collected in the same frame
                // all go through, in collection order.
                Contexts.Battle(join.BattleName).CreateEntity()
                    .AddBattleProxyJoinUnit(join.WorldUnitEid, join.SlotIdx, GameEnums.TeamType.User);
            }
        }
    }
}
