/*
 * Drives the arena lobby screen. Each enable rebuilds the group of named world users other than
 * the player (the listed rankers) and queries arena info. The arena-info response syncs the
 * player's arena party and then asks for the rank list. The rank-list response stores the player's
 * record and rank, fills a social entity and a fresh enemy party for each listed player, and opens
 * the sub-list panel. On start the player is prompted to pick a nickname if theirs still equals
 * the placeholder text. Destroying the screen removes the arena enemy parties and the ranker
 * entities.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF.Res;
using FENVOLIA.Backend;
using UI;
using UI.ManageParty;
using UI.Unit;
using UnityEngine;

public partial class ArenaMain : ArenaManager
{
    public ArenaSubListPanel subListPanel;
    IGroup<WorldEntity> _rankers;

    protected override void Start()
    {
        base.Start();

        var myNickname = Contexts.World.GetUserSelfNickname();
        if (myNickname == Contexts.Meta.TextService.Get("NICKNAME_NOT_SET"))
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionChangeNickname", go =>
            {
                go.GetComponent<OptionChangeNickname>().Init(myNickname);
            });
        }
    }

    private void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        _rankers = Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserNickName).NoneOf(WorldMatcher.WorldUserSelf));
        QueryArenaInfo();
    }

    protected override void OnDestroy()
    {
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("Arena");

        var arr = new List<WorldEntity>();
        // The entities are copied into a separate list first, because destroying them removes them
        // from the group while it is being walked.
        foreach (var ranker in _rankers.GetEntities(arr))
        {
            ranker.Destroy();
        }
        base.OnDestroy();
    }

    #region Button Handler
    public void OnClickHelpHandler()
    {
    }

    public void OnClickRewardHandler()
    {
        //보상
        FF.UIOpener.OpenMenuUI("ui_arena", "DayAndSeasonReward");
    }

    public void OnClickBackHandler()
    {
        Close();
    }

    public void OnClickBattleHandler()
    {
        FF.UIOpener.OpenMenuUI("ui_arena", "ArenaMatching");
    }

    public void OnClickDefenseHandler()
    {
        FF.UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", go => 
        {
            var ui = go.GetComponent<ManageParty>();
            ui.Open( GameEnums.PartyType.Arena.ToString() );
            ui.ShowButton(ManageParty.ButtonFlag.REVERT | ManageParty.ButtonFlag.SAVE);

            // When the party editor closes, the lobby refreshes so that the defense party and
            // rankings reflect the edit.
            ui.CloseEvent += (a, b) => Refresh();
        });
    }

    public void OnClickRecordHandler()
    {
        //기록보기 팝업
        FF.UIOpener.OpenMenuUI("ui_arena", "ArenaReport");
    }

    #endregion

    private void OnQueryRankResp(L3FuncRes l3FuncRes)
    {
        var res = FuncHelper.FuncResFromL3Res<ArenaQueryRank>(l3FuncRes);
        if (res.IsOK)
        {
            var userSelfE = Contexts.World.GetUserSelf();
            userSelfE.ReplaceWorldSocialArenaLoopRecord(res.meAlrMD);
            userSelfE.ReplaceWorldArenaArenaRank(res.meRank);

            // ranks is read at the same index as plInfoWithAlrs, so the two lists have to stay
            // parallel.
            for (int i = 0; i < res.plInfoWithAlrs.Count; ++i)
            {
                var plInfo = res.plInfoWithAlrs[i];
                // A fresh key per listed player gives each one its own arena enemy party. The same
                // key is stored on the social entity so the party can be found again.
                var partyKey = Guid.NewGuid().ToString();
                var plGaUID = plInfo.plGaUID;
                var globalBuffs = plInfo.globalBuffs;

                var socialUserE = Contexts.World.GetSocialUserEntity(plGaUID);
                socialUserE.SetSocialPlayerInfo(plInfo);
                socialUserE.SetSocialArenaInfo(plInfo.alr, partyKey);
                socialUserE.ReplaceWorldArenaArenaRank(res.ranks[i]);

                Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", partyKey);
                var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", partyKey);

                var dfPartyInfo = plInfo.alr.dfPartyInfo;
                foreach (var u in dfPartyInfo.units)
                {
                    if (!u.IsValid)
                    {
                        // An invalid unit still joins as a null member, which keeps its slot in
                        // the party's order.
                        Contexts.WorldInstService.JoinEnemyParty(null, enemyPartyID);
                    }
                    else
                    {
                        var e = Contexts.WorldInstService.CreateWorldInstEnemyUnit(u.meta.typeID, u.growth.level, enemyPartyID, u.gears, u.hashtag.activeIDs);
                        Contexts.WorldInstService.JoinEnemyParty(e, enemyPartyID);
                    }
                }

                foreach (var gear in dfPartyInfo.gears)
                {
                    Contexts.WorldInstService.CreateWorldInstGear(gear);
                }

                // Relics shown for an earlier enemy are marked destroyed before this player's
                // relics are made. Because this runs inside the loop, the displayed list ends up
                // holding only the last listed player's relics and party.
                if (Contexts.World.hasWorldRelicEnemyDisplayedGuids)
                {
                    foreach (var relicGuid in Contexts.World.worldRelicEnemyDisplayedGuids.List)
                    {
                        Contexts.World.GetEntityWithWorldRelicGuid(relicGuid).isWorldDestroyed = true;
                    }
                }

                var newRelicGuids = new List<string>();
                globalBuffs.ForEach(globalBuff =>
                {
                    if (globalBuff.category == "relic")
                    {
                        Contexts.WorldInstService.CreateWorldInstRelic(globalBuff.relic);
                        newRelicGuids.Add(globalBuff.relic.guid);
                    }
                });
                Contexts.World.ReplaceWorldRelicEnemyDisplayedGuids(newRelicGuids, enemyPartyID);
            }

            subListPanel.OpenSubListPanel(res);
        }
        // The loading overlay is closed whether or not the query succeeded.
        FF.UIOpener.CloseLoadingUI("AreanMain");
    }

    private void OnQueryArenaInfoResp(L3FuncRes l3FuncRes)
    {
        var res = FuncHelper.FuncResFromL3Res<ArenaQueryArenaInfo>(l3FuncRes);
        // Nothing changes unless the server reports the arena party as updated.
        if (res.IsOK && res.arenaPartyUpdated)
        {
            var partyE = Contexts.WorldInstService.GetUserParty("Arena");
            // The init state is replaced only when it differs, so an equal value raises no
            // replace.
            if (partyE.worldPartyInitState.Value != res.arenaParty.initState)
            {
                partyE.ReplaceWorldPartyInitState(res.arenaParty.initState);
            }

            var unitEids = Contexts.World.GetUnitEidsOfUnitGuid(res.arenaParty.unitGuids);
            Contexts.WorldInstService.UpdatePartyUnitEids(partyE, unitEids);
        }
        // The rank query is sent even when this response failed or brought no party update.
        QueryRank();
    }
}
