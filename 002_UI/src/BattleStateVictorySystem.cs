/*
 * Base for victory-state execute systems. Execute is empty here, and Process only clears a pause,
 * setting paused to false and unpaused to true, for subclasses to call.
 */
using Entitas;

public class BattleStateVictorySystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;

    /// <summary>
    /// Protected, so only a subclass can create it.
    /// </summary>
    protected BattleStateVictorySystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    public virtual void Execute()
    {
    }

    protected virtual void Process(BattleManagerEntity e)
    {
        if (_battleManagerContext.isBtlMgrPaused)
        {
            _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
            _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;
        }
    }
}
