/*
 * A single currency or item counter in the top bar. Initialize caches the RectTransform and
 * prepares the amount text listener. UpdateBoardInfo records the type, swaps the icon unless the
 * icon is static, refreshes the amount and shows the board. Clicking opens an inventory info popup
 * with name, description and category text, read from currency data when the type maps to a
 * currency and from item data otherwise. Icons are borrowed from the common game object cache and
 * returned when replaced or when the board is destroyed.
 */
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Asset;
using UI.Inventory;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI
{
    public class BoardCommonValu : MonoBehaviour
    {
        /// <summary>
        /// When set, the prefab's own icon is kept and SetIconImage is never called.
        /// </summary>
        [SerializeField] private bool m_bIsIconStaticBoard;
        [SerializeField] private Transform m_kIconImageBase = null;
        [SerializeField] private ConsumableAmountTextListener m_kAmountTextListener = null;

        /// <summary>
        /// The icon instance borrowed from the common cache; it is returned before another is
        /// taken, so only one is held at a time.
        /// </summary>
        private GameObject m_kIconImage = null;
        private RectTransform m_kRectTransform = null;

        public RectTransform RectTransform { get { return m_kRectTransform; } }

        private GameEnums.EValuBoardCurrencyType _type;

        public void Initialize()
        {
            m_kRectTransform = gameObject.GetComponent<RectTransform>();
            m_kAmountTextListener.Initialize();
        }



        public void UpdateBoardInfo(GameEnums.EValuBoardCurrencyType eType)
        {
            _type = eType;

            if (!m_bIsIconStaticBoard)
            {
                SetIconImage(eType);
            }

            m_kAmountTextListener.UpdateConsumableTextInfo(eType);
            gameObject.SetActive(true);
        }

        public void OnClickCurrencyInfoButton()
        {
            ValuObj valuObj = null;
            string strNameTextID = string.Empty;
            string strDescTextID = string.Empty;
            string strSubNameTextID = string.Empty;

            var CrnType = _type.ToCurrencyType();

            // Types that map to a currency read their amount from the vault; all other types are
            // treated as inventory items.
            if (CrnType != CrnType.none)
            {
                long amount = Contexts.World.GetVaultCurrency(CrnType);
                valuObj = ValuObj.CreateValuCRN(CrnType, amount);
                strNameTextID = Contexts.GameData.GetValuNameText(valuObj);
                strDescTextID = Contexts.GameData.GetValuDescTextID(valuObj);
                strSubNameTextID = Contexts.GameData.GetValuCategoryTextID(valuObj);
            }
            else
            {  
               // The enum name itself is used as the item ID for the count, the item data and the
               // popup.
               string ItemID = _type.ToString();
                int amount = Contexts.World.GetInvenItemCount(ItemID);
                valuObj = ValuObj.CreateValuITM(ItemID, amount);
                Item itemData = Contexts.GameData.GetItem(ItemID);
                strNameTextID = itemData.NameText;
                strDescTextID = itemData.DescText;
                strSubNameTextID = itemData.SubCatTextID;
            }

            // The values are captured now and applied in the callback once the popup object
            // exists.
            UIOpener.OpenMenuUI("ui_inven", "InventoryUnavailablePopup", go =>
            {
                go.GetComponent<UI.Inventory.UIInventoryPopup>().Initialize(
                   valuObj
                   , strNameTextID
                   , strDescTextID
                   , strSubNameTextID
                   );
            });
        }

        private void SetIconImage(GameEnums.EValuBoardCurrencyType eType)
        {
            if (m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            // Currency thumbnails are found by currency type name, item thumbnails under
            // "material/" plus the enum name.
            if (eType.ToCurrencyType() != CrnType.none)
            {
                m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui_currencythumbnail", $"{eType.ToCurrencyType()}", m_kIconImageBase);
                
            }
            else
            {
                m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui_itemthumbnail", "material/" + eType.ToString(), m_kIconImageBase);
                
            }

            // If the cache returns nothing, the board is left without an icon.
            if (m_kIconImage == null)
                return;


            m_kIconImage.gameObject.SetActive(true);
        }

        private void OnDestroy()
        {
            if (m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            m_kIconImageBase = null;  // 부모와 연관을 끊어줌
            m_kAmountTextListener = null;
        }
    }
}
