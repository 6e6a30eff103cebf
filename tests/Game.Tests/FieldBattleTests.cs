using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// J10 (the main field battle) and J18 (its story), from the lobby of the start data (stubs/GameServer/data/start): the
// lobby's enter button opens the zone popup, whose enter button sends field/startBattle; the main battle starts in
// Prepare, where a player who never played the field (play#field#try 0) gets the opening stories, each playing to its
// end, up to the battle story; the first battle's monster (MON2) outlasts the hero: a loss, whose finish counts the try
// (the server's play change), so the second starts without the stories, and its monsters (3 MON1) fall: a win. The result windows close back to the idle battle. Zone 3 asks for more power than the party has.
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
        Find<UI.MainLobby.MainLobby>().OnClickEnterButton();
        UI.ZoneEnterPopup popup = null;
        Assert.True(TestRun.FramesUntil(() => (popup = Find<UI.ZoneEnterPopup>()) != null, Limit), "the zone popup did not open");
        return popup;
    }

    /// <summary>Frames until a window of type T opens, noting the stories the main battle starts.</summary>
    static T Battle<T>(List<string> stories) where T : UnityEngine.Object
    {
        T window = null;
        Assert.True(TestRun.FramesUntil(() =>
        {
            var e = Main.btlMgrStateEntity;
            if (e != null && e.hasBtlMgrStoryStarted && stories.LastOrDefault() != e.btlMgrStoryStarted.StoryID) stories.Add(e.btlMgrStoryStarted.StoryID);
            return (window = Find<T>()) != null;
        }, Limit), typeof(T).Name + " did not open");
        return window;
    }

    [Fact] // J10, J18
    public void ZoneBattlesAreLostAndWonFromTheLobby()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        string[] Finishes() => server.Calls.Where(c => c.Cmd == "field/finishBattle").Select(c => c.PrmFunc).ToArray();
        Assert.Equal(2, Contexts.World.worldMainDungeonZone.Zone);

        // a loss: entered from the lobby, its stories played at Prepare, each to its end (the player is free again)
        ZonePopup().OnClickEnterButton();
        Assert.True(TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "field/startBattle"), Limit), "field/startBattle was not sent");
        Assert.Equal("{\"zoneToTry\":2}", server.Calls.Single(c => c.Cmd == "field/startBattle").PrmFunc);
        var stories = new List<string>();
        var lost = Battle<UI.Field.FieldBattleDefeatResult>(stories);
        Assert.Equal(new[] { "StoryCh01_01_R", "StoryCh01_02_R", "StoryCh01_04_R", "StoryCh01_05_R", "StoryCh02_04_Battle" }, stories);
        Assert.False(FF.GameInst.StoryPlayer.IsPlayingStory());
        // its home button (shown once the window's animation has played) reports the loss; the idle battle takes over
        Assert.True(TestRun.FramesUntil(() => lost.buttonPanel.activeSelf, Limit), "the defeat window's buttons did not show");
        lost.OnHomeButtonClicked();
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat, Limit), "the idle battle did not come back after the loss");
        Assert.Equal(new[] { "{\"zoneToTry\":2,\"win\":false,\"skipped\":false}" }, Finishes());
        Assert.Equal(2, Contexts.World.worldMainDungeonZone.Zone);

        // a win, without the opening stories (the field tried once): its victory window closes to the idle battle of the
        // next zone, reported once
        Assert.Equal(1, Contexts.World.GetWSInt("play#field#try"));
        ZonePopup().OnClickEnterButton();
        var won = Battle<UI.Field.FieldBattleVictoryResult>(stories = new List<string>());
        Assert.Empty(stories);
        Assert.True(TestRun.FramesUntil(() => won.buttonPanel.activeSelf, Limit), "the victory window's buttons did not show");
        HostRun.RunFrames(200); // while the window stays open, the win is not reported again
        Assert.Equal("{\"zoneToTry\":2,\"win\":true,\"skipped\":false}", Finishes().Last());
        Assert.Equal(2, Finishes().Length);
        won.OnNextStageButtonClicked();
        Assert.True(TestRun.FramesUntil(() => Idle.isBtlMgrStateCombat, Limit), "the idle battle did not come back after the win");
        Assert.Equal(3, Contexts.World.worldMainDungeonZone.Zone);
        Assert.Equal(3, (int)Contexts.BattleManager("IdleBattle").btlMgrWave.Zone);

        // zone 3 is refused: its monsters' power (600) times FIELD_BTL_ENEMY_POWER_LIMIT_RATE is beyond the party's
        var popup = ZonePopup();
        Assert.Equal("600", popup.OpponentPartyPowerText.text);
        popup.OnClickEnterButton(out var entered);
        HostRun.RunFrames(30);
        Assert.False(entered);
        Assert.Contains("Power 480 needed", UnityEngine.Object.FindObjectsOfType<UI.ToastMessage>().Select(t => t.Text.text.text));
        Assert.Equal(2, server.Calls.Count(c => c.Cmd == "field/startBattle"));
        popup.OnAndroidBackButton();
        HostRun.RunFrames(10);
        var errors = TestRun.Errors().Where(e => !e.Contains("UI.UnitCard.")).ToArray(); // the inventory's unit cards (not this job's) redraw on every world unit
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));
    }
}
