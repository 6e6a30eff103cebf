using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is global, so the flow test runs alone.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

// J1-J3: EntitasSystem through the host's frame loop, from Launch1Scene to the lobby, against the server stand-in.
[Collection("Engine")]
public class StartFlowTests
{
    // The contexts are read by reflection, so this file builds while the flow's files are still left out.
    static object Contexts => Member(HostRun.GameType("Contexts"), null, "sharedInstance");
    static object Start => Member(Contexts, "start");
    static object World => Member(Contexts, "world");

    static object Member(object o, string name) => Member(o.GetType(), o, name);

    static object Member(Type t, object o, string name) =>
        (object)t.GetProperty(name)?.GetValue(o) ?? t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)?.GetValue(o);

    static int LaunchState => Convert.ToInt32(Member(Member(Start, "startLaunchState"), "Value"));

    static int State(string name) => Convert.ToInt32(Enum.Parse(HostRun.GameType("Start.LaunchState"), name));

    [Fact]
    public void LaunchReachesTheLobby()
    {
        Assert.True(HostRun.GameType("EntitasSystem") != null, "EntitasSystem is not in the build yet (build/NotYet.props)");
        TestRun.FreshStart();
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "start");
        using var server = HostRun.Start(data, TestRun.Port); // the engine stand-in keeps the first StreamingAssets folder: the run's one port
        try { Launch(server); }
        finally
        {
            // the game quits: its objects go, and the next test starts as on a new install
            HostLoop.Shutdown();
            foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>()) if (go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
            TestRun.FreshStart();
        }
    }

    static void Launch(GameServer.GameServerStandIn server)
    {
        HostRun.RunFrames(5); // EntitasSystem.Start sets the first launch state
        TestRun.FramesUntil(() => LaunchState >= State("MainMenuViewReady"), TimeSpan.FromMinutes(2));
        Assert.True(LaunchState >= State("MainMenuViewReady"), "LaunchState stopped at " + LaunchState);
        HostRun.RunFrames(10);

        // account, server list, title touch, login, and the world's first queries reached the stand-in
        foreach (var call in new[] { "ff/account/create", "ff/account/access", "ff/player/create", "ff/login/serverInfo", "ff/login/saveServer", "ff/player/login", "ff/friend/queryFriends" })
            Assert.Contains(server.Requests, r => r.EndsWith(call));
        Assert.Equal("LOGGED_IN", Member(Member(Start, "startLoginState"), "Value").ToString());

        // the World context was built from the login response
        Assert.True((bool)Member(World, "hasWorldMainDungeonZone"));
        Assert.True((bool)Member(World, "hasWorldWorldInstService"));

        // the lobby UI started (its Start ends by handing the open-UI service to UIOpener), and the idle battle's
        // systems were created and switched on by the tutorial starter
        Assert.NotNull(HostRun.GameType("FF.UIOpener").GetField("openUIService", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        var entitas = UnityEngine.Object.FindObjectOfType(HostRun.GameType("EntitasSystem"));
        Assert.True(((IDictionary)Member(entitas, "_battlePlaySystems")).Contains("IdleBattle"));
        Assert.True((bool)((IDictionary)Member(entitas, "_battlePlaySystemActivated"))["IdleBattle"]);
    }
}
