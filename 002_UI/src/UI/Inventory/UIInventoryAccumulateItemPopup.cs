/*
 * Drives a slider popup for inventory items used in bulk: gacha pieces, unit pieces and gacha
 * tickets. Initialize runs the base setup and fills the icon and texts. It then sets the slider
 * range by item category, refreshes the count text and slider-dependent values, and blocks the
 * slider when nothing can be used. The same category test picks the slider range, the count text
 * style and, on confirm, which server command is built. Other categories leave the slider and text
 * untouched, and confirm then does nothing. Confirm checks the owned count and the slider value,
 * showing a toast when either falls short, before handing the request to OpenResultPopup.
 */
using FF;
using FF.Param;
using FF.Types.Valu;
using GameData.JsonObject;
using GameEnums;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Inventory
{
    public class UIInventoryAccumulateItemPopup : UIInventoryPopupWithSlider
    {
        #region Constant Variable
        private const string API_COMMAND_USE_GACHA_PIECE = "inven/useGachaPiece";
        private const string API_COMMAND_USE_GACHA_TICKET = "inven/useGachaTicket";
        private const string API_COMMAND_USE_UNIT_PIECE = "inven/useUnitPiece";
        #endregion

        #region Serialize Variables
        /// <summary>
        /// Colour for the count text when not even one use is possible.
        /// </summary>
        [SerializeField] private Color m_kCountTextColor;
        #endregion

        #region Override Function
        public override void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            base.Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID, bOnlyInfo);

            SetMainIcon();
            SetItemNameText();
            SetSubNameText();
            SetDescriptionText();
            SetHasCountText(kValuObj.GetCount());

            // The range is set before the text and touch blocker, because both read maxValue.
            SetSliderMinMaxValue();
            UpdateItemCountText((int)m_kSlider.minValue, (int)m_kSlider.maxValue);
            UpdateSliderValueChanaged(m_kSlider.value);
            UpdateTouchBlocker();
        }

        private void SetSliderMinMaxValue()
        {
            Item kItemData = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
            if (kItemData.Category == ItemCategory.gachapiece)
            {
                // Pieces are spent in groups: gpCount for gacha pieces and upCount for unit
                // pieces.
                SetPieceSliderMinMaxValue(kItemData.gpCount);
            }
            else if (kItemData.Category == ItemCategory.unitpiece)
            {
                SetPieceSliderMinMaxValue(kItemData.upCount);
            }
            else if (kItemData.Category == ItemCategory.gachaticket)
            {
                SetGachaTicketSliderMinMaxValue();
            }
        }

        private void SetPieceSliderMinMaxValue(int nOneTimeUseAmount)
        {
            WorldEntity worldItemEntity = s_kWorldContext.GetItemEntity(m_kValuObj.ITM.itemID);
            // Integer division gives whole uses; for example, 25 pieces at 10 per use allow 2, and
            // 9 pieces allow 0.
            int nMaxCount = worldItemEntity.worldInvenItemCount.Value / nOneTimeUseAmount;

            // The range starts at 0 and the value starts at the max, so the popup opens set to use
            // everything possible. With a max of 0 the slider sits at 0.
            m_kSlider.minValue = 0f;
            m_kSlider.maxValue = nMaxCount;
            m_kSlider.value = m_kSlider.maxValue;
        }

        private void SetGachaTicketSliderMinMaxValue()
        {
            WorldEntity worldItemEntity = s_kWorldContext.GetItemEntity(m_kValuObj.ITM.itemID);
            // Each ticket is one use, so the max is simply the owned count.
            int nMaxCount = worldItemEntity.worldInvenItemCount.Value;

            m_kSlider.minValue = 0f;
            m_kSlider.maxValue = nMaxCount;
            m_kSlider.value = m_kSlider.maxValue;
        }

        protected override void UpdateItemCountText(int nCurrentValue, int nMaxValue)
        {
            Item kItemData = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);

            if (kItemData.Category == ItemCategory.gachapiece ||
                kItemData.Category == ItemCategory.unitpiece)
            {
                UpdatePieceItemCountText(nCurrentValue, nMaxValue);
            }

            else if (kItemData.Category == ItemCategory.gachaticket)
            {
                UpdateGachaTicketItemCountText(nCurrentValue, nMaxValue);
            }
        }

        private void UpdatePieceItemCountText(int nCurrentValue, int nMaxValue)
        {
            string strFirstColor = null;
            string strColorStart = null;
            string strColorEnd = null;

            string strText = null;

            // A max of 0 means not one use fits. The text is then wrapped in a rich-text colour
            // tag built from m_kCountTextColor as RRGGBBAA hex, giving "<color=#hex>0/0</color>".
            if (nMaxValue == 0)
            {
                strFirstColor = ColorUtility.ToHtmlStringRGBA(m_kCountTextColor);
                strColorStart = string.Format("<color=#{0}>", strFirstColor);
                strColorEnd = @"</color>";

                strText = strColorStart + nCurrentValue + '/' + nMaxValue + strColorEnd;
            }

            else
            {
                strText = nCurrentValue + "/" + nMaxValue;
            }

            m_kCountText.text = strText;
        }

        private void UpdateGachaTicketItemCountText(int nCurrentValue, int nMaxValue)
        {
            string strText = nCurrentValue + "/" + nMaxValue;

            m_kCountText.text = strText;
        }

        private void UpdateTouchBlocker()
        {
            // A max of 0 leaves nothing to pick, so the blocker covers the slider.
            if (m_kSlider.maxValue == 0f)
            {
                SetBlockSlider(true);
            }

            else
            {
                SetBlockSlider(false);
            }
        }

        public override void OnClickConfirmButton()
        {
            Item kItemData = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
            if (kItemData.Category == ItemCategory.gachapiece)
            {
                ExecuteUseGachaPiece();
            }
            else if (kItemData.Category == ItemCategory.gachaticket)
            {
                ExecuteUseGachaTicket();
            }
            else if (kItemData.Category == ItemCategory.unitpiece)
            {
                ExecuteUseUnitPiece();
            }
        }

        private void ExecuteUseGachaPiece()
        {
            WorldEntity kWorldEntity = Contexts.World.GetItemEntity(m_kValuObj.ITM.itemID);
            Item kItemData = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);

            int nHasItemCount = kWorldEntity.worldInvenItemCount.Value;
            InvenUseGachaPiece kInvenUseGachaPieceParam = null;

            // Owning fewer pieces than one use needs shows a toast and sends no request; the
            // slider check only runs after this.
            if (nHasItemCount < kItemData.gpCount)
            {
                UIOpener.OpenToastMessage("TOASTMSG_CAN_NOT_USE");
                return;
            }

            // A slider at 0 means no amount was chosen, which is always the case when the max is
            // 0.
            if (m_kSlider.value == 0 )
            {
                UIOpener.OpenToastMessage("TOASTMSG_NOT_SET_AMOUNT_USE_ITEM");
                return;
            }

            // Sends the slider value as the number of uses, with the item id taken from game data.
            kInvenUseGachaPieceParam = new InvenUseGachaPiece() { itemID = kItemData.id, times = (int)m_kSlider.value };

            OpenResultPopup(ID_LOADING_WINDOW, API_COMMAND_USE_GACHA_PIECE, kInvenUseGachaPieceParam);
        }

        private void ExecuteUseGachaTicket()
        {
            if (m_kSlider.value == 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_NOT_SET_AMOUNT_USE_ITEM");
                return;
            }

            // Tickets send the slider value as count. The slider max is the only bound on it here,
            // since no owned-count check runs first.
            InvenUseGachaTicket kInvenUseGachaTicket = new InvenUseGachaTicket() { itemID = m_kValuObj.ITM.itemID, count = (int)m_kSlider.value };

            OpenResultPopup(ID_LOADING_WINDOW, API_COMMAND_USE_GACHA_TICKET, kInvenUseGachaTicket);
        }

        private void ExecuteUseUnitPiece()
        {
            WorldEntity kWorldEntity = Contexts.World.GetItemEntity(m_kValuObj.ITM.itemID);
            Item kItemData = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);

            int nHasItemCount = kWorldEntity.worldInvenItemCount.Value;
            InvenUseUnitPiece kInvenUseUnitPieceParam = null;

            // Same flow as gacha pieces, but checked against upCount.
            if (nHasItemCount < kItemData.upCount)
            {
                UIOpener.OpenToastMessage("TOASTMSG_CAN_NOT_USE");
                return;
            }

            if (m_kSlider.value == 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_NOT_SET_AMOUNT_USE_ITEM");
                return;
            }

            kInvenUseUnitPieceParam = new InvenUseUnitPiece() { itemID = kItemData.id, times = (int)m_kSlider.value };

            OpenResultPopup(ID_LOADING_WINDOW, API_COMMAND_USE_UNIT_PIECE, kInvenUseUnitPieceParam);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Resets the serialized colour to default(Color) after the base cleanup.
            Color empty = new Color();
            m_kCountTextColor = empty;
        }
        #endregion
    }
} // namespace UI.Inventory
