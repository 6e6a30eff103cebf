/*
 * Runs the bottom tab bar. When a tab's Toggle callback gets true, it does four things: it closes
 * the village building UIs, asks battle-view handlers to show the "IdleBattle" view, enables only
 * that tab's MainTab through ShowTab, and starts that tab's music. MainTab objects are registered
 * into six slots by SetMainTab, indexed by the TAB_INDEX constants. _currentTabID remembers the
 * last shown tab, and ShowTab, the back button and the background-ID handler all read it.
 * Listeners on the battle manager and world contexts are added in Awake and OnEnable and removed
 * in OnDestroy and OnDisable. Start reads the village slot's VillageUI, so that slot must be
 * registered before Start runs.
 */
namespace ui
{
    using System.Collections.Generic;
    using Controllers;
    using Entitas;
    using FF;
    using FF.Events;
    using UI;
    using UI.Village;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class BottomMenu : MonoBehaviour, IBtlMgrAnyBackgroundIDListener, IWorldHeroGrowthAnyUILevelListener, UI.IAndroidBackButtonControl
    {
        /* **************************************************************************
         * Constant
         ****************************************************************************/
        public const int TAB_INDEX_VILLAGE = 0;
        public const int TAB_INDEX_UNITS = 1;
        public const int TAB_INDEX_FIELD = 2;
        public const int TAB_INDEX_MARKET = 3;
        public const int TAB_INDEX_ROOM = 4;
        public const int TAB_INDEX_ARENA = 5;

        /* **************************************************************************
         * Inspector
         ****************************************************************************/
        public List<Toggle> Toggles;
        /// <summary>
        /// Static and shared with MainTabToggleBar, which writes a number here on every tab
        /// selection; this class only sets its starting value.
        /// </summary>
        public static int TAB_NOW_INDEX = TAB_INDEX_FIELD;
        /// <summary>
        /// One slot per TAB_INDEX constant, filled by SetMainTab. HideAllTabs and ShowTab skip
        /// empty slots through ?. but Start, ShowVillage and the back button read the village and
        /// market slots directly.
        /// </summary>
        List<MainTab> _mainTabs = new List<MainTab>{ null, null, null, null, null, null };

        /* **************************************************************************
         * Fields
         ****************************************************************************/
        public Sound.SoundTrack BattleSoundTrack;
        public Sound.SoundTrack VilligeSoundTrack;
        public GameObject VillageHelpText;

        /// <summary>
        /// Starts at the unit tab, so when the first tab shown is not the unit tab, ShowTab plays
        /// the change sound and clears the new-unit marks.
        /// </summary>
        private int _currentTabID = TAB_INDEX_UNITS;
        /// <summary>
        /// Counts field-tab switch-on calls in test builds; OnFieldToggleValueChanged resets it to
        /// 0 whenever the field toggle switches off.
        /// </summary>
        private int _contTestPressCount = 0;
        private string m_strMainBattleBgmID = string.Empty;
        /* **************************************************************************
         * Unity Messages Methods
         ****************************************************************************/
        #region Unity Messages Methods
        void Awake()
        {
            // Kept for the object's whole life: it is removed in OnDestroy, not OnDisable, so
            // background changes still arrive while the menu is disabled.
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrAnyBackgroundIDListener(this);
        }

        void Start()
        {
            // Setting isOn runs the Toggle's onValueChanged listeners only when the value actually
            // changes, so a press while the arena toggle is already on does nothing.
            _mainTabs[TAB_INDEX_VILLAGE].GetComponent<VillageUI>().ShowEntryBattleButtonPressed += delegate
            {
                this.Toggles[TAB_INDEX_ARENA].isOn = true;     // 아레나 모드 강제로 이동
            };
            // Forces the field tab on at start so its handler shows the idle battle and plays the
            // battle music.
            this.Toggles[TAB_INDEX_FIELD].isOn = true;     // 메인 전투 모드 강제로 이동
        }

        void OnEnable()
        {
            // Paired with StopListening in OnDisable, so bottom-menu events reach this object only
            // while it is enabled.
            GameInst.EventManager.StartListening<IBottomMenuEventHandler>(this.gameObject);
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
        }

        void OnDisable()
        {
            GameInst.EventManager.StopListening<IBottomMenuEventHandler>(this.gameObject);
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener(this);
        }

        protected void OnDestroy()
        {
            BattleManagerContext btlMgrContext = Contexts.BattleManager("IdleBattle");
            // Removal is skipped when the context has no listener UI entity at destroy time.
            if (btlMgrContext.btlMgrListenerUIEntity != null)
            {
                btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyBackgroundIDListener(this);
            }
        }

        #endregion
        /* **************************************************************************
         * Public Methods
         ****************************************************************************/
        #region Public Methods

        public void SetMainTab(MainTab tab, int index)
        {
            // The index must be 0 to 5, or the List indexer throws; registering the same index
            // again replaces the earlier tab.
            _mainTabs[index] = tab;
        }

        public void OnVillageToggleValueChanged(bool value)
        {
            // Only the switch-on call does work; a switch-off call returns at once, and so do the
            // other toggle handlers.
            if (!value)
            {
                return;
            }
            _mainTabs[TAB_INDEX_VILLAGE].GetComponent<VillageUI>().PlayBackSFXFromVillageButtonClicked();
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_VILLAGE);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE);
        }

        public void OnFieldToggleValueChanged(bool value)
        {
            if (!value)
            {
                _contTestPressCount = 0;
                return;
            }
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_FIELD);
            Sound.BGMPlayer.Instance.PlayBattleBGM("IdleBattle");

            // Calls that find the count at 0 or 1 raise it. The call that finds 2 resets it to 0
            // and opens the test UI, so the UI opens on the third counted call in a row.
            if (Build.IsTestBuild && _currentTabID == TAB_INDEX_FIELD)
            {
                if (_contTestPressCount < 2)
                {
                    _contTestPressCount++;
                }
                else
                {
                    // for test
                    _contTestPressCount = 0;
                    UIOpener.OpenContTestUI("ContTestMain");
                }
            }
        }

        public void OnClickArenaToggle()
        {
            // Shows a message box with a single OK button whose callback does nothing; no tab is
            // changed.
            UIOpener.OpenMessageBox("BOTTOM_MENU_ARENA_IN_DEVELOP", MsgPopup.ButtonFlag.OK, delegate () { });
        }

        public void OnArenaToggleValueChanged(bool value)
        {
            if (!value)
            {
                return;
            }
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_ARENA);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.LEAGUE);
            // Opening the arena tab turns off these two alert flags.
            Contexts.World.TurnOffAlert("a#feat#daily_dgn#new");

            Contexts.World.TurnOffAlert("a#feat#league#new");
        }

        public void OnRoomToggleValueChanged(bool value)
        {
            if (!value)
            {
                return;
            }
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_ROOM);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);
            // Entering the room tab removes expired items from the inventory.
            Contexts.World.RemoveInvenExpiredItems();

        }

        public void OnUnitListToggleValueChanged(bool value)
        {
            if (!value)
            {
                return;
            }
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_UNITS);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.UNIT);
        }

        public void OnMarketToggleValueChanged(bool value)
        {
            if (!value)
            {
                return;
            }
            ShowVillage();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            ShowTab(_mainTabs, TAB_INDEX_MARKET);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.IN_APP_SHOP);

            // Records an analytics event each time the market tab is switched on.
            SDKHelper.Instance.LogEvent("market_visit", false);
        }
        #endregion
        /* **************************************************************************
         * Private Methods
         ****************************************************************************/
        #region Private Methods

        private void HideAllTabs(List<MainTab> tabs)
        {
            foreach (MainTab tab in tabs)
            {
                tab?.EnableTab(false);
            }
        }

        private void ShowTab(List<MainTab> tabs, int tabID)
        {
            // Every caller has already asked for ShowBattleView, so for any tab but the field,
            // hiding the idle battle here is the last word.
            if (tabID != TAB_INDEX_FIELD)
            {
                GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
                {
                    handler.HideIdleBattle();
                });
            }

            HideAllTabs(_mainTabs);
            // When tabID is larger than the slot count, it returns after hiding every tab and
            // leaves _currentTabID unchanged.
            if (tabs.Count < tabID)
            {
                return;
            }
            tabs[tabID]?.EnableTab(true);

            // The change sound plays only when the tab differs from the last one shown.
            if (_currentTabID != tabID)
            {
                AudioController.PlaySFX("UI_MAIN_MENU_CHANGED");
            }

            // Leaving the unit tab for any other tab clears the new-added mark on all units.
            if (_currentTabID == TAB_INDEX_UNITS && TAB_INDEX_UNITS != tabID)
            {
                Contexts.World.UnsetNewAddedForAllUnits();
            }

            // Updated last so the comparisons above still see the previous tab.
            _currentTabID = tabID;
        }

        private void ShowVillage()
        {
            _mainTabs[TAB_INDEX_VILLAGE].GetComponent<VillageUI>().HideAllBuildingUIs();
        }
        #endregion

        #region IBottomMenuEventHandler interface methods
        public bool IsNowFieldTab()
        {
            return _currentTabID == TAB_INDEX_FIELD;
        }

        /// <summary>
        /// If the village handler is bound to this toggle and the toggle was off, turning it on
        /// first runs HideAllBuildingUIs, and only then is the temple shown, so it is not closed at
        /// once.
        /// </summary>
        public void ToggleBottomMenuVillageForceGoToTemple()
        {
            this.Toggles[TAB_INDEX_VILLAGE].isOn = true;
            _mainTabs[TAB_INDEX_VILLAGE].GetComponent<VillageUI>().ShowTemple(true);
        }
        #endregion

        
        #region Event Handler
        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {}

        #endregion

        #region Implement IAndroidBackButtonControl

        /// <summary>
        /// On the field tab it asks before quitting. The village and market tabs pass the press to
        /// their own components, and the unit and room tabs return to the field tab. The arena tab
        /// ignores it.
        /// </summary>
        public void OnAndroidBackButton()
        {
            if (_currentTabID == TAB_INDEX_FIELD)
            {
                UIOpener.OpenMessageBox("CONFIRM_APPLICATION_QUIT", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No, delegate ()
                {
                    Application.Quit();

                });
            }else if (_currentTabID == TAB_INDEX_VILLAGE)
            {
                _mainTabs[TAB_INDEX_VILLAGE].GetComponent<VillageUI>().OnAndroidBackButton();
            }else if(_currentTabID == TAB_INDEX_MARKET)
            {
                _mainTabs[TAB_INDEX_MARKET].GetComponent<UI.Market.Market>().OnAndroidBackButton();
            }
            else if (_currentTabID == TAB_INDEX_UNITS || _currentTabID == TAB_INDEX_ROOM )
            {
                this.Toggles[TAB_INDEX_FIELD].isOn = true;
                return;
            }
        }

        #endregion

        /// <summary>
        /// Replays the battle music for a new background only while the field tab is shown, so
        /// other tabs keep their own music.
        /// </summary>
        public void OnBtlMgrAnyBackgroundID(BattleManagerEntity entity, string value)
        {
            if (_currentTabID != TAB_INDEX_FIELD)
            {
                return;
            }
            Sound.BGMPlayer.Instance.PlayBattleBGM("IdleBattle");
        }
    }
}
