/*
 * Popup that buys one more entry into an incident room. Init stores the feature, instance and open
 * IDs, resets TicketRefilledEvent to a single no-op handler, and fills in the remaining-count text
 * and the cost of the next purchase. The refill button shows a loading UI and calls the server.
 * The reply closes both the loading UI and the popup; on success it applies the changes, records
 * the new add count and raises TicketRefilledEvent. A CONTOPEN_INVALID error shows a notice that
 * leads to the incident dungeon, and any other error goes to the shared failure handler.
 */
using FF;
using FF.GameOpera.JsonObject;
using FF.Types;
using FENVOLIA.Backend;
using System;
using UnityEngine.UI;
using static FENVOLIA.Backend.FuncHelper;

namespace UI.Incident
{
    public class RefillTicketPopup : T2MenuUI
    {
        public Text RefillCountText;
        public CostBoard CostBoard;

        private ContOpenFeat _feature;
        private string _instID;
        private string _openID;

        public event EventHandler TicketRefilledEvent;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Drops every subscriber when the popup is destroyed.
            TicketRefilledEvent = null;
        }

        public void Init(ContOpenFeat feature, string instID, string openID)
        {
            _feature = feature;
            _instID = instID;
            _openID = openID;
            // Clearing first stops handlers from an earlier Init from piling up on a reused popup.
            TicketRefilledEvent = null;
            // TicketRefilledEvent에 Empty 함수를 할당해줌으로 null체크 할필요가 없음 
            TicketRefilledEvent += (sender, args) => { };
            UpdateRefillCountText();
            UpdateCostBoard();
        }

        /// <summary>
        /// Leaves the board untouched when the content is not active or every purchase is used up.
        /// Example: with 2 of 3 used, it shows the cost of purchase number 3.
        /// </summary>
        private void UpdateCostBoard()
        {
            StartEntity entity = Contexts.Start.GetContOpenEntity(_feature, _instID);
            string cmTypeID = entity.startContOpenHashObj.Obj.cmTypeID;

            if (entity.startContOpenTimeState.TimeState != global::Start.ContOpen.TimeState.Active)
            {
                return;
            }

            int currentCompleteCount = Contexts.World.GetRoomIncidentAddCount(cmTypeID, _openID);
            int maxCompleteCount = Contexts.World.GetRoomIncidentAddCountMax(cmTypeID);
            if (currentCompleteCount >= maxCompleteCount)
            {
                return;
            }

            // The 1-based number of the purchase being priced.
            int buyCount = currentCompleteCount + 1;
            FF.Types.Valu.ValuObj valuObj = Contexts.World.GetRoomIncidentAddCost(cmTypeID, buyCount).valu;

            CostBoard.SetCost(
                valuObj.CRN.Type,
                valuObj.CRN.amount,
                false
                );
        }

        /// <summary>
        /// Shows remaining and maximum purchases; with max 3 and 1 used it passes 2 and 3 to the
        /// text. The text is left as it was when the content is not active.
        /// </summary>
        private void UpdateRefillCountText()
        {
            StartEntity entity = Contexts.Start.GetContOpenEntity(_feature, _instID);
            string cmTypeID = entity.startContOpenHashObj.Obj.cmTypeID;

            if (entity.startContOpenTimeState.TimeState != global::Start.ContOpen.TimeState.Active)
            {
                return;
            }

            int currentCompleteCount = Contexts.World.GetRoomIncidentAddCount(cmTypeID, _openID);
            int maxCompleteCount = Contexts.World.GetRoomIncidentAddCountMax(cmTypeID);

            RefillCountText.text = Contexts.Meta.TextService.Get("DUNGEON_ENTER_TICKET_CHARGE_COUNT",
                maxCompleteCount - currentCompleteCount, maxCompleteCount);
        }

        /// <summary>
        /// The refill button: asks the server for one more entry of the open instance.
        /// </summary>
        public void OnClickRefillButton()
        {
            // The same key string is used to close the loading UI in the response handler.
            UIOpener.OpenLoadingUI("tdIncident/addCountV2");
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/addCountV2", new FF.Param.TDIncidentAddCount() { openID = _openID }, OnRecvTdIncidentAddCount);
        }

        private void OnHotLinkClicked()
        {
            Close();
            UITempNavigator.Shortcut_ShopJewelTab();
        }

        private void OnRecvTdIncidentAddCount(L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("tdIncident/addCountV2");
            // The popup closes whether the call succeeded or failed.
            Close();

            if (l3FuncRes.IsOK())
            {
                var res = FuncResFromL3Res<FF.Res.TDIncidentAddCount>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                // Stores the add count the server returned, keyed by the room and open IDs from
                // the reply.
                Contexts.World.SetRoomIncidentAddCount(res.roomID, res.openID, res.addCount);
                TicketRefilledEvent(this, EventArgs.Empty);
            }
            else
            {
                // This error shows a notice whose close action opens the incident dungeon; every
                // other failure goes to ProcessFailedResponseL3.
                if (l3FuncRes.fec == "CONTOPEN_INVALID")
                {
                    var dialog = UIOpener.ShowNoticeAndClosePopup(
                        header: Contexts.Meta.TextService.Get("DUNGEON_ENTER_TICKET_CHARGE_BUTTON"),
                        content: Contexts.Meta.TextService.Get("INCIDENTROOM_FEATUREGUIDE_BUTTON_DESC1"),
                        clickClose: () => UITempNavigator.Shortcut_DungeonIncident()
                        );
                    dialog.SetMinimHW(650, 386);
                    dialog.SetCanvasOrderTo(2);
                }
                else
                {
                    this.ProcessFailedResponseL3();
                }
            }
        }
    }
}
