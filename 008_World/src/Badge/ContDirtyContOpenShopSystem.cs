/*
 * Marks the free-tab, free-product, subscription and limited-free shop badge keys when
 * content-open notifications concern the GDShopPrd feature. The constructor subscribes to
 * feature-instance-key and time-state notifications on the start listener entity, and the
 * finalizer unsubscribes. Keys are marked from these two callbacks, both through SetBadgesDirty.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;
    using FF.GameOpera.JsonObject;

    public class ContDirtyContOpenShopSystem : DirtySystemReactiveBase, IStartContOpenAnyFeatInstKeyListener, IStartContOpenAnyTimeStateListener
    {
        public ContDirtyContOpenShopSystem(WorldContext worldCtx) : base(worldCtx)
        {
            Contexts.Start.startListenerEntity.AddStartContOpenAnyFeatInstKeyListener(this);
            Contexts.Start.startListenerEntity.AddStartContOpenAnyTimeStateListener(this);
        }

        ~ContDirtyContOpenShopSystem()
        {
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyFeatInstKeyListener(this, true);
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyTimeStateListener(this, true);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The two groups pair by position with the two Added events, matching the two tests in
            // Filter.
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldContOpenPlayCount),
                    context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldContOpenPlayCount || entity.hasWorldMainDungeonZone;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
        }

        /// <summary>
        /// Marks all nine shop keys together; callers cannot pick a subset.
        /// </summary>
        private void SetBadgesDirty()
        {
            Contexts.World.SetContBadgeDirty("c#shop#freetab#daily_pack");
            Contexts.World.SetContBadgeDirty("c#shop#freetab#weekly_pack");
            Contexts.World.SetContBadgeDirty("c#shop#freetab#monthly_pack");
            Contexts.World.SetContBadgeDirty("c#shop#prd#free#daily");
            Contexts.World.SetContBadgeDirty("c#shop#prd#free#weekly");
            Contexts.World.SetContBadgeDirty("c#shop#prd#free#monthly");
            Contexts.World.SetContBadgeDirty("c#shop#prd#subscr#normal");
            Contexts.World.SetContBadgeDirty("c#shop#prd#subscr#premium");
            Contexts.World.SetContBadgeDirty("c#shp#limit#free");
        }

        public void OnStartContOpenAnyFeatInstKey(StartEntity entity, string featInstKey, ContOpenFeat feature, string instID)
        {
            // Only feature-key changes for GDShopPrd count; other features are ignored.
            if (feature == FF.GameOpera.JsonObject.ContOpenFeat.GDShopPrd)
            {
                SetBadgesDirty();
            }
        }

        public void OnStartContOpenAnyTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double preT, double startT, double endT, double postT)
        {
            // Time-state events carry no feature argument, so the feature is read from the
            // entity's feature-instance-key component. Entities without that component are skipped
            // before it is read.
            if (entity.hasStartContOpenFeatInstKey && entity.startContOpenFeatInstKey.Feature == FF.GameOpera.JsonObject.ContOpenFeat.GDShopPrd)
            {
                SetBadgesDirty();
            }
        }
    }
}
