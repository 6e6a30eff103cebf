/*
 * Flags the in-app reward event badge for recalculation whenever in-app event data, today's in-app
 * event data or a hero shop in-app count is added or replaced on an entity.
 */
using System.Collections.Generic;
using Entitas;


namespace World.Badge
{
    /// <summary>
    /// In-App event (이벤트 상품화 이벤트) 정보가 변경되면, IAR(In-App rewards) badge 를 갱신 시키는 시스템
    /// </summary>
    public class ContDirtyIAREventSystem : DirtySystemReactiveBase
    {
        public ContDirtyIAREventSystem( WorldContext worldCtx )
            : base( worldCtx )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            // Both arrays must keep the same length and order, one GroupEvent per watched group.
            return new Collector<WorldEntity>( new[] {
                context.GetGroup( WorldMatcher.WorldEventMgrIAREvent ),
                context.GetGroup( WorldMatcher.WorldEventMgrIAREventToday ),
                context.GetGroup( WorldMatcher.WorldHeroShopInAppCount ),
            }, new[] { GroupEvent.Added, GroupEvent.Added, GroupEvent.Added } );
        }


        protected override bool Filter( WorldEntity entity )
        {
            return entity.hasWorldEventMgrIAREvent ||
                   entity.hasWorldEventMgrIAREventToday ||
                   entity.hasWorldHeroShopInAppCount;
        }


        /// <summary>
        /// One fixed badge key is flagged per batch, however many entities were collected, so many
        /// changes in one frame produce a single recalculation request.
        /// </summary>
        protected override void Execute( List<WorldEntity> entities )
        {
            Contexts.World.SetContBadgeDirty( "c#event#inappreward#ANY#done" );
        }
    }
}
