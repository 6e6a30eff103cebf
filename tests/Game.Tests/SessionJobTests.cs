using System;
using System.IO;
using System.Linq;
using System.Threading;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// J30: calls in a player's session through the game's server component (FF.Backend.FFGameServer), against the server
// stand-in, which checks the session key and the sequence numbers. (Q1's sequenced calls: UpkeepLobbyTests.)
[Collection("Engine")]
public class SessionJobTests : IDisposable
{
    readonly TestSession S = new TestSession();

    public void Dispose() => S.Dispose();

    [Fact]
    public void QueryFriendsBuildsTheWorldFriendEntitiesFromTheAnswer()
    {
        var world = Contexts.sharedInstance.world;
        var self = world.CreateEntity();
        self.isWorldUserSelf = true;
        self.AddWorldUserGameUserID("me");

        FF.Res.FriendQueryFriends got = null;
        world.SendFriendQueryFriends(res => got = res);

        Assert.True(TestSession.Frames(() => got != null), "friend/queryFriends was not answered");
        var friend = world.GetEntityWithWorldFriendUIDKey("me_pal");
        Assert.NotNull(friend);
        Assert.Equal("pal", friend.GetFriendOtherPlGaUID());
        Assert.Equal(3, friend.worldFriendFriend.Value.pointDaySentBy1);
        Assert.Equal(7, world.worldFriendFrReco.Value.listDay);
        Assert.NotNull(world.GetEntityWithWorldSocialPlGaUID("pal")); // the friend's profile is queried next
        self.Destroy();
        friend.Destroy();
    }
}
