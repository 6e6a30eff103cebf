/*
 * Runs the Prepare state. A base system calls Process every frame while the state entity carries
 * the Prepare flag. The main-battle subclass uses it to decide, from story progress, whether to
 * play a story and move to Play or to start the fight and move to Battle. Each path replaces the
 * transition at once with zero delay, so Process normally runs once per entry into Prepare.
 */
using Entitas;

using FFInput;
using ZalsaVo;

public class BattleStatePrepareSystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;

    protected BattleStatePrepareSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    public virtual void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStatePrepare)
        {
            return;
        }

        Process(e);
    }

    protected virtual void Process(BattleManagerEntity e)
    {
    }
}

public class MainBattleStatePrepareSystem : BattleStatePrepareSystem
{
    public MainBattleStatePrepareSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    /// <summary>
    /// Starts the given story, passing finishPrev on, and moves straight from Prepare to Play.
    /// </summary>
    private void StartStoryAutoFinish(BattleManagerEntity e, string storyID, bool finishPrev)
    {
        e.ReplaceBtlMgrStoryStarted(storyID, finishPrev, true); // Start stroy
        e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Prepare, GameEnums.BattleState.Play, 0);
    }

    protected override void Process(BattleManagerEntity e)
    {
        bool finishPrev = false;
        string storyName = string.Empty;
	
        // A story that was not set to auto-finish is taken as the previous story: its ID is kept
        // and its component removed. Example: returning from StoryCh02_04_Battle gives storyName
        // StoryCh02_04_Battle and finishPrev true.
        if (e.hasBtlMgrStoryStarted && !e.btlMgrStoryStarted.AutoFinish)
        {
            finishPrev = true;
            storyName = e.btlMgrStoryStarted.StoryID;
            e.RemoveBtlMgrStoryStarted();
        }
        
        bool isSkip = e.isBtlMgrStorySkipped;
        // The skip flag is read and cleared before any return, so it applies to this pass only.
        e.isBtlMgrStorySkipped = false;

        // While the world value play#field#try is 0, the first story runs regardless of any
        // previous story or skip.
        if (Contexts.World.GetWSInt("play#field#try") == 0)
        {
            StartStoryAutoFinish(e, "StoryCh01_01_R", finishPrev);
            return;
        }

        if(storyName == "StoryCh02_04_Battle" && !isSkip)
        {
            StartStoryAutoFinish(e, "StoryCh01_06_R", finishPrev);
            return;
        }
        // Tutorial : 기본 파티에서 유닛(인형1) 없애기
        else if (storyName == "StoryCh02_04_Battle" && isSkip)
        {
            StoryFinishedSystem.RemoveUnitFromDefaultParty("YOUNG_CLASSIC");
        }
		
        // The previous story's ID goes into the pending marker only when one was taken above.
        if (finishPrev)
        {
            e.AddBtlMgrEventStoryFinishPending(storyName); // Add marker
        }
        e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Prepare, GameEnums.BattleState.Battle, 0);
    }
}
