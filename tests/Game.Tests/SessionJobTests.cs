using System;
using System.IO;
using System.Linq;
using System.Threading;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// Q1: calls in a player's session through the game's server component (FF.Backend.FFGameServer), against
// the server stand-in, which checks the session key and the sequence numbers.
[Collection("Engine")]
public class SessionJobTests : IDisposable
{
    readonly TestSession S = new TestSession();

    public void Dispose() => S.Dispose();

    [Fact]
    public void SeqNoCallsGoOneAtATimeAndAReplayedNumberFailsItsCallAndDropsTheQueuedOnes()
    {
        var log = new System.Collections.Generic.List<string>();
        int Call(string name) => S.FFServer.CallSeqNoAPI("friend/queryFriends", new FF.Param.FriendQueryFriends(), _ => log.Add(name + " ok"), _ => log.Add(name + " fail"));

        // two calls queued at once go out one after the other, with increasing numbers (the stand-in refuses a gap)
        Assert.Equal(S.Login.seqNo, Call("a1"));
        Assert.Equal(S.Login.seqNo + 1, Call("a2"));
        Assert.True(TestSession.Frames(() => log.Count == 2), "the two calls were not answered");
        Assert.Equal(new[] { "a1 ok", "a2 ok" }, log);

        // the client counts again from a number the server has already taken (a session set up anew from a stale
        // login): the replayed call fails, the one queued behind it is dropped unsent, and the queue moves on
        S.FFServer.SetupForSession(S.Login.guid, S.Login.sesKey, S.Login.seqNo + 1, S.Login.lastActionDate);
        log.Clear();
        Call("b");
        Call("c");
        Assert.True(TestSession.Frames(() => log.Count == 2), "the replayed call was not answered");
        Assert.Equal(new[] { "c fail", "b fail" }, log);
        Assert.Equal(3, S.Sent("friend/queryFriends").Length);

        log.Clear();
        Assert.Equal(S.Login.seqNo + 2, Call("d"));
        Assert.True(TestSession.Frames(() => log.Count == 1), "the call after the replay was not answered");
        Assert.Equal(new[] { "d ok" }, log);
    }
}
