using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ZzScratchSocial
{
    static void Log(string s) => File.AppendAllText("/tmp/social/scratch.log", s + "\n");
    static void Step(string name, Action a)
    {
        Log("=== " + name);
        try { a(); } catch (Exception e) { Log("THROW " + e); }
        HostRun.RunFrames(30);
        foreach (var e in TestRun.Errors()) Log(e.Length > 1500 ? e.Substring(0, 1500) : e);
    }

    [Fact]
    public void Probe()
    {
        File.WriteAllText("/tmp/social/scratch.log", "");
        var server = TestRun.Lobby();
        foreach (var e in TestRun.Errors()) Log("LOBBY " + (e.Length > 300 ? e.Substring(0, 300) : e));
        foreach (var b in UnityEngine.Object.FindObjectsOfType<UI.Badge.BadgeDot>(true)) { var t = b.transform; var path = t.name; while (t.parent != null) { t = t.parent; path = t.name + "/" + path; } Log("badgedot " + path + " number=" + (b.Number != null)); }
        Log("sidemenu " + (UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>() != null));
        Log("villageui " + (UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>() != null));
        Log("mainlobby " + (UnityEngine.Object.FindObjectOfType<UI.MainLobby.MainLobby>() != null));
        var steps = (Environment.GetEnvironmentVariable("SCRATCH") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
        foreach (var s in steps)
        {
            switch (s)
            {
                case "chat": Step(s, () =>
                {
                    var lobby = UnityEngine.Object.FindObjectOfType<UI.MainLobby.MainLobby>();
                    lobby.OnClickOpenChattingConsoleBtn();
                    var console = lobby.chattingConsole.GetComponent<UI.Chat.ChatConsole>();
                    HostRun.RunFrames(3);
                    Log("channel " + console.Channel + " active " + console.gameObject.activeInHierarchy);
                    console.OnEndEditInputField("hello");
                    TestRun.FramesUntil(() => HostRun.Chat.Received.Any(r => r.Contains("/chat:")), TimeSpan.FromSeconds(5));
                    Log("received: " + string.Join(" | ", HostRun.Chat.Received));
                    HostRun.Chat.Say(console.Channel, "P2", "hi there");
                    TestRun.FramesUntil(() => console.ChatMsgList._chatMsgRows.Count == 2, TimeSpan.FromSeconds(10));
                    Log("rows " + string.Join(" | ", console.ChatMsgList._chatMsgRows.Values.Select(r => r.GetComponent<UI.Chat.ChatMsgBubble>().NameText.text + ": " + r.GetComponent<UI.Chat.ChatMsgBubble>().MsgText.text)));
                }); break;
                case "inven": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>().OnClickInventoryButton());
                    Step("invenuse", () => {
                        var inv = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventroy>();
                        Log("inventory " + (inv != null));
                        var grid = (UI.IconGrids.InvenIconGrid)typeof(UI.Inventory.UIInventroy).GetField("InvenIconGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(inv);
                        Log("icons " + string.Join(",", grid.GetIconInfos().Select(i => i.GetType().Name + ":" + (i as UI.IconInfos.InvenIconInfo)?.GetItemID())));
                        var infos = grid.GetIconInfos().ToList();
                        int box = infos.FindIndex(i => (i as UI.IconInfos.InvenIconInfo)?.GetItemID() == "BOX1");
                        grid.IconClickEventHandler(null, box);
                        HostRun.RunFrames(3);
                        var cp = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryCurruncyItemPopup>();
                        Log("currency popup " + (cp != null));
                        cp.OnClickConfirmButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "inven/useValuBox"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("after box " + server.Calls.Last(c => c.Cmd == "inven/useValuBox").PrmFunc + " count " + Contexts.sharedInstance.world.GetInvenItemCount("BOX1") + " gold " + Contexts.sharedInstance.world.GetVaultCurrency(CrnType.gold));
                        foreach (var m in UnityEngine.Object.FindObjectsOfType<UI.MenuUI>()) Log("menu " + m.GetType().Name);
                        UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>().Close(); HostRun.RunFrames(2);
                        infos = grid.GetIconInfos().ToList();
                        Log("icons " + string.Join(",", infos.Select(i => (i as UI.IconInfos.InvenIconInfo)?.GetItemID())));
                        int up = infos.FindIndex(i => (i as UI.IconInfos.InvenIconInfo)?.GetItemID() == "UP1");
                        grid.IconClickEventHandler(null, up); HostRun.RunFrames(3);
                        var ap = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryAccumulateItemPopup>();
                        Log("avail popup " + (ap != null));
                        ap.OnClickConfirmButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "inven/useUnitPiece"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("after piece " + server.Calls.Last(c => c.Cmd == "inven/useUnitPiece").PrmFunc + " count " + Contexts.sharedInstance.world.GetInvenItemCount("UP1"));
                        UnityEngine.Object.FindObjectOfType<UI.CommonValuPopup>()?.Close(); HostRun.RunFrames(2);
                        infos = grid.GetIconInfos().ToList();
                        up = infos.FindIndex(i => (i as UI.IconInfos.InvenIconInfo)?.GetItemID() == "UP1");
                        grid.IconClickEventHandler(null, up); HostRun.RunFrames(3);
                        ap = UnityEngine.Object.FindObjectOfType<UI.Inventory.UIInventoryAccumulateItemPopup>();
                        ap.OnClickConfirmButton(); HostRun.RunFrames(3);
                        Log("refused toast " + UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text + " calls " + server.Calls.Count(c => c.Cmd == "inven/useUnitPiece"));
                    });
                    break;
                case "friend": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>().OnClickOpenFriendMenuButton());
                    Step("friendmenu", () => {
                        TestRun.FramesUntil(() => UnityEngine.Object.FindObjectOfType<UI.FriendMenu>() != null, TimeSpan.FromSeconds(5));
                        var fm = UnityEngine.Object.FindObjectOfType<UI.FriendMenu>(true);
                        Log("friendmenu " + (fm != null));
                        foreach (var r in UnityEngine.Object.FindObjectsOfType<UI.FriendMenuComponents.FriendRow>(true)) { var t = r.transform; var path = t.name; while (t.parent != null) { t = t.parent; path = t.name + "/" + path; } Log("row " + path + " " + r.PlGaUID + " " + r.NicknameText.text); }
                        var reco = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.ManageFriendTabComponents.RecommandFriendTab>();
                        reco.RecommandFriendListPanel.Rows[0].OnClickRequestButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "friend/sendFrReq"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("reco rows " + reco.RecommandFriendListPanel.Rows.Count + " toast " + UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
                        var rcv = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.ManageFriendTabComponents.ReceivedRequestTab>();
                        rcv.ReceivedRequestListPanel.Rows[0].OnClickAcceptRequestButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "friend/acceptFrReq"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("rcv rows " + rcv.ReceivedRequestListPanel.Rows.Count + " toast " + UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
                        fm.OnManageFriendToggleStateChanged(UI.BaseAnimationToggleComponents.ToggleState.Selected);
                        fm.OnMyFriendToggleStateChanged(UI.BaseAnimationToggleComponents.ToggleState.Selected);
                        HostRun.RunFrames(3);
                        var my = UnityEngine.Object.FindObjectOfType<UI.FriendMenuComponents.MyFriendTab>();
                        Log("my rows " + my.MyFriendListPanel.Rows.Count);
                        my.MyFriendListPanel.Rows[0].OnClickRow();
                        HostRun.RunFrames(3);
                        var prof = UnityEngine.Object.FindObjectOfType<UI.UserInfoPopup>();
                        Log("profile " + (prof != null) + " " + prof?.NicknameText?.text);
                        prof.OnClickUnfriendButton();
                        HostRun.RunFrames(3);
                        var box = UnityEngine.Object.FindObjectOfType<UI.MsgPopup>();
                        Log("box " + (box != null));
                        box._yesButtonPanel.GetComponentInChildren<UI.ButtonComponents.BaseButton>().onClick.Invoke();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "friend/unfriend"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("my rows " + my.MyFriendListPanel.Rows.Count + " toast " + UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text + " popup " + (UnityEngine.Object.FindObjectOfType<UI.UserInfoPopup>() != null));
                        foreach (var c in server.Calls.Where(c => c.Cmd.StartsWith("friend/"))) Log(c.Cmd + " " + c.PrmFunc);
                    });
                    break;
                case "embassy": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().ShowEmbassy(true)); 
                    Step("erp", () => {
                        var p = UnityEngine.Object.FindObjectOfType<UI.ReceiveRegionPointPopup>();
                        Log("popup " + (p != null));
                        p.OnClickReceiveButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "embassy/updateRegionPoints"), TimeSpan.FromSeconds(5));
                        HostRun.RunFrames(30);
                        var g = Contexts.sharedInstance.world.GetEmbassyRegionEntity(GameEnums.Region.Starlight).worldEmbassyRegionGrowth;
                        Log($"growth {g.Point} {g.Level}");
                    });
                    Step("levelup", () => {
                        var e = UnityEngine.Object.FindObjectOfType<UI.Embassy>();
                        e.DevelopmentBoard.OnClickLevelUpButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "embassy/regionLevelUp"), TimeSpan.FromSeconds(5));
                        HostRun.RunFrames(60);
                        var g = Contexts.sharedInstance.world.GetEmbassyRegionEntity(GameEnums.Region.Starlight).worldEmbassyRegionGrowth;
                        Log($"growth {g.Point} {g.Level} total {e.TotalDevelopmentLevelText.text}");
                        var pop = UnityEngine.Object.FindObjectOfType<UI.EmbassyDevelopedPopup>();
                        Log("devpopup " + (pop != null));
                        pop?.Close();
                        HostRun.RunFrames(5);
                        foreach (var er in TestRun.Errors()) Log("before close: " + er.Substring(0, Math.Min(200, er.Length)));
                        var sl = e.GetComponentInChildren<UI.EmbassyComponent.SkillList>(true);
                        foreach (var r in UnityEngine.Object.FindObjectsOfType<UI.EmbassyComponent.SkillRow>(true)) { var t = r.transform; var path = t.name; while (t.parent != null) { t = t.parent; path = t.name + "/" + path; } Log("row " + path); }
                        Log("skilllist " + (sl != null) + " rows under it " + sl.transform.childCount + " awoken? active " + sl.gameObject.activeInHierarchy);
                        e.OnCloseEmbassy();
                        for (int i = 0; i < 4; i++) { HostRun.RunFrames(1); foreach (var er in TestRun.Errors()) Log("frame " + i + ": " + er.Substring(0, Math.Min(200, er.Length))); }
                    });
                    break;
                case "office": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.office));
                    Step("search", () => {
                        var o = UnityEngine.Object.FindObjectOfType<UI.Village.Office.VillageOffice>();
                        o.OnSearchTabToggleStateChanged(UI.BaseAnimationToggleComponents.ToggleState.Selected);
                        HostRun.RunFrames(3);
                        var rows = UnityEngine.Object.FindObjectsOfType<UI.Village.Office.SearchListRow>();
                        Log("rows " + rows.Length + " " + string.Join(",", rows.Select(r => r.GetAnimationState())));
                        rows[0].OnClickDispatchButton();
                        HostRun.RunFrames(3);
                        var p = UnityEngine.Object.FindObjectOfType<UI.Village.Office.SearchDispatchPopup>();
                        Log("dispatch popup " + (p != null));
                        p.OnClickDispatchButton();
                        HostRun.RunFrames(3);
                        Log("toast " + UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>().Text.text.text);
                        p.OnClickIcon(0);
                        p.OnClickDispatchButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "office/beginSearch"), TimeSpan.FromSeconds(5));
                        HostRun.RunFrames(30);
                        Log("after begin " + string.Join(",", rows.Select(r => r.GetAnimationState())) + " " + server.Calls.Last(c => c.Cmd == "office/beginSearch").PrmFunc);
                        rows[0].OnClickRewardButton();
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "office/finishSearch"), TimeSpan.FromSeconds(5));
                        HostRun.RunFrames(30);
                        Log("after finish " + string.Join(",", rows.Select(r => r.GetAnimationState())) + " " + server.Calls.Last(c => c.Cmd == "office/finishSearch").PrmFunc + " gold " + Contexts.sharedInstance.world.GetVaultCurrency(CrnType.gold));
                        foreach (var m in UnityEngine.Object.FindObjectsOfType<UI.MenuUI>()) Log("menu " + m.GetType().Name);
                    });
                    break;
                case "museum": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.concert)); break;
                case "library": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.village_library));
                    Step("colbook", () => {
                        var lib = UnityEngine.Object.FindObjectOfType<UI.VillageLibrary.VillageLibrary>();
                        lib.OnClickCollectBookButton();
                    });
                    Step("unitbook", () => {
                        var lib = UnityEngine.Object.FindObjectOfType<UI.VillageLibrary.VillageLibrary>();
                        lib.CollectBookGameObject.transform.Find("CollectBookList/Unit").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                        foreach (var c in UnityEngine.Object.FindObjectsOfType<UI.CollectBook.UICollectBookUnitCard>()) Log("card " + c.UnitTreeInfo?.unitID);
                    });
                    Step("tree", () => {
                        var so = UnityEngine.Object.FindObjectOfType<UI.VillageLibrary.VillageLibrary>().CollectBookGameObject.transform.Find("UnitCollectBookTree").GetComponent<UI.CollectBook.UICollectBookUnitTreeSlotObjects>();
                        foreach (var t in so.GetComponentsInChildren<Transform>(true)) Log("  tree " + t.name + " active " + t.gameObject.activeInHierarchy + " comps " + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)));
                        for (var a = so.transform; a != null; a = a.parent) Log("  anc " + a.name + " self " + a.gameObject.activeSelf);
                        Log("gcic " + (so.m_listUnitTreeSlots[0].GetComponentInChildren<UI.UnitCard.Valu.ValuUnitCard>() != null) + " btn " + (so.m_listUnitTreeSlots[0].GetComponentInChildren<UnityEngine.UI.Button>()?.name));
                        so.Initialize(); Log("init card " + (so.SlotObjects[0].m_kUnitTreeCard != null) + " btn " + (so.SlotObjects[0].SlotButton != null) + " badge " + (so.SlotObjects[0].m_kBadge != null));
                        { var fs = so.SlotObjects[0].m_kUnitTreeCard.GetComponentInChildren<UI.UnitCard.UnitCardFrameColorSetter>(true); Log("fs " + (fs != null) + " grade " + (fs?.valuCardFrameColorGrade != null) + " same " + (fs?.valuCardFrameColorGrade == fs?.GetComponent<UI.ValuCardFrameColorGrade>()) + " panel " + (fs?.valuCardFrameColorGrade?.cardFrameColorGradePanel != null) + " panel2 " + (fs?.GetComponent<UI.ValuCardFrameColorGrade>()?.cardFrameColorGradePanel != null)); }
                        try { so.SlotObjects[0].m_kUnitTreeCard.Initialize(Contexts.GameData.GetUnit("HERO1")); Log("valu init ok"); } catch (Exception ex) { Log("VALU " + ex); }
                        Log("list0 " + so.m_listUnitTreeSlots[0].name + " parent " + so.m_listUnitTreeSlots[0].transform.parent?.name + " same " + (so.m_listUnitTreeSlots[0].transform.parent == so.transform));
                        var card = UnityEngine.Object.FindObjectsOfType<UI.CollectBook.UICollectBookUnitCard>().First(c => c.UnitTreeInfo != null);
                        card.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
                        HostRun.RunFrames(2);
                        var slot = UnityEngine.Object.FindObjectOfType<UI.CollectBook.UICollectBookUnitTreeSlotObjects>();
                        Log("tree page " + (slot != null) + " " + slot?.m_kUnitNameText?.text?.text);
                        slot.SlotObjects[0].SlotButton.onClick.Invoke();
                        HostRun.RunFrames(2);
                        var pop = UnityEngine.Object.FindObjectOfType<UI.CollectBook.UICollectBookUnitCardDetailInfoPopup>();
                        Log("detail " + (pop != null));
                        pop.GetType().GetMethod("OnClickRewardButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(pop, new object[] { "" });
                        TestRun.FramesUntil(() => server.Calls.Any(c => c.Cmd == "colbook/takeUnitOpenReward"), TimeSpan.FromSeconds(5)); HostRun.RunFrames(20);
                        Log("after reward " + server.Calls.Last(c => c.Cmd == "colbook/takeUnitOpenReward").PrmFunc + " taken " + Contexts.sharedInstance.world.worldColBookUnitOpenReward.UnitIDs.Contains("HERO1"));
                    });
                    break;
                case "guild": Step(s, () => UnityEngine.Object.FindObjectOfType<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.guild)); break;
            }
        }
        Log("calls: " + string.Join(" ", server.Calls.Select(c => c.Cmd)));
    }
}

[Collection("Engine")]
public class ZzScratchSocial2
{
    [Fact]
    public void Probe2()
    {
        TestRun.Lobby();
        System.IO.File.WriteAllText("/tmp/social/scratch2.log", "loader after lobby " + (UnityEngine.AssetFactory.CustomLoader != null) + " builtin " + Utilities.UnityResourceHelper.IsBuiltIn("ui_event") + "\n");
        var q = new QuestTests();
        System.IO.File.AppendAllText("/tmp/social/scratch2.log", "loader after quest ctor " + (UnityEngine.AssetFactory.CustomLoader != null) + " builtin " + Utilities.UnityResourceHelper.IsBuiltIn("ui_event") + " sa " + Application.streamingAssetsPath + "\n");
    }
}

[Collection("Engine")]
public class ZzScratchSocial3
{
    [Fact]
    public void Probe3()
    {
        new SocialTests().J31_ChatInTheLobbysConsole();
        var o = UI.Asset.SPAPool.GetUI("ui_icon", "AccountIcon", null);
        System.IO.File.WriteAllText("/tmp/social/scratch3.log", "before restart: " + string.Join(",", o.GetComponents<Component>().Select(c => c.GetType().Name)) + "\n");
        UI.Asset.SPAPool.Return(ref o);
        TestRun.Start(); TestRun.Lobby();
        var p = UI.Asset.SPAPool.GetUI("ui_icon", "AccountIcon", null);
        System.IO.File.AppendAllText("/tmp/social/scratch3.log", "after restart: " + string.Join(",", p.GetComponents<Component>().Select(c => c.GetType().Name)) + " name " + p.name + "\n");
    }
}
