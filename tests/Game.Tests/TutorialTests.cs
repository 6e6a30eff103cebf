using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FF.Guide;
using FF.Tutorial;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The opening lesson of a new player and a contextual guide, from the program's start. The new player
// (stubs/GameServer/data/newplayer: the start's data with a player who began now in zone 1 and has passed no lesson)
// gets the opening lesson, which plays its two stories; its end is recorded (hero/setTutoDone) and the idle battle starts.
// The returning player of the start run is in zone 2, where incident_reset opens, and has spent the crystal incident's
// ticket: the reset-incident guide shows on that lobby's refill button and, touched, is recorded finished.
[Collection("Engine")]
public class TutorialTests
{
    public static string NewPlayer => System.IO.Path.Combine(HostRun.FindUp("stubs"), "GameServer", "data", "newplayer");

    static bool IdleBattleOn()
    {
        var on = (Dictionary<string, bool>)typeof(EntitasSystem).GetField("_battlePlaySystemActivated", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Object.FindObjectOfType<EntitasSystem>());
        return on.TryGetValue("IdleBattle", out var b) && b;
    }

    /// <summary>Frames until the new player's opening lesson is over (hero/setTutoDone), each of its stories' dialogue
    /// moved on by the player's touch.</summary>
    public static void PlayOpeningLesson(GameServer.GameServerStandIn server)
    {
        var touched = new HashSet<Views.DialogueControl>();
        Assert.True(TestRun.FramesUntil(() => { FieldBattleTests.Touch(touched); return server.Calls.Any(c => c.Cmd == "hero/setTutoDone"); }, TimeSpan.FromMinutes(1)), "the opening lesson did not end");
    }

    [Fact]
    public void ANewPlayersOpeningLessonPlaysItsStoriesThenTheIdleBattleStarts()
    {
        var server = TestRun.Lobby(NewPlayer);
        TestRun.Errors();
        PlayOpeningLesson(server);
        Assert.Equal(new[] { "{\"tutoID\":\"Opening\"}" }, server.Calls.Where(c => c.Cmd == "hero/setTutoDone").Select(c => c.PrmFunc));
        Assert.True(TestRun.FramesUntil(IdleBattleOn, TimeSpan.FromSeconds(10)), "the idle battle did not start");
        Assert.False(Object.FindObjectOfType<TutorialHostPump>().TutorialHost.IsStartedTutorialPlayerExist);
        // nothing on the lesson's way threw or logged an error
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));
    }

    [Fact]
    public void TheResetIncidentGuideShowsOnTheIncidentLobbyAndIsRecordedFinished()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var guides = Object.FindObjectOfType<TutorialHostPump>().GuideHost;
        Assert.False(guides.IsPlayingGuideExists());

        // the crystal incident's lobby, from the incident menu the world map's incident entry opens: the guide's one step
        // points at its refill button
        TestRun.Tab(ui.MainTabIndex.WORLD);
        HostRun.RunFrames(5);
        TestRun.Touch(Object.FindObjectOfType<UI.WorldMap.NewWorldMap>(), "ExpectationMenuBar/m_kMapManager/m_listLandsMarkTransforms0/m_kButton");
        HostRun.RunFrames(2);
        var menu = Object.FindObjectOfType<UI.IncidentDungeonMenu>();
        TestRun.Touch(menu, "SlimeDungeonButton");
        Assert.True(TestRun.FramesUntil(guides.IsPlayingGuideExists, TimeSpan.FromSeconds(10)), "the guide did not show");
        var step = guides.GetComponentsInChildren<GuideControl>(true).Single(c => c.name == "ResetIncidentGuide.ResetIncidentGuide_Tutsc_48_01");
        Assert.True(step.Highlight.activeSelf);
        Assert.Equal("TTEXT_48_01", step.GuideTextBox.Text.text);

        // touched, the step is done and the guide finished
        TestRun.Touch(step.TouchPanel);
        Assert.True(TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "learn/setGuideFinished"), TimeSpan.FromSeconds(10)), "learn/setGuideFinished");
        Assert.Equal(new[] { "{\"guideID\":\"ResetIncidentGuide\",\"stepID\":\"Tutsc_48_01\"}" }, server.Calls.Where(c => c.Cmd == "learn/addGuideStepDone").Select(c => c.PrmFunc));
        Assert.Equal("{\"guideID\":\"ResetIncidentGuide\"}", server.Calls.Single(c => c.Cmd == "learn/setGuideFinished").PrmFunc);
        Assert.False(guides.IsPlayingGuideExists());
        Assert.Empty(TestRun.Errors());

        TestRun.Leave(Object.FindObjectOfType<UI.IncidentDungeonLobby>(), null, menu);
        TestRun.Leave(menu);
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(2);
    }
}
