/*
 * Marks the named battle manager's state entity as having finished preloading units when a
 * matching input arrives, provided that battle manager has a state entity.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    public class PreloadUnitFinishedSystem : ReactiveSystem<InputEntity> {
        public PreloadUnitFinishedSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputPreloadUnitFinished);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputPreloadUnitFinished;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                string btlMgrID = e.fFInputPreloadUnitFinished.BattleName;
                // This return ends the whole batch, not just this entity, so later inputs in the
                // list are not handled in this run.
                if (!Contexts.BattleManager(btlMgrID).isBtlMgrState) {
                    return;
                }
                Contexts.BattleManager(btlMgrID).btlMgrStateEntity.isBtlMgrPreloadUnitFinished = true;
            }
        }
    }
}
