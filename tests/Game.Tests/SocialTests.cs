using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J26-J31 as a player reaches them from the lobby of the README's start (stubs/GameServer/data/start): the side
// menu's inventory and friends, the village's embassy, office, library and gallery, the lobby's chat console.
[Collection("Engine")]
public class SocialTests
{
    static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

    // J31: the lobby's chat button shows the console on the server channel (chat set up at login against the chat
    // stand-in); a line said there comes back from the server, and another player's line shows beside it, each with
    // the sender's profile (social/getPlayerInfos)
    [Fact]
    public void J31_ChatInTheLobbysConsole()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var lobby = UnityEngine.Object.FindObjectOfType<UI.MainLobby.MainLobby>();

        lobby.OnClickOpenChattingConsoleBtn();
        HostRun.RunFrames(2);
        var console = lobby.chattingConsole.GetComponent<UI.Chat.ChatConsole>();
        Assert.Equal("server_1", console.Channel);
        console.OnEndEditInputField("hello");
        Assert.True(TestRun.FramesUntil(() => HostRun.Chat.Received.Any(f => f.StartsWith("server_1/chat:") && f.Contains("\"msg\":\"hello\"")), Wait), "the line did not reach the chat server");
        HostRun.Chat.Say("server_1", "P2", "hi there");

        var rows = console.ChatMsgList._chatMsgRows;
        Assert.True(TestRun.FramesUntil(() => rows.Count == 2, Wait), "the lines did not show: " + rows.Count);
        Assert.Equal(new[] { "Me: hello", "Pal: hi there" }, rows.Values.Select(r => r.GetComponent<UI.Chat.ChatMsgBubble>()).Select(b => b.NameText.text + ": " + b.MsgText.text));
        Assert.Contains(server.Calls, c => c.Cmd == "social/getPlayerInfos");
        Assert.Empty(TestRun.Errors());
    }
}
