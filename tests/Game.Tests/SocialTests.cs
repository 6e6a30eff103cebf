using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The social windows, as a player reaches them from the lobby of the README's start (stubs/GameServer/data/start): the side
// menu's inventory and friends, the village's embassy, office, library and gallery, the lobby's chat console.
[Collection("Engine")]
public class SocialTests
{
    static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    // (the game's buttons, BaseButton, take no touch for 0.25 s after one: HostRun.RunFrames(10) before a second)

    /// <summary>The lobby's village toggle: the village tab it opens.</summary>
    static UI.Village.VillageUI OpenVillage()
    {
        TestRun.Tab(ui.MainTabIndex.VILLAGE);
        var village = UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>();
        Assert.True(village.GetComponent<Canvas>().enabled, "the village tab did not open");
        return village;
    }

    // The lobby's chat button shows the console on the server channel (chat set up at login against the chat
    // stand-in); a line typed there, cut to MAX_CHATTING_MESSAGE_LENGTH (40), comes back from the server, and another
    // player's line shows beside it, each with the sender's profile (social/getPlayerInfos); its channel toggles switch
    // to the language channel and back; the console's close hides it, and the chat button opens it again
    [Fact]
    public void ChatInTheLobbysConsole()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var lobby = UnityEngine.Object.FindObjectOfType<UI.MainLobby.MainLobby>();

        TestRun.Touch(lobby, "openChattingConsoleButton");
        HostRun.RunFrames(2);
        var console = lobby.chattingConsole.GetComponent<UI.Chat.ChatConsole>();
        Assert.Equal("server_1", console.Channel);
        // the language tab's title names no channel while none of its own is open, whatever the server channel's number
        Assert.Equal("-", console.LocalChannelToggleTitleText.text);
        // the input field touched takes the keyboard; the line typed, the keyboard's done ends the edit
        TestRun.Touch(console, "ChatInputField");
        HostRun.RunFrames(1);
        console.ChatInputField.AppendText("hello, is anyone up for the abyss run tonight?");
        console.ChatInputField.DeactivateInputField();
        Assert.True(TestRun.FramesUntil(() => HostRun.Chat.Received.Any(f => f.StartsWith("server_1/chat:") && f.Contains("\"msg\":\"hello, is anyone up for the abyss run to\"")), Wait), "the line did not reach the chat server");
        HostRun.Chat.Say("server_1", "P2", "hi there");

        var rows = console.ChatMsgList._chatMsgRows;
        Assert.True(TestRun.FramesUntil(() => rows.Count == 2, Wait), "the lines did not show: " + rows.Count);
        Assert.Equal(new[] { "Me: hello, is anyone up for the abyss run to", "Pal: hi there" }, rows.Values.Select(r => r.GetComponent<UI.Chat.ChatMsgBubble>()).Select(b => b.NameText.text + ": " + b.MsgText.text).OrderBy(l => l));
        Assert.Contains(server.Calls, c => c.Cmd == "social/getPlayerInfos");

        // its language channel's toggle (the start's opera names no language chat server: none open, its title "-"), then
        // its server channel's
        TestRun.Touch(console, "ChannelToggles/LocalChannelToggle");
        Assert.Equal(("", "-"), (console.Channel ?? "", console.LocalChannelToggleTitleText.text));
        TestRun.Touch(console, "ChannelToggles/GlobalChannelToggle");
        Assert.Equal("server_1", console.Channel);
        Assert.Equal("-", console.LocalChannelToggleTitleText.text);

        // the console's close hides it and shows the chat button, which opens it again
        TestRun.Touch(console, "MainPanel/GameObject/ChetOpen/TalkBtn/Close");
        HostRun.RunFrames(2);
        Assert.False(lobby.chattingConsole.activeSelf || !lobby.openChattingConsoleButton.activeSelf, "the console did not close");
        TestRun.Touch(lobby, "openChattingConsoleButton");
        HostRun.RunFrames(2);
        Assert.True(lobby.chattingConsole.activeSelf && !lobby.openChattingConsoleButton.activeSelf, "the console did not open again");
        Assert.Empty(TestRun.Errors());
    }

    // The village's embassy opens on the region point popup for the unit waiting (the embassy tutorial done);
    // receiving sends embassy/updateRegionPoints and the region takes the points (and no level); the level-up button
    // then sends embassy/regionLevelUp for level 1, the region and the total take it, the level-up popup shows and goes
    // with the back key, and the embassy closes back to the village; opened again, it has no points to offer
    [Fact]
    public void EmbassyRegionPointsAndALevel()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var region = Contexts.sharedInstance.world.GetEmbassyRegionEntity(GameEnums.Region.Starlight);

        TestRun.Touch(OpenVillage(), "Embassy/Building");
        HostRun.RunFrames(2);
        var embassy = UnityEngine.Object.FindObjectOfType<UI.Embassy>();
        var popup = UnityEngine.Object.FindObjectOfType<UI.ReceiveRegionPointPopup>();
        Assert.NotNull(popup);
        HostRun.RunFrames(10);
        TestRun.Touch(popup, "ReceiveButton");
        Assert.True(TestRun.FramesUntil(() => region.worldEmbassyRegionGrowth.Point == 30, Wait), "embassy/updateRegionPoints was not answered");
        Assert.DoesNotContain(server.Calls, c => c.Cmd == "embassy/regionLevelUp");

        HostRun.RunFrames(10);
        TestRun.Touch(embassy.DevelopmentBoard, "LevelUpButton");
        Assert.True(TestRun.FramesUntil(() => region.worldEmbassyRegionGrowth.Level == 1, Wait), "embassy/regionLevelUp was not answered");
        Assert.Equal("{\"regionID\":\"Starlight\",\"nextLevel\":1}", server.Calls.Single(c => c.Cmd == "embassy/regionLevelUp").PrmFunc);
        Assert.Equal("1", embassy.TotalDevelopmentLevelText.text);
        TestRun.Leave(UnityEngine.Object.FindObjectOfType<UI.EmbassyDevelopedPopup>(), null, embassy);
        TestRun.Touch(embassy, "CloseButton");
        HostRun.RunFrames(2);
        Assert.True(UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().GetComponent<Canvas>().enabled);

        // the units received, the embassy opens again without the point popup and sends nothing more
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>(), "Embassy/Building");
        HostRun.RunFrames(2);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.ReceiveRegionPointPopup>());
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.Embassy>(), "CloseButton");
        HostRun.RunFrames(2);
        Assert.Single(server.Calls, c => c.Cmd == "embassy/updateRegionPoints");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        Assert.Empty(TestRun.Errors());
    }

    // the village's office opened by its building, on its search tab: the office and today's search row
    static (UI.Village.Office.VillageOffice, UI.Village.Office.SearchListRow) OpenOfficeSearchTab()
    {
        TestRun.Touch(OpenVillage(), "Office/Building");
        HostRun.RunFrames(2);
        var office = UnityEngine.Object.FindObjectOfType<UI.Village.Office.VillageOffice>();
        TestRun.Touch(office, "SearchTabToggle");
        HostRun.RunFrames(2);
        return (office, UnityEngine.Object.FindObjectOfType<UI.Village.Office.SearchListRow>());
    }

    // The village's office, search tab: today's search row dispatches through its popup; without a unit the
    // popup refuses (Office_SYS_String_14), with the first unit chosen it sends office/beginSearch for today; the
    // finished search's reward button sends office/finishSearch, the gold comes and the reward popup shows (touched away)
    [Fact]
    public void OfficeSearchDispatchedAndFinished()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var (office, row) = OpenOfficeSearchTab();
        Assert.Equal(UI.Village.Office.ESearchAnimState.Dispatch, row.GetAnimationState());

        TestRun.Touch(row, "DispatchButton");
        var popup = UnityEngine.Object.FindObjectOfType<UI.Village.Office.SearchDispatchPopup>();
        HostRun.RunFrames(2);
        TestRun.Touch(popup, "DispatchButton");
        Assert.Equal("Office_SYS_String_14", UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
        var first = Contexts.sharedInstance.world.GetEntityWithId(popup.UnitIconGrid.GetUnitEids().First()).worldUnitGuid.Value;
        TestRun.Touch(popup.UnitIconGrid.GetIcon(0), "TouchPanel");
        HostRun.RunFrames(10);
        TestRun.Touch(popup, "DispatchButton");
        Assert.True(TestRun.FramesUntil(() => row.GetAnimationState() == UI.Village.Office.ESearchAnimState.Reward, Wait), "office/beginSearch was not answered");
        var today = (int)(Contexts.sharedInstance.start.GameTime / 86400);
        Assert.Equal("{\"forGameDay\":" + today + ",\"infos\":[{\"mainID\":\"SM1\",\"unitGuids\":[\"" + first + "\"]}]}", server.Calls.Single(c => c.Cmd == "office/beginSearch").PrmFunc);

        TestRun.Touch(row, "RewardButton");
        Assert.True(TestRun.FramesUntil(() => UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>() != null, Wait), "office/finishSearch was not answered");
        Assert.Equal("{\"mainIDs\":[\"SM1\"]}", server.Calls.Single(c => c.Cmd == "office/finishSearch").PrmFunc);
        Assert.Equal(50, Contexts.sharedInstance.world.GetVaultCurrency(CrnType.gold));
        HostRun.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>());
        HostRun.RunFrames(2);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>());
        TestRun.Touch(office, "BackButton");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(2);
        Assert.Empty(TestRun.Errors());
    }

    // A search of more than a day (the tests' own data, data/longsearch) dispatched: its row counts down the
    // hours of its days and of the day it is in (27 h 46 m 40 s shows 27:46:..)
    [Fact]
    public void OfficeSearchOfMoreThanADayShowsItsHours()
    {
        TestRun.Lobby(TestRun.DataWith("longsearch"));
        TestRun.Errors();
        var (office, row) = OpenOfficeSearchTab();
        TestRun.Touch(row, "DispatchButton");
        var popup = UnityEngine.Object.FindObjectOfType<UI.Village.Office.SearchDispatchPopup>();
        HostRun.RunFrames(2);
        TestRun.Touch(popup.UnitIconGrid.GetIcon(0), "TouchPanel");
        HostRun.RunFrames(10);
        TestRun.Touch(popup, "DispatchButton");
        Assert.True(TestRun.FramesUntil(() => row.GetAnimationState() == UI.Village.Office.ESearchAnimState.Dispatched, Wait), "office/beginSearch was not answered");
        HostRun.RunFrames(2);
        Assert.StartsWith("27:4", row.RemainTime.text);
        TestRun.Touch(office, "BackButton");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(2);
        Assert.Empty(TestRun.Errors());
    }

    // The office's ranking tab (rank/queryTopRanks, rank/queryTopOrders: ROYAL's order finished): the ROYAL
    // category opens its list (rank/queryRank), whose reward button lists the order rewards; the finished order's row
    // takes its reward by its button (rank/takeOrderReward: the diamonds, the reward popup touched away) and turns to
    // taken; a swipe up the list brings the second order's row (RO2, unfinished), whose Unable button only tells so
    // (Office_SYS_String_08) and sends nothing; the list goes with the back key, the office with its back button
    [Fact]
    public void RankingOrderRewardTaken()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        TestRun.Touch(OpenVillage(), "Office/Building");
        HostRun.RunFrames(2);
        var office = UnityEngine.Object.FindObjectOfType<UI.Village.Office.VillageOffice>();
        TestRun.Touch(office, "RankingTabToggle");
        Assert.True(TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "rank/queryTopRanks"), Wait), "rank/queryTopRanks was not sent");
        TestRun.Touch(office.RankingTabPanel, "RankingCategoryButtons0");
        Assert.True(TestRun.FramesUntil(() => office.RankingTabPanel.SubTab.gameObject.activeSelf, Wait), "rank/queryRank was not answered");
        Assert.Equal("{\"rankMainID\":\"RP_ROYAL\"}", server.Calls.Single(c => c.Cmd == "rank/queryRank").PrmFunc);

        TestRun.Touch(office.RankingTabPanel.SubTab, "RewardButton");
        HostRun.RunFrames(2);
        var popup = UnityEngine.Object.FindObjectOfType<UI.Village.Office.VillageOfficeRankingPopup>();
        TestRun.Touch(Assert.Single(popup.RankingRewardScrollView.GetRows()), "GetRewardButton");
        Assert.True(TestRun.FramesUntil(() => UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>() != null, Wait), "rank/takeOrderReward was not answered");
        Assert.Equal("{\"rankRewScoreTypeID\":\"RRST1\"}", server.Calls.Single(c => c.Cmd == "rank/takeOrderReward").PrmFunc);
        Assert.Equal(5, Contexts.sharedInstance.world.GetVaultCurrency(CrnType.diamond));
        Assert.True(Contexts.sharedInstance.world.IsRankOrderRewardTaken("RRST1"));
        HostRun.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>());
        HostRun.RunFrames(2);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>());
        TestRun.Swipe(popup.RankingRewardScrollView.ScrollRect, "", new Vector2(0, 100));
        HostRun.RunFrames(2);
        TestRun.Touch(Assert.Single(popup.RankingRewardScrollView.GetRows(), r => r.RowIndex == 1), "UnableRewardButton");
        HostRun.RunFrames(2);
        Assert.Equal("Office_SYS_String_08", UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
        Assert.Single(server.Calls, c => c.Cmd == "rank/takeOrderReward");
        TestRun.Leave(popup, null, office);
        TestRun.Touch(office, "BackButton");
        TestRun.Touch(office, "BackButton");
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(2);
        Assert.Empty(TestRun.Errors());
    }

    // The side menu's friend button queries the friends and opens the friend menu: the recommended player's
    // request (friend/sendFrReq) takes him off the recommendations onto the sent requests' sub tab; on the received
    // requests' sub tab (each shown by its toggle, with its count), the received request's accept (friend/acceptFrReq)
    // makes a friend; accept-all (friend/acceptAllFrReqs) makes friends of the two others waiting, and with none left it
    // only tells so (nothing sent); the three show on the friends tab (its count, their levels); Pal's row opens his profile, whose unfriend,
    // confirmed in the message box, sends friend/unfriend and takes him off the friends tab
    [Fact]
    public void FriendRequestedAcceptedAndDeleted()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        string Toast() => UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text;
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>(), "Friend");
        Assert.True(TestRun.FramesUntil(() => UnityEngine.Object.FindObjectOfType<UI.FriendMenu>() != null, Wait), "friend/queryFriends was not answered");
        var menu = UnityEngine.Object.FindObjectOfType<UI.FriendMenu>();
        HostRun.RunFrames(2);

        var recommendations = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.ManageFriendTabComponents.RecommandFriendTab>();
        var recommended = recommendations.RecommandFriendListPanel.Rows;
        Assert.Equal("Stranger", Assert.Single(recommended).NicknameText.text);
        TestRun.Touch(recommended[0], "RequestButtonPanel/RequestButton");
        Assert.True(TestRun.FramesUntil(() => recommended.Count == 0, Wait), "friend/sendFrReq was not answered");
        Assert.Equal("TOASTMSG_FRIEND_ASK_SUCCESS", Toast());
        // the sent requests' sub tab lists him (its count); the received requests' sub tab in its place
        TestRun.Touch(menu, "ManageFriendTab/SubTabToggles/RequestListToggle");
        HostRun.RunFrames(2);
        var sent = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.ManageFriendTabComponents.RequestListTab>();
        Assert.False(recommendations.gameObject.activeSelf, "the recommendations' sub tab is still shown");
        Assert.Equal("Stranger", Assert.Single(sent.FriendListPanel.Rows).NicknameText.text);
        Assert.Equal("1/30", sent.SentRequestCountTextPanel.Text.text); // of FRIEND_REQ_SEND_MAX_COUNT
        TestRun.Touch(menu, "ManageFriendTab/SubTabToggles/ReceivedRequestToggle");
        HostRun.RunFrames(2);
        Assert.False(sent.gameObject.activeSelf, "the sent requests' sub tab is still shown");

        var tab = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.ManageFriendTabComponents.ReceivedRequestTab>();
        var received = tab.ReceivedRequestListPanel.Rows;
        Assert.Equal(new[] { "Ally", "Buddy", "Pal" }, received.Select(r => r.NicknameText.text).OrderBy(n => n));
        Assert.Equal("3/30", tab.ReceivedRequestCountTextPanel.Text.text); // of FRIEND_REQ_RCV_MAX_COUNT
        TestRun.Touch(received.Single(r => r.NicknameText.text == "Pal"), "ProcessReceivedRequestButtonSetPanel/AcceptButton");
        Assert.True(TestRun.FramesUntil(() => received.Count == 2, Wait), "friend/acceptFrReq was not answered");
        Assert.Equal("TOASTMSG_FRIEND_ADD_SUCCESS", Toast());
        HostRun.RunFrames(10);
        TestRun.Touch(tab, "AcceptAllRequestButton");
        Assert.True(TestRun.FramesUntil(() => received.Count == 0, Wait), "friend/acceptAllFrReqs was not answered");
        Assert.Equal("TOASTMSG_FRIEND_ADD_SUCCESS", Toast());
        HostRun.RunFrames(10);
        TestRun.Touch(tab, "AcceptAllRequestButton");
        HostRun.RunFrames(2);
        Assert.Equal("TOASTMSG_NO_FRIEND_REQUEST_ACCEPT_ALL", Toast());

        TestRun.Touch(menu, "ManageFriendToggle");
        TestRun.Touch(menu, "MyFriendToggle");
        var myFriends = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.MyFriendTab>();
        var friends = myFriends.MyFriendListPanel.Rows;
        Assert.Equal(new[] { "Ally", "Buddy", "Pal" }, friends.Select(r => r.NicknameText.text).OrderBy(n => n));
        Assert.Equal(("3/30", "Lv.1"), (myFriends.FriendCountTextPanel.Text.text, friends[0].AccountLevelText.text)); // of FRIEND_MAX_COUNT; hero level 1
        TestRun.Touch(friends.Single(r => r.NicknameText.text == "Pal"));
        var profile = UnityEngine.Object.FindObjectOfType<UI.UserInfoPopup>();
        Assert.Equal("Pal", profile.NicknameText.text);
        TestRun.Touch(profile, "UnfriendButtonPanel/UnfriendButton");
        HostRun.RunFrames(10);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.MsgPopup>(), "_yesButtonPanel/Button");
        Assert.True(TestRun.FramesUntil(() => friends.Count == 2, Wait), "friend/unfriend was not answered");
        Assert.Equal("TOASTMSG_FRIEND_DELETE", Toast());
        Assert.Equal(new[] { "friend/sendFrReq {\"frGaUID\":\"P3\",", "friend/acceptFrReq {\"frGaUID\":\"P2\",", "friend/acceptAllFrReqs ", "friend/unfriend {\"frGaUID\":\"P2\"," },
            server.Calls.Where(c => c.Cmd != "friend/queryFriends" && c.Cmd.StartsWith("friend/")).Select(c => c.Cmd + " " + c.PrmFunc.Substring(0, c.PrmFunc.IndexOf(',') + 1)));
        TestRun.Leave(menu);
        Assert.Empty(TestRun.Errors());
    }

    // The side menu's inventory lists the box, the unit pieces and the two stored relics; the box's popup, its amount
    // taken down by its minus button, uses two of the three boxes (inven/useValuBox: the gold they hold, the reward popup),
    // and refuses an amount of none (nothing sent); the pieces' popup uses two fives of the twelve
    // (inven/useUnitPiece), and a further use of the two left is refused by the popup itself (nothing sent); a stored
    // relic's tap opens its detail, which its close button closes; the other's detail sells it by its sale's sell button
    // (gallery/sellRelicV2, the slider's one): the relic gone, its 50 gold added, the sale and the detail closed
    [Fact]
    public void InventoryBoxAndPiecesUsed()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var world = Contexts.sharedInstance.world;
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>(), "Inventory");
        HostRun.RunFrames(2);
        var grid = UnityEngine.Object.FindObjectOfType<UI.IconGrids.InvenIconGrid>();
        void Tap(Predicate<UI.IconInfos.IconInfo> icon)
        {
            TestRun.Touch(grid.GetIconSlots()[grid.GetIconInfos().ToList().FindIndex(icon)].Icon, "TouchPanel");
            HostRun.RunFrames(2);
        }
        void TapItem(string itemID) => Tap(i => (i as UI.IconInfos.InvenIconInfo)?.GetItemID() == itemID);
        UI.CommonValuPopup Reward() => UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>();
        Assert.Equal(2, grid.GetIconInfos().Count(i => i is UI.IconInfos.DepotIconInfo));

        TapItem("BOX1");
        var box = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryCurruncyItemPopup>();
        TestRun.Touch(box, "MinusButton");
        TestRun.Touch(box, "m_kConfirmButton");
        Assert.True(TestRun.FramesUntil(() => Reward() != null, Wait), "inven/useValuBox was not answered");
        Assert.Equal("{\"itemID\":\"BOX1\",\"count\":2}", server.Calls.Single(c => c.Cmd == "inven/useValuBox").PrmFunc);
        Assert.Equal((1, 200L), (world.GetInvenItemCount("BOX1"), world.GetVaultCurrency(CrnType.gold)));
        HostRun.RunFrames(2);
        TestRun.Touch(Reward());
        HostRun.RunFrames(10);
        // the last box: the minus brings it to none, which the confirm refuses (nothing sent); the plus back to one
        TapItem("BOX1");
        box = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryCurruncyItemPopup>();
        TestRun.Touch(box, "MinusButton");
        TestRun.Touch(box, "m_kConfirmButton");
        HostRun.RunFrames(2);
        Assert.Equal("TOASTMSG_NOT_SET_AMOUNT_USE_ITEM", UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
        Assert.Single(server.Calls, c => c.Cmd == "inven/useValuBox");
        TestRun.Touch(box, "PlusButton");
        Assert.Equal("1/1", box.transform.Find("m_kCountText").GetComponent<UnityEngine.UI.Text>().text);
        HostRun.RunFrames(10);
        TestRun.Touch(box, "m_kCancelButton");
        HostRun.RunFrames(2);

        TapItem("UP1");
        HostRun.RunFrames(10);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryAccumulateItemPopup>(), "m_kConfirmButton");
        Assert.True(TestRun.FramesUntil(() => Reward() != null, Wait), "inven/useUnitPiece was not answered");
        Assert.Equal("{\"itemID\":\"UP1\",\"times\":2}", server.Calls.Single(c => c.Cmd == "inven/useUnitPiece").PrmFunc);
        Assert.Equal(2, world.GetInvenItemCount("UP1"));
        HostRun.RunFrames(2);
        TestRun.Touch(Reward());
        HostRun.RunFrames(2);
        TapItem("UP1");
        var pieces = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryAccumulateItemPopup>();
        HostRun.RunFrames(10);
        TestRun.Touch(pieces, "m_kConfirmButton");
        HostRun.RunFrames(2);
        Assert.Equal("TOASTMSG_CAN_NOT_USE", UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
        Assert.Single(server.Calls, c => c.Cmd == "inven/useUnitPiece");
        TestRun.Touch(pieces, "m_kCancelButton");
        HostRun.RunFrames(2);

        // the stored relic's tap (inven/unsetNewAdded) opens its detail, which its close button closes
        Tap(i => (i as UI.IconInfos.DepotIconInfo)?.GetColdRelicID().relicID == "RLC_R1");
        var relic = UnityEngine.Object.FindObjectOfType<UI.RelicDetailInfoPopup>();
        Assert.Equal(("RELIC_N1_RA", "UNIT_REGION_ROYAL"), (relic.RelicNameText.text, relic.RegionText.text));
        Assert.Contains(server.Calls, c => c.Cmd == "inven/unsetNewAdded");
        TestRun.Touch(relic, "CloseButton");
        HostRun.RunFrames(2);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.RelicDetailInfoPopup>());
        Tap(i => (i as UI.IconInfos.DepotIconInfo)?.GetColdRelicID().relicID == "RLC_S1");
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.RelicDetailInfoPopup>(), "SellButton");
        HostRun.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.Inventory.InventoryItemSellPopup>(), "m_kSellButton");
        Assert.True(TestRun.FramesUntil(() => world.GetColdRelicCount("RLC_S1") == 0, Wait), "gallery/sellRelicV2 was not answered");
        Assert.Equal("{\"crIDCounts\":[{\"crID\":\"CR#RLC_S1\",\"count\":1}]}", server.Calls.Single(c => c.Cmd == "gallery/sellRelicV2").PrmFunc);
        Assert.Equal(250L, world.GetVaultCurrency(CrnType.gold));
        HostRun.RunFrames(2);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.Inventory.InventoryItemSellPopup>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.RelicDetailInfoPopup>());
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventroy>(), "BackButton");
        HostRun.RunFrames(2);
        Assert.Empty(TestRun.Errors());
    }

    // The village's library opens its collection book: the unit entry shows the owned unit's card, whose tap
    // opens its family's tree; the tree's card opens the unit's detail, whose take button asks for the open reward
    // (colbook/takeUnitOpenReward): refused, the loading closes and nothing is taken; pressed again, it is taken (10
    // diamonds, the unit marked taken, the button gone); the gallery's concert hall puts the stored
    // relic picked in its popup on display (gallery/displayRelicV2) and takes it down again (gallery/undisplayRelicV2),
    // the hall's slot showing each and the stored relic leaving the popup's storage and coming back; the guild's
    // alchemist house opens its card sale, which lists the two monster cards and prices the picked ones, and its sell
    // button sells their whole stacks (inven/sellItems): the cards gone, the price shown added to the gold, the button
    // dark and the price 0, a second touch sending nothing; nothing thrown
    [Fact]
    public void CollectionRewardAndARelicTakenFromTheVillage()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var village = OpenVillage();

        TestRun.Touch(village, "VillageLibrary/Building");
        var library = UnityEngine.Object.FindObjectOfType<UI.VillageLibrary.VillageLibrary>();
        TestRun.Touch(library, "CollectBookTabButton");
        TestRun.Touch(library.CollectBookGameObject.transform, "CollectBookList/Unit");
        HostRun.RunFrames(2);
        var card = UnityEngine.Object.FindObjectsOfType<UI.CollectBook.UICollectBookUnitCard>().Single(c => c.UnitTreeInfo != null);
        Assert.Equal("HERO1", card.UnitTreeInfo.unitID);
        TestRun.Touch(card, "m_kButton");
        var tree = library.CollectBookGameObject.transform.Find("UnitCollectBookTree").GetComponent<UI.CollectBook.UICollectBookUnitTreeSlotObjects>();
        Assert.Equal("FAMN_FAM1", tree.m_kUnitNameText.text.text);
        TestRun.Touch(tree, "m_listUnitTreeSlots0/Button");
        HostRun.RunFrames(2);
        var detail = UnityEngine.Object.FindObjectOfType<UI.CollectBook.UICollectBookUnitCardDetailInfoPopup>();
        void TakeReward() => TestRun.Touch(detail, "m_kAcquiredButton");
        var loading = UIBattle.Instance.GetComponentInChildren<UI.M1LoadingUIPanel>();
        TakeReward();
        Assert.True(TestRun.FramesUntil(() => !loading.IsOpenedLoadingUIExists("colbook/takeUnitOpenReward"), Wait), "the refusal was not answered");
        Assert.Empty(Contexts.sharedInstance.world.worldColBookUnitOpenReward.UnitIDs);
        TakeReward();
        Assert.True(TestRun.FramesUntil(() => UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>() != null, Wait), "colbook/takeUnitOpenReward was not answered");
        Assert.All(server.Calls.Where(c => c.Cmd == "colbook/takeUnitOpenReward"), c => Assert.Equal("{\"unitID\":\"HERO1\"}", c.PrmFunc));
        Assert.Equal(10, Contexts.sharedInstance.world.GetVaultCurrency(CrnType.diamond));
        Assert.Contains("HERO1", Contexts.sharedInstance.world.worldColBookUnitOpenReward.UnitIDs);
        Assert.False(detail.transform.Find("m_kAcquiredButton").gameObject.activeSelf);
        HostRun.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>());
        TestRun.Touch(detail, "CloseButton");
        HostRun.RunFrames(2);
        TestRun.Touch(library, "BackButton");
        TestRun.Touch(library, "BackButton");
        TestRun.Touch(library, "BackButton");
        Assert.True(village.GetComponent<Canvas>().enabled);

        TestRun.Touch(village, "Gallery/Building");
        var hall = UnityEngine.Object.FindObjectOfType<UI.ConcertHall>();
        HostRun.RunFrames(2);
        string Shown() => Contexts.sharedInstance.world.GetUserRelicIn(GameEnums.Region.ROYAL, GameEnums.RelicPart.RA)?.worldRelicGuid.Value;
        // the RA slot's button (the hall's first slot)
        TestRun.Touch(hall, "RelicSlots0/RelicIconSlotButton");
        HostRun.RunFrames(2);
        var set = UnityEngine.Object.FindObjectOfType<UI.SetRelicPopup>();
        TestRun.Touch(set.ColdRelicIconGrid.GetIconSlots()[0].Icon, "TouchPanel");
        HostRun.RunFrames(10);
        TestRun.Touch(set, "MountButton");
        Assert.True(TestRun.FramesUntil(() => Shown() == "RL1", Wait), "gallery/displayRelicV2 was not answered");
        Assert.True(hall.RelicSlots[0].MountedRelicDescPanel.activeSelf);
        Assert.Equal("{\"crID\":\"CR#RLC_R1\"}", server.Calls.Single(c => c.Cmd == "gallery/displayRelicV2").PrmFunc);
        HostRun.RunFrames(10);
        TestRun.Touch(hall, "RelicSlots0/RelicIconSlotButton");
        HostRun.RunFrames(2);
        set = UnityEngine.Object.FindObjectOfType<UI.SetRelicPopup>();
        Assert.Empty(set.ColdRelicIconGrid.GetColdRelicIDs());
        HostRun.RunFrames(10);
        TestRun.Touch(set, "PurgeButton");
        Assert.True(TestRun.FramesUntil(() => Shown() == null, Wait), "gallery/undisplayRelicV2 was not answered");
        Assert.True(hall.RelicSlots[0].EmptySlotDescPanel.activeSelf);
        Assert.Equal(1, Contexts.sharedInstance.world.GetColdRelicCount("RLC_R1"));
        Assert.Equal("{\"relicGuid\":\"RL1\"}", server.Calls.Single(c => c.Cmd == "gallery/undisplayRelicV2").PrmFunc);
        TestRun.Leave(hall);

        // the guild's alchemist sells monster cards: its sale lists the player's two, and the picked ones' price is
        // sellPriceAmt times the count owned (MC1: 10 x 3, MC2: 5 x 1)
        TestRun.Touch(village, "Guild/Building");
        var house = UnityEngine.Object.FindObjectOfType<UI.AlchemistHouse.AlchemistHouse>();
        TestRun.Touch(house, "MonsterCardSellButton");
        HostRun.RunFrames(2);
        var sale = UnityEngine.Object.FindObjectOfType<UI.AlchemistHouse.MonsterCardSellPopup>();
        var cards = sale.SlotGrid.GetCells().OrderBy(c => c.Key).Select(c => c.Value.GetMonsterCard()).ToList();
        Assert.Equal(new[] { "MC1", "MC2" }, cards.Select(c => c.GetMonsterID()));
        Assert.Equal("0", sale.SellPriceText.text);
        TestRun.Touch(cards[0], "Button");
        Assert.Equal("30", sale.SellPriceText.text);
        TestRun.Touch(cards[1], "Button");
        Assert.Equal("35", sale.SellPriceText.text);
        Assert.True(sale.SellButton.Interactable);
        TestRun.Touch(sale, "SellButton");
        Assert.True(TestRun.FramesUntil(() => Contexts.sharedInstance.world.GetInvenItemCount("MC1") == 0, Wait), "inven/sellItems was not answered");
        // the picks emptied: the button dark, the price 0; a second touch sends nothing
        Assert.Equal((false, "0"), (sale.SellButton.Interactable, sale.SellPriceText.text));
        TestRun.Touch(sale, "SellButton");
        Assert.True(TestRun.FramesUntil(() => !loading.IsOpenedLoadingUIExists("inven/sellItems"), Wait));
        Assert.Equal("{\"itemIDs\":[\"MC1\",\"MC2\"],\"counts\":[3,1]}", server.Calls.Single(c => c.Cmd == "inven/sellItems").PrmFunc);
        Assert.Equal((0, 30L + 35), ( // the start's 30 gold and the 35 shown
            Contexts.sharedInstance.world.GetInvenItemCount("MC2"), Contexts.sharedInstance.world.GetVaultCurrency(CrnType.gold)));
        HostRun.RunFrames(2);
        Assert.Empty(sale.SlotGrid.GetCells());
        TestRun.Leave(sale);
        TestRun.Touch(house, "BackButton");
        Assert.True(village.GetComponent<Canvas>().enabled);
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(2);
        Assert.Empty(TestRun.Errors());
        // the monster cards are sold: the next test starts anew (the content test's enchant lists them)
        TestRun.Stop();
    }
}
