using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
[Collection("Engine")]
public class ScratchTests
{
    readonly ITestOutputHelper _out;
    public ScratchTests(ITestOutputHelper o) { _out = o; }
    void Dump(string what) { foreach (var e in TestRun.Errors()) _out.WriteLine(what + ": " + e); }
    [Fact]
    public void Scratch()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var pump = UnityEngine.Object.FindObjectOfType<FF.Tutorial.TutorialHostPump>();
        var guides = pump.GuideHost;
        FF.UITempNavigator.Shortcut_DungeonIncident();
        HostRun.RunFrames(2);
        Dump("MENU");
        UnityEngine.Object.FindObjectOfType<UI.IncidentDungeonMenu>().OnClickSlimeDungeonButton();
        HostRun.RunFrames(10);
        Dump("LOBBY");
        var lobby = UnityEngine.Object.FindObjectOfType<UI.IncidentDungeonLobby>();
        _out.WriteLine($"lobby {lobby != null} refill {lobby?.RefillButton?.gameObject.activeSelf} underRoot {guides.GetGuideTargetUIRoot().GetComponentInChildren<UI.IncidentDungeonLobby>() != null}");
        _out.WriteLine($"tutoStarted {pump.TutorialHost.IsStartedTutorialPlayerExist} unlocked {Contexts.sharedInstance.world.IsUnlocked("incident_reset")} zone {Contexts.sharedInstance.world.worldMainDungeonZone.Zone}");
        var pm = UIBattle.Instance.GetProgressMapManager;
        _out.WriteLine($"auto {pm.IsAutoGoToNext} anim {pm.IsPlayingAnimation}");
        var players = (System.Collections.IList)typeof(FF.Guide.GuideHost).GetField("_guidePlayers", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(guides);
        foreach (var p in players) _out.WriteLine("player " + p);
        var c = guides.GetComponentsInChildren<FF.Guide.GuideControl>(true).Single(x => x.name.Contains("48_01"));
        _out.WriteLine($"tb {c.GuideTextBox != null} tbrt {c.GuideTextBox?.GetComponent<RectTransform>() != null} text {c.GuideTextBox?.Text != null} next {c.GuideTextBox?.NextButton != null} fin {c.GuideTextBox?.FinishButton != null} hl {c.Highlight != null} hlrt {c.Highlight?.GetComponent<RectTransform>() != null} refillrt {lobby.RefillButton.GetComponent<RectTransform>() != null} tp {c.TouchPanel != null}");
    }
}
