/*
 * Assembles the world feature tree, which runs in Add order. Service registration is added first,
 * so the services that later systems reach through Contexts are in place before those systems
 * initialize or run. The unit feature runs ahead of the update and notification systems. The event
 * and cleanup systems come last, so they act on the state every other system left in the tick.
 */
using Entitas;
using World.Asmt;
using World.Badge;
using World.Chat;
using World.Debug;
using World.Event;
using World.Social;
using World.StoryBook;
using World.Unit;

namespace World
{
    public sealed class WorldSystems : Feature
    {
        public WorldSystems(Contexts contexts, Services worldServices)
        {
            Add(new ServiceRegistrationSystem(contexts, worldServices));
            
            Add(new WorldInstInitSystem(contexts));
            Add(new ConnTimeSystem(contexts));
            Add(new UserRelicSetEffectUpdateSystem(contexts));
            
            Add(new WorldUnitSystems(contexts));

            Add(new SingleUpdateSelfSystem(contexts));
            Add(new AchieveUpdateSystem());
            Add(new UserInfoUpdateSystem());

            Add(new EventBoardUpdateSystem());
            Add(new DailyEventUpdateSystem());
            Add(new LoginEventUpdateSystem());
            Add(new IAREventUpdateSystem()); 

            Add(new StateUpdateSystem());

            Add(new ConsumableUpdateNotiSystem(contexts));
            Add(new UpdateSystem(contexts));
            Add(new InitDirtySystem(contexts));
            Add(new UnitAscendMaterialUpdateSystem(contexts));
            Add(new UnitAscendAvailStateUpdateSystem(contexts));
            Add(new UnitUpperPsvSkLevelUpAvailUpdateSystem(contexts));
            Add(new BetterGearUpdateSystem(contexts));

            Add(new MessageReceiveSystem());
            
            Add(new DebugSystems(contexts));

            // global:: selects the types in the global namespace rather than any same-named type
            // under World.
            Add(new global::WorldEventSystems(Contexts.World));
            Add(new global::WorldCleanupSystems(contexts));
        }
    }
}
