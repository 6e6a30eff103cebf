/*
 * Recalculates achievement progress in batches: a refresh passes every achievement-group entity,
 * then every event-achievement entity, to the world context's update methods. A countdown skips
 * the calls in between to spread the cost.
 */
using Entitas;


namespace World.Asmt
{
    public class AchieveUpdateSystem : IExecuteSystem
    {
        private readonly IGroup<WorldEntity> _achieveGroup;
        private readonly IGroup<WorldEntity> _evtAchiGroup;

        private const int EXECUTES_PER_UPDATE = 30; // 30번의 Execute per 1회 갱신
        private int _executeCountLeftForNextUpdate;

        public AchieveUpdateSystem()
        {
            _achieveGroup = Contexts.World.GetGroup( WorldMatcher.WorldAchieveGroupID );
            _evtAchiGroup = Contexts.World.GetGroup( WorldMatcher.WorldEventMgrEventAchieveAsmtID );
            _executeCountLeftForNextUpdate = 0;
        }


        public void Execute()
        {
            // The counter starts at 0, so the first call refreshes. It is then reset to 30, so the
            // next 30 calls return early and every 31st call refreshes.
            if ( _executeCountLeftForNextUpdate > 0 ) {
                _executeCountLeftForNextUpdate--;
                return;
            }

            _executeCountLeftForNextUpdate = EXECUTES_PER_UPDATE;

            foreach ( var e in _achieveGroup.GetEntities() ) {
                Contexts.World.UpdateAchievementState( e );
            }

            foreach ( var e in _evtAchiGroup.GetEntities() ) {
                Contexts.World.UpdateEventAchieveState( e );
            }
        }
    }
}
