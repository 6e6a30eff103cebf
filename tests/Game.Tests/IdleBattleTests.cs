using System;
using System.Linq;
using Xunit;

// The idle battle and its reward, from the lobby of the start data (stubs/GameServer/data/start): the idle battle fights the zone's wave
// again and again (each wave won, or lost, restarts it: Restart, then Ready builds the wave anew); the lobby's reward
// box opens the idle reward popup, which brings the stack up to date (field/updateIdleStack); its take button takes it
// (field/takeIdleStack): gold lands in the vault (the value board's gold shows it in its info), and the hero experience
// levels the account up (field/levelUpHero, the level-up popup); the lobby's quick reward popup shows the quick stack
// (field/getFreeIdleStackInfo) and takes it (field/takeQuickStack); its help and QQ buttons.
[Collection("Engine")]
public class IdleBattleTests
{
    static readonly TimeSpan Limit = TimeSpan.FromMinutes(1);
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    [Fact]
    public void TheIdleBattleFightsWaveAfterWave()
    {
        TestRun.Lobby();
        TestRun.Errors();
        var idle = Contexts.BattleManager("IdleBattle");
        int waves = 0, restarts = 0;
        bool inCombat = idle.btlMgrStateEntity.isBtlMgrStateCombat, inRestart = false;
        Assert.True(TestRun.FramesUntil(() =>
        {
            var e = idle.btlMgrStateEntity;
            if (e.isBtlMgrStateRestart && !inRestart) restarts++;
            if (e.isBtlMgrStateCombat && !inCombat && restarts > 0) waves++;
            (inCombat, inRestart) = (e.isBtlMgrStateCombat, e.isBtlMgrStateRestart);
            return waves >= 3;
        }, TimeSpan.FromMinutes(3)), $"the idle battle stopped after {waves} waves");
        Assert.Equal(Contexts.World.worldMainDungeonZone.Zone, (int)idle.btlMgrWave.Zone);
        Assert.Equal(1, (int)idle.btlMgrWave.Wave);
        Assert.Equal("IdleBattle", FF.GameInst.BattleRoot.GetActiveBattleName()); // the battle view shows it (ShowBattleView)
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));
    }

    [Fact]
    public void TheIdleRewardIsTakenAndTheAccountLevelsUp()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        int Sent(string cmd) => server.Calls.Count(c => c.Cmd == cmd);
        UIIdleBattleRewardPopup popup = null;
        // the popup opened by the lobby's reward box, its stack brought up to date (n updates sent by then)
        void Open(int n)
        {
            TestRun.Touch(Find<UI.MainLobby.ProgressMapManager>(), "m_kChestBox");
            Assert.True(TestRun.FramesUntil(() => (popup = Find<UIIdleBattleRewardPopup>()) != null && Sent("field/updateIdleStack") == n, Limit), "the idle reward popup did not open");
            HostRun.RunFrames(30);
        }
        Open(1);
        TestRun.Leave(popup, () => TestRun.Touch(popup, "CloseButton")); // closed by its close button: nothing taken
        Assert.Equal(0, Sent("field/takeIdleStack"));
        Assert.Empty(TestRun.Errors());
        Open(2);
        TestRun.Touch(popup, "m_kRewardTakeButton");
        UI.AccountLevelUpPopup levelUp = null;
        Assert.True(TestRun.FramesUntil(() => (levelUp = Find<UI.AccountLevelUpPopup>()) != null, Limit), "the account did not level up");
        Assert.Equal(1, Sent("field/takeIdleStack"));
        Assert.Equal("{\"oldLv\":1,\"newLv\":2,\"expToUse\":150}", server.Calls.Single(c => c.Cmd == "field/levelUpHero").PrmFunc);
        Assert.Null(Find<UIIdleBattleRewardPopup>());
        Assert.Equal(2, Contexts.World.worldHeroGrowthLevel.Value);
        Assert.Equal(120, (long)Contexts.World.GetVaultCrnEntity(CrnType.gold).worldVaultValue.Value.now);
        TestRun.Leave(levelUp);
        HostRun.RunFrames(10);
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));

        // the lobby's quick reward button: its popup shows the quick stack it asks for (field/getFreeIdleStackInfo: two
        // hours, one free use left: its free button, not the paid one) and its countdown's time; its free take
        // (field/takeQuickStack) shows the rewards (30 gold) and leaves the paid button and its cost
        var lobby = Find<UI.MainLobby.MainLobby>();
        TestRun.Touch(lobby, "OpenGetSoonPanelButton");
        GetSoonRewardPopup quick = null;
        Assert.True(TestRun.FramesUntil(() => (quick = Find<GetSoonRewardPopup>()) != null && quick.m_kFreeCountText.text == "1", Limit), "the quick reward popup did not show its counts");
        Assert.Equal(1, Sent("field/getFreeIdleStackInfo"));
        Assert.Equal("02:00:00", quick.m_kGetTimeHourText.text);
        Assert.True(quick.transform.Find("m_kFreeTakeButton").gameObject.activeSelf && !quick.transform.Find("m_kBuyTakeButton").gameObject.activeSelf);
        HostRun.RunFrames(10);
        Assert.Matches(@"^\d+d \d\dh$", quick.m_LastTimeText.text);
        TestRun.Touch(quick, "m_kFreeTakeButton");
        Assert.True(TestRun.FramesUntil(() => Find<UI.CommonValuPopup>() != null, Limit), "the quick reward's rewards did not show");
        Assert.Equal("{\"category\":0}", server.Calls.Single(c => c.Cmd == "field/takeQuickStack").PrmFunc);
        Assert.True(!quick.transform.Find("m_kFreeTakeButton").gameObject.activeSelf && quick.transform.Find("m_kBuyTakeButton").gameObject.activeSelf);
        Assert.Equal("50", quick.m_kUseDaimondText.text); // the paid take's cost, more than the player's diamonds
        HostRun.RunFrames(5);
        TestRun.Touch(Find<UI.CommonValuPopup>());
        HostRun.RunFrames(3);
        // the paid take, short of its cost: the lack popup, nothing sent; its button leaves the popup for the market's
        // jewel tab, left by its back button
        TestRun.Touch(quick, "m_kBuyTakeButton");
        HostRun.RunFrames(10); // a button's touch blocks the next for a while
        var lack = UnityEngine.Object.FindObjectsOfType<UI.MsgPopup>().Single(p => p.gameObject.activeInHierarchy);
        Assert.Equal(Contexts.Meta.TextService.Get("POPUP_LACK_DIA_DESC"), lack._messageText.text.text);
        TestRun.Touch(lack, "_okButtonPanel/Button");
        HostRun.RunFrames(3);
        Assert.Null(Find<GetSoonRewardPopup>());
        TestRun.Leave(Find<UI.Market.Market>(), () => TestRun.Touch(Find<UI.Market.Market>(), "BackButton"));
        Assert.Equal(1, Sent("field/takeQuickStack"));
        Assert.Empty(TestRun.Errors());
        // the value board's gold: its info holds the 150 gold, closed by its confirm button
        TestRun.Touch(Find<UI.ValuBoardManager>(), "m_kBaordAnyValutInfo/m_kGoldBoard");
        HostRun.RunFrames(2);
        var gold = Find<UI.Inventory.UIInventoryItemInfoPopup>();
        Assert.Equal("150", gold.transform.Find("m_kHasCountText").GetComponent<UnityEngine.UI.Text>().text);
        TestRun.Leave(gold, () => TestRun.Touch(gold, "m_kConfirmButton"));
        Assert.Empty(TestRun.Errors());
        // the lobby's help button: the help popup, left by a touch on the menus' background under it; its QQ button asks
        // the publisher's SDK to join the group
        TestRun.Touch(lobby, "OpenHelpPanelButton");
        HostRun.RunFrames(2);
        TestRun.Leave(Find<UI.HelpPopup>(), () => TestRun.Touch(Find<UI.UIBackground>()));
        var logged = new System.Collections.Generic.List<string>();
        UnityEngine.Application.LogCallback log = (text, stack, type) => logged.Add(text);
        UnityEngine.Application.logMessageReceived += log;
        TestRun.Touch(lobby, "JoinQQBtn");
        UnityEngine.Application.logMessageReceived -= log;
        Assert.Contains(logged, l => l.EndsWith(".joinQQGroup()"));
        HostRun.RunFrames(10);
        Assert.Empty(TestRun.Errors());
    }

    // the hero's skill of an area around it carries an attack action of two area effects of one target type
    // (tests/Game.Tests/data/attackaction: AE1 and AE2, each lowering an enemy's AD by 1): each monster it reaches gets
    // each effect once, its AD of 10 down to 8
    [Fact]
    public void AnAttackActionsEffectsOfOneTargetTypeLandOnceEach()
    {
        TestRun.Lobby(TestRun.DataWith("attackaction"));
        TestRun.Errors();
        var battle = Contexts.Battle("IdleBattle");
        var debuffs = battle.GetGroup(BattleMatcher.BattleActiveSkillBuffDebuffInst);
        Assert.True(TestRun.FramesUntil(() => debuffs.count > 0, Limit), "the hero's skill lowered no monster's AD");
        foreach (var ownerEid in debuffs.GetEntities().Select(d => d.battleActiveSkillBuffDebuffInst.OwnerEID).Distinct())
        {
            var monster = battle.GetEntityWithId(ownerEid);
            Assert.Equal(GameEnums.TeamType.Enemy, monster.battleTeam.Value);
            Assert.Equal(8f, (float)monster.battleFinalStatAD.Value);
        }
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors.Distinct().Take(3)));
    }
}
