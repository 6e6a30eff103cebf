using System.Collections.Generic;
using Entitas;


namespace World.Badge
{
    /// <summary>
    /// Login event 정보가 변경되면, login event badge 를 갱신 시키는 시스템
    /// </summary>
    public class ContDirtyLoginEventSystem : DirtySystemReactiveBase
    {
        public ContDirtyLoginEventSystem( WorldContext worldCtx )
            : base( worldCtx )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            // The three groups are paired with three Added events, so the collector only fires
            // when one of these components is added or replaced, never when it is removed.
            return new Collector<WorldEntity>( new[] {
                context.GetGroup( WorldMatcher.WorldMainDungeonZone ),
                context.GetGroup( WorldMatcher.WorldEventMgrLoginEvent ),
                context.GetGroup( WorldMatcher.WorldEventMgrLoginEventToday )
            }, new[] { GroupEvent.Added, GroupEvent.Added, GroupEvent.Added } );
        }


        protected override bool Filter( WorldEntity entity )
        {
            // A removed component can still leave the entity collected, so this keeps only
            // entities that still hold one of the watched components.
            return entity.hasWorldMainDungeonZone ||
                   entity.hasWorldEventMgrLoginEvent ||
                   entity.hasWorldEventMgrLoginEventToday;
        }


        protected override void Execute( List<WorldEntity> entities )
        {
            // login event 정보가 update 되면, login event badge 를 다시 계산해 줌.
            Contexts.World.SetContBadgeDirty( "c#event#login#ANY#done" );
        }
    }
}
