using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global, so the flow test runs alone.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

// J1-J3: EntitasSystem through the host's frame loop, from Launch1Scene to the lobby, against the server stand-in.
[Collection("Engine")]
public class StartFlowTests
{
    // The start context is read by reflection, so this file builds while the flow's files are still left out.
    static object Start => Member(Member(HostRun.GameType("Contexts"), null, "sharedInstance"), "start");

    static object Member(object o, string name) => Member(o.GetType(), o, name);

    static object Member(Type t, object o, string name) =>
        (object)t.GetProperty(name)?.GetValue(o) ?? t.GetField(name)?.GetValue(o);

    static int LaunchState => Convert.ToInt32(Member(Member(Start, "startLaunchState"), "Value"));

    [Fact]
    public void LaunchReachesTheLobby()
    {
        Assert.True(HostRun.GameType("EntitasSystem") != null, "EntitasSystem is not in the build yet (build/NotYet.props)");
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "start");
        using var server = HostRun.Start(data, 0);
        var playCastle = Convert.ToInt32(Enum.Parse(HostRun.GameType("Start.LaunchState"), "PlayCastle"));

        Assert.True(HostLoop.RunUntil(() => LaunchState >= playCastle, 3000), "LaunchState stopped at " + LaunchState);

        Assert.Contains(server.Requests, r => r.EndsWith("ff/account/create"));
        Assert.Contains(server.Requests, r => r.EndsWith("ff/player/login"));
        Assert.Contains(server.Requests, r => r.EndsWith("ff/friend/queryFriends"));
        Assert.Equal("LOGGED_IN", Member(Member(Start, "startLoginState"), "Value").ToString());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(HostRun.GameType("UIBattle")));
        HostLoop.Shutdown();
    }
}
