/*
 * Lets the player expand one slot limit by spending diamonds. It shows the current and next slot
 * count, the cost, and either the expand button or a fully-expanded notice. Init stores the slot
 * limit ID, resets both events and then refreshes every display part. Each Update method re-reads
 * the data record and the world's expand count for that ID and compares the count with maxExpand.
 * When the count reaches maxExpand, the cost, the next count and the button are hidden and the
 * alarm panel shows.
 */
using UI.ButtonComponents;
using FF;
using FF.Events;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System;
using UI.IconGrids;
using UI.IconSlots;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;

namespace UI
{
    public class ExpandInventoryPopup : T2MenuUI
    {
        /// <summary>
        /// Key into both the SlotLimit data table and the world's slot limit entity. Every Update
        /// method depends on it.
        /// </summary>
        private string _slotLimitId;
        public Text CurrentSlotCountText;
        public Text NextSlotCountText;
        public GameObject Amount;
        public LocalizedText DescText;
        public CostBoard CostBoard;
        public DarkableButton ExpandButtonPanel;
        public GameObject UnexpandableAlarmPanel;

        /// <summary>
        /// Gates ExpandFinishedEvent in the close handler. Init resets it to false.
        /// </summary>
        private bool _isExpanded = false;

        public event EventHandler ExpandedEvent;
        public event EventHandler ExpandFinishedEvent;

        /// <summary>
        /// Setting each event to null drops subscribers left from earlier use of this instance. The
        /// empty handler added after it keeps the event from being null when it is invoked.
        /// </summary>
        public void Init(string slotLimitId, string strTitleID = "")
        {
            _slotLimitId = slotLimitId;
            _isExpanded = false;

            ExpandedEvent = null;
            ExpandedEvent += (sender, args) => { };

            ExpandFinishedEvent = null;
            ExpandFinishedEvent += (sender, args) => { };

            // ExpandFinishedEvent fires on close only while _isExpanded is true.
            CloseEvent += (sender, args) =>
            {
                if (_isExpanded)
                {
                    ExpandFinishedEvent(this, EventArgs.Empty);
                }
            };

            UpdateCurrentSlotCountText();
            UpdateSlotNextCountText();
            UpdateCostBoard();
            UpdateDescText();
            UpdateExpandButtonPanel();
            UpdateUnexpandableAlarmPanel();
        }

        /// <summary>
        /// Shows the expand prompt below maxExpand and the max-reached text once the world count
        /// reaches it. Without a SlotLimit record the text is left as it was.
        /// </summary>
        private void UpdateDescText()
        {
            SlotLimit slotLimit = Contexts.GameData.Get<SlotLimit>(_slotLimitId);
            if (slotLimit != null)
            {
                int currSlotExpandCount = Contexts.World.GetSlotLimitEntity(_slotLimitId).worldHeroSlotExpandCount.Value;
                int maxSlotExpandCount = slotLimit.maxExpand;

                if (currSlotExpandCount < maxSlotExpandCount)
                {
                    DescText.SetText("EXPAND_INVENTORY_WANNA_EXPAND");
                }
                else
                {
                    DescText.SetText("EXPAND_INVENTORY_MAX_DESC ");
                }
            }
        }

        /// <summary>
        /// Below the max the board shows the diamond cost of the next expansion. At the max the
        /// diamond cost is unset before the board is hidden.
        /// </summary>
        private void UpdateCostBoard()
        {
            SlotLimit slotLimit = Contexts.GameData.Get<SlotLimit>(_slotLimitId);
            if (slotLimit != null)
            {
                WorldEntity slotLimitE = Contexts.World.GetSlotLimitEntity(_slotLimitId);
                int currSlotExpandCount = slotLimitE.worldHeroSlotExpandCount.Value;
                int maxSlotExpandCount = slotLimit.maxExpand;

                if (currSlotExpandCount < maxSlotExpandCount)
                {
                    CostBoard.gameObject.SetActive(true);
                    CostBoard.SetCost(CrnType.diamond, slotLimitE.GetNextSlotExpandCostDiamond(), false);
                }
                else
                {
                    CostBoard.UnsetCost(CrnType.diamond);
                    CostBoard.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Formats the world's current slot limit through the same count format string that the
        /// next count uses.
        /// </summary>
        private void UpdateCurrentSlotCountText()
        {
            int currentSlotLimitCount = Contexts.World.GetHeroSlotLimitCurr(_slotLimitId);

            CurrentSlotCountText.text = Contexts.Meta.TextService.Get("EXPAND_INVENTORY_POPUP_SLOT_COUNT_FORMAT", currentSlotLimitCount);
        }

        private void UpdateSlotNextCountText()
        {
            SlotLimit slotLimit = Contexts.GameData.GetList<SlotLimit>().Find(item => item.id.Equals(_slotLimitId));

            if (slotLimit != null)
            {
                int currSlotExpandCount = Contexts.World.GetSlotLimitEntity(slotLimit.id).worldHeroSlotExpandCount.Value;
                int maxSlotExpandCount = slotLimit.maxExpand;

                if (currSlotExpandCount < maxSlotExpandCount)
                {
                    // The next count comes from the SlotLimitCount record keyed by ID and the next
                    // expand number: with 2 expansions done, the key is "<id>_3". The VIP
                    // UnitSlotBonus is then added, so the value shown includes it.
                    int slotLimitCount = Contexts.GameData.Get<SlotLimitCount>(string.Format("{0}_{1}", slotLimit.id, currSlotExpandCount + 1)).slotCount;

                    VipLevel vipLevel = Contexts.World.VipLevel;

                    if (vipLevel != null)
                    {
                        slotLimitCount += vipLevel.UnitSlotBonus;
                    }
                    NextSlotCountText.text = Contexts.Meta.TextService.Get("EXPAND_INVENTORY_POPUP_SLOT_COUNT_FORMAT", slotLimitCount);
                }
                else
                {
                    // At the max there is no next count, so the whole amount display is hidden
                    // instead.
                    Amount.SetActive(false);
                }
            }
        }

        private void UpdateExpandButtonPanel()
        {
            SlotLimit slotLimit = Contexts.GameData.GetList<SlotLimit>().Find(item => item.id.Equals(_slotLimitId));
            if (slotLimit != null)
            {
                int currSlotExpandCount = Contexts.World.GetSlotLimitEntity(slotLimit.id).worldHeroSlotExpandCount.Value;
                int maxSlotExpandCount = slotLimit.maxExpand;

                // The button shows only below the max, the same condition that
                // UpdateUnexpandableAlarmPanel inverts.
                ExpandButtonPanel.gameObject.SetActive(currSlotExpandCount < maxSlotExpandCount);
                
                // When no record exists for the next expansion, the button is set dark.
                SlotLimitCount slotLimitCount = Contexts.GameData.Get<SlotLimitCount>(string.Format("{0}_{1}", slotLimit.id, currSlotExpandCount + 1));

                if (slotLimitCount != null)
                {
                    // The button is Normal when HasConsumable reports that the player can pay
                    // costDiamond diamonds, and Dark otherwise.
                    var costValu = ValuObj.CreateValuCRN(CrnType.diamond, slotLimitCount.costDiamond);
                    if (Contexts.World.HasConsumable(costValu))
                    {
                        ExpandButtonPanel.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal, false);
                    }
                    else
                    {
                        ExpandButtonPanel.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark, false);
                    }

                }
                else
                {
                    ExpandButtonPanel.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark, false);
                }

            }
        }

        private void UpdateUnexpandableAlarmPanel()
        {
            SlotLimit slotLimit = Contexts.GameData.GetList<SlotLimit>().Find(item => item.id.Equals(_slotLimitId));
            if (slotLimit != null)
            {
                int currSlotExpandCount = Contexts.World.GetSlotLimitEntity(slotLimit.id).worldHeroSlotExpandCount.Value;
                int maxSlotExpandCount = slotLimit.maxExpand;

                // The exact inverse of the button's visibility, so one of the two shows whenever
                // the SlotLimit record exists.
                UnexpandableAlarmPanel.gameObject.SetActive(currSlotExpandCount >= maxSlotExpandCount);
            }
        }


        public void OnClickUnexpandableButton()
        {
            FF.UIOpener.OpenToastMessage("EXPAND_INVENTORY_POPUP_FULLY_EXPANDED");
        }


        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
