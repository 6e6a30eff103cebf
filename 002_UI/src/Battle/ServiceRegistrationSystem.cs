/*
 * Registers the battle's logic, entity-management and object-lookup services as unique components
 * on the context at initialization, and marks each holder entity to survive a reset. Each flag is
 * set right after its Replace call, because the holder entity can only be reached through the
 * context once the component exists.
 */
using Entitas;

namespace Battle
{
    public class ServiceRegistrationSystem : IInitializeSystem
    {
        private readonly BattleContext _battleContext;
        
        public ServiceRegistrationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
        }
        
        public void Initialize()
        {
            _battleContext.ReplaceBattleLogicService(new LogicService(_battleContext.battleName.Value));
            _battleContext.battleLogicServiceEntity.isDontDestroyOnReset = true;
            
            _battleContext.ReplaceBattleEntityManageService(new EntityManageService(_battleContext));
            _battleContext.battleEntityManageServiceEntity.isDontDestroyOnReset = true;
            
            _battleContext.ReplaceBattleObjectLookupService(new EntityObjectLookup(_battleContext));
            _battleContext.battleObjectLookupServiceEntity.isDontDestroyOnReset = true;
        }
    }
}
