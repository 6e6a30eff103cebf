using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is global, so the flow test runs alone.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

// EntitasSystem through the host's frame loop, from Launch1Scene to the lobby, against the server stand-in.
[Collection("Engine")]
public class StartFlowTests
{
    static Start.LaunchState LaunchState => Contexts.sharedInstance.start.startLaunchState.Value;

    /// <summary>A private field of the object o (the lobby's open-UI service, EntitasSystem's battle maps).</summary>
    static object Field(Type t, object o, string name) => t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);

    [Fact]
    public void LaunchReachesTheLobby()
    {
        var server = TestRun.Lobby();
        // account, server list, title touch, login, and the world's first queries reached the stand-in
        foreach (var call in new[] { "ff/account/create", "ff/account/access", "ff/player/create", "ff/login/serverInfo", "ff/login/saveServer", "ff/player/login", "ff/friend/queryFriends" })
            Assert.Contains(server.Requests, r => r.EndsWith(call));
        Assert.Equal("LOGGED_IN", Contexts.sharedInstance.start.startLoginState.Value.ToString());

        // the World context was built from the login response
        Assert.True(Contexts.sharedInstance.world.hasWorldMainDungeonZone);
        Assert.True(Contexts.sharedInstance.world.hasWorldWorldInstService);

        // the lobby UI started (its Start ends by handing the open-UI service to UIOpener), and the idle battle's
        // systems were created and switched on by the tutorial starter
        Assert.NotNull(Field(typeof(FF.UIOpener), null, "openUIService"));
        var entitas = UnityEngine.Object.FindObjectOfType<EntitasSystem>();
        Assert.True(((Dictionary<string, List<Feature>>)Field(typeof(EntitasSystem), entitas, "_battlePlaySystems")).ContainsKey("IdleBattle"));
        Assert.True(((Dictionary<string, bool>)Field(typeof(EntitasSystem), entitas, "_battlePlaySystemActivated"))["IdleBattle"]);
    }
}
