using Entitas;

public class BattleStateStorySystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;


    public BattleStateStorySystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    public virtual void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.isBtlMgrStateStory)
        {
            return;
        }

        Process(e);
    }

    protected virtual void Process(BattleManagerEntity e)
    {
        // Runs only in the Story state, and sets the Story to Ready transition
        // directly. Replace overwrites any transition that is already pending.
        if (e.isBtlMgrStoryFinished)
        {
            e.isBtlMgrStoryFinished = false;

            // 바로 스토리에서 넘어가기 때문에 시간은 0.0f
            e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Story, GameEnums.BattleState.Ready, 0.0f);
        }
    }
}
