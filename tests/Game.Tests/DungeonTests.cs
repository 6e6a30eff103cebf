using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Each battle mode from the README's start, in the lobby, as a player reaches it (stubs/GameServer/data/start):
// the entry the league tab, the world map or the content test opens, the start request and its answer, the mode's
// battle switched on in EntitasSystem and won, its finish request sent once, its result window closed and the idle
// battle back; the arena's second opponent, the assault, the clash and the abyss's third floor are also lost, the loss
// reported and the defeat window left by its home button (the arena's second loss by its partner button, for the manage
// tab); the lobbies and menus are left by their back or close button
// or the phone's back key, back to the lobby; the league's reward window shows the unranked player's daily and season rewards.
[Collection("Engine")]
public class DungeonTests
{
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static bool On(string battle) =>
        ((Dictionary<string, bool>)typeof(EntitasSystem).GetField("_battlePlaySystemActivated", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Find<EntitasSystem>())).TryGetValue(battle, out var on) && on;

    static bool Until(Func<bool> condition, int seconds = 60) => TestRun.FramesUntil(condition, TimeSpan.FromSeconds(seconds));

    static string[] Sent(GameServer.GameServerStandIn server, int from) => server.Calls.Skip(from).Select(c => c.Cmd).ToArray();

    /// <summary>The errors logged since the last call.</summary>
    static void NoErrors()
    {
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors));
    }

    /// <summary>The lobby at its start (of the start data, or of data), the world tab shown.</summary>
    static (GameServer.GameServerStandIn, int) WorldMap(string data = null)
    {
        var server = TestRun.Lobby(data);
        TestRun.Errors();
        TestRun.Tab(ui.MainTabIndex.WORLD);
        HostRun.RunFrames(5);
        return (server, server.Calls.Count);
    }

    /// <summary>A touch on the world map's entry of a dungeon (its landmark's button), and the quarter second its button
    /// blocks the game's other buttons.</summary>
    static void Entry(EExpectaionType type)
    {
        TestRun.Touch(Find<ExpectationMapManager>(), $"m_listLandsMarkTransforms{(int)type - 1}/m_kButton");
        HostRun.RunFrames(10);
    }

    /// <summary>The battle the last tap asked the server for (start): it is switched on, won, finished once (finish), and
    /// its result window opens (and shows what shown checks); closing it by its button (close: its path, once shown) leaves the
    /// battle off and the idle battle fighting again.</summary>
    static void PlaysToResult<TResult>(GameServer.GameServerStandIn server, int from, string battle, string start, string finish, string close,
        Action<TResult> shown = null)
        where TResult : Component
    {
        Assert.True(Until(() => On(battle)), battle + " was not switched on");
        Assert.Equal(1, Sent(server, from).Count(c => c == start));
        Assert.True(Until(() => Find<TResult>()?.transform.Find(close).gameObject.activeInHierarchy == true), "no " + typeof(TResult).Name + " with its " + close + " shown");
        Assert.Equal(1, Sent(server, from).Count(c => c == finish));
        shown?.Invoke(Find<TResult>());
        TestRun.Touch(Find<TResult>(), close);
        var idle = Contexts.BattleManager("IdleBattle");
        Assert.True(Until(() => Find<TResult>() == null && !On(battle) && On("IdleBattle") && idle.btlMgrStateEntity.isBtlMgrStateCombat), "the idle battle did not come back");
        HostRun.RunFrames(10);
        Assert.Equal(1, Sent(server, from).Count(c => c == finish));
    }

    /// <summary>The battle the last tap asked the server for (start): it is switched on and lost; its defeat window opens
    /// (open) and is left (leave); its finish is sent once (finish), telling a loss, and the battle is off and the idle
    /// battle fighting again.</summary>
    static void LosesToResult<TResult>(GameServer.GameServerStandIn server, int from, string battle, string start, string finish, Func<bool> open, Action leave)
    {
        Assert.True(Until(() => On(battle)), battle + " was not switched on");
        Assert.Equal(1, Sent(server, from).Count(c => c == start));
        Assert.True(Until(open), "no " + typeof(TResult).Name);
        leave();
        var idle = Contexts.BattleManager("IdleBattle");
        Assert.True(Until(() => !On(battle) && On("IdleBattle") && idle.btlMgrStateEntity.isBtlMgrStateCombat), "the idle battle did not come back");
        HostRun.RunFrames(10);
        Assert.False((bool)JsonNode.Parse(server.Calls.Skip(from).Single(c => c.Cmd == finish).PrmFunc)["victory"]);
    }

    [Fact]
    public void ArenaFromTheLeagueTabIsWonAndLostAndAnEntryWithoutTicketIsRefused()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        int from = server.Calls.Count;
        TestRun.Tab(ui.MainTabIndex.LEAGUE);
        Assert.True(Until(() => Sent(server, from).Contains("arena/queryRank")), "the arena was not queried");
        var main = Find<ArenaMain>();
        ArenaMatchCell Row(string nickname)
        {
            TestRun.Touch(main, "BattleButton");
            Assert.True(Until(() => Find<ArenaMatching>()?.Content.GetComponentsInChildren<ArenaMatchCell>().Length == 2), "no opponent rows");
            return Find<ArenaMatching>().Content.GetComponentsInChildren<ArenaMatchCell>().Single(r => r.Nickname.text == nickname);
        }
        // the reward button shows the unranked player's (arena/queryRank's meRank 0) daily and season rewards, each the last
        // tier of its type (ArenaTierReward's daily_2, 10 gold, and weekly_2, 50 diamonds); its close button closes it
        Assert.True(Until(() => !UIBattle.Instance.IsAnyLoadingWindowOpened()), "arena/queryRank was not answered");
        TestRun.Touch(main, "RewardButton");
        HostRun.RunFrames(3);
        var rewards = Find<DayAndSeasonReward>();
        (string, long) Shown(Transform slot) { var icon = slot.GetComponentInChildren<UI.Icons.CurrencyIcon>(); return (icon.Type, icon.Amount); }
        Assert.Equal(("gold", 10L), Shown(rewards.DayIconSolt));
        Assert.Equal(("diamond", 50L), Shown(rewards.SeasonIconSolt));
        TestRun.Touch(rewards, "CloseButton");
        Assert.True(Until(() => Find<DayAndSeasonReward>() == null), "the reward window did not close");
        TestRun.Touch(Row("Rival"), "BattleButton");
        TestRun.Touch(Find<UI.ArenaLobby2>(), "EnterButton");
        PlaysToResult<ArenaBattleVictoryResult>(server, from, "ArenaBattle", "arena/startBattle", "arena/finishBattle", "buttonPanel/HomeButton");
        Assert.Contains(server.Calls, c => c.Cmd == "arena/startBattle" && c.PrmFunc.Contains("\"othPlGaUID\":\"rival1\""));

        // the start took down the rows' enemy parties: the list closed with the lobby; opened again, its rows are new and
        // the other opponent is fought with the second ticket: Rival2's MON2 outlast the hero, the loss is reported and its
        // defeat window shows the answer's score; its home button leaves it and the overlay it opens, the battle screen
        // with it, and the lobby shows the idle battle again
        Assert.Null(Find<ArenaMatching>());
        from = server.Calls.Count;
        TestRun.Touch(Row("Rival2"), "BattleButton");
        TestRun.Touch(Find<UI.ArenaLobby2>(), "EnterButton");
        LosesToResult<ArenaBattleDefeatResult>(server, from, "ArenaBattle", "arena/startBattle", "arena/finishBattle",
            () => Find<ArenaBattleDefeatResult>()?.buttonPanel.activeSelf == true && Find<ArenaBattleDefeatResult>().MyScore.text == "5",
            () => TestRun.Touch(Find<ArenaBattleDefeatResult>(), "buttonPanel/HomeButton"));
        Assert.Null(Find<ArenaBattleDefeatResult>());
        Assert.Null(Find<UI.ArenaBattleUI2>());
        Assert.False(UIBattle.Instance.IsAnyLoadingWindowOpened());
        Assert.True(FF.GameInst.BattleRoot.GetIdleBattleCamera().enabled, "the idle battle is not shown");
        Assert.Contains(server.Calls, c => c.Cmd == "arena/startBattle" && c.PrmFunc.Contains("\"othPlGaUID\":\"rival2\""));

        // Rival2 again with the third ticket, lost: the defeat window's partner button leaves it for the manage tab (its
        // inventory)
        from = server.Calls.Count;
        TestRun.Touch(Row("Rival2"), "BattleButton");
        TestRun.Touch(Find<UI.ArenaLobby2>(), "EnterButton");
        LosesToResult<ArenaBattleDefeatResult>(server, from, "ArenaBattle", "arena/startBattle", "arena/finishBattle",
            () => Find<ArenaBattleDefeatResult>()?.buttonPanel.activeSelf == true && Find<ArenaBattleDefeatResult>().MyScore.text == "2",
            () => TestRun.Touch(Find<ArenaBattleDefeatResult>(), "buttonPanel/PartnerButton"));
        Assert.Null(Find<ArenaBattleDefeatResult>());
        Assert.Equal(ui.MainTabIndex.MANAGE, Find<ui.MainTabToggleBar>().SelectedToggleIndex);
        Assert.True(Find<UI.Boutique.BoutiqueInventory>().GetComponent<Canvas>().enabled, "the manage tab is not shown");
        NoErrors();

        // the starts spent the three tickets: a row refuses a fourth battle with a toast and asks nothing
        var row = Row("Rival");
        from = server.Calls.Count;
        TestRun.Touch(row, "BattleButton");
        HostRun.RunFrames(10);
        Assert.Contains("ARENA_TICKET_DEFICIENCY_CLI", UnityEngine.Object.FindObjectsOfType<UI.ToastMessage>().Select(t => t.Text.text.text));
        Assert.Null(Find<UI.ArenaLobby2>());
        Assert.DoesNotContain(Sent(server, from), c => c.StartsWith("arena/"));

        // the list's ticket button opens the tickets' purchase (its product's guid from special/getPrdsGuid): its plus
        // chooses two, its buy sends them (special/buyPrd) and it closes; the list shows the two tickets
        TestRun.Touch(Find<ArenaMatching>(), "BuyTicketButton");
        HostRun.RunFrames(3);
        var buy = Find<TicketBuyUI>();
        Assert.True(Until(() => (string)typeof(TicketBuyUI).GetField("_ticketGuid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(buy) == "TK1"), "special/getPrdsGuid was not answered");
        TestRun.Touch(buy, "PlusButton");
        from = server.Calls.Count;
        TestRun.Touch(buy, "BuyButton");
        Assert.True(Until(() => Find<TicketBuyUI>() == null && Find<ArenaMatching>().TicketNum.text == "2"), "special/buyPrd was not answered");
        Assert.Equal(("special/buyPrd", "{\"guid\":\"TK1\",\"buycount\":2}"), server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("special/")));

        // the list is left by the phone's back, the league's window by its back button (the player has a nickname: no
        // nickname window opened), and the lobby shows the manage tab that the partner button selected; its main tab shows
        // the idle battle
        Assert.Null(Find<UI.OptionChangeNickname>());
        TestRun.Leave(Find<ArenaMatching>(), null, main);
        // an entry the server refuses (the arena closed: CONTOPEN_INVALID) closes the lobby and leaves no loading screen
        from = server.Calls.Count;
        TestRun.Touch(Row("Rival"), "BattleButton");
        TestRun.Touch(Find<UI.ArenaLobby2>(), "EnterButton");
        Assert.True(Until(() => Sent(server, from).Contains("arena/startBattle") && Find<UI.ArenaLobby2>() == null), "arena/startBattle was not answered");
        HostRun.RunFrames(3);
        Assert.False(UIBattle.Instance.IsAnyLoadingWindowOpened(), "a loading screen stayed open");
        TestRun.Leave(main, () => TestRun.Touch(main, "BackButton"));
        Assert.True(Find<UI.Boutique.BoutiqueInventory>().GetComponent<Canvas>().enabled, "the manage tab is not shown");
        // the main tab's music is the idle battle's track that the sound cache kept since the league tab put it back
        var cached = ((List<Sound.SoundTrack>)typeof(Sound.SoundtrackCache).GetField("_soundtracks", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(FF.GameInst.GOPC.SoundtrackCache)).ToList();
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(3);
        Assert.True(FF.GameInst.BattleRoot.GetIdleBattleCamera().enabled, "the idle battle is not shown");
        var playing = Find<Sound.JukeBox>().GetSoundTrack();
        Assert.True(ReferenceEquals(cached.FirstOrDefault(t => t.ID == playing.ID), playing), "the idle battle's music is not its cached track " + playing.ID);
        NoErrors();
    }

    [Fact]
    public void EachIncidentFromTheWorldMapIsPlayedToItsResult()
    {
        var (server, from) = WorldMap();
        Entry(EExpectaionType.DUNGEON);
        var menu = Find<UI.IncidentDungeonMenu>();
        TestRun.Touch(menu, "DpsDungeonButton");
        HostRun.RunFrames(5);
        var lobby = Find<UI.IncidentDungeonLobby>();
        // its sweep, with no record yet, is refused with a toast and asks nothing
        TestRun.Touch(lobby, "AutoFinishButton");
        HostRun.RunFrames(10);
        Assert.Contains("POPUP_DUNGEON_SWEEP_NORECORD", UnityEngine.Object.FindObjectsOfType<UI.ToastMessage>().Select(t => t.Text.text.text));
        Assert.Null(Find<UI.AutoFinishIncidentDungeonPopup>());
        Assert.DoesNotContain(Sent(server, from), c => c.StartsWith("tdIncident/"));
        TestRun.Touch(lobby, "EnterButton");
        PlaysToResult<UI.Incident.IncidentDpsBattleVictoryResult>(server, from, "IncidentGoldBattle", "tdIncident/startBattle", "tdIncident/finishBattle", "buttonPanel/HomeButton");
        Assert.Contains(server.Calls, c => c.Cmd == "tdIncident/startBattle" && c.PrmFunc.Contains("RoomIncident@inci_dps_gold"));
        // the finish carries the battle's open ID, its victory and its record: the damage its boss took (the wave's boss,
        // MON1 at three times its 50 HP, is beaten: 150); the answer's record is the room's, shown in the lobby
        var start = JsonNode.Parse(server.Calls.Skip(from).Single(c => c.Cmd == "tdIncident/startBattle").PrmFunc);
        var finish = JsonNode.Parse(server.Calls.Skip(from).Single(c => c.Cmd == "tdIncident/finishBattle").PrmFunc);
        Assert.Equal(((string)start["openID"], true, 150L, 150L),
            ((string)finish["openID"], (bool)finish["victory"], (long)finish["record"], (long)Contexts.BattleManager("IncidentGoldBattle").btlMgrIncidentDpsAccum.Value));
        Assert.Equal(150, Contexts.World.GetRoomIncidentRecord("R_INC_GOLD"));
        Assert.Equal(Contexts.Meta.TextService.Get("DUNGEON_DAILY_SUB_RECORD", 150), lobby.RecordText.text);
        // with its record and a play left, its sweep opens the sweep popup, whose button sends the sweep
        // (tdIncident/autoFinish): the popup closes, the rewards show and the lobby counts the play
        from = server.Calls.Count;
        TestRun.Touch(lobby, "AutoFinishButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.AutoFinishIncidentDungeonPopup>(), "AutoFinishButton");
        Assert.True(Until(() => Find<UI.AutoFinishIncidentDungeonPopup>() == null && Find<UI.CommonValuPopup>() != null), "the sweep was not answered");
        Assert.Equal(("tdIncident/autoFinish", $"{{\"openID\":\"{start["openID"]}\"}}"), server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("tdIncident/")));
        Assert.Equal(1, Contexts.World.GetCOInstEntity((string)start["openID"]).worldContOpenPlayCount.Value);
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.CommonValuPopup>());
        HostRun.RunFrames(3);
        TestRun.Leave(lobby, null, menu);

        // the essence incident: the room's spawn table sends its defense groups (two MON1, then one) one after another;
        // the record is the groups cleared (2)
        from = server.Calls.Count;
        TestRun.Touch(menu, "DefDungeonButton");
        HostRun.RunFrames(5);
        lobby = Find<UI.IncidentDungeonLobby>();
        TestRun.Touch(lobby, "EnterButton");
        PlaysToResult<UI.Incident.IncidentDefenseBattleVictoryResult>(server, from, "IncidentEssenceBattle", "tdIncident/startBattle", "tdIncident/finishBattle", "buttonPanel/HomeButton");
        Assert.Contains(server.Calls.Skip(from), c => c.Cmd == "tdIncident/startBattle" && c.PrmFunc.Contains("RoomIncident@inci_def_essence"));
        finish = JsonNode.Parse(server.Calls.Skip(from).Single(c => c.Cmd == "tdIncident/finishBattle").PrmFunc);
        Assert.Equal((true, 2L, 2), ((bool)finish["victory"], (long)finish["record"], (int)Contexts.BattleManager("IncidentEssenceBattle").btlMgrIncidentDefClearedGroupCount.Value));
        Assert.Equal(2, Contexts.World.GetRoomIncidentRecord("R_INC_ESSENCE"));
        TestRun.Leave(lobby, null, menu);

        // the crystal incident, its one play spent: the lobby offers the refill (tdIncident/addCountV2), which enters the
        // battle; the room's spawn table sends MON1 slimes, two at a time, until three are killed: the record
        from = server.Calls.Count;
        TestRun.Touch(menu, "SlimeDungeonButton");
        HostRun.RunFrames(5);
        lobby = Find<UI.IncidentDungeonLobby>();
        Assert.Equal((false, true), (lobby.EnterButton.gameObject.activeSelf, lobby.RefillButton.gameObject.activeSelf));
        TestRun.Touch(lobby, "RefillButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.Incident.RefillTicketPopup>(), "RefillButton");
        PlaysToResult<UI.Incident.IncidentSlimeBattleVictoryResult>(server, from, "IncidentCrystalBattle", "tdIncident/startBattle", "tdIncident/finishBattle", "buttonPanel/HomeButton");
        Assert.Equal(new[] { "tdIncident/addCountV2", "tdIncident/startBattle", "tdIncident/finishBattle" }, Sent(server, from).Where(c => c.StartsWith("tdIncident/")));
        Assert.Contains(server.Calls.Skip(from), c => c.Cmd == "tdIncident/startBattle" && c.PrmFunc.Contains("RoomIncident@inci_slime_crystal"));
        finish = JsonNode.Parse(server.Calls.Skip(from).Single(c => c.Cmd == "tdIncident/finishBattle").PrmFunc);
        Assert.Equal((true, 3L, 3), ((bool)finish["victory"], (long)finish["record"], (int)Contexts.BattleManager("IncidentCrystalBattle").btlMgrIncidentSlimeCount.Value));
        Assert.Equal(3, Contexts.World.GetRoomIncidentRecord("R_INC_CRYSTAL"));

        // the lobby and the menu are left by the phone's back: the world map is back
        TestRun.Leave(lobby, null, menu);
        TestRun.Leave(menu);
        Assert.True(Find<UI.WorldMap.NewWorldMap>().GetComponent<Canvas>().enabled, "the world map is not shown");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(5);
        NoErrors();
        // the crystal's refill is spent: the next test starts anew (the reset-incident guide shows on the refill offered)
        TestRun.Stop();
    }

    [Fact]
    public void AbyssFloorFromTheWorldMapIsPlayedToItsResult()
    {
        var (server, from) = WorldMap();
        Entry(EExpectaionType.ABYSS);
        var menu = Find<UI.AbyssMenu>();
        TestRun.Touch(menu, "ChallengeButton");
        HostRun.RunFrames(5);
        // the lobby's buff info lists the player's buff (TNK at level 1), and closes by its button
        TestRun.Touch(Find<UI.AbyssLobby>(), "OpenAbyssBuffInfoPopupButton");
        HostRun.RunFrames(5);
        var buffs = Find<UI.M1DungeonEffectWindow>();
        Assert.Equal(new[] { "EffectRows0" }, buffs.EffectRows.Where(r => r.gameObject.activeSelf).Select(r => r.name));
        TestRun.Leave(buffs, () => TestRun.Touch(buffs, "CloseButton"), Find<UI.AbyssLobby>());
        TestRun.Touch(Find<UI.AbyssLobby>(), "EnterButton");
        PlaysToResult<UI.Abyss.AbyssBattleVictoryResult>(server, from, "AbyssBattle", "infidgn/startBattle", "infidgn/finishBattleV2", "buttonPanel/HomeButton");
        Assert.Contains(server.Calls, c => c.Cmd == "infidgn/startBattle" && c.PrmFunc == "{\"abyssNo\":1,\"level\":1}");

        // the won floor is the abyss's floor reached: the next challenge opens the floor above
        Assert.Equal(1, Contexts.World.worldInfiDgnAbyss.Level);
        from = server.Calls.Count;
        TestRun.Touch(menu, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.AbyssLobby>(), "EnterButton");
        PlaysToResult<UI.Abyss.AbyssBattleVictoryResult>(server, from, "AbyssBattle", "infidgn/startBattle", "infidgn/finishBattleV2", "buttonPanel/HomeButton");
        Assert.Equal("{\"abyssNo\":1,\"level\":2}", server.Calls.Skip(from).Single(c => c.Cmd == "infidgn/startBattle").PrmFunc);

        // the floor above (3) is lost (MON2 outlasts the hero): the defeat window's home button reports it, and the floor
        // reached stays 2
        from = server.Calls.Count;
        TestRun.Touch(menu, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.AbyssLobby>(), "EnterButton");
        LosesToResult<UI.Field.AbyssBattleDefeatResult>(server, from, "AbyssBattle", "infidgn/startBattle", "infidgn/finishBattleV2",
            () => Find<UI.Field.AbyssBattleDefeatResult>()?.buttonPanel.activeSelf == true, () => TestRun.Touch(Find<UI.Field.AbyssBattleDefeatResult>(), "buttonPanel/HomeButton"));
        Assert.Null(Find<UI.Field.AbyssBattleDefeatResult>());
        Assert.Equal("{\"abyssNo\":1,\"level\":3,\"skipped\":false,\"victory\":false}", server.Calls.Skip(from).Single(c => c.Cmd == "infidgn/finishBattleV2").PrmFunc);
        Assert.Equal(2, Contexts.World.worldInfiDgnAbyss.Level);

        // the buffs' reset: its popup's button sends it (infidgn/resetBuff), the buffs go and the buff choice opens, whose
        // TNK toggle and select button take TNK's first level (infidgn/selectBuff), and it closes
        from = server.Calls.Count;
        TestRun.Touch(menu, "ResetButton");
        HostRun.RunFrames(10);
        TestRun.Touch(Find<UI.ResetAbyssBuffPopup>(), "ResetBtn");
        Assert.True(Until(() => Find<UI.ResetAbyssBuffPopup>() == null && Find<UI.Abyss.AbyssBattleBuffSelect>() != null), "the reset was not answered");
        Assert.Equal(("infidgn/resetBuff", "{\"abyssNo\":1}"), server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("infidgn/")));
        Assert.Equal(0, Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel("TNK"));
        var choice = Find<UI.Abyss.AbyssBattleBuffSelect>();
        from = server.Calls.Count;
        HostRun.RunFrames(10);
        TestRun.Touch(choice, "TnkBuffToggle");
        HostRun.RunFrames(10);
        TestRun.Touch(choice, "SelectButton");
        Assert.True(Until(() => Find<UI.Abyss.AbyssBattleBuffSelect>() == null), "the buff choice did not close");
        Assert.Equal(("infidgn/selectBuff", "{\"abyssNo\":1,\"buffSpe\":\"TNK\",\"nextBuffLv\":1}"), server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("infidgn/")));
        Assert.Equal(1, Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel("TNK"));
        NoErrors();

        // the floor above won at last: the abyss's last floor is cleared, the challenge goes and the next abyss button
        // shows lit; its touch sends the next abyss (infidgn/gotoNext) and the menu shows the second abyss's first floor
        HostRun.RunFrames(10); // the select button's touch block
        from = server.Calls.Count;
        TestRun.Touch(menu, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.AbyssLobby>(), "EnterButton");
        PlaysToResult<UI.Abyss.AbyssBattleVictoryResult>(server, from, "AbyssBattle", "infidgn/startBattle", "infidgn/finishBattleV2", "buttonPanel/HomeButton");
        Assert.Equal((false, ButtonComponents.DarkableButtonComponents.ButtonState.Lit, "DUNGEON_ABYSS_NEXT_ABYSS"),
            (menu.ChallengeButton.gameObject.activeSelf, menu.GoToNextAbyssButton.State, menu.GoToNextAbyssButtonText.text));
        from = server.Calls.Count;
        TestRun.Touch(menu, "GoToNextAbyssButton");
        Assert.True(Until(() => menu.ChallengeButton.gameObject.activeSelf && !menu.GoToNextAbyssButton.gameObject.activeSelf), "infidgn/gotoNext was not answered");
        Assert.Equal(("infidgn/gotoNext", "{\"nextAbyssNo\":2}"), server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("infidgn/")));
        Assert.Equal("ABYSS_TOWER_NAME_2", menu.AbyssNameText.text.text);

        // its one floor won: the last abyss is cleared, the button shows dark ("DUNGEON_Abyss_Clear") and sends nothing
        HostRun.RunFrames(10); // the next abyss button's touch block
        from = server.Calls.Count;
        TestRun.Touch(menu, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.AbyssLobby>(), "EnterButton");
        PlaysToResult<UI.Abyss.AbyssBattleVictoryResult>(server, from, "AbyssBattle", "infidgn/startBattle", "infidgn/finishBattleV2", "buttonPanel/HomeButton");
        Assert.Equal("{\"abyssNo\":2,\"level\":1}", server.Calls.Skip(from).Single(c => c.Cmd == "infidgn/startBattle").PrmFunc);
        Assert.Equal((ButtonComponents.DarkableButtonComponents.ButtonState.Dark, "DUNGEON_Abyss_Clear"), (menu.GoToNextAbyssButton.State, menu.GoToNextAbyssButtonText.text));
        from = server.Calls.Count;
        TestRun.Touch(menu, "GoToNextAbyssButton");
        HostRun.RunFrames(10);
        Assert.DoesNotContain(Sent(server, from), c => c.StartsWith("infidgn/"));
        NoErrors();

        TestRun.Touch(menu, "BackButton");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(5);
        NoErrors();
    }

    [Fact]
    public void NightmareStageFromTheWorldMapIsPlayedToItsResult()
    {
        var (server, from) = WorldMap();
        Entry(EExpectaionType.NIGHTMARE);
        Assert.True(Until(() => Contexts.World.worldNightmareNightmare.Value.IsOpenIDSet()), "tdNightmare/open was not answered");
        var popup = Find<UI.NightmareDungeonPopup>();
        TestRun.Touch(popup, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.NightmareDungeonLobby>(), "EnterButton");
        PlaysToResult<UI.Nightmare.NightmareBattleVictoryResult>(server, from, "NightmareBattle", "tdNightmare/start", "tdNightmare/finish", "buttonPanel/HomeButton");
        Assert.Equal(new[] { "tdNightmare/open", "tdNightmare/start", "tdNightmare/finish" }, Sent(server, from).Where(c => c.StartsWith("tdNightmare/")));
        Assert.Equal(2, Contexts.World.GetNightmareNextStage());

        // the next stage given up by the battle screen's give-up and its pause popup's: the loss is reported (no defeat
        // window), the battle ends and the popup is back, the stage still to clear
        from = server.Calls.Count;
        TestRun.Touch(popup, "ChallengeButton");
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.NightmareDungeonLobby>(), "EnterButton");
        Assert.True(Until(() => Contexts.BattleManager("NightmareBattle").btlMgrStateEntity.isBtlMgrStateCombat && Find<UI.Nightmare.NightmareBattleUI>()?.GiveUpButton.gameObject.activeInHierarchy == true), "the stage's battle did not start");
        TestRun.Touch(Find<UI.Nightmare.NightmareBattleUI>(), "GiveUpButtonPanel/GiveUpButton");
        HostRun.RunFrames(2);
        TestRun.Touch(Find<UI.Field.EntryBattlePausePopup>(), "GiveUpButton");
        Assert.True(Until(() => !On("NightmareBattle") && On("IdleBattle") && Find<UI.Nightmare.NightmareBattleUI>() == null), "the given-up battle did not end");
        Assert.Equal("{\"openID\":\"GDNightmare@nm1\",\"stage\":2,\"skipped\":false,\"victory\":false}", server.Calls.Skip(from).Single(c => c.Cmd == "tdNightmare/finish").PrmFunc);
        Assert.Same(popup.gameObject, UIBattle.Instance.GetMenuUIStack().Last());
        Assert.Null(Find<UI.Nightmare.NightmareBattleDefeatResult>());
        Assert.Equal(2, Contexts.World.GetNightmareNextStage());

        TestRun.Touch(popup, "CloseButton");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(5);
        NoErrors();
    }

    [Fact]
    public void AssaultFromItsGateIsWonAndThenItsClashOpensAndIsWon()
    {
        var (server, from) = WorldMap(TestRun.DataWith("waves"));
        Entry(EExpectaionType.ASSAULT);
        TestRun.Touch(Find<UI.AssaultDungeonPopup>(), "EnterButton");
        Assert.True(Until(() => Sent(server, from).Contains("tdAssaultClash/openAssault") && Contexts.World.IsRacAssaultSelValSet("RAC1", "GDTimedDgn@ac1")), "the assault was not opened");
        var assaultLobby = Find<UI.AssaultDungeonLobby>();
        // the first assault is lost (MON2 outlasts the hero): its defeat window's retry fights it again from its first wave
        // (units on both sides), nothing reported; lost again, the window's home button reports it once, and it stays
        // uncleared
        TestRun.Touch(assaultLobby, "EnterButton");
        LosesToResult<UI.AssaultClash.AssaultBattleDefeatResult>(server, from, "AssaultBattle", "tdAssaultClash/startAssault", "tdAssaultClash/finishAssault",
            () => Find<UI.AssaultClash.AssaultBattleDefeatResult>()?.buttonPanel.activeSelf == true, () =>
            {
                var assault = Contexts.BattleManager("AssaultBattle");
                var units = Contexts.Battle("AssaultBattle").GetGroup(BattleMatcher.BattleUnit);
                TestRun.Touch(Find<UI.AssaultClash.AssaultBattleDefeatResult>(), "buttonPanel/RetryButton");
                Assert.True(Until(() => Find<UI.AssaultClash.AssaultBattleDefeatResult>() == null && assault.btlMgrStateEntity.isBtlMgrStateRestart), "the retry did not restart the assault");
                Assert.True(Until(() => assault.btlMgrStateEntity.isBtlMgrStateCombat && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.User)
                    && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.Enemy)), "the retried assault did not fight");
                Assert.Equal(1, (int)assault.btlMgrWave.Wave);
                Assert.DoesNotContain("tdAssaultClash/finishAssault", Sent(server, from));
                Assert.True(Until(() => Find<UI.AssaultClash.AssaultBattleDefeatResult>()?.buttonPanel.activeSelf == true), "the retried assault was not lost");
                TestRun.Touch(Find<UI.AssaultClash.AssaultBattleDefeatResult>(), "buttonPanel/HomeButton");
            });
        Assert.Null(Find<UI.AssaultClash.AssaultBattleDefeatResult>());
        Assert.False(Contexts.World.IsRacAssaultCleared("RAC1", "GDTimedDgn@ac1"));
        // the second assault, of two waves (tests/Game.Tests/data/waves): its first won, nothing reported, the second is
        // fought (its monster spawned), then the win is reported once
        from = server.Calls.Count;
        TestRun.Touch(assaultLobby, "EnterButton");
        var assault = Contexts.BattleManager("AssaultBattle");
        Assert.True(Until(() => assault.btlMgrStateEntity?.isBtlMgrStateCombat == true && (int)assault.btlMgrWave.Wave == 2
            && Contexts.Battle("AssaultBattle").GetGroup(BattleMatcher.BattleUnit).GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.Enemy)), "the second wave was not fought");
        Assert.DoesNotContain("tdAssaultClash/finishAssault", Sent(server, from));
        PlaysToResult<UI.AssaultClash.AssaultBattleVictoryResult>(server, from, "AssaultBattle", "tdAssaultClash/startAssault", "tdAssaultClash/finishAssault", "buttonPanel/HomeButton");
        TestRun.Leave(assaultLobby);
        Assert.True(Contexts.World.IsRacAssaultCleared("RAC1", "GDTimedDgn@ac1"));

        // the won assault opens its clash gate
        Entry(EExpectaionType.CLASH);
        TestRun.Touch(Find<UI.ClashDungeonPopup>(), "EnterButton");
        HostRun.RunFrames(5);
        var clashLobby = Find<UI.ClashDungeonLobby>();
        // lost first, as the assault was
        TestRun.Touch(clashLobby, "EnterButton");
        LosesToResult<UI.AssaultClash.ClashBattleDefeatResult>(server, from, "ClashBattle", "tdAssaultClash/startClash", "tdAssaultClash/finishClash",
            () => Find<UI.AssaultClash.ClashBattleDefeatResult>()?.buttonPanel.activeSelf == true, () => TestRun.Touch(Find<UI.AssaultClash.ClashBattleDefeatResult>(), "buttonPanel/HomeButton"));
        Assert.Null(Find<UI.AssaultClash.ClashBattleDefeatResult>());
        Assert.False(Contexts.World.IsRacClashCleared("RAC1", "GDTimedDgn@ac1"));
        from = server.Calls.Count;
        TestRun.Touch(clashLobby, "EnterButton");
        PlaysToResult<UI.AssaultClash.ClashBattleVictoryResult>(server, from, "ClashBattle", "tdAssaultClash/startClash", "tdAssaultClash/finishClash", "buttonPanel/HomeButton");
        Assert.True(Contexts.World.IsRacClashCleared("RAC1", "GDTimedDgn@ac1"));

        TestRun.Leave(clashLobby);
        Assert.True(Find<UI.WorldMap.NewWorldMap>().GetComponent<Canvas>().enabled, "the world map is not shown");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(5);
        NoErrors();
    }

    [Fact]
    public void EclipseFromTheWorldMapStartsInTheOperasSeasonAndIsPlayedToItsResult()
    {
        var (server, from) = WorldMap(TestRun.DataWith("waves"));
        Entry(EExpectaionType.ECLIPSE);
        // the popup's difficulty (its grade's name), which the result shows again (the grade the finish names)
        var difficulty = Find<UI.Eclipse.EclipseDungeonPopup>().EclipseDifficulty.text.text;
        Assert.Contains("Eclipse Base", difficulty);
        TestRun.Touch(Find<UI.Eclipse.EclipseDungeonPopup>(), "EnterButton");
        PlaysToResult<UI.Eclipse.EclipseBattleResult>(server, from, "EclipseBattle", "tdEclipse/startEclipse", "tdEclipse/finishEclipse", "CloseButton",
            result => Assert.Equal(difficulty, result.EclipseDifficulty.text.text));
        Assert.Contains(server.Calls, c => c.Cmd == "tdEclipse/startEclipse" && c.PrmFunc.Contains("\"seasonOpenID\":\"GDEclipseSeason@ecl_s1\""));

        // the auto-clear: the popup's clear ticket icon turns it on, the enter sends it, and the answer (data/waves' second,
        // of two waves) grants it: the battle fights the combined wave (the first unit of each wave but the last: one of
        // wave 1's two), then the last wave's one, and reports once
        from = server.Calls.Count;
        Entry(EExpectaionType.ECLIPSE);
        var popup = Find<UI.Eclipse.EclipseDungeonPopup>();
        TestRun.Touch(popup.ClearTicketSlot.GetComponentInChildren<UI.Icons.Icon>(), "TouchPanel");
        TestRun.Touch(popup, "EnterButton");
        var eclipse = Contexts.BattleManager("EclipseBattle");
        var units = Contexts.Battle("EclipseBattle").GetGroup(BattleMatcher.BattleUnit);
        var enemies = new SortedDictionary<int, HashSet<int>>(); // each wave's enemies spawned
        Assert.True(Until(() =>
        {
            if (eclipse.btlMgrStateEntity?.isBtlMgrStateCombat == true)
                foreach (var u in units.GetEntities().Where(u => u.battleTeam.Value == GameEnums.TeamType.Enemy))
                    (enemies.TryGetValue(eclipse.btlMgrWave.Wave, out var seen) ? seen : enemies[eclipse.btlMgrWave.Wave] = new()).Add(u.battleUnitWorldEid.Value);
            return enemies.ContainsKey(2);
        }), "the auto-clear's last wave was not fought; the battle in " + (eclipse.btlMgrStateEntity?.isBtlMgrStateReady == true ? "Ready" : "another state"));
        Assert.Equal("{\"eclipseGrade\":\"EclipseBase\",\"autoClear\":true,\"seasonOpenID\":\"GDEclipseSeason@ecl_s1\",\"testSeasonIdx\":-1}",
            server.Calls.Skip(from).Single(c => c.Cmd == "tdEclipse/startEclipse").PrmFunc);
        Assert.Equal("wave 1: 1, wave 2: 1", string.Join(", ", enemies.Select(w => $"wave {w.Key}: {w.Value.Count}")));
        Assert.DoesNotContain("tdEclipse/finishEclipse", Sent(server, from));
        PlaysToResult<UI.Eclipse.EclipseBattleResult>(server, from, "EclipseBattle", "tdEclipse/startEclipse", "tdEclipse/finishEclipse", "CloseButton");
        Assert.Equal("{\"waveCount\":2}", server.Calls.Skip(from).Single(c => c.Cmd == "tdEclipse/finishEclipse").PrmFunc);

        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(5);
        NoErrors();
    }

    /// <summary>ContTestMain's buttons that do not open a page: its close button, the skill test battle's and those that switch
    /// or do something else (the account's reset, logout, reboot and scene change among them).</summary>
    static readonly string[] NotPages = { "CloseButton", "MiscSkillTestBattle", "AccountResetButton", "BattleStatTestButton", "BattlePowerLimitOffButton",
        "ShowBattleEffectButton", "SystemLogoutButton", "SystemRebootButton", "SystemSceneOutButton", "SystemProfilerButton", "MiscTestLocalNotiButton", "MiscInvenExpireItems" };

    [Fact] // the content test's gear rows too: a row's cheat sends its gear (gear/cheat_fullGrowth), the answer's step is the gear's;
           // its enchant sends the card picked (gear/enchantGear)
    public void ContentTestOpensOnTheThirdMainTabTapItsPagesOpenAndItsSkillTestBattleFightsAnAddedHeroUntilGivenUp()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        TestRun.Tab(ui.MainTabIndex.WORLD);
        TestRun.Tab(ui.MainTabIndex.MAIN);
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(3);
        Assert.Null(Find<UI.ContTest.ContTestMain>());
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(3);
        var contTest = Find<UI.ContTest.ContTestMain>();
        Assert.NotNull(contTest);

        // the nightmare opened from its page (tdNightmare/open), whatever ran before: the page redraws the start's next stage
        // (its group's level scale and its clear reward)
        int from = server.Calls.Count;
        TestRun.Touch(contTest, "BattleNightmareButton");
        HostRun.RunFrames(3);
        var nightmare = Find<UI.ContTest.ContTestBattleNightmare>();
        TestRun.Touch(nightmare, "OpenButton");
        Assert.True(Until(() => Sent(server, from).Contains("tdNightmare/open") && nightmare.OpenIDServerText.text == "GDNightmare@nm1"), "the nightmare was not opened");
        TestRun.Touch(nightmare, "CloseButton");
        HostRun.RunFrames(3);
        NoErrors();

        // the snapshot page lists the start's snapshot; its row's touch selects it, and the delete button, once the question
        // is answered yes, sends it (snapshot/deleteSnapshot) and lists again
        from = server.Calls.Count;
        TestRun.Touch(contTest, "AccountSnapshotButton");
        var snapshot = Find<UI.ContTest.ContTestSnapshot>();
        Assert.True(Until(() => snapshot.SnapshotInsts.transform.childCount == 1), "snapshot/listSnapshot was not answered");
        var row = snapshot.SnapshotInsts.GetComponentInChildren<SnapshotInstUI>();
        Assert.Equal("snap1", row.NameText.text);
        TestRun.Touch(row, "InstTouch");
        TestRun.Touch(snapshot, "DeleteButton");
        HostRun.RunFrames(3);
        TestRun.Touch(Find<UI.MsgPopup>(), "_yesButtonPanel/Button");
        Assert.True(Until(() => server.Calls.Skip(from).Count(c => c.Cmd == "snapshot/listSnapshot") == 2 && !snapshot.SnapshotLoading.activeSelf), "the list was not asked again");
        Assert.Equal(("snapshot/deleteSnapshot", "{\"ssname\":\"snap1\"}"), server.Calls.Skip(from).Single(c => c.Cmd == "snapshot/deleteSnapshot"));
        TestRun.Touch(snapshot, "CloseButton");
        HostRun.RunFrames(3);
        NoErrors();

        // each page button opens its page, which closes again
        foreach (var button in contTest.GetComponentsInChildren<UI.AnimationButton>().Select(b => b.name).Where(n => !NotPages.Contains(n)).ToList())
        {
            TestRun.Touch(contTest, button);
            HostRun.RunFrames(3);
            TestRun.Touch(UnityEngine.Object.FindObjectsOfType<UI.ContTest.ContTestWindowBase>().Single(w => w != contTest), "CloseButton");
            HostRun.RunFrames(3);
            var errors = TestRun.Errors();
            Assert.True(errors.Length == 0, button + "\n" + string.Join("\n", errors));
        }

        // the eclipse page: its grade's button (the start data's one, EclipseBase), then its start button sends the start
        // (tdEclipse/startEclipse) for that grade and the opera's season
        from = server.Calls.Count;
        TestRun.Touch(contTest, "BattleEclipseButton");
        HostRun.RunFrames(3);
        var eclipse = Find<UI.ContTest.ContTestBattleEclipse>();
        TestRun.Touch(eclipse.GradeButtons.GetComponentInChildren<UI.ContTest.ContTestButton>());
        TestRun.Touch(eclipse, "EclipseStartButton");
        Assert.True(Until(() => eclipse.FinishButtons.childCount == 1), "tdEclipse/startEclipse was not answered");
        Assert.Equal(("tdEclipse/startEclipse", "{\"eclipseGrade\":\"EclipseBase\",\"autoClear\":false,\"seasonOpenID\":\"GDEclipseSeason@ecl_s1\",\"testSeasonIdx\":-1}"),
            server.Calls.Skip(from).Single(c => c.Cmd.StartsWith("tdEclipse/")));
        TestRun.Touch(eclipse, "CloseButton");
        HostRun.RunFrames(3);
        NoErrors();

        TestRun.Touch(contTest, "MiscSkillTestBattle");
        Assert.True(Until(() => On("TestBattle") && !On("IdleBattle") && Contexts.BattleManager("TestBattle").btlMgrStateEntity.isBtlMgrStateCombat), "TestBattle was not switched on");
        // the hero through the screen's unit picker (its family's button, then the hero's add button), the scarecrow through
        // the screen's button; the battle started, the hero hits the scarecrow
        var screen = Find<UI.Field.TestBattleUI>();
        TestRun.Touch(screen, "UserUnitAddButton");
        HostRun.RunFrames(3);
        var families = Find<UI.TestBattle.TestBattleUnitFamilyUI>();
        TestRun.Touch(families.GetComponentsInChildren<UI.ContTest.ContTestButton>().Single(b => b.Params.Strs["familyID"] == "FAM1"));
        HostRun.RunFrames(3);
        var family = Find<UI.TestBattle.TestBattleUnitUI>();
        TestRun.Touch(family.GetComponentsInChildren<UI.TestBattle.TestBattleUnitAddButton>().Single(b => b.UnitID.text == "HERO1").AddButton);
        TestRun.Touch(family, "CloseButton");
        TestRun.Touch(families, "CloseButton");
        TestRun.Touch(screen, "AddScarecrowEnemyButton");
        TestRun.Touch(screen, "BattleButton");
        var units = Contexts.Battle("TestBattle").GetGroup(BattleMatcher.BattleUnit);
        Assert.True(Until(() => units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.User && u.isBattleUnitStateCombat)
            && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.Enemy && u.battleCurHP.Value < u.battleFinalStatHP.Value)), "the added hero did not fight the scarecrow");

        TestRun.Touch(screen, "GiveUpButton");
        Assert.True(Until(() => !On("TestBattle") && On("IdleBattle") && Find<UI.Field.TestBattleUI>() == null), "the idle battle did not come back");

        from = server.Calls.Count;
        TestRun.Touch(contTest, "InvenGearsButton");
        HostRun.RunFrames(5);
        var gearRow = UnityEngine.Object.FindObjectsOfType<UI.ContTest.ContTestInvenTeamGear>().First(r => r.GearGuid == "G1");
        TestRun.Touch(gearRow.CheatFullButton);
        Assert.True(Until(() => Contexts.sharedInstance.world.GetEntityWithWorldGearGuid("G1").worldGearUpgrade.Value == 5), "gear/cheat_fullGrowth was not answered");
        Assert.Contains("\"gearGuid\":\"G1\"", server.Calls.Skip(from).Single(c => c.Cmd == "gear/cheat_fullGrowth").PrmFunc);
        // its enchant lists the held monster cards (MC1, MC2); a pick sends the card for the gear (gear/enchantGear), the
        // picker closes and the row shows the answer's card
        TestRun.Touch(gearRow.EnchantButton);
        HostRun.RunFrames(3);
        var cards = Find<UI.ContTest.ContTestCommonSinglePicker>().ItemRows.GetComponentsInChildren<UI.ContTest.ContTestButton>();
        Assert.Equal(new[] { "MC1", "MC2" }, cards.Select(b => b.GetComponentInChildren<UnityEngine.UI.Text>().text.Split(' ')[0]));
        from = server.Calls.Count;
        TestRun.Touch(cards[0]);
        Assert.True(Until(() => gearRow.EnchantEffID.gameObject.activeSelf && gearRow.EnchantEffID.text == "MC1"), "gear/enchantGear was not answered");
        Assert.Contains("\"gearGuid\":\"G1\",\"itemID\":\"MC1\"", server.Calls.Skip(from).Single(c => c.Cmd == "gear/enchantGear").PrmFunc);
        Assert.Null(Find<UI.ContTest.ContTestCommonSinglePicker>());
        TestRun.Touch(Find<UI.ContTest.ContTestInvenTeamGears>(), "CloseButton");
        TestRun.Leave(contTest, () => TestRun.Touch(contTest, "CloseButton"));
        Assert.True(FF.GameInst.BattleRoot.GetIdleBattleCamera().enabled, "the idle battle is not shown");
        NoErrors();
    }
}
