using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Hands a swap of two player's units (one leaves the field, the other takes its place) to
    /// the battle as a swap-unit proxy.
    /// </summary>
    public class BattleSwapSystem : ReactiveSystem<InputEntity> {
        public BattleSwapSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputBattleSwap);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputBattleSwap;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                var swap = e.fFInputBattleSwap;
                Contexts.Battle(swap.BattleName).CreateEntity()
                    .AddBattleProxySwapUnit(GameEnums.TeamType.User, swap.SrcWorldUnitEid, swap.DstWorldUnitEid);
            }
        }
    }
}
