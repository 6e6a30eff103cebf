using System;
using System.Linq;
using UI;
using UI.Mailbox;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The mailbox, from the lobby of the start run: the returning player of stubs/GameServer/data/start has five mails
// (Welcome without reward; One and All with an item each; Big over its item's limit; Done already received). The value
// board's mailbox button opens the mailbox, a row's tap opens the mail (read), its "get" button receives it, the
// mailbox's buttons receive all and delete all, against the server stand-in's message/* answers; its notice tab, none
// there, refuses its delete-all.
[Collection("Engine")]
public class MailTests
{
    static WorldContext World => Contexts.sharedInstance.world;

    [Fact]
    public void TheMailboxListsReadsReceivesOneReceivesAllAndDeletes()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        string[] Calls(string cmd) => server.Calls.Where(c => c.Cmd == cmd).Select(c => c.PrmFunc).ToArray();
        bool Answered(string cmd, int n = 1) => TestRun.FramesUntil(() => Calls(cmd).Length >= n && !UIBattle.Instance._loadingUIPanel.IsOpenedLoadingUIExists(), TimeSpan.FromSeconds(20));
        TestRun.Touch(Object.FindObjectOfType<MailBoxEntryPoint>(), "panel/AnimationButton");
        HostRun.RunFrames(2);
        var mailbox = Object.FindObjectOfType<Mailbox>();
        MailDetailInfo Open(string title)
        {
            TestRun.Touch(mailbox.mailScrollView.GetRows().Single(r => r.GetComponentsInChildren<LocalizedText>().Any(t => t.text.text.EndsWith(" " + title))));
            return Object.FindObjectOfType<MailDetailInfo>();
        }
        Assert.Equal(5, mailbox.mailScrollView.GetRows().Count());

        // read: the mail without reward is read when opened
        TestRun.Touch(Open("Welcome"), "CloseButton");
        Assert.True(Answered("message/readMsg"), "message/readMsg");
        Assert.Contains("\"msgGUID\":\"read\"", Calls("message/readMsg")[0]);
        Assert.True(World.GetMsgStateEntity("read").IsMsgStateRead());

        // receive one: the detail popup's "get" button; the answer's item goes to the inventory, its reward popup is touched away
        TestRun.Touch(Open("One"), "GetRewardButton");
        Assert.True(Answered("message/rcvMsg"), "message/rcvMsg");
        Assert.Contains("\"msgGUID\":\"one\"", Calls("message/rcvMsg")[0]);
        Assert.Equal(5, World.GetInvenItemCount("it1"));
        HostRun.RunFrames(2);
        TestRun.Touch(Object.FindObjectOfType<CommonValuPopup>());

        // receive all: only the mail whose reward fits and is still to receive goes; Big (20 of at most 10) stays, with the toast
        HostRun.RunFrames(10);
        TestRun.Touch(mailbox, "ReceiveAllMailto1Button");
        Assert.True(Answered("message/rcvAllMailTo1"), "message/rcvAllMailTo1");
        Assert.Equal("{\"msgGUIDs\":[\"all\"]}", Calls("message/rcvAllMailTo1")[0]);
        Assert.Equal("RECEIVE_MAIL_ALL_HAS_OVER_LIMIT", UIBattle.Instance.GetComponentInChildren<ToastMessage>().Text.text.text);
        Assert.True(World.GetMsgStateEntity("all").IsMsgStateReceived());
        HostRun.RunFrames(2);
        TestRun.Touch(Object.FindObjectOfType<CommonValuPopup>());

        // delete all: its alert's confirm deletes the finished mails; Big, still to receive, stays
        HostRun.RunFrames(10);
        TestRun.Touch(mailbox, "AllDeleteMail1Button");
        HostRun.RunFrames(2);
        TestRun.Touch(Object.FindObjectOfType<MailboxDeleteMessageAlertPopup>(), "ConfirmButton");
        Assert.True(Answered("message/delMsgs"), "message/delMsgs");
        var deleted = System.Text.Json.JsonDocument.Parse(Calls("message/delMsgs")[0]).RootElement.GetProperty("msgGUIDs").EnumerateArray().Select(g => g.GetString()).OrderBy(g => g);
        Assert.Equal(new[] { "all", "done", "one", "read" }, deleted);
        Assert.Equal(new[] { "big" }, World.GetGroup(WorldMatcher.WorldMessageGUID).GetEntities().Select(e => e.worldMessageGUID.Value));
        HostRun.RunFrames(2);
        Assert.Single(mailbox.mailScrollView.GetRows());

        // the notice tab (no notices): its delete-all only tells so; the mail tab again
        TestRun.Touch(mailbox, "NotiToggle");
        bool Shown(string name) => mailbox.transform.Find(name).gameObject.activeSelf;
        Assert.True(Shown("AllDeleteMailNotiButton") && !Shown("AllDeleteMail1Button") && !Shown("ReceiveAllMailto1Button"), "the notice tab did not show");
        HostRun.RunFrames(10);
        TestRun.Touch(mailbox, "AllDeleteMailNotiButton");
        HostRun.RunFrames(2);
        Assert.Equal("TOASTMSG_MAILBOX_NO_DELETE_ALL", UIBattle.Instance.GetComponentInChildren<ToastMessage>().Text.text.text);
        Assert.Single(Calls("message/delMsgs"));
        HostRun.RunFrames(10);
        TestRun.Touch(mailbox, "MailToggle");
        Assert.True(!Shown("AllDeleteMailNotiButton") && Shown("AllDeleteMail1Button") && Shown("ReceiveAllMailto1Button"), "the mail tab did not show");

        TestRun.Touch(mailbox, "CloseButton");
        HostRun.RunFrames(2);
        Assert.Null(Object.FindObjectOfType<Mailbox>());
        Assert.Empty(TestRun.Errors());
    }
}
