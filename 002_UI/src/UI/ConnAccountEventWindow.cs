/*
 * Shows an account-linking event window: an icon for the event's reward unit, plus one of three
 * button panels chosen by link and claim state. Init(eventID) must run before Start, because Start
 * reads the event board data by _eventID. Claiming shows a loading UI and calls
 * CallTakeEventBoardReward. On success it shows the granted values; on success and on failure
 * alike it hides the loading UI, refreshes the panels and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.IconGrids;
using Valu = FF.Types.Valu;
using UI.Icons;

namespace UI
{
    public class ConnAccountEventWindow : T1MenuUI
    {
        public GameObject ConnAccountButtonPanel;
        public GameObject ReceiveRewardButtonPanel;
        public GameObject RewardReceivedButtonPanel;

        private string _eventID;

        public GameObject IconSlot;
        private Icon _icon;

        protected override void Start()
        {
            base.Start();

            var eventBoardData = Contexts.World.GetEventBoardData(_eventID);
            // Only the first reward entry is used, read as a unit; an empty RewValus list throws
            // here.
            var valuObj = Valu.ValuObj.CreateValuUNT(eventBoardData.RewValus[0].UNT.unitID);
            // The icon comes from IconPool and is handed back through GameObjectPool in OnDestroy;
            // the null check there covers a Start that never ran or failed.
            _icon = IconPool.Instance.Get(valuObj, IconSlot.transform, false);
            _icon.gameObject.SetActive(true);
            _icon.TouchPanel.SetActive(true);
            _icon.PointerClickEvent.AddListener((eventData) =>
            {
                FF.UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj);
            });

            UpdateButtonPanels();
        }

        public void Init(string eventID)
        {
            _eventID = eventID;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_icon == null)
                return;

            Utilities.GameObjectPool<string, Icon>.Return(_icon);
        }

        /// <summary>
        /// The panels follow the state: not linked shows the link panel; linked but unclaimed shows
        /// the claim panel; claimed shows the received panel.
        /// </summary>
        void UpdateButtonPanels()
        {
            UpdateConnAccountButtonPanel();
            UpdateReceiveRewardButtonPanel();
            UpdateRewardReceivedButtonPanel();
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        void UpdateConnAccountButtonPanel()
        {
            ConnAccountButtonPanel.SetActive(!Contexts.World.IsConnAccountEventDone());
        }

        void UpdateReceiveRewardButtonPanel()
        {
            ReceiveRewardButtonPanel.SetActive(Contexts.World.IsConnAccountEventDone() && !Contexts.World.IsEventBoardRewardReceived(_eventID));
        }

        void UpdateRewardReceivedButtonPanel()
        {
            RewardReceivedButtonPanel.SetActive(Contexts.World.IsEventBoardRewardReceived(_eventID));
        }

        public void OnClickConnAccountButton()
        {
            Close();
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionAccountManage");
        }

        public void OnClickReceiveRewardButton()
        {
            // Once the reward is marked received, a second tap sends no request.
            if(Contexts.World.IsEventBoardRewardReceived(_eventID))
            {
                return;
            }

            FF.UIOpener.OpenLoadingUI("oneTimeReward/takeReward");

            Contexts.World.CallTakeEventBoardReward(_eventID,
            (res) =>
            {
                FF.UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                // The success response is cast to FuncResWithAddValuRes so its added values can be
                // listed in the common popup.
                FF.UIOpener.OpenCommonValuPopupUI(((FF.Res.FuncResWithAddValuRes)res).addValuResults);
                
                UpdateButtonPanels();

                Close();
            },
            (res) =>
            {
                FF.UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                UpdateButtonPanels();
                Close();
            });
        }
    }
}
