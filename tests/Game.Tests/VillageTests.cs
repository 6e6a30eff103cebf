using System;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// From the lobby of the README's start (stubs/GameServer/data/start): the manage tab's party editor and unit
// view (party, level, gear), the village's hall, station and market, the lobby's market button; each acts through
// what a player touches (the buttons, toggles, cards and icons the host holds), and checks the requests the server
// stand-in got, the world and the toasts.
[Collection("Engine")]
public class VillageTests
{
    static WorldContext W => Contexts.sharedInstance.world;
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static ui.MainTabToggleBar Bar => Find<ui.MainTabToggleBar>();
    static UI.Village.VillageUI Village => Shown(Find<UI.Village.VillageUI>());
    static UI.Boutique.BoutiqueInventory Manage => Shown(Find<UI.Boutique.BoutiqueInventory>());
    /// <summary>A tab that its toggle opened (its canvas shown).</summary>
    static T Shown<T>(T tab) where T : Component
    {
        Assert.True(tab.GetComponent<Canvas>().enabled, typeof(T).Name + ": its tab did not open");
        return tab;
    }
    static string Toast => UIBattle.Instance.GetComponentInChildren<UI.ToastMessage>(true).Text.text.text;
    static bool Loading(string key) => Find<UI.M1LoadingUIPanel>().IsOpenedLoadingUIExists(key);

    static JsonNode[] Sent(GameServer.GameServerStandIn server, string cmd) =>
        server.Calls.Where(c => c.Cmd == cmd).Select(c => JsonNode.Parse(c.PrmFunc)).ToArray();

    static void Wait(Func<bool> done, string what) => Assert.True(TestRun.FramesUntil(done, TimeSpan.FromSeconds(30)), what);

    static int Eid(string unitGuid) => W.GetEntityWithWorldUnitGuid(unitGuid).id.Value;

    /// <summary>The unit's card in a grid of unit cards, touched (the card takes the click as the touch is released).</summary>
    static void TouchCard(UI.Boutique.UnitCardSlotGrid grid, string unitGuid)
    {
        TestRun.Touch(grid.GetUnitCards().First(c => c.GetUnitEntity().worldUnitGuid.Value == unitGuid));
        HostRun.RunFrames(3);
    }

    /// <summary>No exception logged since the test began.</summary>
    static void NoErrors()
    {
        var errors = TestRun.Errors();
        Assert.True(errors.Length == 0, string.Join("\n", errors));
    }

    /// <summary>The menus the test opened left, the newest first, each by the phone's back key (which the game hands the
    /// menu stack's top window), back on the lobby's main tab.</summary>
    static void Leave()
    {
        var stack = UIBattle.Instance.GetMenuUIStack();
        while (stack.LastOrDefault() is GameObject top)
        {
            TestRun.Leave(top.GetComponent<UI.MenuUI>(), null, stack.Reverse().Skip(1).FirstOrDefault()?.GetComponent<UI.MenuUI>());
        }
        TestRun.Tab(ui.MainTabIndex.MAIN);
        HostRun.RunFrames(3);
    }

    // The manage tab's hero map opens and is left by its back button; its party editor takes a unit touched in
    // its grid (its revert puts the party back as it opened) and its save sends the party (party/setUnits); the unit view's level-up press raises the unit a level, and once the presses rest the change
    // is sent with its cost (unit/levelUp) and the answer's gold applied; then quick presses, each level within the gold
    // left but not their sum, end at a level the player can't pay (a press there does nothing), are refused and the
    // unit goes back to the level they began at
    [Fact]
    public void APartyEditedAndSavedAndAUnitLevelledUpAreSent()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            TestRun.Tab(ui.MainTabIndex.MANAGE);
            HostRun.RunFrames(3);
            TestRun.Touch(Manage, "HeroMapButton");
            Wait(() => Find<HeroMap>() != null && !Loading("FINISH_ASMT"), "the hero map did not open");
            TestRun.Leave(Find<HeroMap>(), () => TestRun.Touch(Find<HeroMap>(), "BackButton"));
            NoErrors();

            TestRun.Touch(Manage, "EditPartyButton");
            HostRun.RunFrames(3);
            var editor = Find<UI.ManageParty.ManageParty>();
            string[] Members() => editor.GetMemberUnitCards().Select(c => c.GetUnitEntity().worldUnitGuid.Value).ToArray();
            TouchCard(editor.UnitCardSlotGrid, "U2");
            Assert.Equal(new[] { "U1", "U2" }, Members());
            TestRun.Touch(editor, "RevertButton");
            Assert.Equal(new[] { "U1" }, Members());
            TouchCard(editor.UnitCardSlotGrid, "U2");
            int saves = Sent(server, "party/setUnits").Length;
            TestRun.Touch(editor, "SaveButton");
            Wait(() => Sent(server, "party/setUnits").Length > saves, "party/setUnits was not sent");
            var party = Sent(server, "party/setUnits").Last();
            Assert.Equal("Default", (string)party["partyID"]);
            Assert.Equal(new[] { "U1", "U2" }, party["unitGuids"].AsArray().Select(g => (string)g).Where(g => g != ""));
            Assert.Contains(Eid("U2"), Contexts.WorldInstService.GetUserParty("Default").worldPartyUnitEids.Value);

            TouchCard(Manage.SlotGrid, "U2");
            var view = Find<UI.Unit.UnitDetailInfo>();
            int level = W.GetEntityWithWorldUnitGuid("U2").worldUnitBodyLevel.Value;
            var press = view.LevelUpButton.button;
            Assert.True(press.Interactable && press.gameObject.activeSelf);
            TestRun.Touch(press);
            Assert.Equal(level + 1, (int)W.GetEntityWithWorldUnitGuid("U2").worldUnitBodyLevel.Value);
            Wait(() => Sent(server, "unit/levelUp").Length > 0, "unit/levelUp was not sent");
            var levelUp = Assert.Single(Sent(server, "unit/levelUp"));
            Assert.Equal(("U2", level, level + 1, 10L), ((string)levelUp["unitGuid"], (int)levelUp["oldLv"], (int)levelUp["newLv"], (long)levelUp["cliReqGold"]));
            Wait(() => W.GetVaultCurrency(CrnType.gold) == 20, "the level-up's answer was not applied");
            HostRun.RunFrames(3); // the button follows the answer's gold (the player may have had less than level 2 costs)

            // quick presses: each level within the 20 gold left (15, then 15) until the next (40) is not, where a press
            // does nothing; their sum (30) is more than the player has, refused, and the unit goes back to its level
            Assert.True(press.Interactable);
            TestRun.Touch(press);
            HostRun.RunFrames(1);
            Assert.True(press.Interactable);
            TestRun.Touch(press);
            HostRun.RunFrames(1);
            Assert.False(press.Interactable);
            TestRun.Touch(press);
            Assert.Equal(level + 3, (int)W.GetEntityWithWorldUnitGuid("U2").worldUnitBodyLevel.Value);
            Wait(() => Sent(server, "unit/levelUp").Length > 1, "the quick presses' unit/levelUp was not sent");
            var refused = Sent(server, "unit/levelUp")[1];
            Assert.Equal(("U2", level + 1, level + 3, 30L), ((string)refused["unitGuid"], (int)refused["oldLv"], (int)refused["newLv"], (long)refused["cliReqGold"]));
            Wait(() => (int)W.GetEntityWithWorldUnitGuid("U2").worldUnitBodyLevel.Value == level + 1, "the refused level-up kept the unit's new level");
            Assert.Equal(20L, W.GetVaultCurrency(CrnType.gold));
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }

    // The hall (the village's temple) ascends a picked base with its material (unit/ascendV2, logged as
    // char_upgrade), converts a unit to the faction picked (unit/convert; its grid filtered by region, its popup once
    // cancelled: nothing sent), resets a grown unit after its confirm (unit/resetUnit; once cancelled), each tab's panel
    // shown alone as its toggle is touched (it opens on the ascension tab's); its locked soul extraction tab shows the
    // toast the unlock gives and the panel stays; the hall is left by its close button; the manage tab's disassembly
    // disassembles a picked unit (unit/disassemV2) and the answer takes it from the world
    [Fact]
    public void EachHallActionSendsItsCallAndALockedOneItsToast()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            TestRun.Tab(ui.MainTabIndex.VILLAGE);
            HostRun.RunFrames(3);
            TestRun.Touch(Village, "Temple/Building");
            HostRun.RunFrames(3);
            var hall = Find<UI.Hall>();
            // the unit's icon in a hall grid, touched
            void TouchUnit(UI.IconGrids.UnitIconGrid grid, string guid) => TestRun.Touch(grid.GetIcon(grid.GetUnitEids().ToList().IndexOf(Eid(guid))), "TouchPanel");
            bool[] Panels() => new[] { hall.AscensionTabPanel, hall.ConvertTypeTabPanel, hall.ResetTabPanel, hall.DecompositionTabPanel, hall.SoulExtractionTabPanel }.Select(p => p.activeSelf).ToArray();
            Assert.Equal(new[] { true, false, false, false, false }, Panels());

            var ascension = hall.AscensionTabPanel.GetComponent<UI.HallComponent.AscensionTabPanel>();
            TouchUnit(ascension.UnitIconGrid, "U4");
            TouchUnit(ascension.UnitIconGrid, "U2");
            TestRun.Touch(ascension, "AscendButton");
            Wait(() => Sent(server, "unit/ascendV2").Length > 0, "unit/ascendV2 was not sent");
            var ascend = Assert.Single(Sent(server, "unit/ascendV2"))["infos"][0];
            Assert.Equal(("U4", "U2"), ((string)ascend["baseUnitGuid"], (string)ascend["matUnitGuids"][0]));
            Wait(() => server.Logs.Any(l => l.Contains("\"name\":\"char_upgrade\"")), "char_upgrade was not logged");

            TestRun.Touch(hall.ConvertTypeTabToggle);
            HostRun.RunFrames(3);
            Assert.Equal(new[] { false, true, false, false, false }, Panels());
            var convert = hall.ConvertTypeTabPanel.GetComponent<UI.HallComponent.ConvertTypeTabPanel>();
            // its region filter: the Underdog toggle lists none of the player's units (all Royal), the Royal one all
            int units = convert.UnitIconGrid.GetUnitEids().Count();
            TestRun.Touch(convert.RegionFilterPanel, "RegionToggles2");
            Assert.Empty(convert.UnitIconGrid.GetUnitEids());
            TestRun.Touch(convert.RegionFilterPanel, "RegionToggles1");
            Assert.Equal(units, convert.UnitIconGrid.GetUnitEids().Count());
            TouchUnit(convert.UnitIconGrid, "U4");
            TestRun.Touch(convert.ConvertTypeButton);
            HostRun.RunFrames(3);
            int sent = server.Calls.Count;
            TestRun.Leave(Find<UI.HallComponent.ConvertPopup>(), () => TestRun.Touch(Find<UI.HallComponent.ConvertPopup>(), "CancelButton"), hall);
            Assert.Equal(sent, server.Calls.Count);
            NoErrors();
            HostRun.RunFrames(10); // the convert button's press blocks the next one for a while
            TestRun.Touch(convert.ConvertTypeButton);
            HostRun.RunFrames(3);
            var convertPopup = Find<UI.HallComponent.ConvertPopup>();
            TestRun.Touch(convertPopup, "TYPE_B");
            TestRun.Touch(convertPopup, "ConvertButton");
            Wait(() => Sent(server, "unit/convert").Length > 0, "unit/convert was not sent");
            Assert.Equal(("U4", "TYPE_B"), ((string)Sent(server, "unit/convert")[0]["unitGuid"], (string)Sent(server, "unit/convert")[0]["faction"]));
            Wait(() => Find<UI.HallComponent.ConvertPopup>() == null, "the convert's answer did not close its popup");

            TestRun.Touch(hall.ResetTabToggle);
            HostRun.RunFrames(3);
            Assert.Equal(new[] { false, false, true, false, false }, Panels());
            var reset = hall.ResetTabPanel.GetComponent<UI.HallComponent.ResetTabPanel>();
            TouchUnit(reset.UnitIconGrid, "U4");
            HostRun.RunFrames(10); // the convert button's press blocks the next button's for a while
            TestRun.Touch(reset.ResetButton);
            HostRun.RunFrames(3);
            TestRun.Leave(Find<UI.HallComponent.InitMaterialPopup>(), () => TestRun.Touch(Find<UI.HallComponent.InitMaterialPopup>(), "CancelButton"), hall);
            NoErrors();
            HostRun.RunFrames(10);
            TestRun.Touch(reset.ResetButton);
            HostRun.RunFrames(3);
            TestRun.Touch(Find<UI.HallComponent.InitMaterialPopup>(), "ConfirmButton");
            Wait(() => Sent(server, "unit/resetUnit").Length > 0, "unit/resetUnit was not sent");
            Assert.Equal("U4", (string)Assert.Single(Sent(server, "unit/resetUnit"))["unitGuid"]);

            int calls = server.Calls.Count;
            TestRun.Touch(hall.SoulExtractionTabToggle);
            HostRun.RunFrames(3);
            Assert.Equal("TOASTMSG_CONTENTS_NOT_OPEN", Toast);
            Assert.Equal(new[] { false, false, true, false, false }, Panels());
            Assert.Equal(calls, server.Calls.Count);
            NoErrors();
            TestRun.Leave(hall, () => TestRun.Touch(hall, "CloseButton"));
            NoErrors();

            TestRun.Tab(ui.MainTabIndex.MANAGE);
            HostRun.RunFrames(3);
            TestRun.Touch(Manage, "DisassemblyButton");
            HostRun.RunFrames(3);
            var disassembly = Find<UI.Boutique.UnitDisassembly>();
            TouchCard(disassembly.SlotGrid, "U3");
            TestRun.Touch(disassembly.OpenDisassemblyConfirmButton);
            Wait(() => W.GetEntityWithWorldUnitGuid("U3") == null, "unit/disassemV2 was not answered");
            Assert.Equal(new[] { "U3" }, Assert.Single(Sent(server, "unit/disassemV2"))["unitGuids"].AsArray().Select(g => (string)g));
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }

    // The unit view's empty gear slot lists the gear the unit can wear; the armory's gear put on
    // (gear/putOnGearV2) is the unit's and leaves one fewer in the armory; the worn gear's detail, left once by its back
    // button, opens its upgrade, whose picked material and upgrade press send gear/upgradeGearV2, and the answer's step is
    // the gear's; its enchant, whose picked monster card and enchant press send gear/enchantGear (logged as
    // equip_enchant; pressed again, no card picked, it sends nothing); the worn gear's change puts the player's gear G1
    // in its place (gear/switchGear, a replacement: the popups close); the view, its unit wearing gear, is left with
    // nothing logged (its gear icons cleaned up, their pooled parts returned)
    [Fact]
    public void GearIsEquippedAndUpgraded()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            TestRun.Tab(ui.MainTabIndex.MANAGE);
            HostRun.RunFrames(3);
            TouchCard(Manage.SlotGrid, "U2");
            var view = Find<UI.Unit.UnitDetailInfo>();
            var worn = view.WornEquipInfo;

            TestRun.Touch(worn, "GearSlotGA");
            HostRun.RunFrames(3);
            var coldGear = W.GetColdGearEntity("GEAR_B").id.Value;
            var row = UnityEngine.Object.FindObjectsOfType<UI.EquipSelect.GearEquipSelectRow>()
                .First(r => (int)typeof(UI.EquipSelect.GearEquipSelectRow).GetField("m_nGearOrColdGearEntityID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(r) == coldGear);
            TestRun.Touch(row, "m_kEquipButton");
            Wait(() => W.GetEntityWithWorldUnitGuid("U2").worldUnitGearPartGA.gearGuid == "G9", "gear/putOnGearV2 was not answered");
            var putOn = Assert.Single(Sent(server, "gear/putOnGearV2"));
            Assert.Equal(("U2", "GEAR_B"), ((string)putOn["unitGuid"], (string)putOn["coldGearUnitGuid"]));
            Assert.Equal(1, W.GetColdGearEntity("GEAR_B").worldArmoryColdGearCount.Value);
            Assert.False(Loading("gear/putOnGearV2"));

            TestRun.Touch(worn, "GearSlotGA");
            HostRun.RunFrames(3);
            var detail = Find<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>();
            TestRun.Leave(detail, () => TestRun.Touch(detail, "BackButton"), view);
            NoErrors();
            TestRun.Touch(worn, "GearSlotGA");
            HostRun.RunFrames(3);
            TestRun.Touch(Find<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>(), "m_kButtonInfo/m_kUpgradeButtonObject");
            HostRun.RunFrames(3);
            var upgrade = Find<UI.GearUpgrade.GearUpgradeMenu>();
            TestRun.Touch(upgrade, "MaterialPlusButton");
            TestRun.Touch(upgrade, "UpgradeButton");
            Wait(() => W.GetEntityWithWorldGearGuid("G9").worldGearUpgrade.Value == 1, "gear/upgradeGearV2 was not answered");
            var up = Assert.Single(Sent(server, "gear/upgradeGearV2"));
            Assert.Equal(("G9", "GEAR_B", 1), ((string)up["gearGuid"], (string)up["matCGs"][0]["cgID"], (int)up["matCGs"][0]["cnt"]));
            TestRun.Leave(upgrade, null, view);

            // the detail's enchant: the held monster card picked, its enchant sent (gear/enchantGear) and the gear's card
            TestRun.Touch(worn, "GearSlotGA");
            HostRun.RunFrames(3);
            TestRun.Touch(Find<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>(), "m_kEnchantInfo/m_kEnchantButtonObject");
            HostRun.RunFrames(3);
            var enchant = Find<UI.GearDetailInfoPopup.Enchant.GearMagicEnchant>();
            int enchants = Sent(server, "gear/enchantGear").Length;
            TestRun.Touch(enchant.GetIconGrid().GetComponentsInChildren<UI.Icons.Icon>().Single(), "TouchPanel");
            HostRun.RunFrames(10);
            TestRun.Touch(enchant, "m_kEnchantButton");
            Wait(() => W.GetEntityWithWorldGearGuid("G9").worldGearMCItemID.Value == "MC3", "gear/enchantGear was not answered");
            Assert.Equal(("G9", "MC3"), ((string)Sent(server, "gear/enchantGear")[enchants]["gearGuid"], (string)Sent(server, "gear/enchantGear")[enchants]["itemID"]));
            Wait(() => server.Logs.Any(l => l.Contains("\"name\":\"equip_enchant\"")), "equip_enchant was not logged");
            HostRun.RunFrames(40); // the enchant's animation, whose end rebuilds the window
            NoErrors();
            // the rebuilt window has no card picked: its enchant pressed again asks for one, sending nothing
            TestRun.Touch(enchant, "m_kEnchantButton");
            HostRun.RunFrames(3);
            Assert.Equal("GEAR_ENCHANT_SELECT_MONSTER_TO_USE", Toast);
            Assert.Equal(enchants + 1, Sent(server, "gear/enchantGear").Length);
            TestRun.Leave(enchant, null, view);
            NoErrors();

            TestRun.Touch(worn, "GearSlotGA");
            HostRun.RunFrames(3);
            TestRun.Touch(Find<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>(), "m_kButtonInfo/m_kButtonPanelObject/ChangeButton");
            HostRun.RunFrames(3);
            var g1 = W.GetEntityWithWorldGearGuid("G1").id.Value;
            var g1Row = UnityEngine.Object.FindObjectsOfType<UI.EquipSelect.GearEquipSelectRow>()
                .First(r => (int)typeof(UI.EquipSelect.GearEquipSelectRow).GetField("m_nGearOrColdGearEntityID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(r) == g1);
            TestRun.Touch(g1Row, "m_kEquipButton");
            Wait(() => Find<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>() == null, "gear/switchGear was not answered");
            var sw = Assert.Single(Sent(server, "gear/switchGear"));
            Assert.Equal(("U2", "G1", "GA"), ((string)sw["unitGuid"], (string)sw["gearGuid"], (string)sw["gearPart"]));
            Assert.False(Loading("gear/switchGear"));
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }

    // The station opens on its main tab (its express tab's panel hidden); its one-run press draws with a ticket the
    // player holds (gacha/gachaV4) and the drawn unit is in the world; once the train has arrived the result opens, whose
    // back waits for its card: once its silhouette's intro shows the card's button, the card's touch (pressed, held, released) opens it, and the back closes the result
    // to the station, its platform empty; before that, the result's recruit-again button draws again with the other
    // ticket, its card drawn anew and opened by the result's open-all button; the station's lost coins' shop button
    // opens the village market at its coin tab, left by its back button; the ten-run press without its price is
    // refused by the station's own check: its toast, no request; the board's region train button shows the region train, the
    // locked free train's tells so (the region train staying), a swipe on the board shows the train before, another the
    // region train again; its region change opens on its own region, another opened by its button and confirm
    // (shop/gachaOpenRegionMenu) shows open and selected, a third one short of the cost is refused (its toast, nothing sent), a
    // confirm once closed, the popup left by its back (the train then on the region opened); the train's own region chosen
    // again, the popup opened anew shows it alone selected; the station is left by its back button
    [Fact]
    public void ARecruitBringsANewUnitAndARunWithoutThePriceIsRefused()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            TestRun.Tab(ui.MainTabIndex.VILLAGE);
            HostRun.RunFrames(3);
            TestRun.Touch(Village, "Station/Building");
            HostRun.RunFrames(3);
            var station = Find<UI.Village.TrainStation.TrainStation>();
            var platform = station.GetComponentInChildren<UI.Village.TrainStation.TrainStationAnimator>(true);
            Assert.False(station.ExpressTab.activeSelf);

            // a one-run pressed, its unit drawn: its result opened, whose back waits for its card; the card
            UI.Village.TrainStation.TrainStationGachaSlot Recruit(string unitGuid)
            {
                TestRun.Touch(station, "m_kGetOneButton/m_kGachaButton");
                Wait(() => W.GetEntityWithWorldUnitGuid(unitGuid) != null, "gacha/gachaV4 was not answered");
                Assert.Equal("HERO1", (string)W.GetEntityWithWorldUnitGuid(unitGuid).worldGDUnit.GDUnit.id_s);
                Wait(() => Find<UI.Village.TrainStation.TrainStationGachaAnimationScreen>() != null, "the recruit's result did not open");
                var result = Find<UI.Village.TrainStation.TrainStationGachaAnimationScreen>();
                TestRun.Touch(result, "BackButton");
                HostRun.RunFrames(3);
                Assert.NotNull(Find<UI.Village.TrainStation.TrainStationGachaAnimationScreen>()); // its card is not open yet
                return result.GetComponentInChildren<UI.Village.TrainStation.TrainStationGachaSlot>(true);
            }
            // the card opened: the result's back closes it to the station, its platform empty
            void Opened(UI.Village.TrainStation.TrainStationGachaSlot card)
            {
                Wait(() => card.OpenAnimationState == UI.Village.TrainStation.ETrainGachaCardAnimState.FINISH, "the result's card did not open");
                TestRun.Touch(card.GetComponentInParent<UI.Village.TrainStation.TrainStationGachaAnimationScreen>(), "BackButton");
                Wait(() => Find<UI.Village.TrainStation.TrainStationGachaAnimationScreen>() == null, "the recruit's result did not close");
                Assert.Equal(UI.Village.TrainStation.TrainStationAnimatorState.EmptyPlatform, platform.GetState());
                Assert.Same(station, Find<UI.Village.TrainStation.TrainStation>());
                HostRun.RunFrames(30); // the station's press cooldown
            }

            var card = Recruit("U9");
            var gacha = Assert.Single(Sent(server, "gacha/gachaV4"));
            Assert.Equal(("GM_NORMAL", 1, 2), ((string)gacha["menuID"], (int)gacha["pickCount"], (int)gacha["costNo"]));
            Assert.Equal(1, W.GetInvenItemCount("GACHA_PASS_NORMAL"));
            var touch = card.GetComponentInChildren<UI.TouchPanel>(true);
            Wait(() => touch.gameObject.activeInHierarchy, "the card's button did not show after its intro");
            TestRun.Touch(touch, "", hold: 3);
            Wait(() => card.OpenAnimationState == UI.Village.TrainStation.ETrainGachaCardAnimState.FINISH, "the result's card did not open");

            var result = card.GetComponentInParent<UI.Village.TrainStation.TrainStationGachaAnimationScreen>();
            TestRun.Touch(result, "m_kMoreRecruitButton");
            Wait(() => W.GetEntityWithWorldUnitGuid("U10") != null, "the recruit-again's gacha/gachaV4 was not answered");
            Assert.Equal(0, W.GetInvenItemCount("GACHA_PASS_NORMAL"));
            Wait(() => card.OpenAnimationState == UI.Village.TrainStation.ETrainGachaCardAnimState.NONE && touch.gameObject.activeInHierarchy, "the result's card was not drawn anew");
            TestRun.Touch(result, "AllCardOpenButton");
            Opened(card);

            int opened = Sent(server, "market/openSet").Length;
            TestRun.Touch(station, "m_kLostCoin/AncientCoinShopButton");
            Wait(() => Sent(server, "market/openSet").Length == opened + 4, "the village market did not open");
            var coins = Find<UI.Village.Market.VillageMarket>();
            Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => coins.transform.Find("m_listMarkets" + i).gameObject.activeSelf));
            TestRun.Leave(coins, () => TestRun.Touch(coins, "BackButton"), station);
            NoErrors();
            HostRun.RunFrames(10);

            TestRun.Touch(station, "m_kGetTenButton/m_kGachaButton");
            HostRun.RunFrames(10);
            Assert.Equal(2, Sent(server, "gacha/gachaV4").Length);
            Assert.Equal("TOASTMSG_NOT_ENOUGH_FREE_GACHA_PASS", Toast);
            NoErrors();

            bool[] Trains() => Enumerable.Range(0, 4).Select(i => station.transform.Find("m_listTrains" + i).gameObject.activeSelf).ToArray();
            TestRun.Touch(station, "m_kTrainBoard/m_listTrainButtons2");
            Assert.Equal(new[] { false, false, true, false }, Trains());
            TestRun.Touch(station, "m_kTrainBoard/m_listTrainButtons0");
            Assert.Equal("TOASTMSG_CONTENTS_NOT_OPEN", Toast);
            Assert.Equal(new[] { false, false, true, false }, Trains());
            NoErrors();
            TestRun.Swipe(station, "SwipeEventTrigger", new Vector2(100, 0));
            Assert.Equal(new[] { false, true, false, false }, Trains());
            TestRun.Swipe(station, "SwipeEventTrigger", new Vector2(-100, 0));
            Assert.Equal(new[] { false, false, true, false }, Trains());
            NoErrors();

            TestRun.Touch(station, "m_listTrains2/RegionChangeButton");
            Wait(() => Find<UI.Village.TrainStation.TrainRegionChangePopup>() != null, "the region change did not open");
            var regions = Find<UI.Village.TrainStation.TrainRegionChangePopup>();
            bool[] Open() => Enumerable.Range(0, 3).Select(i => !regions.transform.Find($"m_listRegionToggles{i}/m_kInactiveIconCoverObject").gameObject.activeSelf).ToArray();
            UI.Village.TrainStation.TrainRegionChangeConfirmPopup Confirm(int region)
            {
                HostRun.RunFrames(10);
                TestRun.Touch(regions, $"m_listRegionToggles{region}/m_kButton");
                Wait(() => Find<UI.Village.TrainStation.TrainRegionChangeConfirmPopup>() != null, "the region's confirm did not open");
                HostRun.RunFrames(10);
                return Find<UI.Village.TrainStation.TrainRegionChangeConfirmPopup>();
            }
            Assert.Equal(new[] { true, false, false }, Open());
            var confirm = Confirm(2);
            TestRun.Leave(confirm, () => TestRun.Touch(confirm, "CloseButton"), regions);
            TestRun.Touch(Confirm(1), "AddBtn");
            Wait(() => Open()[1], "shop/gachaOpenRegionMenu was not answered");
            var open = Assert.Single(Sent(server, "shop/gachaOpenRegionMenu"));
            Assert.Equal(("GDGachaRegionOpen@gr1", "GM_REGION_UNDERDOG"), ((string)open["regionOpenID"], (string)open["menuID"]));
            Assert.True(regions.transform.Find("m_listRegionToggles1/m_kSelectCoverObject").gameObject.activeSelf);
            TestRun.Touch(Confirm(2), "AddBtn");
            HostRun.RunFrames(10);
            Assert.Equal("TOASTMSG_FAIL_REGION_CHANGE_LACK_VALUE", Toast);
            Assert.Single(Sent(server, "shop/gachaOpenRegionMenu"));
            Assert.Equal(new[] { true, true, false }, Open());
            TestRun.Leave(regions, () => TestRun.Touch(regions, "BackButton"), station);
            Assert.Equal("UNIT_REGION_UNDERDOG", station.transform.Find("m_listTrains2/m_kNowSelectRegionText").GetComponent<LocalizedText>().text.text);
            NoErrors();
            // the train's own region chosen again by its toggle: the popup opened anew shows it, alone, selected
            void Reopen()
            {
                TestRun.Touch(station, "m_listTrains2/RegionChangeButton");
                Wait(() => Find<UI.Village.TrainStation.TrainRegionChangePopup>() != null, "the region change did not open");
                regions = Find<UI.Village.TrainStation.TrainRegionChangePopup>();
                HostRun.RunFrames(10);
            }
            Reopen();
            TestRun.Touch(regions, "m_listRegionToggles0/m_kButton");
            TestRun.Leave(regions, () => TestRun.Touch(regions, "BackButton"), station);
            Assert.Equal("UNIT_REGION_ROYAL", station.transform.Find("m_listTrains2/m_kNowSelectRegionText").GetComponent<LocalizedText>().text.text);
            Reopen();
            Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => regions.transform.Find($"m_listRegionToggles{i}/m_kSelectCoverObject").gameObject.activeSelf));
            TestRun.Leave(regions, () => TestRun.Touch(regions, "BackButton"), station);
            NoErrors();
            TestRun.Leave(station, () => TestRun.Touch(station, "BackButton"));
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }

    // The village market opens its four sets (market/openSet); a product within the player's gold is bought
    // (market/buyPrd: the product counts the buy, the answer's gold is applied); one beyond it is refused by the
    // market's own check (no request, its popup stays, closed by its close button); the set's reroll, its popup (its price in gold) closed
    // once, then confirmed, sends market/refreshSet and the answer's products replace the set's; the market is left by
    // its back button; the lobby's market button opens the market tab (its main and sub tabs switch its pages, its
    // blessing badge opens the blessing benefits, its refund button the refund page), whose back returns to the lobby's
    // main tab and its idle battle
    [Fact]
    public void AMarketProductIsBoughtAndOneRefusedForWantOfGold()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            int opened = Sent(server, "market/openSet").Length;
            TestRun.Tab(ui.MainTabIndex.VILLAGE);
            HostRun.RunFrames(3);
            TestRun.Touch(Village, "Market/Building");
            Wait(() => Sent(server, "market/openSet").Length == opened + 4, "the market's sets were not opened");
            HostRun.RunFrames(3);

            void TouchProduct(string guid)
            {
                var product = UnityEngine.Object.FindObjectsOfType<UI.Village.Market.MarketProduct>()
                    .First(p => (string)typeof(UI.Village.Market.MarketProduct).GetField("m_strMarketProductGUID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p) == guid);
                TestRun.Touch(product.GetComponentInChildren<UI.Icons.Icon>(), "TouchPanel");
                HostRun.RunFrames(10); // a buy button's press blocks the next one for a while
                TestRun.Touch(Find<UI.Village.Market.UIMarketBuyPopup>(), "m_kBuyButton");
            }
            TouchProduct("MP1");
            Wait(() => W.GetMarketPrdEntity("MP1").worldMarketPrdInst.Inst.boughtCnt == 1, "market/buyPrd was not answered");
            Assert.Equal("MP1", (string)Assert.Single(Sent(server, "market/buyPrd"))["guid"]);
            Assert.Equal(20, W.GetVaultCurrency(CrnType.gold));

            TouchProduct("MP2");
            HostRun.RunFrames(10);
            Assert.Single(Sent(server, "market/buyPrd"));
            var popup = Find<UI.Village.Market.UIMarketBuyPopup>();
            var market = Find<UI.Village.Market.VillageMarket>();
            TestRun.Leave(popup, () => TestRun.Touch(popup, "CloseButton"), market);
            NoErrors();

            // the market's reroll: its popup closed once by its close button, then confirmed (market/refreshSet, paid)
            UI.Village.Market.UIMarketProductRerollPopup Reroll()
            {
                HostRun.RunFrames(10);
                TestRun.Touch(market, "m_listMarkets0/RerollButton");
                HostRun.RunFrames(10);
                return Find<UI.Village.Market.UIMarketProductRerollPopup>();
            }
            var reroll = Reroll();
            // its price is shown in the set's reroll currency, gold, held beside it
            var price = reroll.GetComponentsInChildren<UI.CostPanel>(true).Single(p => p.CostValuObj != null);
            Assert.Equal((CrnType.gold, 10L), (price.CostValuObj.CRN.Type, price.CostValuObj.CRN.amount));
            Assert.Equal(W.GetVaultCurrency(CrnType.gold).ToString(), price.ValuText.text);
            TestRun.Leave(reroll, () => TestRun.Touch(reroll, "CloseButton"), market);
            Assert.Empty(Sent(server, "market/refreshSet"));
            NoErrors();
            TestRun.Touch(Reroll(), "m_kRerollButton");
            Wait(() => W.GetMarketPrdEntity("MP3") != null, "market/refreshSet was not answered");
            var refresh = Assert.Single(Sent(server, "market/refreshSet"));
            Assert.Equal(("ConsumeGold@MS_MISC", false), ((string)refresh["openID"], (bool)refresh["free"]));
            Assert.Null(W.GetMarketPrdEntity("MP1"));
            Assert.Equal(10, W.GetVaultCurrency(CrnType.gold));
            NoErrors();
            TestRun.Leave(market, () => TestRun.Touch(market, "BackButton"));
            NoErrors();
            TestRun.Tab(ui.MainTabIndex.MAIN);
            HostRun.RunFrames(3);

            TestRun.Touch(Find<UI.MarketButton>());
            HostRun.RunFrames(3);
            var shop = Find<UI.Market.Market>();
            // its main tabs: the ordinary tab in the special tab's place, and back to it; the special tab's daily sub tab in its
            // jewel page's place, and back to it
            var jewels = shop.SpecialTab.TabList[0].gameObject;
            TestRun.Touch(shop, "ToggleList2");
            Assert.True(shop.OrdinaryTab.gameObject.activeSelf && !shop.SpecialTab.gameObject.activeSelf, "the ordinary tab did not show");
            TestRun.Touch(shop, "ToggleList1");
            Assert.True(shop.SpecialTab.gameObject.activeSelf && !shop.OrdinaryTab.gameObject.activeSelf && jewels.activeSelf, "the special tab did not show");
            TestRun.Touch(shop, "SpecialTab/Toggles0");
            Assert.False(jewels.activeSelf, "the jewel page is still shown");
            TestRun.Touch(shop, "SpecialTab/Toggles3");
            Assert.True(jewels.activeSelf, "the jewel page did not show");
            // its blessing badge opens the blessing benefits (left by the back key); its refund button, the refund page
            TestRun.Touch(shop, "BlessingIconSlot");
            HostRun.RunFrames(2);
            TestRun.Leave(Find<UI.OptionVIP>(), null, shop);
            var logged = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback log = (text, stack, type) => logged.Add(text);
            UnityEngine.Application.logMessageReceived += log;
            TestRun.Touch(shop, "OpenAboutRefundPageButton");
            UnityEngine.Application.logMessageReceived -= log;
            Assert.Contains("Application.OpenURL: https://www.refund-info.example/ko/refund.txt", logged);
            NoErrors();
            HostRun.RunFrames(10);
            TestRun.Leave(shop, () => TestRun.Touch(shop, "BackButton"));
            Assert.Null(Find<UI.Market.Market>());
            Assert.True(Bar.IsMainToggleSelected());
            Assert.Equal("IdleBattle", FF.GameInst.BattleRoot.GetActiveBattleName());
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }

    // The market tab's in-app product has its order created (inApp/createPurchaseV3) and handed to the
    // publisher's SDK, whose stand-in answers unpaid: the purchase's failure path closes its loading UI and grants
    // nothing (no order polled, no diamond)
    [Fact]
    public void APurchaseWithRealMoneyIsAnsweredUnpaidAndGrantsNothing()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        try
        {
            long diamonds = W.GetVaultCurrency(CrnType.diamond);
            TestRun.Touch(Find<UI.MarketButton>());
            HostRun.RunFrames(3);
            TestRun.Touch(UnityEngine.Object.FindObjectsOfType<UI.Shop.MarketTab_02.M1ProductContainer>().First(c => c.transform.parent.name != "TabList0").BaseButton);
            HostRun.RunFrames(10); // the product's press blocks the next button's for a while

            TestRun.Touch(Find<UI.Shop.MarketTab_02.M1ProductInfo>().PurchaseButton);
            Assert.True(Loading("shop/buyPrd/inApp"));
            Wait(() => !Loading("shop/buyPrd/inApp"), "the unpaid answer did not close the purchase's loading UI");
            Assert.Equal("gem_60", (string)Assert.Single(Sent(server, "inApp/createPurchaseV3"))["product_id"]);
            HostRun.RunFrames(60);
            Assert.Empty(Sent(server, "shop/orderStatusReq"));
            Assert.Equal(diamonds, W.GetVaultCurrency(CrnType.diamond));
            NoErrors();
        }
        finally { Leave(); }
        NoErrors(); // nor as its windows were left
    }
}
