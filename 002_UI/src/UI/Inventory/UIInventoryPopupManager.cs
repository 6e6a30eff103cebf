/*
 * Opens the matching inventory detail popup for a tapped icon. Initialize fills a
 * category-to-prefab table and caches the world and game data contexts, and it must run before
 * OpenPopup. OpenPopup dispatches on the popup type. Inventory items and currencies go through
 * ExecuteOpenPopup with a prefab name and text ids. Relics and gear open their own prefabs and
 * initialise them in the load callback. Destroy empties the table and drops the cached contexts.
 */
using System.Collections.Generic;

using UnityEngine;
using FF;
using FENVOLIA.Backend;
using GameData.JsonObject;
using FF.Param;
using UI.IconInfos;
using UI.IconGrids;
using GameEnums;
using Types = FF.Types;

namespace UI.Inventory
{
    public class UIInventoryPopupManager 
    {
        #region Constant Variable
        private const string PATH_CONCERT_SCORE_POPUP = "ConcertScoreDetailPopup";
        private const string PATH_GEAR_DETAIL_INFO_POPUP = "GearDetailInfoPopup";
        private const string PATH_AVAILABLE_POPUP = "InventoryAvailablePopup";
        private const string PATH_CURRENCY_POPUP = "InventoryCurrencyPopup";
        private const string PATH_UNAVAILABLE_POPUP = "InventoryUnavailablePopup";
        private const string PATH_SELECTABLE_POPUP = "MultipleChoiceRewardBoxSingular";
        private const string PATH_SOUL_DETAIL_INFO_POUP = "InventorySoulDetailPopup";
        #endregion

        #region Variables
        /// <summary>
        /// Maps a category to a prefab name. Items of a listed category open that prefab; all
        /// others fall back to the unavailable popup.
        /// </summary>
        private Dictionary<ItemCategory, string> m_dicPopupPrefabPath = null;
        /// <summary>
        /// Set in Initialize; null before that call and after Destroy.
        /// </summary>
        private WorldContext s_kWorldContext = null;
        private Meta.GameDataService s_kGameDataService = null;
        #endregion

        #region Public Functions
        public UIInventoryPopupManager()
        {
            m_dicPopupPrefabPath = new Dictionary<ItemCategory, string>();
        }

        public void Initialize()
        {
            // Dictionary.Add throws on a key already present, so Initialize can't be called twice
            // on one instance.
            m_dicPopupPrefabPath.Add(ItemCategory.gachaticket, PATH_AVAILABLE_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.gachapiece, PATH_AVAILABLE_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.unitpiece, PATH_AVAILABLE_POPUP);

            // the kinds the currency popup uses (UIInventoryCurruncyItemPopup: all stage drops, box, stage drop)
            m_dicPopupPrefabPath.Add(ItemCategory.stagedropall, PATH_CURRENCY_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.valubox, PATH_CURRENCY_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.stagedrop, PATH_CURRENCY_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.selectable, PATH_SELECTABLE_POPUP);
            m_dicPopupPrefabPath.Add(ItemCategory.Misc, PATH_UNAVAILABLE_POPUP);

            m_dicPopupPrefabPath.Add(ItemCategory.Soul, PATH_SOUL_DETAIL_INFO_POUP);

            s_kWorldContext = Contexts.World;
            s_kGameDataService = Contexts.GameData;
        }

        public void OpenPopup(EInventoryPopupType eType, IconInfo kIconInfo)
        {
            // Popup types not listed here open nothing.
            switch (eType)
            {
                case EInventoryPopupType.INVEITEM_POPUP:
                    OpenInvenItemPopup(kIconInfo);
                    break;
                case EInventoryPopupType.CURRENCY_POPUP:
                    OpenCurrencyPopup(kIconInfo);
                    break;
                case EInventoryPopupType.RELIC_POPUP:
                    OpenRelicPopup(kIconInfo);
                    break;
                case EInventoryPopupType.GEAR_POPUP:
                    OpenGearPopup(kIconInfo);
                    break;
            }
        }
        #endregion

        #region Private Functions
        private void OpenInvenItemPopup(IconInfo kIconInfo)
        {
            // Direct cast: a kIconInfo that isn't an InvenIconInfo throws InvalidCastException.
            InvenIconInfo kInvenIconInfo = (InvenIconInfo)kIconInfo;

            Item kItemData = s_kGameDataService.GetItem(kInvenIconInfo.GetItemID());
            Types.Valu.ValuObj valuObj = Types.Valu.ValuObj.CreateValuITM(kInvenIconInfo.GetItemID(), kInvenIconInfo.GetCount());

            string strPrefabPath = string.Empty;
            string strNameTextID = string.Empty;
            string strDescTextID = string.Empty;
            string strSubCatNameTextID = string.Empty;

            // The path and text ids are filled only when the world entity is flagged for the
            // inventory. Otherwise all four stay empty and are passed on as they are.
            if (s_kWorldContext.GetItemEntity(kItemData.id).isWorldInvenItemForInven)
            {
                // Unlisted categories fall back to the unavailable popup.
                if (m_dicPopupPrefabPath.TryGetValue(kItemData.Category, out strPrefabPath) == false)
                {
                    strPrefabPath = PATH_UNAVAILABLE_POPUP;
                }

                strNameTextID = kItemData.NameText;
                strDescTextID = kItemData.DescText;
                strSubCatNameTextID = kItemData.SubCatTextID;
            }

            ExecuteOpenPopup(strPrefabPath, valuObj, strNameTextID, strDescTextID, strSubCatNameTextID);
        }

        private void OpenRelicPopup(IconInfo kIconInfo)
        {
            // The popup is initialised in the load callback with the relic id from the depot icon.
            // A kIconInfo of another type makes the as-cast yield null.
            UIOpener.OpenMenuUI("ui_villageconcert", PATH_CONCERT_SCORE_POPUP, (go) =>
            {
                RelicDetailInfoPopup popup = go.GetComponent<RelicDetailInfoPopup>();
                Types.ColdRelicID coldRelicID = (kIconInfo as DepotIconInfo).GetColdRelicID();
                popup.Init(coldRelicID.relicID);
            });
        }

        private void OpenCurrencyPopup(IconInfo kIconInfo)
        {
            CurrencyIconInfo kCurrIconInfo = (CurrencyIconInfo)kIconInfo;
            
            long nCurrencyValue = kCurrIconInfo.GetAmount();

            Types.Valu.ValuObj valuObj = Types.Valu.ValuObj.CreateValuCRN(kCurrIconInfo.GetCurrencyType(), nCurrencyValue);
            // Currencies always open the unavailable popup, with text ids looked up from the
            // currency value object.
            string strPrefabPath = PATH_UNAVAILABLE_POPUP;
            string strNameTextID = Contexts.GameData.GetValuNameText(valuObj);
            string strDescTextID = Contexts.GameData.GetValuDescTextID(valuObj);
            string strSubNameTextID = Contexts.GameData.GetValuCategoryTextID(valuObj);

            ExecuteOpenPopup(strPrefabPath, valuObj, strNameTextID, strDescTextID, strSubNameTextID);
        }

        private void OpenGearPopup(IconInfo kIconInfo)
        {
            UIOpener.OpenMenuUI("ui_gear", PATH_GEAR_DETAIL_INFO_POPUP, (go) =>
            {
                GearDetailInfoPopup.UIGearDetailInfoPopup popup = go.GetComponent<GearDetailInfoPopup.UIGearDetailInfoPopup>();
                int nEntityID = ((ArmoryIconInfo)kIconInfo).EntityID;
                // Opened as a cold-gear view of the icon's entity id.
                popup.Initialize(GearDetailInfoPopup.EGearDetailInfoType.COLD_GEAR, nEntityID, -1, null);
            });
            
        }

        private void ExecuteOpenPopup(string strPrefabPath, Types.Valu.ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID)
        {
            UIOpener.OpenMenuUI("ui_inven", strPrefabPath, (go) =>
            {
                // Every inventory and currency popup prefab must carry a UIInventoryPopup
                // component, which receives the value object and text ids.
                go.GetComponent<UIInventoryPopup>().Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID);
            });
        }

        public void Destroy()
        {
            // After Destroy the table is null, so a later OpenPopup or Initialize on this instance
            // fails.
            m_dicPopupPrefabPath.Clear();
            m_dicPopupPrefabPath = null;

            s_kWorldContext = null;
            s_kGameDataService = null;
        }
        #endregion
    }
}
