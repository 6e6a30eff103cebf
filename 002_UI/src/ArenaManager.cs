/*
 * Base of the arena lobby; it handles the start of an arena battle. A lobby battle button press
 * queues a start input and opens a loading overlay. When the world proxy reports the
 * arena/startBattle response, the enemy party and relics are rebuilt from it and the battle
 * manager is started with this window passed in. After the idle battle has been torn down, the
 * window unhooks itself, opens the arena battle UI, frees the idle battle's pools and prepares
 * arena resources, then flags the battle status change. Start and OnDestroy register and
 * unregister the two listeners as a pair.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
using FF;
using FENVOLIA.Backend;
using FF.Res;

public class ArenaManager : T2MenuUI, IArenaLobbyButton, IWorldProxyAnyServerRespListener, IBtlMgrEventAnyIdleBattleTeardownedListener
{
    /// <summary>
    /// Static so the result windows can look up the opponent after this handler has set it.
    /// </summary>
    public static string EnemyPlGaUID;
    string _oppPlGaUID = "";


    protected override void Start()
    {
        GameInst.EventManager.StartListening<IArenaLobbyButton>(gameObject);
        Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
        base.Start();
    }

    protected override void OnDestroy()
    {
        GameInst.EventManager.StopListening<IArenaLobbyButton>(gameObject);
        Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
        base.OnDestroy();
    }
    
    public void OnBattleStartPressed(string goHash, string openID, string othPlGaUID)
    {
		Contexts.Input.CreateEntity().AddFFInputArenaBattleStart(goHash, openID, othPlGaUID);

        _oppPlGaUID = othPlGaUID;

		UIOpener.OpenLoadingUI("StartArenaBattle");
        GameInst.GOPC.UnloadUnusedAssets();
    }

    public void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
    {
        // Every server response reaches this listener, and only the arena start command is
        // handled.
        if (ApiCmd == "arena/startBattle")
        {
            HandleArenaBattleStartResp(Resp);
        }
    }

    /// <summary>
    /// The start loading screen gives way to the preload one; on failure the preload screen is closed
    /// here.
    /// </summary>
    void HandleArenaBattleStartResp(FuncResBase resp)
    {
        UIOpener.CloseLoadingUI("StartArenaBattle");
        UIOpener.OpenLoadingUI("entryBattle/preloadUnits");

        ArenaBattleStart result = (ArenaBattleStart)resp;
        if (result.IsOK)
        {
            var battleGlobalBuffs = result.plInfoWithALR.globalBuffs;

            EnemyPlGaUID = result.plInfoWithALR.plGaUID;

            string battleName = "ArenaBattle";
            // Every arena battle seeds its random stream with the same value, 1.
            Contexts.Meta.RandomService.SetSeed(battleName, 1);
            Contexts.BattleManager(battleName).ReplaceBtlMgrPartyType(GameEnums.PartyType.Arena);

            // Any arena enemy parties left from the lobby's rank list are removed before the
            // single party for this fight is made.
            Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("Arena");
            Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", string.Empty);
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", string.Empty);

            // Opponent IDs containing "abyss#" take their units from the first wave spawn of the
            // record already stored on their social entity, not from this response. If that record
            // or its spawns are missing, the party stays empty.
            if (EnemyPlGaUID.Contains("abyss#"))
            {
                var waveSpawnRes = Contexts.World.GetSocialUserEntity(EnemyPlGaUID).worldSocialArenaLoopRecord?.Value.dfPartyInfo.waveSpawns?.FirstOrDefault();
                if (waveSpawnRes != null)
                {
                    // Each group's units join first, then the boss. Every unit gets its bonus
                    // rarity, attack, health and gear values.
                    foreach (var ws in waveSpawnRes.Groups)
                    {
                        foreach (var unit in ws.UnitInfos)
                        {
                            var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unit.UnitID, unit.Level, enemyPartyID);
                            Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit, unit.Rarity, unit.ATKFactor, unit.HPFactor, unit.GearGrade, unit.GearUpgrade);
                            Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                        }
                    }

                    var bossInfo = waveSpawnRes.BossInfo;
                    if (bossInfo != null)
                    {
                        var worldInstEnemyUnit = Contexts.WorldInstService.CreateWorldInstEnemyUnit(bossInfo.UnitID, bossInfo.Level, enemyPartyID);
                        Contexts.WorldUnitHelperService.AppendEnemyBonusData(worldInstEnemyUnit, bossInfo.Rarity, bossInfo.ATKFactor, bossInfo.HPFactor, bossInfo.GearGrade, bossInfo.GearUpgrade);
                        Contexts.WorldInstService.JoinEnemyParty(worldInstEnemyUnit, enemyPartyID);
                    }
                }
            }
            else
            {
                var dfPartyInfo = result.plInfoWithALR.alr.dfPartyInfo;

                foreach (Unit u in dfPartyInfo.units)
                {
                    // Invalid units join as null, so the party keeps their slot.
                    if (!u.IsValid)
                    {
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
            }

            // As in the lobby, relics shown for the previous enemy are marked destroyed and
            // replaced by this opponent's relics.
            if (Contexts.World.hasWorldRelicEnemyDisplayedGuids)
            {
                foreach (var relicGuid in Contexts.World.worldRelicEnemyDisplayedGuids.List)
                {
                    Contexts.World.GetEntityWithWorldRelicGuid(relicGuid).isWorldDestroyed = true;
                }
            }

            var newRelicGuids = new System.Collections.Generic.List<string>();
            battleGlobalBuffs.ForEach(globalBuff =>
            {
                if (globalBuff.category == "relic")
                {
                    Contexts.WorldInstService.CreateWorldInstRelic(globalBuff.relic);
                    newRelicGuids.Add(globalBuff.relic.guid);
                }
            });
            Contexts.World.ReplaceWorldRelicEnemyDisplayedGuids(newRelicGuids, enemyPartyID);

            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo("Arena", true);
            // This window is passed to BattleStart; it implements the idle-battle teardown
            // listener that leads on to ProceedToBattle.
            Contexts.BattleManager(battleName).BattleStart(battleName, resp, null, this);
        }
        else
        {
            // On failure only the preload overlay needs closing, since the start overlay was
            // already closed above.
            UIOpener.CloseLoadingUI("entryBattle/preloadUnits");
        }
    }

    public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
    {
        // The listener is removed once the teardown arrives, so a later idle teardown does not
        // start a second transition.
        if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI)
        {
            if(Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity
                    .RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this);
            }
        }
        StartCoroutine(ProceedToBattle());
    }

    IEnumerator ProceedToBattle()
    {
        // Waits in real time, so a changed time scale does not hold it back.
        yield return new WaitForSecondsRealtime(0.1f);
        UIOpener.OpenMenuUI("ui_arena", "ArenaBattle");

        string arenaBattleName = "ArenaBattle";
        GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((h, d) =>
        {
            h.ShowBattleView(arenaBattleName, true);
        });

        var brid = UI.BattleResourceIDHelper.Create("ArenaBattle");
        var unitIDs = brid.GetUnitIDs();
        var bgIDs = brid.GetBGIDs();

        // Idle battle pools are cleared before the arena resources are prepared. The
        // status-changed event is raised only in the callback, once the resources are ready.
        GameInst.GOPC.ClearAllPools("IdleBattle");
        GameInst.BattleResourceManager.PrepareBattleResources(unitIDs, bgIDs, () =>
        {
            Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(arenaBattleName, true);
        });
    }
}
