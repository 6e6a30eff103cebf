/*
 * Refreshes every story-book entity's state through UpdateStoryBookState. A countdown throttle
 * makes Execute do real work on its first call and then on every 31st call. For example, it works
 * on calls 1, 32 and 63 and skips the calls in between.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;

namespace World.StoryBook
{
    public class StateUpdateSystem : IExecuteSystem
    {
        IGroup<WorldEntity> _storyBook;

        const int EXECUTES_PER_UPDATE = 30;
        int _executeCountLeftForNextUpdate;

        public StateUpdateSystem()
        {
            _storyBook = Contexts.World.GetGroup(WorldMatcher.WorldStoryBookID);
            _executeCountLeftForNextUpdate = 0;
        }

        public void Execute()
        {
            // Starts at 0 so the first call runs. Each run then reloads 30, which skips the
            // following 30 calls.
            if(_executeCountLeftForNextUpdate > 0)
            {
                --_executeCountLeftForNextUpdate;
                return;
            }
            _executeCountLeftForNextUpdate = EXECUTES_PER_UPDATE;

            var list = _storyBook.GetEntities();
            foreach (var item in list)
            {
                Contexts.World.UpdateStoryBookState(item);
            }
        }
    }
}
