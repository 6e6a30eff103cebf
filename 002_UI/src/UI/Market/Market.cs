/*
 * Drives a shop screen with five main tab panels, switching among them from a list of Unity
 * toggles and keeping the shown panel, its background and the toggle highlighting in step. Awake
 * registers for VIP level changes, builds the VIP badge and wires the toggles, and SetMarketToggle
 * picks the starting tab from whether any limited-time page is still running. SetSwitchTab is
 * where MainTab and SubTab are recorded, the matching panel is activated and that panel's
 * Initialized is called with the sub tab. While enabled, the screen also listens for server
 * responses, closing loading overlays and reporting purchase results. The back button restores the
 * saved music, notifies the bottom menu and battle view handlers, and closes the menu.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Controllers;
using FF;
using FF.Events;
using FF.Res;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UI.ButtonComponents;
using UI.Shop.MarketTab_02;

namespace UI.Market
{
    /// <summary>
    /// Listens for VIP level changes for its whole lifetime, and for server responses only while
    /// enabled.
    /// </summary>
    public class Market : T1MenuUI, IWorldProxyAnyServerRespListener, IWorldHeroShopAnyVipLevelListener
    {
        /// <summary>
        /// SetMarketToggle casts 0 and 1 straight to this enum, so LimitTime must stay 0 and
        /// Special 1.
        /// </summary>
        public enum MainTabType
        {
            None = -1,
            LimitTime = 0,
            Special = 1,
            Ordinary = 2,
            Adventure = 3,
            Other = 4,
            GrowUpTab = 5
        }

        /// <summary>
        /// OrdinaryTab indexes its Toggles list with (int)sub, so Daily through Jewel must stay 0
        /// to 3 in this order; None (-1) is filtered out before any indexing.
        /// </summary>
        public enum SubTabType
        {
            None = -1,
            Daily = 0,
            Weekly = 1,
            Monthly = 2,
            Jewel = 3
        }

        /// <summary>
        /// Lets the first SetSwitchTab call run even when MainTab already equals the requested tab;
        /// after that, a request for the current main tab does nothing.
        /// </summary>
        private bool _initialized;

        private MainTabType MainTab;

        private SubTabType SubTab;

        public LimitTimeTab LimitTimeTab;
        public GrowUpTab GrowUpTab;
        public OrdinaryTab OrdinaryTab;
        public SpecialTab SpecialTab;
        public AdventureTab AdventureTab;
        public OtherTab OtherTab;

        public List<BaseToggle> MainToggles;

        public List<GameObject> ShopTabList;
        public GameObject AboutRefundGuidePanel;
        public MarketTimer Timer;
        public List<JewelDeliveryButton> JewelDeliverys;
        public Transform BlessingIconSlot;
        /// <summary>
        /// Badge object borrowed from the Common object cache; it is handed back in UpdateVipIcon
        /// and OnDestroy.
        /// </summary>
        private GameObject m_kIconImage;

        private void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldHeroShopAnyVipLevelListener(this);
            // The enum's default value is 0, which is LimitTime, so without this reset
            // SetToggleOnClick's same-tab check would swallow the first LimitTime selection.
            this.MainTab = MainTabType.None;

            // The badge is built before the toggles are wired; SetMarketToggle then selects the
            // starting tab, which fills MainTab and SubTab.
            UpdateVipIcon();
            SetMarketToggle();
        }

        /// <summary>
        /// Looks up the VipLevel data row keyed by the level; its icon name becomes the last part
        /// of the badge prefab path in UpdateVipIcon.
        /// </summary>
        private string GetVipIcon(int vipLevel)
        {
            return Contexts.GameData.Get<GameData.JsonObject.VipLevel>(vipLevel).icon;
        }

        /// <summary>
        /// Called by OrdinaryTab so Market's SubTab follows sub-tab clicks without switching the
        /// main panel.
        /// </summary>
        public void SettingSubTab(SubTabType sub)
        {
            SubTab = sub;
        }

        private void OnEnable()
        {
            // Registered on enable and removed in OnDisable, so purchase and gacha responses are
            // handled only while the market is visible.
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            UpdateAboutRefundGuidePanel();
        }

        private void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
        }

        /// <summary>
        /// Saves the music that is playing before switching to the market track, so
        /// OnClickBackButton can restore it with LoadPlayingInfo.
        /// </summary>
        public void Initialized(MainTabType main, SubTabType sub)
        {
            Sound.BGMPlayer.Instance.SavePlayingInfo();
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.MARKET_ORDINARY);
            AudioController.PlayInsertSFX("UI_MARKET_ORDINARY");
        }
        public GameObject limitBg;
        public GameObject GroupBg;
        public GameObject OrdinaryBg;
        public GameObject adventureBg;
        public GameObject otherBg;

        public List<Toggle> ToggleList;
        /// <summary>
        /// SetLimitTimeOpen fills tabIndex, shopShowTab and shopShowSub only while they still hold
        /// -1 or None, so values set earlier are kept.
        /// </summary>
        int tabIndex = -1;
        MainTabType shopShowTab = MainTabType.None;
        SubTabType shopShowSub = SubTabType.None;
        /// <summary>
        /// Toggle position i picks the main tab: 0 LimitTime, 1 Special, 2 Ordinary, 3 Adventure, 4
        /// Other; any further toggle gets None.
        /// </summary>
        public void SetMarketToggle()
        {
            for (int i = 0; i < ToggleList.Count; i++)
            {
                MainTabType tabTybe = MainTabType.None;
                switch (i)
                {
                    case 0: tabTybe = MainTabType.LimitTime; break;
                    case 1: tabTybe = MainTabType.Special; break;
                    case 2: tabTybe = MainTabType.Ordinary; break;
                    case 3: tabTybe = MainTabType.Adventure; break;
                    case 4: tabTybe = MainTabType.Other;break;
                }
                // tabTybe and toggleObj are declared inside the loop body, so each listener
                // captures its own values; a lambda that read ToggleList[i] would see the shared
                // loop variable after the loop has ended.
                var toggleObj = ToggleList[i];
                ToggleList[i].onValueChanged.AddListener((value) =>
                   {
                       SetToggleOnClick(value, tabTybe, toggleObj);
                   });
            }

            // Must run before the choice below, because it sets isShowLimit.
            SetLimitTimeOpen();
            // When a limited-time page is still open, the start is toggle 0 and LimitTime;
            // otherwise it is toggle 1 and Special.
            var idx = isShowLimit ? 0 : 1;
            var mainTp = (MainTabType)(isShowLimit ? 0 : 1);
            // The direct call does the switch. Setting isOn afterwards updates the toggle itself,
            // and any onValueChanged it raises reaches SetToggleOnClick with the same tab, which
            // then returns early.
            SetToggleOnClick(true, mainTp, ToggleList[idx]);
            ToggleList[idx].isOn = true;
        }

        /// <summary>
        /// normalColor is the label colour of an unselected toggle; highColor marks the selected
        /// one.
        /// </summary>
        Color normalColor = new Color32(234,181,109, 255);
        Color highColor = new Color32(255, 225, 103, 255);

        /// <summary>
        /// An off event resets scale and label colour only. An on event for the tab already shown
        /// does nothing. Otherwise the toggle grows to 1.1 and is highlighted, and a default sub
        /// tab is chosen: Daily for LimitTime, Ordinary and Other, Jewel for Special, Weekly for
        /// Adventure, and None for anything else.
        /// </summary>
        private void SetToggleOnClick(bool arg0, MainTabType tabTybe, Toggle togObj)
        {
            if (!arg0)
            {
                togObj.transform.localScale = Vector3.one;
                togObj.GetComponentInChildren<Text>().color = normalColor;
                return;
            }
            if (arg0 && MainTab == tabTybe)
                return;
            togObj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            togObj.GetComponentInChildren<Text>().color = highColor;
            SubTabType subType = SubTabType.None;
            switch (tabTybe)
            {
                case MainTabType.LimitTime: subType = SubTabType.Daily; break;
                case MainTabType.Special: subType = SubTabType.Jewel; break;
                case MainTabType.Ordinary: subType = SubTabType.Daily; break;
                case MainTabType.Adventure: subType = SubTabType.Weekly; break;
                case MainTabType.Other: subType = SubTabType.Daily; break;
            }
            SetSwitchTab(tabTybe, subType);
            // Runs after SetSwitchTab because it reads the MainTab value just written there.
            SetOpenBg();
        }
        /// <summary>
        /// Shows only the background that matches MainTab. Inside the Ordinary background, child 0
        /// is left as it is, child 1 is shown and children 2 onward are hidden. Inside the
        /// Adventure background, only child 0 is shown.
        /// </summary>
        void SetOpenBg()
        {
            limitBg.SetActive(MainTab == MainTabType.LimitTime);
            GroupBg.SetActive(MainTab == MainTabType.Special);
            OrdinaryBg.SetActive(MainTab == MainTabType.Ordinary);
            adventureBg.SetActive(MainTab == MainTabType.Adventure);
            otherBg.SetActive(MainTab == MainTabType.Other);
            if (OrdinaryBg.activeSelf)
            {
                for (int i = 1; i < OrdinaryBg.transform.childCount; i++)
                {
                    OrdinaryBg.transform.GetChild(i).gameObject.SetActive(i == 1);
                }
            }
            if (adventureBg.activeSelf)
            {
                for (int i = 0; i < adventureBg.transform.childCount; i++)
                {
                    adventureBg.transform.GetChild(i).gameObject.SetActive(i == 0);
                }
            }
        }
      

        /// <summary>
        /// True when at least one limited-time page has not yet run out; decides the starting tab.
        /// </summary>
        bool isShowLimit = false;
        /// <summary>
        /// Each page's LaysSinceStart day count is turned into seconds and measured from account
        /// creation. For example, 3 days with a creation stamp of 1,000,000 and a game time of
        /// 1,200,000 gives 259,200 + 1,000,000 - 1,200,000 = 59,200, which is above 0, so the page
        /// stays shown. Pages with 0 days are skipped and never counted as ended. With no argument,
        /// GetComponentsInChildren returns only active objects.
        /// </summary>
        void SetLimitTimeOpen()
        {
            SubTab[] limitDayAry= LimitTimeTab.GetComponentsInChildren<M2SubTab>();
            var isOpenSub = 0;
            foreach (var item in limitDayAry)
            {
                var itemPage = Contexts.GameData.Get<GameData.JsonObject.ShopPage>(item.Page);
                if (itemPage.LaysSinceStart == 0)
                    continue;
                var time = (itemPage.LaysSinceStart * 86400) + Contexts.World.worldUserCreatePlayerTime.createDateStamp - Contexts.Start.GameTime;
                item.gameObject.SetActive(time>0);
                // isOpenSub counts pages whose window has ended, despite its name.
                if (time <= 0)
                    isOpenSub++;
            }
            // If fewer pages have ended than were found, LimitTime is the start. An empty result
            // gives 0 < 0, so an empty set falls to the Special branch.
            if (isOpenSub < limitDayAry.Length)
            {
                tabIndex = tabIndex ==-1? 0: tabIndex;
                shopShowTab = shopShowTab == MainTabType.None? MainTabType.LimitTime: shopShowTab;
                shopShowSub = shopShowSub == SubTabType.None? SubTabType.Daily: shopShowSub;
            }
            else
            {
                tabIndex = 1;
                shopShowTab = shopShowTab == MainTabType.None? MainTabType.Special: shopShowTab;
                shopShowSub = shopShowSub == SubTabType.None? SubTabType.Jewel:shopShowSub;
            }
            isShowLimit = isOpenSub < limitDayAry.Length;
        }

        /// <summary>
        /// Records MainTab and SubTab, shows only the matching panel and initializes it with the
        /// sub tab. None and GrowUpTab hide all five panels and initialize none of them.
        /// </summary>
        protected void SetSwitchTab(MainTabType main, SubTabType sub)
        {
            if (!_initialized)
            {
                _initialized = true;
            }
            else if (MainTab == main)
                return;

            this.MainTab = main;
            SubTab = sub;
            this.OrdinaryTab.gameObject.SetActive(MainTab == MainTabType.Ordinary);
            this.SpecialTab.gameObject.SetActive(MainTab == MainTabType.Special);
            this.AdventureTab.gameObject.SetActive(MainTab == MainTabType.Adventure);
            this.OtherTab.gameObject.SetActive(MainTab == MainTabType.Other);
            this.LimitTimeTab.gameObject.SetActive(MainTab == MainTabType.LimitTime);
             
            // ResetUI runs on every switch whose target is not Special, whether or not Special was
            // the tab being left.
            if (MainTab != MainTabType.Special)
                SpecialTab.ResetUI();
            switch (MainTab)
            {
                case MainTabType.Ordinary:
                    OrdinaryTab.Initialized(SubTab);
                    break;
                case MainTabType.Special:
                    SpecialTab.Initialized(SubTab);
                    break;
                case MainTabType.Adventure:
                    AdventureTab.Initialized(SubTab);
                    break;
                case MainTabType.Other:
                    OtherTab.Initialized(SubTab);
                    break;
                case MainTabType.LimitTime:
                    LimitTimeTab.Initialized(SubTab);
                    break;
            }
        }

        /// <summary>
        /// The click handlers below go straight to SetSwitchTab, so toggle highlighting and the
        /// SetOpenBg backgrounds are left as they were. OnClickGrowUp opens the same LimitTime and
        /// Daily view as this one.
        /// </summary>
        public void OnClickLimitTime()
        {
            SetSwitchTab(MainTabType.LimitTime, SubTabType.Daily);
        }

        public void OnClickGrowUp()
        {
            SetSwitchTab(MainTabType.LimitTime, SubTabType.Daily);
        }

        public void OnClickOrdinayButton()
        {
            SetSwitchTab(MainTabType.Ordinary, SubTabType.Daily);
        }

        public void OnClickSpecialButton()
        {
            SetSwitchTab(MainTabType.Special, SubTabType.Jewel);
        }

        public void OnClickAdventureButton()
        {
            SetSwitchTab(MainTabType.Adventure, SubTabType.Weekly);
        }

        /// <summary>
        /// Leads to the same Other and Daily view as OnClickOtherButton.
        /// </summary>
        public void OnClickMonthlyCardButton()
        {
            SetSwitchTab(MainTabType.Other, SubTabType.Daily);
        }

        public void OnClickOtherButton()
        {
            SetSwitchTab(MainTabType.Other, SubTabType.Daily);
        }

        /// <summary>
        /// Routes by command string; any other command is ignored.
        /// </summary>
        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
        {
            if (apiCmd == "gacha/gachaV3/shop")
            {
                HandleGachaBoxOpenResp(resp);
            }
            else if (apiCmd == "shop/buyPrdV2")
            {
                HandleShopBuyPrdCrn(resp);
            }
        }

        /// <summary>
        /// Only closes the loading overlay; the response itself is not read.
        /// </summary>
        private void HandleGachaBoxOpenResp(FuncResBase resp)
        {
            UIOpener.CloseLoadingUI("gacha/gacha");
        }

        /// <summary>
        /// The response is cast to ShopBuyPrdV2, so a response of another type under this command
        /// would throw InvalidCastException.
        /// </summary>
        private void HandleShopBuyPrdCrn(FuncResBase resp)
        {
            UIOpener.CloseLoadingUI("shop/buyPrd");
            var r = (ShopBuyPrdV2)resp;

            if (r.IsOK)
            {
                // The success text depends on sendToMail. When items were not mailed, an extra
                // toast built from addValuResults follows the message box.
                var message = r.sendToMail
                    ? "MARKET_SUCCESS_TO_BUY"
                    : "MARKET_SUCCESS_TO_BUY_NOMAIL";

                UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get(message), MsgPopup.ButtonFlag.OK, null, "UI_USE_CRYSTAL");
                if (!r.sendToMail)
                    UIOpener.OpenToastMessageForSlotFullMailSent(r.addValuResults);
            }
            else
            {
                // A failed purchase shows only a toast, with no message box.
                UIOpener.OpenToastMessage("MARKET_FAILED_TO_BUY");
            }
        }

        /// <summary>
        /// Restores the music saved by Initialized, asks bottom menu handlers to reselect
        /// TAB_NOW_INDEX and battle view handlers to show the idle battle, and removes the custom
        /// shop value entity only if one exists before closing.
        /// </summary>
        public void OnClickBackButton()
        {
            Sound.BGMPlayer.Instance.LoadPlayingInfo();
            GameInst.EventManager.TriggerEvent<IBottomMenuEventHandler>((handler, data) =>
            {
                handler.ToggleBottomMenuTab(ui.BottomMenu.TAB_NOW_INDEX);
            });
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) =>
            {
                handler.ShowIdleBattle();
            });
            if (Contexts.World.worldShopCustomValuEntity != null)
                Contexts.World.RemoveWorldShopCustomValu();
            Close();
        }

        /// <summary>
        /// The Android back key takes the same path as the on-screen back button.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            OnClickBackButton();
        }

        /// <summary>
        /// Maps four pack ids to purchase events logged with a value of 0; any other id logs
        /// nothing.
        /// </summary>
        private void LogMarketBuyEvent(string cmTypeID)
        {
            if (cmTypeID == "DailyPak_1")
                SDKHelper.Instance.LogPurchaseEvent("market dailypack", "market_dailypack1_free", 0);
            else if (cmTypeID == "WeeklyPak_1")
                SDKHelper.Instance.LogPurchaseEvent("market weeklypack", "market_weeklypack1_free", 0);
            else if (cmTypeID == "MonthlyPak_1")
                SDKHelper.Instance.LogPurchaseEvent("market monthlypack", "market_monthlypack1_free", 0);
            else if (cmTypeID == "BeginnerPak_1")
                SDKHelper.Instance.LogPurchaseEvent("market beginnerpack", "market_beginnerpack1_free", 0);
        }

        /// <summary>
        /// Each box type maps to a fixed category and event string that is not derived from the
        /// enum member name, so renaming a member leaves its event unchanged. The listed Blessing,
        /// ABTest and Half types log nothing. Any other value throws ArgumentOutOfRangeException,
        /// so a new MarketBoxType member needs a case here before it is passed in.
        /// </summary>
        private void LogMarketInAppEvent(GameEnums.MarketBoxType marketBoxType)
        {
            switch (marketBoxType)
            {
                case GameEnums.MarketBoxType.Basic:
                    SDKHelper.Instance.LogEvent("market member", "market_commonbox1_token");
                    break;
                case GameEnums.MarketBoxType.Basic10:
                    SDKHelper.Instance.LogEvent("market member", "market_commonbox10_token");
                    break;
                case GameEnums.MarketBoxType.Epic:
                    SDKHelper.Instance.LogEvent("market member", "market_epicbox1_dia");
                    break;
                case GameEnums.MarketBoxType.Epic10:
                    SDKHelper.Instance.LogEvent("market member", "market_epicbox10_dia");
                    break;
                case GameEnums.MarketBoxType.Advance:
                    SDKHelper.Instance.LogEvent("market member", "market_legendarybox1_goldtoken");
                    break;
                case GameEnums.MarketBoxType.Advance10:
                    SDKHelper.Instance.LogEvent("market member", "market_legendarybox10_goldtoken");
                    break;
                case GameEnums.MarketBoxType.Royal:
                    SDKHelper.Instance.LogEvent("market monster", "market_monsterbox1_dia");
                    break;
                case GameEnums.MarketBoxType.Royal10:
                    SDKHelper.Instance.LogEvent("market monster", "market_monsterbox10_dia");
                    break;
                case GameEnums.MarketBoxType.Underdog:
                    SDKHelper.Instance.LogEvent("market monster", "market_royal1_dia");
                    break;
                case GameEnums.MarketBoxType.Underdog10:
                    SDKHelper.Instance.LogEvent("market monster", "market_royal10_dia");
                    break;
                case GameEnums.MarketBoxType.Baasar:
                    SDKHelper.Instance.LogEvent("market monster", "market_underdog1_dia");
                    break;
                case GameEnums.MarketBoxType.Baasar10:
                    SDKHelper.Instance.LogEvent("market monster", "market_underdog10_dia");
                    break;
                case GameEnums.MarketBoxType.Fortnaga:
                    SDKHelper.Instance.LogEvent("market monster", "market_bazaar1_dia");
                    break;
                case GameEnums.MarketBoxType.Fortnaga10:
                    SDKHelper.Instance.LogEvent("market monster", "market_bazaar10_dia");
                    break;
                case GameEnums.MarketBoxType.Dermodo:
                    SDKHelper.Instance.LogEvent("market monster", "market_fortnaga1_dia");
                    break;
                case GameEnums.MarketBoxType.Dermodo10:
                    SDKHelper.Instance.LogEvent("market monster", "market_fortnaga10_dia");
                    break;
                case GameEnums.MarketBoxType.Dragon:
                    SDKHelper.Instance.LogEvent("market monster", "market_delrodo1_dia");
                    break;
                case GameEnums.MarketBoxType.Dragon10:
                    SDKHelper.Instance.LogEvent("market monster", "market_delrodo10_dia");
                    break;
                case GameEnums.MarketBoxType.Gold:
                    SDKHelper.Instance.LogEvent("market monster", "market_goldendragon1_dia");
                    break;
                case GameEnums.MarketBoxType.Gold10:
                    SDKHelper.Instance.LogEvent("market monster", "market_goldendragon10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SHIRLEY_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_shirleypack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SHIRLEY_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_shirleypack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_ERIKA_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_erikapack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_ERIKA_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_erikapack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_YOUNG_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_youngpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_YOUNG_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_youngpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CLING_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_clingpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CLING_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_clingpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Arp1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_arppack1_dia");
                    break;
                case GameEnums.MarketBoxType.Arp10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_arppack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_HELENA_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_helenapack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_HELENA_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_helenapack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CARMELITA_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_carmelpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CARMELITA_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_carmelpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Guy1:
                    SDKHelper.Instance.LogEvent("market limited1", "market_d9pack1_dia");
                    break;
                case GameEnums.MarketBoxType.Guy10:
                    SDKHelper.Instance.LogEvent("market limited1", "market_d9pack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SALVADOR_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_salvadorpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SALVADOR_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_salvadorpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_HEIDI_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_heidipack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_HEIDI_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_heidipack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CARTER_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_lilcarterpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_CARTER_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_lilcarterpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_LEONIDAS_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_leonidaspack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_LEONIDAS_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_leonidaspack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_NKAHO_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_nkahopack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_NKAHO_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_nkahopack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SMIRE_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_smirepack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SMIRE_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_smirepack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_BEATRICE_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_beatricepack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_BEATRICE_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_beatricepack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_KING_LANG_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited2", "market_kinglangpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_KING_LANG_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited2", "market_kinglangpack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_MORIHWA_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited3", "market_morihwapack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_MORIHWA_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited3", "market_morihwapack10_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SHI_YAN_fixed_1:
                    SDKHelper.Instance.LogEvent("market limited3", "market_shiyanpack1_dia");
                    break;
                case GameEnums.MarketBoxType.Unit_SHI_YAN_fixed_10:
                    SDKHelper.Instance.LogEvent("market limited3", "market_shiyanpack10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitRoyal:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_royal1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitRoyal10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_royal10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitUnderdog:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_underdog1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitUnderdog10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_underdog10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitBaasar:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_bazaar1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitBaasar10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_bazaar10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitFortnaga:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_fortnaga1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitFortnaga10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_fortnaga10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitDermodo:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_delrodo1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitDermodo10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_delrodo10_dia");
                    break;
                case GameEnums.MarketBoxType.LimitDragon:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_goldendragon1_dia");
                    break;
                case GameEnums.MarketBoxType.LimitDragon10:
                    SDKHelper.Instance.LogEvent("market limited4", "market_limit_goldendragon10_dia");
                    break;
                case GameEnums.MarketBoxType.BlessingBenefit300:
                case GameEnums.MarketBoxType.BlessingBenefit500:
                case GameEnums.MarketBoxType.BlessingBenefit800:
                case GameEnums.MarketBoxType.BlessingBenefit1200:
                case GameEnums.MarketBoxType.BlessingBenefit:
                case GameEnums.MarketBoxType.ABTest_Joker:
                case GameEnums.MarketBoxType.ABTest_Shark:
                case GameEnums.MarketBoxType.ABTest_2Times:
                case GameEnums.MarketBoxType.ABTest_3Times:
                case GameEnums.MarketBoxType.HalfItem:
                case GameEnums.MarketBoxType.HalfHero:
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(marketBoxType), marketBoxType, null);
            }
        }

        /// <summary>
        /// Runs on every enable, so the refund guide panel starts hidden each time the market is
        /// shown.
        /// </summary>
        private void UpdateAboutRefundGuidePanel()
        {
            AboutRefundGuidePanel.SetActive(false);
        }

        /// <summary>
        /// Opens an external page in the system browser through Application.OpenURL.
        /// </summary>
        public void OnClickOpenAboutRefundPageButton()
        {
            Application.OpenURL("https://www.refund-info.example/ko/refund.txt");
        }
        /// <summary>
        /// Opens the BlessingBenefitPopup menu from the ui_market group; the load callback does
        /// nothing.
        /// </summary>
        public void OnClickOpenOptionVIPButton()
        {
            UIOpener.OpenMenuUI("ui_market", "BlessingBenefitPopup", delegate (GameObject go) { });
        }


        /// <summary>
        /// Unregisters the VIP listener added in Awake and returns the pooled badge, so the cache
        /// gets its object back when the screen is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroShopAnyVipLevelListener(this, true);
            if (m_kIconImage != null)
            {
                GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }
        }

        /// <summary>
        /// Rebuilds the badge. The level is read again from GetShopVipLevel instead of from the
        /// value argument.
        /// </summary>
        public void OnWorldHeroShopAnyVipLevel(WorldEntity entity, int value)
        {
            UpdateVipIcon();
        }

        /// <summary>
        /// Returns any previous badge first, so repeated level changes leave one badge under
        /// BlessingIconSlot. It then takes a fresh one from the cache by icon name, shows it and
        /// writes the level into its label; for example, level 3 shows "3".
        /// </summary>
        private void UpdateVipIcon()
        {
            if (m_kIconImage != null)
            {
                GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            int iCurrVipLevel = Contexts.World.GetShopVipLevel();

            m_kIconImage =
                GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui",
                    $"UIImage/IconImage/BlessingIcon/{GetVipIcon(iCurrVipLevel)}",
                    BlessingIconSlot);
            m_kIconImage.gameObject.SetActive(true);

            m_kIconImage.GetComponentInChildren<Text>().text = string.Format("{0}", iCurrVipLevel);
        }
    }
}
