using System;
using System.IO;
using System.Linq;
using System.Threading;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// J30 and Q1: calls in a player's session through the game's server component (FF.Backend.FFGameServer), against
// the server stand-in, which checks the session key and the sequence numbers.
[Collection("Engine")]
public class SessionJobTests : IDisposable
{
    readonly GameServer.GameServerStandIn _server;
    readonly FF.Backend.FFGameServer _ffServer;
    FF.Res.LoginMeta _session;

    /// <summary>The server component as EntitasSystem adds it, pointed at the stand-in as StartContext.SetServerMode
    /// does, and a session opened as LoginSystem opens it after player/login.</summary>
    public SessionJobTests()
    {
        TestRun.Ready();
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "session");
        _server = new GameServer.GameServerStandIn(data, TestRun.Port).Start();
        var contexts = Contexts.sharedInstance;
        var config = new Meta.LocalConfigService();
        config.Load();
        _ffServer = new GameObject("FFGameServer").AddComponent<FF.Backend.FFGameServer>();
        _ffServer.worldCtx = contexts.world;
        contexts.start.ReplaceStartBackendService(_ffServer, null, null);
        var url = config.LocalConfig.GetServerBaseURLFor(config.LocalConfig.defaultServerMode);
        _ffServer.BaseURL = url;
        _ffServer.LoginURL = url;

        FF.Res.AccountCreate.AccountCreated account = null;
        Bare("account/create", new FF.Param.AccountCreate { countryCode = "JP", agrees = new FF.Param.AccountCreate.Agrees { service = true, policy = true } },
            l3 => account = FuncHelper.FuncResFromL3Res<FF.Res.AccountCreate>(l3).account);
        FF.Res.AccountPlayer player = null;
        Bare("player/create", new FF.Param.PlayerCreate { guid = account.guid, passKey = account.passKey, serverID = account.lastServerID },
            l3 => player = FuncHelper.FuncResFromL3Res<FF.Res.PlayerCreate>(l3).account.players[0]);
        Bare("player/login", new FF.Param.PlayerLogin { guid = player.guid, accKey = player.accKey, langCode = "en" }, l3 =>
        {
            var meta = _session = FuncHelper.FuncResFromL3Res<FF.Res.PlayerLogin>(l3).loginRes.meta;
            _ffServer.SetupForSession(meta.guid, meta.sesKey, meta.seqNo, meta.lastActionDate);
        });
    }

    void Bare<T>(string cmd, T prm, L2CBFunc cb) where T : FuncParam
    {
        bool done = false;
        _ffServer.CallBareAPI(cmd, prm, l3 => { cb(l3); done = true; });
        Assert.True(Frames(() => done), cmd + " was not answered");
    }

    /// <summary>Frames until the condition holds, a little apart so the stand-in's answers come in between.</summary>
    static bool Frames(Func<bool> condition) => HostLoop.RunUntil(() => { Thread.Sleep(1); return condition(); }, 5000);

    string[] Sent(string call) => _server.Requests.Where(r => r.EndsWith(call)).ToArray();

    public void Dispose()
    {
        Contexts.sharedInstance.start.ReplaceStartBackendService(null, null, null);
        UnityEngine.Object.Destroy(_ffServer.gameObject);
        HostLoop.RunFrame();
        _server.Dispose();
    }

    [Fact]
    public void QueryFriendsBuildsTheWorldFriendEntitiesFromTheAnswer()
    {
        var world = Contexts.sharedInstance.world;
        var self = world.CreateEntity();
        self.isWorldUserSelf = true;
        self.AddWorldUserGameUserID("me");

        FF.Res.FriendQueryFriends got = null;
        world.SendFriendQueryFriends(res => got = res);

        Assert.True(Frames(() => got != null), "friend/queryFriends was not answered");
        var friend = world.GetEntityWithWorldFriendUIDKey("me_pal");
        Assert.NotNull(friend);
        Assert.Equal("pal", friend.GetFriendOtherPlGaUID());
        Assert.Equal(3, friend.worldFriendFriend.Value.pointDaySentBy1);
        Assert.Equal(7, world.worldFriendFrReco.Value.listDay);
        Assert.NotNull(world.GetEntityWithWorldSocialPlGaUID("pal")); // the friend's profile is queried next
        self.Destroy();
        friend.Destroy();
    }

    [Fact]
    public void SeqNoCallsGoOneAtATimeAndAReplayedNumberFailsItsCallAndDropsTheQueuedOnes()
    {
        var log = new System.Collections.Generic.List<string>();
        int Call(string name) => _ffServer.CallSeqNoAPI("friend/queryFriends", new FF.Param.FriendQueryFriends(), _ => log.Add(name + " ok"), _ => log.Add(name + " fail"));

        // two calls queued at once go out one after the other, with increasing numbers (the stand-in refuses a gap)
        Assert.Equal(_session.seqNo, Call("a1"));
        Assert.Equal(_session.seqNo + 1, Call("a2"));
        Assert.True(Frames(() => log.Count == 2), "the two calls were not answered");
        Assert.Equal(new[] { "a1 ok", "a2 ok" }, log);

        // the client counts again from a number the server has already taken (a session set up anew from a stale
        // login): the replayed call fails, the one queued behind it is dropped unsent, and the queue moves on
        _ffServer.SetupForSession(_session.guid, _session.sesKey, _session.seqNo + 1, _session.lastActionDate);
        log.Clear();
        Call("b");
        Call("c");
        Assert.True(Frames(() => log.Count == 2), "the replayed call was not answered");
        Assert.Equal(new[] { "c fail", "b fail" }, log);
        Assert.Equal(3, Sent("friend/queryFriends").Length);

        log.Clear();
        Assert.Equal(_session.seqNo + 2, Call("d"));
        Assert.True(Frames(() => log.Count == 1), "the call after the replay was not answered");
        Assert.Equal(new[] { "d ok" }, log);
    }
}
