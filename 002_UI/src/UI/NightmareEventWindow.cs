/*
 * Shows the nightmare event window: a panel counting down to the event end time, a reward icon
 * borrowed from the icon pool, and three button panels whose visibility follows the world's
 * mission-done and reward-taken flags. Start builds the icon and sets the panels once. After the
 * reward request answers, on success or failure, the panels are recomputed from world state. The
 * go button opens the nightmare dungeon menu when that content is unlocked. Otherwise it switches
 * to the world map, presses its nightmare dungeon button and shows an unlock toast.
 */
using Entitas;
using FF;
using FF.GameLog.LogData;
using FF.Res;
using FF.Types.Valu;
using UI.WorldMap;
using UI.EventComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 나이트메어 이벤트 메뉴뷰
    /// </summary>
    public class NightmareEventWindow : T1MenuUI
    {
        public GameObject               GoToNightmareButtonPanel;
        public GameObject               ReceiveRewardButtonPanel;
        public GameObject               RewardReceivedButtonPanel;

        public GameObject               IconSlot;
        Icon                            _icon;

        public RemainTimeTextPanel RemainTimeTextPanel;

        protected override void Start()
        {
            base.Start();
            // The end time is read once here, and nothing else in this class sets it again.
            RemainTimeTextPanel.SetEndTime(Contexts.World.GetNightmareEventEndTime());
            var key = "LEONIDAS_COLD";
            var valu = ValuObj.CreateValuUNT(key);
            // The icon is parented under IconSlot and kept in _icon so OnDestroy can hand it back
            // to the pool.
            _icon = IconPool.Instance.Get(valu, IconSlot.transform);
            _icon.gameObject.SetActive(true);
            _icon.TouchPanel.SetActive(true);
            // The captured valu means a click opens the tooltip or popup for the same reward item
            // the icon shows.
            _icon.PointerClickEvent.AddListener(eventData =>
            {
                FF.UIOpener.OpenInfoTooltipOrPopup(eventData, valu);
            });
            UpdateButtonPanels();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // _icon is still null if Start never reached the pool call, and then there is nothing
            // to return.
            if (_icon == null)
                return;
            Utilities.GameObjectPool<string, Icon>.Return(_icon);
        }

        /// <summary>
        /// Example: with the mission not done and the reward not taken, only the go panel shows.
        /// With the mission done and the reward not taken, only the receive panel shows.
        /// </summary>
        void UpdateButtonPanels()
        {
            UpdateGoToNightmareButtonPanel();
            UpdateReceiveRewardButtonPanel();
            UpdateRewardReceivedButtonPanel();
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        void UpdateGoToNightmareButtonPanel()
        {
            GoToNightmareButtonPanel.SetActive(!Contexts.World.IsNightmareEventMissionDone());
        }
        void UpdateReceiveRewardButtonPanel()
        {
            ReceiveRewardButtonPanel.SetActive(Contexts.World.IsNightmareEventMissionDone() && !Contexts.World.IsNightmareEventRewardTaken());
        }
        void UpdateRewardReceivedButtonPanel()
        {
            RewardReceivedButtonPanel.SetActive(Contexts.World.IsNightmareEventRewardTaken());
        }

        public void OnClickGoToNightmareButton()
        {
            // Close runs before either branch, so the window is gone whether the dungeon menu
            // opens or the world map is shown instead.
            Close();
            if (Contexts.World.IsUnlocked("dungeon_nightmare"))
                FF.UIOpener.OpenMenuUI("ui_nightmare","DungeonNightmareMain");
            else
            {
                UIBattle.Instance.GetMainTabToggleBar().SelectWorldToggle();
                UIBattle.Instance.FindDeepChild("Tabs").GetComponent<MainTabPanel>().ExpeditionTab
                    .GetComponent<NewWorldMap>().ExpectationMenuBar.ClickDungeonButton(EExpectaionType.NIGHTMARE, false);
                FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_nightmare");
            }
        }

        public void OnClickReceiveRewardButton()     // OnClickTakeOneTimeReward 참고
        {
            // An expired event only closes the window and sends nothing to the server.
            if (Contexts.World.IsNightmareEventExpired())
            {
                Close();
                return;
            }
            
            var eventOtr = "OTR_EVENT_NIGHTMARE";
            // A reward already recorded as taken returns before the loading UI opens, so a
            // repeated click sends no second request.
            if (Contexts.World.IsOneTimeRewardTaken(eventOtr))     //안전장치
                return;

            FF.UIOpener.OpenLoadingUI("oneTimeReward/takeReward");
            // Both callbacks close the loading UI with the same key it was opened with. The first
            // callback also shows the gained items in a popup, and both then refresh the panels.
            Contexts.World.CallTakeOneTimeReward(eventOtr,
                res =>
                {
                    FF.UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                    FF.UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    UpdateButtonPanels();
                },
                res =>
                {
                    FF.UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                    UpdateButtonPanels();
                });
        }
    }
}
