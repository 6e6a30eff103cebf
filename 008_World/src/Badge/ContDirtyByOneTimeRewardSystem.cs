/*
 * Marks one-time-reward badges for recomputation from two sources: entities gaining the
 * taken-rewards component, and account-connect notifications from the start context. The
 * constructor registers the instance on the start listener entity, and the finalizer removes that
 * registration. Both sources reach the connect-account key through one private method.
 */
namespace World.Badge
{
    using System.Collections.Generic;
    using Entitas;

    public class ContDirtyByOneTimeRewardSystem : DirtySystemReactiveBase, IStartAnyAccConnectListener
    {
        public ContDirtyByOneTimeRewardSystem(WorldContext worldCtx) : base(worldCtx)
        {
            Contexts.Start.startListenerEntity.AddStartAnyAccConnectListener(this);
        }

        ~ContDirtyByOneTimeRewardSystem()
        {
            Contexts.Start.startListenerEntity.RemoveStartAnyAccConnectListener(this, true);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[] {
                    context.GetGroup(WorldMatcher.WorldHeroOTRTaken),
                },
                new GroupEvent[]{
                    GroupEvent.Added,
                }
            );
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldHeroOTRTaken;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Value is searched with Contains once per reward id, so one entity can mark up to
                // three keys in a single pass. Ids not listed here mark nothing.
                if (entity.worldHeroOTRTaken.Value.Contains("OTR_EVENT_NIGHTMARE"))
                {
                    Contexts.World.SetContBadgeDirty("c#otrevent#reward#OTR_EVENT_NIGHTMARE");
                }

                if (entity.worldHeroOTRTaken.Value.Contains("OTR_EVENT_CONN_ACC2"))
                {
                    SetBadgesDirtyConnAccount();
                }

                if (entity.worldHeroOTRTaken.Value.Contains("OTR_EVENT_ATTENDANCE_COMPLETE"))
                {
                    Contexts.World.SetContBadgeDirty("c#otrevent#reward#OTR_EVENT_ATTENDANCE_COMPLETE");
                }
            }
        }

        /// <summary>
        /// connType and connID are ignored, so any account connection marks the same key.
        /// </summary>
        public void OnStartAnyAccConnect(StartEntity entity, string connType, string connID)
        {
            SetBadgesDirtyConnAccount();
        }

        /// <summary>
        /// Shared by the reactive path and the connect callback, so the key string lives in one
        /// place.
        /// </summary>
        private void SetBadgesDirtyConnAccount()
        {
            Contexts.World.SetContBadgeDirty("c#otrevent#reward#OTR_EVENT_CONN_ACC2");
        }
    }
}
