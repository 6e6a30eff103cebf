/*
 * Reacts to the common value popup UI event component on input entities, taking the single
 * collected entity on each run and reading its event type.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    public class UIEventHandlingSystem : ReactiveSystem<InputEntity> {
        public UIEventHandlingSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputUIEventCommonValuPopup);
        }

        protected override bool Filter(InputEntity entity) {

            return entity.hasFFInputUIEventCommonValuPopup;
        }

        protected override void Execute(List<InputEntity> entities) {
            // SingleEntity throws in Entitas unless the collector holds exactly one entity, so two
            // popup events in one frame fail here.
            var entity = entities.SingleEntity();
            if (entity.hasFFInputUIEventCommonValuPopup) {
                var eventType = entity.fFInputUIEventCommonValuPopup.EventType;
            }
        }
    }
}
