/*
 * Marks the mail-to-all badge for recomputation from four sources. One is entities gaining a
 * message state; the other three are content-open notifications from the start context (feature
 * instance key, hash object and time state). The constructor registers all three listeners and the
 * finalizer removes them. Every path ends in SetBadgesDirty, which marks a single key.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;
    using FF.GameOpera.JsonObject;

    public class ContDirtyContOpenMailToAllSystem : DirtySystemReactiveBase, IStartContOpenAnyFeatInstKeyListener, IStartContOpenAnyHashObjListener, IStartContOpenAnyTimeStateListener
    {
        public ContDirtyContOpenMailToAllSystem(WorldContext worldCtx) : base(worldCtx)
        {
            Contexts.Start.startListenerEntity.AddStartContOpenAnyFeatInstKeyListener(this);
            Contexts.Start.startListenerEntity.AddStartContOpenAnyHashObjListener(this);
            Contexts.Start.startListenerEntity.AddStartContOpenAnyTimeStateListener(this);
        }

        ~ContDirtyContOpenMailToAllSystem()
        {
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyFeatInstKeyListener(this, true);
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyHashObjListener(this, true);
            Contexts.Start.startListenerEntity.RemoveStartContOpenAnyTimeStateListener(this, true);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldMsgMgrMsgState),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldMsgMgrMsgState;
        }

        /// <summary>
        /// The entities are not inspected, so any batch reaching here marks the key once.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            SetBadgesDirty();
        }

        private void SetBadgesDirty()
        {
            Contexts.World.SetContBadgeDirty("c#mail#mailtoall#valu");
        }

        public void OnStartContOpenAnyFeatInstKey(StartEntity entity, string featInstKey, ContOpenFeat feature, string instID)
        {
            // Only the ChattingChannel feature counts here; feature-key changes for other features
            // are ignored.
            if (feature == FF.GameOpera.JsonObject.ContOpenFeat.ChattingChannel)
            {
                SetBadgesDirty();
            }
        }

        /// <summary>
        /// Unlike the feature-key callback, this does no filtering: any content-open object change
        /// marks the key.
        /// </summary>
        public void OnStartContOpenAnyHashObj(StartEntity entity, string hash, ContOpen obj)
        {
            SetBadgesDirty();
        }

        /// <summary>
        /// Any time-state transition marks the key, for any loop index or time window; the times
        /// themselves are ignored.
        /// </summary>
        public void OnStartContOpenAnyTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double preT, double startT, double endT, double postT)
        {
            SetBadgesDirty();
        }
    }
}
