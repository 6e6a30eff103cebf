/*
 * A debug control panel whose button handlers mostly open a test sub-window by passing a path
 * string to UIOpener.OpenContTestUI, while a few flip debug flags, reboot, log out or leave the
 * scene directly. The test battle is the one multi-step flow. StartTestBattle subscribes this
 * object to the idle battle's teardown event, opens a loading UI, prepares the "TestBattle" state
 * and asks the idle battle to tear down. OnBtlMgrEventAnyIdleBattleTeardowned then unsubscribes
 * and starts ProceedToBattle. That coroutine closes the loading UI, opens the test battle menu,
 * clears the idle battle's pools and shows the battle view only once resources are prepared.
 */
using System.Collections;
using FF;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestMain : ContTestWindowBase, IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        public void OnAccountInfoButtonPressed()
        {
            // The path string alone selects which test window opens, so adding a window here needs
            // only a handler that passes its path.
            UIOpener.OpenContTestUI("Account/AccInfo");
        }

        public void OnAccountConnectButtonPressed()
        {
            UIOpener.OpenContTestUI("Account/Connect");
        }

        public void OnAccountSnapshotButtonPressed()
        {
            UIOpener.OpenContTestUI("Account/Snapshot");
        }

        public void OnAccountResetButtonPressed()
        {
            // The confirm callback clears the stored account info before rebooting, so the
            // restarted game has no saved progress to load.
            UIOpener.OpenMessageBox("Are you sure to reset your game progress?", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                () =>
                {
                    Contexts.Start.startAccInfoService.accInfoLoad.ClearAccInfo();
                    UIBattle.Instance.RebootGame();
                });
        }

        public void OnAccountCheatPressed()
        {
            UIOpener.OpenContTestUI("Account/Cheat");
        }

        public void OnAccountRewardBuffPressed()
        {
            UIOpener.OpenContTestUI("Account/RewardBuffs");
        }
        
        public void OnAccountSocialUsersPressed()
        {
            UIOpener.OpenContTestUI("Account/SocialUser");
        }

        public void OnAccountFriendPressed()
        {
            UIOpener.OpenContTestUI("Account/Friend");
        }

        public void OnValuCurrencyButtonPressed()
        {
            UIOpener.OpenContTestUI("Valu/Currency");
        }

        public void OnValuItemButtonPressed()
        {
            UIOpener.OpenContTestUI("Valu/Item");
        }

        public void OnValuGearButtonPressed()
        {
            UIOpener.OpenContTestUI("Valu/Gear");
        }

        public void OnValuRelicButtonPressed()
        {
            UIOpener.OpenContTestUI("Valu/Relic");
        }

        public void OnValuUnitButtonPressed()
        {
            UIOpener.OpenContTestUI("Valu/UnitFamily");
        }

        public void OnValuShopButtonPressed()
        {
            UIOpener.OpenContTestUI("Shop/Shop");
        }

        public void OnShopSubscrButtonPressed()
        {
            UIOpener.OpenContTestUI("Shop/Subscr");
        }

        public void OnShopSpeWorldButtonPressed()
        {
            UIOpener.OpenContTestUI("Shop/SpeWorld");
        }

        public void OnInvenTeamButtonPressed()
        {
            UIOpener.OpenContTestUI("Inven/Team");
        }

        public void OnInvenGearsButtonPressed()
        {
            UIOpener.OpenContTestUI("Inven/TeamGears");
        }

        public void OnInvenArmoryButtonPressed()
        {
            UIOpener.OpenContTestUI("Inven/Armory");
        }

        public void OnInvenDepotButtonPressed()
        {
            UIOpener.OpenContTestUI("Inven/Depot");
        }

        public void OnInvenItemUnitPieceButtonPressed()
        {
            // All six item handlers share the "Common/Inventory" window and differ only in the
            // category passed to SetItems; the callback gets the opened GameObject, which must
            // carry a ContTestCommonInventory or GetComponent returns null and the call throws.
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.unitpiece));
        }

        public void OnInvenItemGachaPieceButtonPressed()
        {
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.gachapiece));
        }

        public void OnInvenItemGachaTicketButtonPressed()
        {
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.gachaticket));
        }

        public void OnInvenItemStageDropButtonPressed()
        {
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.stagedrop));
        }

        public void OnInvenItemValuBoxButtonPressed()
        {
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.valubox));
        }

        public void OnInvenItemSelectableButtonPressed()
        {
            UIOpener.OpenContTestUI("Common/Inventory", (go) => go.GetComponent<ContTestCommonInventory>().SetItems(GameEnums.ItemCategory.selectable));
        }

        public void OnInvenSlotLimitButtonPressed()
        {
            UIOpener.OpenContTestUI("Inven/SlotLimit");
        }

        public void OnVillageGalleryButtonPressed()
        {
            UIOpener.OpenContTestUI("Village/Gallery");
        }
        
        public void OnVillageEmbassyButtonPressed()
        {
            UIOpener.OpenContTestUI("Village/Embassy");
        }

        public void OnVillageMarketButtonPressed()
        {
            UIOpener.OpenContTestUI("Village/Market");
        }

        public void OnVillageStationButtonPressed()
        {
            UIOpener.OpenContTestUI("Village/Station");
        }

        public void OnBattleFieldButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/Field");
        }
        
        public void OnBattleStatTestButtonPressed()
        {
            // The flag is flipped first and then read back, so the toast shows the new state: a
            // flag that was false produces "StatTest ON".
            UIBattle.Instance.TestBattleStatBtnOn = !UIBattle.Instance.TestBattleStatBtnOn;
            string str = UIBattle.Instance.TestBattleStatBtnOn ? "ON" : "OFF";
            UIOpener.OpenToastMessage($"StatTest {str}");
        }

        public void OnBattleIncidentButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/Incident");
        }

        public void OnBattleAssaultClashButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/AssaultClash");
        }

        public void OnBattleAbyssButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/AbyssMain");
        }

        public void OnBattleNightmareButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/Nightmare");
        }

        public void OnBattleEclipseButtonPressed()
        {
            UIOpener.OpenContTestUI("Battle/Eclipse");
        }

        public void OnBattlePowerLimitOffButtonPressed()
        {
            // This only ever sets the flag to true; no handler here turns it back off.
            Contexts.World.isWorldTestPowerLimitOff = true;
        }

        public void OnShowBattleEffectButtonPressed()
        {
            // 상태 스위칭
            GameConsts.OptimizationValue.ShowBattleEffect(!GameConsts.OptimizationValue.IsShowBattleEffect());

            // The state is read again after the switch, so the toast reports the value now stored
            // rather than the one before the press.
            if(GameConsts.OptimizationValue.IsShowBattleEffect())
            {
                UIOpener.OpenToastMessage($"전투에 사용되는 이펙트 ON");
            }
            else
            {
                UIOpener.OpenToastMessage($"전투에 사용되는 이펙트 OFF");
            }
        }

        public void OnSystemTimeSlipButtonPressed()
        {
            UIOpener.OpenContTestUI("System/TimeSlip");
        }

        public void OnSystemSpeedButtonPressed()
        {
            UIOpener.OpenContTestUI("System/Speed");
        }

        public void OnSystemServerButtonPressed()
        {
            UIOpener.OpenContTestUI("System/Server");
        }

        public void OnSystemLanguageButtonPressed()
        {
            UIOpener.OpenContTestUI("System/Language");
        }

        public void OnSystemLogoutButtonPressed()
        {
            UIBattle.Instance.LogoutGame();
        }

        public void OnSystemRebootButtonPressed()
        {
            UIBattle.Instance.RebootGame();
        }

        public void OnSystemSceneOutButtonPressed()
        {
            // Runs as a coroutine because clearing the battle contexts is itself a coroutine that
            // must finish first.
            StartCoroutine(GotoTestMainScene());
        }

        IEnumerator GotoTestMainScene()
        {
            // Waits for ClearBattleContexts to complete, so the scene change starts only after the
            // battle contexts are cleared.
            yield return StartCoroutine(UIBattle.ClearBattleContexts());

            // The scene holding this panel is passed as the scene being left.
            FFScene.SceneHelper.Instance.StartSceneChange(gameObject.scene, "TestMainScene");
        }

        public void OnSystemProfilerButtonPressed()
        {
            // Searches the UIBattle hierarchy by object name, so renaming "ProfilerView" breaks
            // this toggle.
            var profView = UIBattle.Instance.gameObject.FindDeepChild("ProfilerView");
            profView.SetActive(!profView.activeSelf);
        }

        public void OnSystemResCtrlButtonPressed()
        {
            UIOpener.OpenContTestUI("System/ResCtrl");
        }

        public void OnMiscStory()
        {
            UIOpener.OpenContTestUI("Misc/StoryMain");
        }

        public void OnMiscInvenExpireItems()
        {
            // Acts at once, with no window and no confirmation.
            Contexts.World.RemoveInvenExpiredItems();
        }

        public void OnMiscExchangeButtonPressed()
        {
            UIOpener.OpenContTestUI("Misc/Exchange");
        }

        public void OnMiscOneTimeRewardButtonPressed()
        {
            UIOpener.OpenContTestUI("Misc/OTReward");
        }

        public void OnMiscTestLocalNotiButtonPressed()
        {
            UIOpener.OpenToastMessage("앱 pause하면 10초 후 알람이 옵니다.");
            // The toast is shown first; setting this static flag is the only thing this handler
            // changes.
            LocalNotiController.s_testLocalNotiOn = true;
        }
        
        public void OnMiscSkillTestBattlePressed()
        {        
            StartTestBattle();
        }

        /// <summary>
        /// Order matters here. The listener is registered before the idle battle is pushed toward
        /// its teardown, so the teardown event cannot fire before anyone hears it.
        /// </summary>
        void StartTestBattle()
        {
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(this);
            
            UIOpener.OpenLoadingUI("testBattle/startBattle");
            
            // A fixed seed of 1 makes every test battle start from the same random state, so runs
            // can be repeated.
            Contexts.Meta.RandomService.SetSeed("TestBattle", 1);
            Contexts.World.ReplaceWorldEntryBattleStatus("TestBattle", "testID");
            // The test battle is given no party type before it is entered.
            Contexts.BattleManager("TestBattle").ReplaceBtlMgrPartyType(GameEnums.PartyType.NONE);
            // This transition request is the step that leads to the teardown event; everything
            // after it waits for that event.
            Contexts.BattleManager("IdleBattle").btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.BATTLE_ING, GameEnums.BattleState.Teardown, 0);
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // Clears the teardown flag on the entity that raised the event, so that flag is not
            // left set.
            entity.isBtlMgrEventIdleBattleTeardowned = false;
            
            // Unsubscribing makes the listener one-shot: a later idle battle teardown will not
            // start a second test battle.
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);

            // The rest runs in a coroutine so it can wait before touching the UI.
            StartCoroutine(ProceedToBattle());
        }

        private IEnumerator ProceedToBattle()
        {
            // WaitForSecondsRealtime ignores Time.timeScale, so this 0.1 second delay holds even
            // when game speed is changed.
            yield return new WaitForSecondsRealtime(0.1f);
            
            // The key must equal the one passed to OpenLoadingUI in StartTestBattle, or this close
            // would target a different loading UI.
            GameInst.EventManager.TriggerEvent<ICloseLoadingUIEventHandler>((handler, data) => { handler.CloseLoadingUI("testBattle/startBattle"); });

            string battleKey = "TestBattle";
            
            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(battleKey, true);
            
            UIOpener.OpenMenuUI("ui_testbattle", "TestBattle");         
        
            // The idle battle's pools are cleared before the test battle's resources are
            // requested.
            GameInst.GOPC.ClearAllPools("IdleBattle");
            BattleResourceIDHelper battleResourceIDHelper = BattleResourceIDHelper.Create("TestBattle");
            // The battle view is shown and the status change event is created only inside this
            // completion callback, after the unit and background resources for "TestBattle" are
            // prepared.
            GameInst.BattleResourceManager.PrepareBattleResources(battleResourceIDHelper.GetUnitIDs(),battleResourceIDHelper.GetBGIDs(),()=>
            {
                GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("TestBattle", true));
                Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("TestBattle", true);
            }, true);
        }
    }
}
