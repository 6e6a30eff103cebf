/*
 * Runs the main bottom tab bar built from BaseToggle items indexed by MainTabIndex. Each
 * Select*Toggle method first checks an unlock ID where it has one. It then marks one toggle
 * Selected and the rest Unselected, writes a tab number into BottomMenu.TAB_NOW_INDEX, records
 * SelectedToggleIndex, raises that tab's event and switches the sound. UI click handlers call
 * these methods. The commands "village", "manage", "world" and "main", queued through the event
 * manager, reach them through SelectMainTabCommand. The bar also routes the Android back button
 * and replays the battle music on background changes while the main tab is shown.
 */
namespace ui
{
    using System;
    using System.Collections.Generic;
    using UI.ButtonComponents;
    using Controllers;
    using Entitas;
    using FF;
    using FF.Commands;
    using FF.Events;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UI;
    using BaseAnimationToggleComponents = UI.BaseAnimationToggleComponents;

    public class MainTabToggleBar : MonoBehaviour, IBtlMgrAnyBackgroundIDListener, IAndroidBackButtonControl, IBottomMenuEventHandler, IEventSystemHandler, IExecuteCommandSetEventHandler
    {
        /* **************************************************************************
         * Inspector 
         ****************************************************************************/
        [SerializeField] private List<BaseToggle> _toggles;

        /* **************************************************************************
         * Fields
         ****************************************************************************/
        public MainTabIndex SelectedToggleIndex { get; private set; } = MainTabIndex.MANAGE;

        /// <summary>
        /// Keyed by command text; Add throws if a key is added twice.
        /// </summary>
        protected Dictionary<string, Command> ExecutableOpenUICommands;

        private ExecuteCommandSetEventHandler _executeCommandSetEventHandler;
        private int _contTestPressCount;

        /* **************************************************************************
         * Event
         ****************************************************************************/
        public event EventHandler VillageToggleSelectedEvent;
        public event EventHandler ManageToggleSelectedEvent;
        public event EventHandler MainToggleSelectedEvent;
        public event EventHandler WorldToggleSelectedEvent;
        public event EventHandler LeagueToggleSelectedEvent;


        /* **************************************************************************
         * Unity Messages Methods
         ****************************************************************************/
        #region Unity Messages Methods

        private void Start()
        {
            ExecutableOpenUICommands = new Dictionary<string, Command>();
            ExecutableOpenUICommands.Add("village", new SelectMainTabCommand(this, MainTabIndex.VILLAGE));
            ExecutableOpenUICommands.Add("manage", new SelectMainTabCommand(this, MainTabIndex.MANAGE));
            ExecutableOpenUICommands.Add("world", new SelectMainTabCommand(this, MainTabIndex.WORLD));
            ExecutableOpenUICommands.Add("main", new SelectMainTabCommand(this, MainTabIndex.MAIN));

            GameInst.EventManager.StartListening<IExecuteCommandSetEventHandler>(this.gameObject);
            // OnExecuteCommandSetEvent passes every command queue to this handler, which looks up
            // commands in the dictionary built above.
            _executeCommandSetEventHandler = new ExecuteCommandSetEventHandler(ExecutableOpenUICommands);

            BattleManagerContext btlMgrContext = Contexts.BattleManager("IdleBattle");
            if (btlMgrContext.btlMgrListenerUIEntity != null)
            {
                btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrAnyBackgroundIDListener(this);
            }

            // Start ends by selecting the main tab, which raises MainToggleSelectedEvent and
            // starts the battle music.
            this.SelectMainToggle();
        }

        protected void OnDestroy()
        {
            GameInst.EventManager.StopListening<IExecuteCommandSetEventHandler>(this.gameObject);

            BattleManagerContext btlMgrContext = Contexts.BattleManager("IdleBattle");
            if (btlMgrContext.btlMgrListenerUIEntity != null)
            {
                btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyBackgroundIDListener(this);
            }
        }

        protected void OnEnable()
        {
            // Bottom-menu events are received only while enabled, while command events stay
            // registered from Start until OnDestroy.
            GameInst.EventManager.StartListening<IBottomMenuEventHandler>(this.gameObject);
        }

        protected void OnDisable()
        {
            GameInst.EventManager.StopListening<IBottomMenuEventHandler>(this.gameObject);
        }

        #endregion
        /* **************************************************************************
         * Private Methods
         ****************************************************************************/
        #region Private Methods

        protected void SelectToggle(MainTabIndex mainTabIndex)
        {
            for (var i = 0; i < _toggles.Count; i++)
            {
                // The toggle whose list position equals the enum value becomes Selected, and every
                // other toggle becomes Unselected.
                this._toggles[i].SetToggleStateWithoutNotify(i == (int) mainTabIndex
                    ? BaseAnimationToggleComponents.ToggleState.Selected
                    : BaseAnimationToggleComponents.ToggleState.Unselected);
            }
        }

        #endregion

        /* **************************************************************************
         * On Click Event
         ****************************************************************************/
        #region On Click Event

        public void OnClickVillageToggleEvent(BaseEventData eventData)
        {
            SelectVillageToggle();
        }

        public void OnClickManageToggleEvent(BaseEventData eventData)
        {
            SelectManageToggle();
        }

        public void OnClickMainToggleEvent(BaseEventData eventData)
        {
            // Only taps in a row on the main tab count: the first tap from another tab starts the count anew.
            if (SelectedToggleIndex != MainTabIndex.MAIN) _contTestPressCount = 0;
            this.SelectMainToggle();
            // In a test build the third tap in a row opens the test UI.
            if (Build.IsTestBuild && ++_contTestPressCount == 3)
            {
                _contTestPressCount = 0;
                UIOpener.OpenContTestUI("ContTestMain");
            }
        }

        public void OnClickWorldToggleEvent(BaseEventData eventData)
        {
            this.SelectWorldToggle();
        }

        public void OnClickLeagueToggleEvent(BaseEventData eventData)
        {
            // The league click opens the arena menu UI instead of selecting a tab.
            UIOpener.OpenMenuUI("ui_arena", "ArenaMain");
        }

        #endregion

        /* **************************************************************************
         * Public Methods
         ****************************************************************************/
        #region Public Methods

        public void SelectVillageToggle()
        {
            var contentsID = "bottom_village";
            // A locked tab shows the unlock toast for the same ID and returns before any state,
            // event or sound changes.
            if (!Contexts.World.IsUnlocked(contentsID))
            {
                UIOpener.OpenRequireUnlockToastMessage(contentsID);
                return;
            }

            this.SelectToggle(MainTabIndex.VILLAGE);
            // This bar writes its own numbers into BottomMenu's shared static: 0 here, then 1, 2,
            // 3 and 4 for manage, main, world and league.
            BottomMenu.TAB_NOW_INDEX = 0;
            SelectedToggleIndex = MainTabIndex.VILLAGE;

            this.VillageToggleSelectedEvent?.Invoke(this, EventArgs.Empty);
            // Village, manage and world each start an insert sound effect; main and league stop
            // whatever insert sound is playing.
            AudioController.PlayInsertSFX("INSERT_VILLAGE");
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE);
        }

        public void SelectManageToggle()
        {
            var contentsID = "bottom_unit";
            if (!Contexts.World.IsUnlocked(contentsID))
            {
                UIOpener.OpenRequireUnlockToastMessage(contentsID);
                return;
            }

            this.SelectToggle(MainTabIndex.MANAGE);
            BottomMenu.TAB_NOW_INDEX = 1;
            SelectedToggleIndex = MainTabIndex.MANAGE;

            this.ManageToggleSelectedEvent?.Invoke(this, EventArgs.Empty);
            AudioController.PlayInsertSFX("INSERT_TEAM");
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.UNIT);
        }

        /// <summary>
        /// The main tab has no unlock check, so this always succeeds; Start and the back button
        /// rely on that.
        /// </summary>
        public void SelectMainToggle()
        {
            this.SelectToggle(MainTabIndex.MAIN);
            BottomMenu.TAB_NOW_INDEX = 2;
            SelectedToggleIndex = MainTabIndex.MAIN;

            this.MainToggleSelectedEvent?.Invoke(this, EventArgs.Empty);
            AudioController.StopNowPlayingInsertSFX();
            Sound.BGMPlayer.Instance.PlayBattleBGM("IdleBattle");
        }

        public void SelectWorldToggle()
        {
            var contentsID = "bottom_dungeon";
            if (!Contexts.World.IsUnlocked(contentsID))
            {
                UIOpener.OpenRequireUnlockToastMessage(contentsID);
                return;
            }

            this.SelectToggle(MainTabIndex.WORLD);
            BottomMenu.TAB_NOW_INDEX = 3;
            SelectedToggleIndex = MainTabIndex.WORLD;

            this.WorldToggleSelectedEvent?.Invoke(this, EventArgs.Empty);
            AudioController.PlayInsertSFX("INSERT_EXPEDITION");
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);
        }

        /// <summary>
        /// No unlock check is made here; a locked league button calls OnClickLockedLeagueButton
        /// instead.
        /// </summary>
        public void SelectLeagueToggle()
        {
            this.SelectToggle(MainTabIndex.LEAGUE);
            BottomMenu.TAB_NOW_INDEX = 4;
            SelectedToggleIndex = MainTabIndex.LEAGUE;

            this.LeagueToggleSelectedEvent?.Invoke(this, EventArgs.Empty);
            AudioController.StopNowPlayingInsertSFX();
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.LEAGUE);
        }

        public void OnClickLockedLeagueButton()
        {
            UIOpener.OpenRequireUnlockToastMessage("bottom_league");
        }

        public void OnClickLockedExpeditionButton()
        {
            UIOpener.OpenRequireUnlockToastMessage("bottom_dungeon");
        }

        public bool IsMainToggleSelected()
        {
            return (int)SelectedToggleIndex == (int)MainTabIndex.MAIN;
        }

        #region IBottomMenuEventHandler interface methods

        public void ToggleBottomMenuVillageForceGoToTemple()
        {

        }

        /// <summary>
        /// The index must be valid for _toggles. SetToggleState is used here, not the no-notify
        /// form, and SelectedToggleIndex is left as it was.
        /// </summary>
        public void ToggleBottomMenuTab(int index)
        {
            BottomMenu.TAB_NOW_INDEX = index;
            this._toggles[index].SetToggleState(BaseAnimationToggleComponents.ToggleState.Selected);
        }

        #endregion
        #endregion

        #region Implement IAndroidBackButtonControl

        /// <summary>
        /// On the main tab it asks before quitting; on the other four listed tabs it returns to the
        /// main tab, and any other value does nothing.
        /// </summary>
        public void OnAndroidBackButton()
        {
            switch (this.SelectedToggleIndex)
            {
                case MainTabIndex.MAIN:
                    UIOpener.OpenMessageBox("CONFIRM_APPLICATION_QUIT", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No, delegate ()
                    {
                        Application.Quit();
                    });
                    break;
                case MainTabIndex.VILLAGE:
                case MainTabIndex.MANAGE:
                case MainTabIndex.WORLD:
                case MainTabIndex.LEAGUE:
                    SelectMainToggle();
                    break;
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Background changes replay the battle music only while the main tab is selected, so other
        /// tabs keep their music.
        /// </summary>
        public void OnBtlMgrAnyBackgroundID(BattleManagerEntity entity, string value)
        {
            if (this.SelectedToggleIndex != MainTabIndex.MAIN)
            {
                return;
            }
            Sound.BGMPlayer.Instance.PlayBattleBGM("IdleBattle");
        }

        public void OnExecuteCommandSetEvent(Queue<string> cmds)
        {
            this._executeCommandSetEventHandler.OnExecuteCommandSetEvent(cmds);
        }
        #endregion
    }
}
