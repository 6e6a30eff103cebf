/*
 * Marks the six timed-dungeon badge keys from two sources: entities gaining a content-open play
 * count, and three content-open notifications from the start context. The constructor subscribes
 * to feature-instance-key, hash-object and time-state notifications, and the finalizer
 * unsubscribes. All paths call SetBadgesDirty, which goes through the base SetDirty helper rather
 * than calling the world context directly.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;
    using FF.GameOpera.JsonObject;

    public class ContDirtyContOpenTimedDgnSystem : DirtySystemReactiveBase, IStartContOpenAnyFeatInstKeyListener, IStartContOpenAnyHashObjListener, IStartContOpenAnyTimeStateListener
    {
        public ContDirtyContOpenTimedDgnSystem(WorldContext worldCtx) : base(worldCtx)
        {
            Contexts.Start.startListenerEntity.AddStartContOpenAnyFeatInstKeyListener(this);
            Contexts.Start.startListenerEntity.AddStartContOpenAnyHashObjListener(this);
            Contexts.Start.startListenerEntity.AddStartContOpenAnyTimeStateListener(this);
        }

        ~ContDirtyContOpenTimedDgnSystem()
        {
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyFeatInstKeyListener(this, true);
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyHashObjListener(this, true);
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyTimeStateListener(this, true);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldContOpenPlayCount),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldContOpenPlayCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Empty batches return early. Otherwise the keys are marked once per batch, whatever
            // the entity count.
            if (entities.Count == 0)
            {
                return;
            }

            SetBadgesDirty();
        }
        /// <summary>
        /// These are the same six keys the unlock-driven system marks: incident with its dps, slime
        /// and def variants, plus assault and clash.
        /// </summary>
        private void SetBadgesDirty()
        {
            SetDirty("c#timeddgn#incident");
            SetDirty("c#timeddgn#incident#dps");
            SetDirty("c#timeddgn#incident#slime");
            SetDirty("c#timeddgn#incident#def");
            SetDirty("c#timeddgn#assault");
            SetDirty("c#timeddgn#clash");
        }

        public void OnStartContOpenAnyFeatInstKey(StartEntity entity, string featInstKey, ContOpenFeat feature, string instID)
        {
            // Only GDTimedDgn feature-key changes count here.
            if (feature == FF.GameOpera.JsonObject.ContOpenFeat.GDTimedDgn)
            {
                SetBadgesDirty();
            }
        }

        /// <summary>
        /// The hash-object and time-state callbacks have no feature check, so any content-open
        /// change marks the timed-dungeon keys.
        /// </summary>
        public void OnStartContOpenAnyHashObj(StartEntity entity, string hash, ContOpen obj)
        {
            SetBadgesDirty();
        }

        public void OnStartContOpenAnyTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double preT, double startT, double endT, double postT)
        {
            SetBadgesDirty();
        }
    }
}
