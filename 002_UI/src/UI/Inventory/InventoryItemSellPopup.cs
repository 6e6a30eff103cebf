/*
 * Shows a sell popup for one relic held in the world depot, with the relic's icon, a gold currency
 * icon and a slider that picks how many copies to sell. Initialize must run first: it fixes the
 * relic id, fills both icons from the pool, sets the slider range from the depot count, and
 * refreshes the text and gold amount. Every slider change, whether dragged or stepped by the plus
 * and minus buttons, goes through UpdateSliderValueChanaged, which rewrites the count text and the
 * gold amount. The sell button sends the slider value to the server. On success it applies the
 * result, closes the popup and calls the callback given to Initialize.
 */
using FF;
using GameData.JsonObject;
using System;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using Views.Config;
using Text = UnityEngine.UI.Text;
using Types = FF.Types;

namespace UI.Inventory
{
    public class InventoryItemSellPopup : T2MenuUI
    {
        [SerializeField] private Transform m_kSourceIconBase = null;
        [SerializeField] private Transform m_kDestIconBase = null;
        [SerializeField] private Text m_kCountText = null;
        [SerializeField] private Slider m_kSlider = null;
        [SerializeField] private DarkableButton m_kSellButton = null;
        /// <summary>
        /// Shown when only one copy is owned, so the slider can't be dragged away from 1.
        /// </summary>
        [SerializeField] private GameObject m_kSliderTouchBlocker = null;

        private Icon m_kSourceIcon = null;
        private Icon m_kDestIcon = null;

        private string m_strRelicID = string.Empty;
        /// <summary>
        /// Built from m_strRelicID in Initialize. Its string form keys the depot lookup and the
        /// sell request, so Initialize must run before either.
        /// </summary>
        private Types.ColdRelicID m_kColdRelicIDObj = null;
        /// <summary>
        /// Invoked after a successful sale, once this popup has closed. It may be null.
        /// </summary>
        private UnityAction _closeRelicDetailInfo = null;

        #region Initialize
        public void Initialize(string strRelicID, UnityAction closeRelicDetailInfo)
        {
            m_strRelicID = strRelicID;
            m_kColdRelicIDObj = new Types.ColdRelicID( m_strRelicID);
            _closeRelicDetailInfo = closeRelicDetailInfo;

            SetSourceItemIcon(strRelicID);
            SetDestItemIcon();

            SetSliderMinMaxValue();
            UpdateItemCountText((int)m_kSlider.minValue, (int)m_kSlider.maxValue);
            // Runs after the range is set, so the text and gold match the starting slider value.
            // It overwrites the full-stack amount that SetDestItemIcon wrote.
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        private void SetSourceItemIcon(string strSellItemID)
        {
            // A repeated Initialize first hands the previous icon back to the pool, so each Get is
            // matched by one Return.
            if (m_kSourceIcon != null)
            {
                GameObjectPool<string, Icon>.Return(m_kSourceIcon);
                m_kSourceIcon = null;
            }

            Types.Valu.ValuObj inven = null;
            inven = Types.Valu.ValuObj.CreateValuRLC(strSellItemID);
            
            m_kSourceIcon =  IconPool.Instance.Get(inven, m_kSourceIconBase);
            
            m_kSourceIcon.gameObject.SetActive(true);
            m_kSourceIcon.TouchPanel.SetActive(false);
        }

        private void SetDestItemIcon()
        {
            if (m_kDestIcon != null)
            {
                GameObjectPool<string, Icon>.Return(m_kDestIcon);
                m_kDestIcon = null;
            }

            m_kDestIcon = IconPool.Instance.Get("CurrencyIcon", m_kDestIconBase);

            m_kDestIcon.gameObject.SetActive(true);
            m_kDestIcon.TouchPanel.SetActive(false);

            WorldEntity worldItemEntity = GetColdRelicEntity();
            Relic kRelicData = Contexts.GameData.Get<Relic>(m_strRelicID);
            // Gold is the grade's unit price times the whole depot count; for example, price 100
            // and 5 copies give 500. Initialize soon replaces this with price times the slider
            // value.
            long longAmount = Contexts.GameData.Get<RelicSellPrice>((int)kRelicData.grade_s).priceAmt * worldItemEntity.worldDepotColdRelicCount.Value;

            ((CurrencyIcon)m_kDestIcon).Init("Gold", longAmount, false, null);
        }

        private void UpdateDestItemAmount()
        {
            Relic kRelicData = Contexts.GameData.Get<Relic>(m_strRelicID);
            // Uses the raw slider value; for example, unit price 100 and value 3 give 300.
            long longAmount = Contexts.GameData.Get<RelicSellPrice>((int)kRelicData.grade_s).priceAmt * (long)m_kSlider.value;
            ((CurrencyIcon)m_kDestIcon).SetAmount(longAmount);
        }

        private void SetSliderMinMaxValue(Item kItemData)
        {
            WorldEntity worldItemEntity = Contexts.World.GetItemEntity(kItemData.id);
            int nNeedItemCount = kItemData.gpCount;
            // Integer division: 7 owned at 3 per use gives a max of 2.
            int nMaxCount = worldItemEntity.worldInvenItemCount.Value / nNeedItemCount;

            m_kSlider.minValue = 1f;
            m_kSlider.maxValue = (float)nMaxCount;
            m_kSlider.value = m_kSlider.minValue;
        }

        private void SetSliderMinMaxValue()
        {
            WorldEntity worldItemEntity = GetColdRelicEntity();
            long nItemPrice = worldItemEntity.worldDepotColdRelicCount.Value;
            m_kSlider.minValue = 1f;
            m_kSlider.maxValue = (float)nItemPrice;
            // With a single copy the range becomes 0..1, the value is pinned at 1 and the blocker
            // is shown. Otherwise the range is 1..count, starting at 1; for example, 4 copies give
            // 1..4.
            if (nItemPrice == 1)
            {
                m_kSlider.minValue = 0f;
                m_kSlider.value = m_kSlider.maxValue;
                m_kSliderTouchBlocker.SetActive(true);
            }
            else
                m_kSlider.value = m_kSlider.minValue;
        }
        #endregion

        #region Button Function
        public void UpdateSliderValueChanaged(float fSliderValue)
        {
            // This floor of 1 applies only to the count text; UpdateDestItemAmount reads the
            // slider itself.
            if (fSliderValue <= 0f)
            {
                fSliderValue = 1f;
            }
            UpdateItemCountText((int)fSliderValue, (int)m_kSlider.maxValue);
            UpdateDestItemAmount();
        }

        private void UpdateItemCountText(int nCurrentValue, int nMaxValue)
        {
            string strFirstColor = null;
            string strColorEnd = null;

            string strText = null;

            // Both colour strings are null and concatenate as empty, so both branches print the
            // same "current/max" text, such as "3/5".
            if (nMaxValue == 0)
            {
                strText = strFirstColor + nCurrentValue + '/' + nMaxValue + strColorEnd;
            }

            else
            {
                strText = nCurrentValue + "/" + nMaxValue;
            }

            m_kCountText.text = strText;
        }

        public void OnClickMinusButton()
        {
            int nCurrent = (int)m_kSlider.value;
            --nCurrent;
            
            // Clamps at 1, so even with the single-copy range of 0..1 the minus button can't reach
            // 0.
            if (nCurrent <= 1)
            {
                nCurrent = 1;
            }
            m_kSlider.value = nCurrent;
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        public void OnClickPlusButton()
        {
            int nCurrent = (int)m_kSlider.value;
            ++nCurrent;

            // Caps at maxValue; Unity's Slider also clamps any assigned value to its range.
            if (nCurrent > m_kSlider.maxValue)
            {
                nCurrent = (int)m_kSlider.maxValue;
            }

            m_kSlider.value = nCurrent;
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        private void SetBlockSlider(bool bIsActive)
        {
            m_kSliderTouchBlocker.SetActive(bIsActive);
        }

        private WorldEntity GetColdRelicEntity()
        {
            // Returns null when the id's string form is empty; otherwise the world lookup supplies
            // the entity.
            if (String.IsNullOrEmpty(m_kColdRelicIDObj.ToString()))
            {
                return null;
            }

            return Contexts.World.GetColdRelicEntity(m_kColdRelicIDObj.ToString());
        }

        #region Sell Function
        /// <summary>
        /// Sells the slider's count of the relic (gallery/sellRelicV2); on the answer this popup and the relic's detail
        /// close.
        /// </summary>
        public void OnClickSellButton()
        {
            var param = new FF.Param.GallerySellRelicV2(m_kColdRelicIDObj.ToString(), (int)m_kSlider.value);
            // The loading UI is opened and closed under the API name. It is closed first in the
            // callback, so it goes away whether or not the call succeeded.
            UIOpener.OpenLoadingUI("gallery/sellRelicV2");
            Contexts.Start.Server.CallSeqNoAPI("gallery/sellRelicV2", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("gallery/sellRelicV2");
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.GallerySellRelicV2>(l3FuncRes);
                // On failure nothing is applied and the popup stays open.
                if (!res.IsOK)
                    return;
                // World changes are applied before closing, so the world already holds the
                // post-sale state when the detail callback runs.
                Contexts.World.ApplyChanges(res);
                Close();
                _closeRelicDetailInfo?.Invoke();
            });
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Pooled icons are also returned on destroy, so none stay checked out after the popup
            // is gone.
            if (m_kSourceIcon != null)
            {
                GameObjectPool<string, Icon>.Return(m_kSourceIcon);
                m_kSourceIcon = null;
            }

            if (m_kDestIcon != null)
            {
                GameObjectPool<string, Icon>.Return(m_kDestIcon);
                m_kDestIcon = null;
            }

            m_kSourceIconBase = null;
            m_kDestIconBase = null;
            m_kCountText = null;
            m_kSlider = null;
            m_kSellButton = null;
            m_kSliderTouchBlocker = null;
            m_strRelicID = string.Empty;
            m_kColdRelicIDObj = null;
        }
        #endregion
        #endregion
    }
} // namespace UI.Inventory
