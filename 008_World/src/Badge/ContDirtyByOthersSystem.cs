/*
 * Marks inventory, mail, storybook and assignment badge keys for recomputation when entities gain
 * any of seven world components. Execute walks the collected entities and marks keys for each
 * component an entity carries. Only after the loop does it mark the gacha-piece key, and only if
 * some item-count change in the batch involved hard currency. Item categories come from the
 * game-data context, looked up by item ID.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByOthersSystem : DirtySystemReactiveBase
    {
        public ContDirtyByOthersSystem(WorldContext worldCtx) : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The group array and the GroupEvent array are matched by position. A new group
            // therefore needs its own Added entry, plus a matching test in Filter and in Execute.
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldInvenItemCount),
                    context.GetGroup(WorldMatcher.WorldConfNewAdded),
                    context.GetGroup(WorldMatcher.WorldMsgMgrMsgState),
                    context.GetGroup(WorldMatcher.WorldMessageGUID),
                    context.GetGroup(WorldMatcher.WorldStoryBookState),
                    context.GetGroup(WorldMatcher.WorldHeroVillageOpens),
                    context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldInvenItemCount || entity.hasWorldConfNewAdded || entity.hasWorldMsgMgrMsgState || entity.hasWorldMessageGUID || entity.hasWorldStoryBookState || entity.hasWorldHeroVillageOpens || entity.hasWorldMainDungeonZone;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Accumulates over the whole batch, so the gacha-piece key is marked at most once per
            // Execute, however many currency entities arrive.
            bool shouldNotify = false;

            foreach (var entity in entities)
            {
                // Only count changes for items whose category is HardCurrency set the flag. Other
                // categories leave it as it was.
                if (entity.hasWorldInvenItemCount)
                {
                    var itemID = entity.worldInvenItemID.Value;
                    var item = Contexts.GameData.GetItem(itemID);

                    shouldNotify |= item.Category == GameEnums.ItemCategory.HardCurrency;
                }

                // New-added entities mark inventory keys only when they also carry an item ID.
                // Other new-added entities are skipped here.
                if (entity.hasWorldConfNewAdded && entity.hasWorldInvenItemID)
                {
                    var itemID = entity.worldInvenItemID.Value;
                    var item = Contexts.GameData.GetItem(itemID);

                    // The category name becomes part of the key. For example, an item of category
                    // HardCurrency marks c#inven#new#HardCurrency. The generic new-item key below
                    // is marked for every category.
                    Contexts.World.SetContBadgeDirty($"c#inven#new#{item.Category}");
                    Contexts.World.SetContBadgeDirty("c#inven#new_item_in_inven");
                }

                // Message-state changes and message GUIDs both mark the same mail key.
                if (entity.hasWorldMsgMgrMsgState)
                {
                    Contexts.World.SetContBadgeDirty("c#mail#valu");
                }

                if (entity.hasWorldMessageGUID)
                {
                    Contexts.World.SetContBadgeDirty("c#mail#valu");
                }

                // Village openings share the five storybook keys with storybook-state changes and
                // also mark the five assignment keys below. An entity with village opens therefore
                // marks ten keys.
                if (entity.hasWorldStoryBookState || entity.hasWorldHeroVillageOpens)
                {
                    Contexts.World.SetContBadgeDirty("c#book#unlock#ready");
                    Contexts.World.SetContBadgeDirty("c#book#unlock#ready#general");
                    Contexts.World.SetContBadgeDirty("c#book#unlock#ready#character");
                    Contexts.World.SetContBadgeDirty("c#book#unlock#ready#synergy");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook_lib#done");
                }
                
                if(entity.hasWorldHeroVillageOpens)
                {
                    Contexts.World.SetContBadgeDirty("c#asmt#quest#daily#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#quest#weekly#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#achieve#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#featachi#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#nbachi#done");
                }
            }

            if (shouldNotify)
            {
                Contexts.World.SetContBadgeDirty("c#inven#usable#gachapiece");
            }
        }
    }
}
