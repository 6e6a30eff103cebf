/*
 * Lists arena opponents and keeps the ticket count current. Start registers this panel for
 * inventory-count and server-response events, asks for the opponent list and shows the ticket
 * count; OnDestroy removes both listeners so callbacks stop once the panel is gone. Each opponent
 * reply goes through UpdateOpponentRows, which builds an enemy party and relics in the world for
 * every opponent, and then RefreshScroll fills one ArenaMatchCell per opponent. The refresh button
 * is gated by a cooldown that Update reopens after _refreshSpace seconds.
 */
using Text = UnityEngine.UI.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types.Valu;
using GameData.JsonObject;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using FF.Types;
using UI;
using UnityEngine;
using UI.Icons;
using UI.Village.Office;
using UnityEngine.UI;
using Utilities;

public partial class ArenaMatching : T2MenuUI, IWorldInvenAnyItemCountListener, IWorldProxyAnyServerRespListener
{
    public GameObject MatchCell;
    public Transform Content;
    public Text TicketNum;

    /// <summary>
    /// Cooldown length in seconds; it is also the number shown in the cooldown toast.
    /// </summary>
    private float _refreshSpace = 5;
    private float _refreshTimer;
    /// <summary>
    /// True while a refresh may be requested; Update only counts time while this is false.
    /// </summary>
    private bool _isRefresh = true;

    protected override void Start()
    {
        base.Start();
        Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
        this.RequestGetOpponents(this.UpdateOpponentRows);
        this.SetTicketNum();
    }

    /// <summary>
    /// Adds frame time while refresh is closed; with _refreshSpace at 5, once the total passes 5
    /// seconds it resets the timer to zero and opens refresh again.
    /// </summary>
    private void Update()
    {
        if (_isRefresh)
            return;
        _refreshTimer += Time.deltaTime;
        if (_refreshTimer > _refreshSpace)
        {
            _refreshTimer = 0;
            _isRefresh = true;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
    }

    /// <summary>
    /// The battle's start takes down every arena enemy party the rows read, so the list closes with
    /// the lobby when "arena/startBattle" comes back; opened again, it fetches its rows anew.
    /// </summary>
    public void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
    {
        if (ApiCmd == "arena/startBattle")
            Close();
    }

    /// <summary>
    /// Reuses existing child rows, instantiates only the missing ones and hides the surplus, so
    /// this method never destroys rows.
    /// </summary>
    private void RefreshScroll(List<PlayerInfoWithAlr> matchList)
    {
        if (matchList == null || matchList == null)
            return;

        var contentChildCount = Content.childCount;
        var matchListCount = matchList.Count;
        // Looping to the larger count covers both cases: with 3 rows and 5 opponents, rows 0 to 2
        // are reused and 2 new ones are made; with 5 rows and 2 opponents, rows 2 to 4 are hidden.
        var maxSize = contentChildCount > matchListCount ? contentChildCount : matchListCount;
        for (var i = 0; i < maxSize; i++)
        {
            GameObject cell;
            if (i < contentChildCount)
                cell = Content.GetChild(i).gameObject;
            else
                cell = Instantiate(MatchCell, Content);
            cell.SetActive(i < matchListCount);
            if (i < matchListCount)
                cell.GetComponent<ArenaMatchCell>().RefreshInfo(matchList[i]);
        }
    }

    /// <summary>
    /// For each opponent, stores its player and arena info on its social entity under a fresh
    /// instance ID, builds an enemy party keyed by "Arena" and that ID, and records its relics;
    /// rows are refreshed only after every party exists, because each row reads its party power
    /// from one.
    /// </summary>
    private void UpdateOpponentRows(ArenaFindMatch res)
    {
        for (var i = 0; i < res.plInfoWithAlrs.Count; i++)
        {
            var arenaE = res.plInfoWithAlrs[i];
            var instID = Guid.NewGuid().ToString();
            var gameUID = arenaE.plGaUID;
            var globalBuffs = arenaE.globalBuffs;
            var enemyE = Contexts.World.GetSocialUserEntity(gameUID);
            enemyE.SetSocialPlayerInfo(arenaE);
            enemyE.SetSocialArenaInfo(arenaE.alr, instID);
            Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", instID);
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", instID);

            // UIDs containing "abyss#" take their units from the first wave spawn: every unit of
            // every group, then the boss if present, each with bonus data for rarity, attack and
            // health factors and gear; with no wave spawn the party stays empty.
            if (gameUID.Contains("abyss#"))
            {
                var waveSpawn = arenaE.alr.dfPartyInfo.waveSpawns?.FirstOrDefault();
                if (waveSpawn != null)
                {
                    foreach (var group in waveSpawn.Groups)
                    {
                        foreach (var unitInfo in group.UnitInfos)
                        {
                            var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                                unitInfo.UnitID, unitInfo.Level, enemyPartyID, null, null);
                            Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit,
                                unitInfo.Rarity, (float) unitInfo.ATKFactor, (float) unitInfo.HPFactor, unitInfo.GearGrade,
                                unitInfo.GearUpgrade);
                            Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                        }
                    }

                    var bossInfo = waveSpawn.BossInfo;
                    if (bossInfo != null)
                    {
                        var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                            bossInfo.UnitID, bossInfo.Level, enemyPartyID, null, null);
                        Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit,
                            bossInfo.Rarity, (float) bossInfo.ATKFactor, (float) bossInfo.HPFactor, bossInfo.GearGrade, bossInfo.GearUpgrade);
                        Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                    }
                }
            }
            else
            {
                var enemy = arenaE.alr.dfPartyInfo;
                // Invalid units are joined as null instead of being skipped, so every entry of
                // units makes one JoinEnemyParty call, in order.
                foreach (var unit in enemy.units)
                    if (unit.IsValid)
                    {
                        var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unit.meta.typeID,
                            unit.growth.level, enemyPartyID, unit.gears, unit.hashtag.activeIDs);
                        Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                    }
                    else
                        Contexts.WorldInstService.JoinEnemyParty(null, enemyPartyID);

                // After the units, each of the party's gears is created as a world gear instance.
                foreach (var gear in enemy.gears)
                    Contexts.WorldInstService.CreateWorldInstGear(gear, false);
            }

            // Because this runs once per opponent, each pass marks the relics recorded by the pass
            // before it as destroyed; when the loop ends, only the last opponent's relic guids
            // stay recorded, tied to that opponent's party ID.
            if (Contexts.World.hasWorldRelicEnemyDisplayedGuids)
            {
                foreach (var id in Contexts.World.worldRelicEnemyDisplayedGuids.List)
                {
                    var entityWithWorldRelicGuid = Contexts.World.GetEntityWithWorldRelicGuid(id);
                    entityWithWorldRelicGuid.isWorldDestroyed = true;
                }
            }

            var newRelicGuids = new List<string>();
            // Only buffs whose category is "relic" create a relic instance and add its guid; other
            // categories are skipped.
            globalBuffs.ForEach(delegate(GlobalBuff globalBuff)
            {
                if (globalBuff.category == "relic")
                {
                    Contexts.WorldInstService.CreateWorldInstRelic(globalBuff.relic, false);
                    newRelicGuids.Add(globalBuff.relic.guid);
                }
            });

            Contexts.World.ReplaceWorldRelicEnemyDisplayedGuids(newRelicGuids, enemyPartyID);
        }

        this.RefreshScroll(res.plInfoWithAlrs);
    }

    private void SetTicketNum()
    {
        var ticket = Contexts.World.GetInvenItemCount("ARENA_TICKET");
        this.TicketNum.text = ticket.ToString();
    }

    #region IWorldInvenAnyItemCountListener

    /// <summary>
    /// Runs for any change in item count; only ARENA_TICKET updates the label.
    /// </summary>
    public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
    {
        if (entity.worldInvenItemID.Value == "ARENA_TICKET")
            this.SetTicketNum();
    }

    #endregion

    /// <summary>
    /// While refresh is closed, the toast shows the full cooldown length rather than the time left;
    /// otherwise the reply goes through UpdateOpponentRows, as the first list does.
    /// </summary>
    public void OnClickRefreshHandler()
    {
        if (!_isRefresh)
        {
            UIOpener.OpenToastMessage(
                string.Format(Contexts.Meta.TextService.Get("ARENA_MATCH_REFERSH_CD_CLI"), _refreshSpace));
            return;
        }

        RequestRefreshOpponents(UpdateOpponentRows);
    }
    
    public void OnClickBuyTicketHandler()
    {
        // Opens the ticket shop preset to the ARENA_TICKET_1 product.
        UIOpener.OpenMenuUI("ui_arena", "TicketBuyUI", delegate(GameObject go)
        {
            go.GetComponent<TicketBuyUI>().Init("ARENA_TICKET_1");
        });
    }
}
