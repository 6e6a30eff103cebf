/*
 * Fills the arena victory window: the player's new rank and places gained, both players'
 * portraits, names, scores and score changes, plus a reward popup when the finish result carries
 * rewards. Init builds the player-type map on its first call, then fills rank, player info, reward
 * and score in that order. The enemy is looked up by ArenaManager.EnemyPlGaUID, which is set when
 * the battle started. Account icons are taken from the icon pool once per player, kept across
 * repeated Init calls, and handed back to the pool when the window is destroyed.
 */
using System;
using System.Collections.Generic;
using FF.Res;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public sealed class ArenaBattleVictoryResult : UI.BattleVictoryResultBase
{
    public Text TxtMyRank;
    public Text TxtRankChanged;
    

    public ArenaVictoryPlayerInfo MyInfo;
    public ArenaVictoryPlayerInfo EnemyInfo;

    private enum PlayerType
    {
        My,
        Enemy
    }
    [Serializable]
    public class ArenaVictoryPlayerInfo
    {
        public Transform IconSlot;
        public Text TxtName;
        public Text TxtScore;
        public Text TxtAddScore;

        public AccountIcon accountIcon;
    }
   
    
    /// <summary>
    /// Keys both players' widget sets by type so the icon code can serve either side. It is built
    /// by Init, and the icon methods rely on it.
    /// </summary>
    private Dictionary<PlayerType, ArenaVictoryPlayerInfo> PlayerInfo;

    protected override void Awake()
    {
        base.Awake();
        // the battle whose finish closing this result reports, as the other modes' results name theirs
        _battleName = "ArenaBattle";
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        foreach (var kv in PlayerInfo)
        {
            // Each icon is detached from this window before it goes back to the pool, so it is not
            // left inside the hierarchy being destroyed.
            kv.Value.accountIcon.transform.SetParent(null, false);
            GameObjectPool<string, Icon>.Return(kv.Value.accountIcon);
        }
    }

    public void Init(ArenaBattleFinish result)
    {
        if (PlayerInfo == null)
        {
            PlayerInfo = new Dictionary<PlayerType, ArenaVictoryPlayerInfo>
            {
                {PlayerType.My, MyInfo},
                {PlayerType.Enemy, EnemyInfo}
            };
        }

        SetRank(result);
        SetPlayerInfo();
        SetReward(result);
        SetScore(result);
    }

    public void SetRank(ArenaBattleFinish result)
    {
        var newRank = result.newRank;
        var oldRank = Contexts.World.GetUserSelf().worldArenaArenaRank.Value;

        // The sign is reversed from the defeat window. Old rank 20 and new rank 12 show 8 places
        // gained; a fall shows 0.
        var rankIncrease = oldRank-newRank;
        TxtMyRank.text = newRank.ToString();
        TxtRankChanged.text = rankIncrease < 0 ? "0" : rankIncrease.ToString();
    }

    void SetPlayerInfo()
    {
        var userSelfE = Contexts.World.GetUserSelf();
        var enemyE = Contexts.World.GetSocialUserEntity(ArenaManager.EnemyPlGaUID);

        UpdatePlayerIcon(userSelfE, PlayerType.My);
        UpdatePlayerIcon(enemyE, PlayerType.Enemy);

        MyInfo.TxtName.text = Contexts.World.GetUserSelfNickname();
        UpdatePlayerName(EnemyInfo.TxtName, enemyE);
    }

    void SetScore(ArenaBattleFinish result)
    {
        var userSelfE = Contexts.World.GetUserSelf();
        var enemyE = Contexts.World.GetSocialUserEntity(ArenaManager.EnemyPlGaUID);

        UpdateArenaScore(MyInfo.TxtScore, userSelfE);
        UpdateArenaScore(EnemyInfo.TxtScore, enemyE);

        // The player's change is result point minus stored point (stored 1200, result 1230 gives
        // +30). The enemy's change is stored minus result (1100 and 1085 give -15).
        var myChangedScore = result.alr.point - userSelfE.worldSocialArenaLoopRecord.Value.point;
        var enemyChangedSocre = enemyE.worldSocialArenaLoopRecord.Value.point - result.othalr.point;

        UpdateArenaScoreChanged(MyInfo.TxtAddScore, myChangedScore, "+");
        UpdateArenaScoreChanged(EnemyInfo.TxtAddScore, enemyChangedSocre, "-");
    }

    void SetReward(ArenaBattleFinish result)
    {
        if (result.btlRewards.Count > 0)
        {
            FF.UIOpener.OpenMenuUI("ui_arena", "GetRewardUI", go => 
            {
                go.GetComponent<GetRewardUI>().Init(result.btlRewards);
            });
        }
    }


    void UpdatePlayerIcon(WorldEntity userSelfE, PlayerType type)
    {
        // The icon is fetched from the pool only the first time. Later Init calls reinit and
        // reparent the same icon.
        if (PlayerInfo[type].accountIcon == null)
        {
            PlayerInfo[type].accountIcon = (AccountIcon)IconPool.Instance.Get("AccountIcon", null, false);
        }
        
        var accountIcon = PlayerInfo[type].accountIcon;
        var iconSlot = PlayerInfo[type].IconSlot;
        
        // The player's own portrait comes from the user portrait component, the enemy's from its
        // social data.
        var portrait = PlayerType.My == type ? userSelfE.worldUserPortrait.Value : userSelfE.SocialPortrait;
        accountIcon.Init(portrait);
        accountIcon.transform.SetParent(iconSlot, false);
        accountIcon.TouchPanel.SetActive(false);
    }

    void UpdatePlayerName(Text nameText, WorldEntity userE)
    {
        nameText.text = userE.SocialNickname;
    }

    void UpdateArenaScore(Text scoreText, WorldEntity userE)
    {
        scoreText.text = userE.worldSocialArenaLoopRecord.Value.point.ToString();
    }

    void UpdateArenaScoreChanged(Text scoreText, int changeNum, string chgangeCode)
    {
        // Values of zero or below print as 0 after the sign, so a change in the other direction
        // shows as +0 or -0.
        scoreText.text = $"{chgangeCode}{(changeNum > 0 ? changeNum : 0)}";
    }
}
