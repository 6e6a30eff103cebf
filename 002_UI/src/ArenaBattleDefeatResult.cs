/*
 * Shows the arena defeat window's new rank and score and how far each fell from the values held on
 * the player's world entity. Start names the battle for the base window's buttons before
 * base.Start runs, and Init fills the texts.
 */
using FF.Res;
using UnityEngine.UI;

public sealed class ArenaBattleDefeatResult : BattleDefeatResultBase_Guide
{
    public Text MyRank;
    public Text DropRank;
    public Text MyScore;
    public Text DropScore;

    protected override void Start()
    {
        SetBattleName("ArenaBattle");
      
        base.Start();
    }

    public void Init(ArenaBattleFinish result)
    {
        SetRank(result);
        SetScore(result);
    }


    void SetRank(ArenaBattleFinish result)
    {
        var newRank = result.newRank;
        var oldRank = Contexts.World.GetUserSelf().worldArenaArenaRank.Value;
    
        // Old rank 10 and new rank 15 show a drop of 5. A smaller new rank gives a negative value,
        // which shows as 0.
        var drop = newRank - oldRank;
    
        MyRank.text = newRank.ToString();
        DropRank.text = drop < 0 ? "0" : drop.ToString();
    }

    void SetScore(ArenaBattleFinish result)
    {
        var score = result.alr.point;
        var oldScore = Contexts.World.GetUserSelf().worldSocialArenaLoopRecord.Value.point;
    
        // Old score 1200 and new score 1180 show 20. A gain gives a negative value, which shows as
        // 0.
        var drop = oldScore - score;
    
        MyScore.text = score.ToString();
        DropScore.text = drop < 0 ? "0" : drop.ToString();
    }

}
