/*
 * Shows the arena ranking list with the local user's own row above it. OpenSubListPanel converts
 * each ranked player in the server reply to a ranking row, builds the user's row from their own
 * arena points and rank, and passes both to the ranking views. The empty marker is shown when the
 * list has no rows.
 */
using System.Collections.Generic;
using FF;
using GameData.JsonObject;
using FF.Res;
using UI.Asset;
using UI.Village.Office;
using UnityEngine;
using Utilities;

public class ArenaSubListPanel : MonoBehaviour
{
    private ObjectFromSPA _icon;

    public RegionRankingListRow MyRanking;
    public RankingScrollView RankingScrollView;
    public GameObject Empty;
    private List<RankQueryRank.Rank> _ranks;
    private bool _mySelf;

    public void OpenSubListPanel(ArenaQueryRank arenaQueryRank)
    {
        this.CleanUp();
        _ranks = PlayerInfoWithAlrTORank(arenaQueryRank);
        var mySelf = Contexts.World.GetUserSelf();
        var point = mySelf.worldSocialArenaLoopRecord.Value.point;
        var rank = mySelf.worldArenaArenaRank.Value;
        var guid = mySelf.worldUserGameUserID.Value;
        // True only when the list's first row is the local user; an empty list gives false.
        _mySelf = _ranks.Count > 0 ? guid == _ranks[0].plGaUID : false;
        var rankRow = new RankQueryRank.Rank
        {
            plGaUID = Contexts.World.GetUserIDSelf(),
            score = point,
            rank = rank
        };
        MyRanking.Init(null, rankRow, 0, true, RankType.Arena);
        SettingList();
    }

    private List<RankQueryRank.Rank> PlayerInfoWithAlrTORank(ArenaQueryRank arenaQueryRank)
    {
        List<RankQueryRank.Rank> ranks = new List<RankQueryRank.Rank>();
        // Pairs plInfoWithAlrs[i] with ranks[i] by index, so ranks needs at least as many entries
        // as there are players.
        for (int i = 0; i < arenaQueryRank.plInfoWithAlrs.Count; i++)
        {
            var plInfoWithAlr = arenaQueryRank.plInfoWithAlrs[i];
            var rankInfo = new RankQueryRank.Rank
            {
                plGaUID = plInfoWithAlr.plGaUID,
                score = plInfoWithAlr.alr.point,
                rank = arenaQueryRank.ranks[i]
            };
            ranks.Add(rankInfo);
        }

        return ranks;
    }

    private void SettingList()
    {
        RankingScrollView.Init(null, _ranks, RankType.Arena);
        // The empty marker follows the row count, so it is hidden whenever at least one rank
        // exists.
        Empty.SetActive(_ranks.Count == 0);
    }
    
    private void OnDestroy()
    {
        this.CleanUp();
        // Drops the rank list after cleanup so the panel holds no rows once it is destroyed.
        _ranks = null;
    }

    public void CleanUp()
    {
        this.CleanUpRegionIcon();
    }

    /// <summary>
    /// 清除ObjectFromSPA
    /// </summary>
    private void CleanUpRegionIcon()
    {
        if (this._icon != null)
            SPAPool.Return(ref this._icon);
    }
}
