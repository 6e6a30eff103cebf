/*
 * Shows the rewards, progress and actions of one event board. Init stores the event ID, takes an
 * icon from the pool for each reward that has a slot, and sets which of three buttons is shown.
 * The same three visibility checks run again whenever the world raises an IAR event, through the
 * listener added in Awake. OnDestroy removes that listener and returns every pooled icon. Each
 * button handler closes the popup; the reward button closes it only after the server callback,
 * then opens the result popup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using FF;
using FF.Res;
using UI.Icons;

namespace UI.Event
{
    public class FirstPaymentEventPopup : T1MenuUI, IWorldEventMgrAnyIAREventListener
    {
        /// <summary>
        /// Set by Init and read by every visibility check and the reward request; an IAR event that
        /// arrives before Init runs the checks with a null ID.
        /// </summary>
        private string _eventID;

        public List<GameObject> IconSlots;

        public GameObject OpenMarketButtonPanel;
        public GameObject OpenMailBoxButtonPanel;
        public GameObject ReceiveRewardButtonPanel;

        /// <summary>
        /// Icons taken from the pool in Init; OnDestroy hands each one back and clears the list, so
        /// no icon is returned twice.
        /// </summary>
        private List<UI.Icons.Icon> _icons = new List<UI.Icons.Icon>();

        protected void Awake()
        {
            // Paired with the removal in OnDestroy, so the popup stops getting IAR events once
            // destroyed.
            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyIAREventListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyIAREventListener(this, true);
            foreach (var icon in _icons)
            {
                Utilities.GameObjectPool<string, UI.Icons.Icon>.Return(icon);
            }
            _icons.Clear();
        }

        public void Init(string eventID)
        {
            _eventID = eventID;
            var eventBoard = Contexts.World.GetEventBoardData(_eventID);
            // Stops at the smaller of reward count and slot count: with 5 rewards and 3 slots,
            // only the first 3 rewards get icons.
            for (int i = 0; i < eventBoard.RewValus.Count; i++)
            {
                if (i >= IconSlots.Count)
                {
                    break;
                }

                var iconSlot = IconSlots[i];
                // Declared inside the loop, so each click handler captures its own reward value
                // and not the last one.
                var valu = eventBoard.RewValus[i];
                var icon = IconPool.Instance.Get(valu, iconSlot.transform, false);
                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                icon.PointerClickEvent.AddListener((eventData) => {
                    UIOpener.OpenInfoTooltipOrPopup(eventData, valu);
                });

                _icons.Add(icon);
            }

            // UI 갱신
            UpdateOpenMailBoxButton();
            UpdateReceiveRewardButton();
            UpdateOpenMarketButton();
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        private void UpdateOpenMailBoxButton()
        {
            // Shown when the count condition is met, the mail step is not done and the board
            // reward is not yet received.
            OpenMailBoxButtonPanel.SetActive(
                Contexts.World.IsIAREventCountDone(_eventID)
                && !Contexts.World.IsIAREventMailDone(_eventID)
                && !Contexts.World.IsEventBoardRewardReceived(_eventID));
        }

        private void UpdateReceiveRewardButton()
        {
            // Shown once the mail step is done, for as long as the IAR reward has not been given.
            ReceiveRewardButtonPanel.SetActive(
                Contexts.World.IsIAREventMailDone(_eventID)
                && !Contexts.World.IsIAREventRewarded(_eventID));
        }

        private void UpdateOpenMarketButton()
        {
            // Shown only until the count condition is met; the mailbox button needs that
            // condition, so the two buttons are never shown together.
            OpenMarketButtonPanel.SetActive(!Contexts.World.IsIAREventCountDone(_eventID));
        }

        public void OnClickOpenMarketButton()
        {
            Close();
            UIOpener.OpenMenuUI("ui_market", "MarketTab_02", (go) => {
                go.GetComponent<Market.Market>().Initialized(Market.Market.MainTabType.Ordinary, Market.Market.SubTabType.Daily);
            });
        }

        public void OnClickReceiveRewardButton()
        {
            // The popup stays open until the callback arrives; the callback then closes it and
            // lists the granted values from the response.
            Contexts.World.CallTakeEventBoardReward(_eventID, (res) =>
            {
                Close();
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            });
        }

        public void OnClickOpenMailboxButton()
        {
            Close();
            UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        }

        /// <summary>
        /// 보드 이벤트 관련 갱신----------------------
        /// </summary>
        public void OnWorldEventMgrAnyIAREvent(WorldEntity entity, EventMgr.IAREvent value)
        {
            // UI 갱신
            UpdateOpenMailBoxButton();
            UpdateOpenMarketButton();
            UpdateReceiveRewardButton();
        }
    }
}
