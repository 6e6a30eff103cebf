/*
 * Wraps one BattleContext and clears it by destroying its entities, sparing those flagged
 * DontDestroyOnReset.
 */
namespace Battle
{
    public class EntityManageService
    {
        readonly BattleContext _currentBattleContexts;
        
        public EntityManageService(BattleContext battleContext)
        {
            _currentBattleContexts = battleContext;
        }

        public void ResetBattle()
        {
            // GetEntities returns an array snapshot, so destroying entities inside the loop does
            // not disturb the iteration.
            foreach (var entity in _currentBattleContexts.GetEntities())
            {                                           
                if(!entity.isDontDestroyOnReset)
                    entity.Destroy();
            }
        }
    }
}
