/*
 * Watches world entities that gain a vault value or an inventory item count. It raises the
 * consumable-updated flag on the single target entity. Other systems can then react to that one
 * flag instead of to each item.
 */
using System.Collections.Generic;
using Entitas;

namespace World
{
    /// <summary>
    /// 消耗品道具通知更新值系统.
    /// worldConsumableUpdateTargetEntity
    /// </summary>
    public class ConsumableUpdateNotiSystem : ReactiveSystem<WorldEntity>
    {
        public ConsumableUpdateNotiSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(new[]
            {
                context.GetGroup(WorldMatcher.WorldVaultValue),
                context.GetGroup(WorldMatcher.WorldInvenItemCount),
            }, new[]
            {
                GroupEvent.Added,
                GroupEvent.Added,
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Checked again because a component may be removed between collection and execution.
            return entity.hasWorldVaultValue || entity.hasWorldInvenItemCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Set once per batch, however many entities changed.
            Contexts.World.worldConsumableUpdateTargetEntity.ReplaceWorldConsumableValueUpdated(true);
        }
    }
}
