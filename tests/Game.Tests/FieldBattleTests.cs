using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The main field battle and its story, from the lobby of the start data (stubs/GameServer/data/start; zone 3
// of two waves: tests/Game.Tests/data/waves): the lobby's enter button opens the zone popup, whose enter button sends
// field/startBattle; the main battle starts in
// Prepare, where a player who never played the field (play#field#try 0) gets the opening stories up to the battle story,
// each showing its dialogue over the hidden UI, which the player's touch on its chat view moves on (the story ends, the
// next one starts; the last puts YOUNG_CLASSIC in the Default party) or the skip ends (the skip popup's OK: the battle
// story's skip wins its battle at once, marked skipped, and the story ends with the battle: the lobby takes the back
// key); the finish counts the try (the server's play change), so the next starts without the stories, its Prepare
// taking YOUNG_CLASSIC out of the Default party after the skip; its monster (MON2) outlasts the hero: a loss; the
// third is given up by its screen's give-up (the pause popup's continue first, then its give up): a loss, no defeat
// window; the fourth is won wave after wave (2 MON1, then 1): a win. The result windows close back to the idle battle. Zone 4 asks for more power
// than the party has; its popup opens the party edit and closes by its close button.
[Collection("Engine")]
public class FieldBattleTests
{
    static readonly TimeSpan Limit = TimeSpan.FromMinutes(1);
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static BattleManagerContext Main => Contexts.BattleManager("MainBattle");
    static BattleManagerEntity Idle => Contexts.BattleManager("IdleBattle").btlMgrStateEntity;

    /// <summary>The lobby's enter button: the sword's animation, then the zone popup.</summary>
    static UI.ZoneEnterPopup ZonePopup()
    {
        TestRun.Touch(Find<UI.MainLobby.MainLobby>(), "EnterButton");
        UI.ZoneEnterPopup popup = null;
        Assert.True(TestRun.FramesUntil(() => (popup = Find<UI.ZoneEnterPopup>()) != null, Limit), "the zone popup did not open");
        return popup;
    }

    /// <summary>Frames until a window of type T opens, noting the stories the main battle starts and touching their
    /// dialogues (Touch), skipping the story that skip names.</summary>
    static T Battle<T>(List<string> stories, string skip = null) where T : UnityEngine.Object
    {
        T window = null;
        var touched = new HashSet<Views.DialogueControl>();
        Assert.True(TestRun.FramesUntil(() =>
        {
            var e = Main.btlMgrStateEntity;
            if (e != null && e.hasBtlMgrStoryStarted && stories.LastOrDefault() != e.btlMgrStoryStarted.StoryID) stories.Add(e.btlMgrStoryStarted.StoryID);
            Touch(touched, skip);
            return (window = Find<T>()) != null;
        }, Limit), typeof(T).Name + " did not open");
        return window;
    }

    /// <summary>A story's dialogue, once it shows a line (its next button's arrow) with the lobby hidden under it, touched
    /// once as a player would: its chat view, or, for the story skip names, its skip button and the skip popup's OK.</summary>
    public static void Touch(HashSet<Views.DialogueControl> touched, string skip = null)
    {
        var story = Find<Views.DialogueControl>();
        var chat = story != null ? story.GetComponentInChildren<Views.StoryChatUI>(true) : null;
        if (chat == null || !chat.DialogNextButton.GetComponentInChildren<UnityEngine.UI.Image>(true).gameObject.activeSelf || !touched.Add(story)) return;
        Assert.False(UIBattle.Instance.GetComponent<UnityEngine.Canvas>().enabled, "the UI shows under " + story.name);
        if (story.name != skip)
        {
            TestRun.Touch(chat, "ChatScrollView");
            return;
        }
        TestRun.Touch(chat.DialogSkipButton);
        Assert.True(chat.MsgPopup.gameObject.activeSelf, "the skip popup did not show");
        TestRun.Touch(chat.MsgPopup, "_okButtonPanel/Button");
    }

    [Fact]
    public void ZoneBattlesAreLostAndWonFromTheLobby()
    {
        var server = TestRun.Lobby(TestRun.DataWith("waves"));
        TestRun.Errors();
        string[] Finishes() => server.Calls.Where(c => c.Cmd == "field/finishBattle").Select(c => c.PrmFunc).ToArray();
        Assert.Equal(2, Contexts.World.worldMainDungeonZone.Zone);

        // a win forced by the skip: entered from the lobby, its stories played at Prepare, each moved on by a touch (the
        // last opening story puts YOUNG_CLASSIC in the Default party) up to the battle story, whose skip wins the battle
        string[][] Parties() => server.Calls.Where(c => c.Cmd == "party/setUnits").Select(c => System.Text.Json.Nodes.JsonNode.Parse(c.PrmFunc)["unitGuids"].AsArray().Select(g => (string)g).ToArray()).ToArray();
        TestRun.Touch(ZonePopup(), "EnterButton");
        Assert.True(TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "field/startBattle"), Limit), "field/startBattle was not sent");
        Assert.Equal("{\"zoneToTry\":2}", server.Calls.Single(c => c.Cmd == "field/startBattle").PrmFunc);
        var stories = new List<string>();
        var won = Battle<UI.Field.FieldBattleVictoryResult>(stories, "StoryCh02_04_Battle");
        Assert.Equal(new[] { "StoryCh01_01_R", "StoryCh01_02_R", "StoryCh01_04_R", "StoryCh01_05_R", "StoryCh02_04_Battle" }, stories);
        Assert.Equal(new[] { "U1", "", "U5", "", "" }, Parties().Last());
        Assert.True(Main.btlMgrStateEntity.isBtlMgrStorySkipped);
        Assert.True(TestRun.FramesUntil(() => won.buttonPanel.activeSelf, Limit), "the victory window's buttons did not show");
        TestRun.Touch(won, "buttonPanel/nextButton");
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat, Limit), "the idle battle did not come back after the skip");
        Assert.Equal("IdleBattle", FF.GameInst.BattleRoot.GetActiveBattleName()); // the battle view shows it again
        Assert.Equal(new[] { "{\"zoneToTry\":2,\"win\":true,\"skipped\":false}" }, Finishes());
        Assert.Equal(3, Contexts.World.worldMainDungeonZone.Zone);
        // the skipped story ended with its battle: the lobby shows and takes the back key (on the main tab: the quit
        // question, answered no)
        Assert.False(FF.GameInst.StoryPlayer.IsPlayingStory());
        Assert.True(UIBattle.Instance.GetComponent<UnityEngine.Canvas>().enabled);
        TestRun.Back();
        HostRun.RunFrames(5);
        var quit = UnityEngine.Object.FindObjectsOfType<UI.MsgPopup>().Single(p => p.gameObject.activeInHierarchy);
        Assert.Equal("CONFIRM_APPLICATION_QUIT", quit._messageText.text.text);
        TestRun.Leave(quit, () => TestRun.Touch(quit, "_noButtonPanel/Button"));
        HostRun.RunFrames(30); // a button's touch holds the others off for a moment
        Assert.False(UnityEngine.HostLoop.QuitRequested);
        Assert.Empty(TestRun.Errors());

        // a loss (the field tried once): its Prepare ends the skipped battle story's start, whose mark it still holds, and takes
        // YOUNG_CLASSIC out of the Default party; no story plays; its home button (shown once the window's animation has
        // played) reports the loss; the idle battle takes over
        Assert.Equal(1, Contexts.World.GetWSInt("play#field#try"));
        TestRun.Touch(ZonePopup(), "EnterButton");
        var lost = Battle<UI.Field.FieldBattleDefeatResult>(stories = new List<string>());
        Assert.Equal(new[] { "StoryCh02_04_Battle" }, stories);
        Assert.False(FF.GameInst.StoryPlayer.IsPlayingStory());
        Assert.Equal(new[] { "U1", "", "", "", "" }, Parties().Last());
        Assert.True(TestRun.FramesUntil(() => lost.buttonPanel.activeSelf, Limit), "the defeat window's buttons did not show");
        TestRun.Touch(lost, "buttonPanel/HomeButton");
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat, Limit), "the idle battle did not come back after the loss");
        Assert.Equal("{\"zoneToTry\":3,\"win\":false,\"skipped\":false}", Finishes().Last());
        Assert.Equal(3, Contexts.World.worldMainDungeonZone.Zone);

        // a battle given up: its give-up button pauses it under the pause popup, whose continue goes on with it and whose
        // restart fights wave 1 again (units on both sides), nothing reported; given up there, the loss is reported once (no
        // defeat window), the idle battle back
        TestRun.Touch(ZonePopup(), "EnterButton");
        UI.Field.FieldBattleUI screen = null;
        Assert.True(TestRun.FramesUntil(() => Main.btlMgrStateEntity?.isBtlMgrStateCombat == true && (screen = Find<UI.Field.FieldBattleUI>())?.GiveUpButton.gameObject.activeInHierarchy == true, Limit), "the battle did not start");
        UI.Field.EntryBattlePausePopup Pause()
        {
            HostRun.RunFrames(30); // a button's touch holds the others off for a moment
            TestRun.Touch(screen, "GiveUpButtonPanel/GiveUpButton");
            HostRun.RunFrames(2);
            var pause = Find<UI.Field.EntryBattlePausePopup>();
            Assert.True(pause.RestartBtn.activeSelf);
            Assert.Equal(0f, Contexts.Meta.TimeService.GetTimeRate());
            return pause;
        }
        var paused = Pause();
        TestRun.Leave(paused, () => TestRun.Touch(paused, "ContinueButton"), screen);
        HostRun.RunFrames(30);
        Assert.True(Contexts.Meta.TimeService.GetTimeRate() > 0 && Main.btlMgrStateEntity.isBtlMgrStateCombat, "the battle did not go on");
        Assert.Empty(TestRun.Errors());
        TestRun.Touch(Pause(), "RestartBtn");
        Assert.True(TestRun.FramesUntil(() => Main.btlMgrStateEntity.isBtlMgrStateRestart, Limit), "the battle did not restart");
        var units = Contexts.Battle("MainBattle").GetGroup(BattleMatcher.BattleUnit);
        Assert.True(TestRun.FramesUntil(() => Main.btlMgrStateEntity.isBtlMgrStateCombat && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.User)
            && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.Enemy), Limit), "the restarted battle did not fight");
        Assert.Equal(1, (int)Main.btlMgrWave.Wave);
        Assert.Equal(2, Finishes().Length);
        TestRun.Touch(Pause(), "GiveUpButton");
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat && Find<UI.Field.FieldBattleUI>() == null, Limit), "the given-up battle did not end");
        Assert.Equal("{\"zoneToTry\":3,\"win\":false,\"skipped\":false}", Finishes().Last());
        Assert.Equal(3, Finishes().Length);
        Assert.Null(Find<UI.Field.FieldBattleDefeatResult>());
        Assert.Equal("IdleBattle", FF.GameInst.BattleRoot.GetActiveBattleName());
        Assert.Empty(TestRun.Errors());

        // a win of the zone's two waves: the first won, nothing reported, the second is fought (its monster spawned) by the
        // hero with the HP it had left; its victory window closes to the idle battle of the next zone, the win reported once
        TestRun.Touch(ZonePopup(), "EnterButton");
        BattleEntity Hero() => units.GetEntities().Single(u => u.battleTeam.Value == GameEnums.TeamType.User);
        Assert.True(TestRun.FramesUntil(() => Main.btlMgrStateEntity?.isBtlMgrStateVictory == true, Limit), "the first wave was not won");
        long left = Hero().battleCurHP.Value;
        Assert.True(left < Hero().battleFinalStatHP.Value);
        Assert.True(TestRun.FramesUntil(() => Main.btlMgrStateEntity.isBtlMgrStateCombat && (int)Main.btlMgrWave.Wave == 2
            && units.GetEntities().Any(u => u.battleTeam.Value == GameEnums.TeamType.Enemy), Limit), "the second wave was not fought");
        Assert.Equal("Wave 2/2", Find<UI.Field.FieldBattleUI>().WaveText.text.text);
        Assert.InRange((long)Hero().battleCurHP.Value, 1, left);
        Assert.Equal(3, Finishes().Length);
        won = Battle<UI.Field.FieldBattleVictoryResult>(stories = new List<string>());
        Assert.Empty(stories);
        Assert.True(TestRun.FramesUntil(() => won.buttonPanel.activeSelf, Limit), "the victory window's buttons did not show");
        HostRun.RunFrames(200); // while the window stays open, the win is not reported again
        Assert.Equal("{\"zoneToTry\":3,\"win\":true,\"skipped\":false}", Finishes().Last());
        Assert.Equal(4, Finishes().Length);
        TestRun.Touch(won, "buttonPanel/nextButton");
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat, Limit), "the idle battle did not come back after the win");
        Assert.Equal(4, Contexts.World.worldMainDungeonZone.Zone);
        Assert.Equal(4, (int)Contexts.BattleManager("IdleBattle").btlMgrWave.Zone);

        // zone 4 is refused: its monsters' power (600) times FIELD_BTL_ENEMY_POWER_LIMIT_RATE is beyond the party's
        var popup = ZonePopup();
        Assert.Equal("600", popup.OpponentPartyPowerText.text);
        TestRun.Touch(popup, "EnterButton");
        HostRun.RunFrames(30);
        Assert.Contains("Power 480 needed", UnityEngine.Object.FindObjectsOfType<UI.ToastMessage>().Select(t => t.Text.text.text));
        Assert.Equal(4, server.Calls.Count(c => c.Cmd == "field/startBattle"));
        // its party edit opens the main battle's party over it; the popup closes by its close button
        TestRun.Touch(popup, "EditPartyButton");
        UI.ManageParty.ManageParty party = null;
        Assert.True(TestRun.FramesUntil(() => (party = UIBattle.Instance.GetMenuUIStack().Last().GetComponent<UI.ManageParty.ManageParty>()) != null, Limit), "the party edit did not open");
        HostRun.RunFrames(10);
        TestRun.Leave(party, null, popup);
        TestRun.Leave(popup, () => TestRun.Touch(popup, "CloseButton"));
        HostRun.RunFrames(10);
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));
    }
}
