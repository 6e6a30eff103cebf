using System;
using System.IO;
using System.Linq;
using System.Threading;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

/// <summary>A player's session through the game's server component (FF.Backend.FFGameServer) against the server
/// stand-in on the data folder tests/Game.Tests/data/{dataName}, which checks the session key and sequence numbers.</summary>
public sealed class TestSession : IDisposable
{
    public readonly GameServer.GameServerStandIn Server;
    public readonly FF.Backend.FFGameServer FFServer;
    public FF.Res.LoginMeta Login;

    /// <summary>The server component as EntitasSystem adds it, pointed at the stand-in as StartContext.SetServerMode
    /// does, and a session opened as LoginSystem opens it after player/login.</summary>
    public TestSession(string dataName = "session")
    {
        TestRun.Stop(); // the shared run's server holds the run's port
        TestRun.Ready();
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", dataName);
        Server = new GameServer.GameServerStandIn(data, TestRun.Port).Start();
        var contexts = Contexts.sharedInstance;
        var config = new Meta.LocalConfigService();
        config.Load();
        FFServer = new GameObject("FFGameServer").AddComponent<FF.Backend.FFGameServer>();
        FFServer.worldCtx = contexts.world;
        contexts.start.ReplaceStartBackendService(FFServer, null, null);
        var url = config.LocalConfig.GetServerBaseURLFor(config.LocalConfig.defaultServerMode);
        FFServer.BaseURL = url;
        FFServer.LoginURL = url;

        FF.Res.AccountCreate.AccountCreated account = null;
        Bare("account/create", new FF.Param.AccountCreate { countryCode = "JP", agrees = new FF.Param.AccountCreate.Agrees { service = true, policy = true } },
            l3 => account = FuncHelper.FuncResFromL3Res<FF.Res.AccountCreate>(l3).account);
        FF.Res.AccountPlayer player = null;
        Bare("player/create", new FF.Param.PlayerCreate { guid = account.guid, passKey = account.passKey, serverID = account.lastServerID },
            l3 => player = FuncHelper.FuncResFromL3Res<FF.Res.PlayerCreate>(l3).account.players[0]);
        Bare("player/login", new FF.Param.PlayerLogin { guid = player.guid, accKey = player.accKey, langCode = "en" }, l3 =>
        {
            var meta = Login = FuncHelper.FuncResFromL3Res<FF.Res.PlayerLogin>(l3).loginRes.meta;
            FFServer.SetupForSession(meta.guid, meta.sesKey, meta.seqNo, meta.lastActionDate);
        });
    }

    public void Bare<T>(string cmd, T prm, L2CBFunc cb) where T : FuncParam
    {
        bool done = false;
        FFServer.CallBareAPI(cmd, prm, l3 => { cb(l3); done = true; });
        Assert.True(Frames(() => done), cmd + " was not answered");
    }

    /// <summary>Frames until the condition holds, a little apart so the stand-in's answers come in between.</summary>
    public static bool Frames(Func<bool> condition) => HostLoop.RunUntil(() => { Thread.Sleep(1); return condition(); }, 5000);

    public string[] Sent(string call) => Server.Requests.Where(r => r.EndsWith(call)).ToArray();

    public void Dispose()
    {
        Contexts.sharedInstance.start.ReplaceStartBackendService(null, null, null);
        UnityEngine.Object.Destroy(FFServer.gameObject);
        HostLoop.RunFrame();
        Server.Dispose();
    }
}
