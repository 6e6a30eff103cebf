/*
 * Reacts when an entity gains or replaces a main dungeon zone, connection-time event, today's
 * connection-time event or current connection time component. The collector only listens for
 * additions, so removals never trigger it.
 */
using System.Collections.Generic;
using Entitas;


namespace World.Badge
{
    /// <summary>
    /// Connection time event 정보의 변경을 감지하는 시스템
    /// </summary>
    public class ContDirtyConnTimeEventSystem : DirtySystemReactiveBase
    {
        public ContDirtyConnTimeEventSystem( WorldContext worldCtx )
            : base( worldCtx )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            // The group array and the GroupEvent array are paired index by index, so adding a
            // group needs a matching entry.
            return new Collector<WorldEntity>( new[] {
                context.GetGroup( WorldMatcher.WorldMainDungeonZone ),
                context.GetGroup( WorldMatcher.WorldEventMgrConnTimeEvent ),
                context.GetGroup( WorldMatcher.WorldEventMgrConnTimeEventToday ),
                context.GetGroup( WorldMatcher.WorldConnTimeNow )
            }, new[] { GroupEvent.Added, GroupEvent.Added, GroupEvent.Added, GroupEvent.Added } );
        }


        /// <summary>
        /// Re-checks presence at processing time, because an entity may lose all four components
        /// between collection and execution and would otherwise be handled without them.
        /// </summary>
        protected override bool Filter( WorldEntity entity )
        {
            return entity.hasWorldMainDungeonZone ||
                   entity.hasWorldEventMgrConnTimeEvent ||
                   entity.hasWorldEventMgrConnTimeEventToday ||
                   entity.hasWorldConnTimeNow;
        }


        protected override void Execute( List<WorldEntity> entities )
        {
        }
    }
}
