/*
 * Turns an open-village-building input into a flag on the main battle's state entity and logs a
 * tutorial progress event through the SDK helper.
 */
using System.Collections.Generic;
using Controllers;
using Entitas;

namespace FFInput {
    public class OpenVillageBuildingSystem : ReactiveSystem<InputEntity> {
        public OpenVillageBuildingSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputOpenVillageBuilding);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputOpenVillageBuilding;
        }

        protected override void Execute(List<InputEntity> entities) {
            // Each collected entity repeats the same flag set and log call, so two inputs in one
            // batch log the event twice; the input entities are not destroyed here.
            foreach (var e in entities) {
                Contexts.BattleManager("MainBattle").btlMgrStateEntity.isBtlMgrOpenVillageBuilding = true;
                SDKHelper.Instance.LogEvent("tutorial progress", "tutorial_ 32", true);
            }
        }
    }
}
