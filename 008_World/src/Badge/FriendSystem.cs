/*
 * Marks the friend request and friend point badges dirty when a friend UID key, friend point or
 * friend component is added to a world entity.
 */
using System.Collections.Generic;
using Entitas;
using World;
using World.Badge;
using FF.Res;

namespace World.Badge
{
    public class FriendSystem : DirtySystemReactiveBase
    {
        public FriendSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // Each of the three groups reports Added events, paired by index with the event array.
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                
                context.GetGroup(WorldMatcher.WorldFriendUIDKey), 
                context.GetGroup(WorldMatcher.WorldFriendFrPoint),
                context.GetGroup(WorldMatcher.WorldFriendFriend),
            }, new GroupEvent[]
            {
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldFriendUIDKey || entity.hasWorldFriendFrPoint || entity.hasWorldFriendFriend;
        }

        /// <summary>
        /// Both badges are marked together once per batch, whichever of the three components
        /// triggered it.
        /// </summary>
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.World.SetContBadgeDirty("c#friend#requested");
            Contexts.World.SetContBadgeDirty("c#friend#send_receive_point");
        }
    }
}
