/*
 * Drives the popup for using currency-granting inventory items (valubox, stagedrop, stagedropall).
 * The slider picks how many items to use, and the code previews the resulting currency amounts.
 * Initialize fills the shared popup fields and places one cached currency thumbnail in each of up
 * to three StageDropList slots. It then sizes the slider from the world inventory count and
 * refreshes the preview texts. Every slider change recomputes the per-slot amounts. On confirm,
 * the item ID and count are sent through OpenResultPopup to the matching inven API command, and
 * OnDestroy returns the thumbnails to the Common object cache.
 */
using GameEnums;
using GameData.JsonObject;
using Utilities;
using UI.Icons;
using FF.Res;
using FF;
using FF.Param;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;
using FF.Types;
using System;
using FF.Types.Valu;
using Text = UnityEngine.UI.Text;

namespace UI.Inventory
{
    public class UIInventoryCurruncyItemPopup : UIInventoryPopupWithSlider
    {
        const string API_COMMAND_USE_STAGE_DROP = "inven/useStageDrop";
        const string API_COMMAND_USE_VALU_BOX = "inven/useValuBox";

        const string STAGE_DROP_TYPE_CRYSTAL = "crystal";
        const string STAGE_DROP_TYPE_GOLD = "gold";

        /// <summary>
        /// One preview slot: the root that is shown or hidden, the parent for the thumbnail, and
        /// the text for the expected amount. The thumbnail is assigned at runtime, so it is hidden
        /// from the inspector.
        /// </summary>
        [Serializable]
        public class StageDrop
        {
            public GameObject m_kObject;
            public Transform m_kExpectedCurrencyImageBase;
            public Text m_kExpectedValueText;
            [HideInInspector] public GameObject m_kExpectedCurrencyImage;
        }

        /// <summary>
        /// Slots are addressed by index 0 to 2. Slot 0 holds the single stagedrop currency, or
        /// crystal for stagedropall, with gold in slot 1 and Relic in slot 2. For valubox, slot i
        /// matches vbValus[i].
        /// </summary>
        public List<StageDrop> StageDropList;

        public override void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            base.Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID, bOnlyInfo);

            SetMainIcon();
            SetItemNameText();
            SetSubNameText();
            SetHasCountText(kValuObj.GetCount());
            // This explicitly calls the base implementation, so the text shown here comes from
            // UIInventoryPopup, not from the override in this class.
            base.SetDescriptionText();
            SetValueTypeIcon();
            UpdateExpectedValueText((int)m_kSlider.value);
            SetSliderMinMaxValue();
            UpdateItemCountText((int)m_kSlider.minValue, (int)m_kSlider.maxValue);
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        /// <summary>
        /// For both stagedrop kinds, the description number is scaled by the count held. For
        /// example, desc0 10 with 5 items held shows 50. A valubox shows desc0 unscaled.
        /// </summary>
        protected override void SetDescriptionText()
        {
            var kItemInfo = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);

            long nDesc0 = kItemInfo.GetNumberForDesc0();
            long nItemCount = m_kValuObj.GetCount();

            switch (kItemInfo.Category)
            {
                case GameEnums.ItemCategory.stagedropall:
                    m_kInfoText.SetText(m_strDescTextID, nDesc0 * nItemCount);
                    break;
                case GameEnums.ItemCategory.stagedrop:
                    m_kInfoText.SetText(m_strDescTextID, nDesc0 * nItemCount);
                    break;
                case GameEnums.ItemCategory.valubox:
                    m_kInfoText.SetText(m_strDescTextID, nDesc0);
                    break;
                default:
                    m_kInfoText.SetText(m_strDescTextID);
                    break;
            }
        }

        /// <summary>
        /// Categories not listed in the switch leave the slots exactly as the prefab had them.
        /// </summary>
        void SetValueTypeIcon()
        {
            var kItemInfo = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
            GameEnums.ItemCategory eCategory = kItemInfo.Category;

            switch (eCategory)
            {
                // All three slots are hidden first, so a box with fewer entries shows only as many
                // slots as it has entries.
                case GameEnums.ItemCategory.valubox:
                    SettingStageDropObject(0, false);
                    SettingStageDropObject(1, false);
                    SettingStageDropObject(2, false);
                    
                    for (int i = 0; i < kItemInfo.vbValus.Count;++i)
                        SettingStageDropObject(i, true, kItemInfo.vbValus[i].GetIconThumbnailAssetBundleName(), kItemInfo.vbValus[i].GetIconThumbnailPath());
                    break;
                case GameEnums.ItemCategory.stagedrop:
                    SettingStageDropObject(0, true, "ui_currencythumbnail", CurrencyUtil.GetThumbnailPath(kItemInfo.SDType));
                    SettingStageDropObject(1, false);
                    SettingStageDropObject(2, false);
                    break;

                case GameEnums.ItemCategory.stagedropall:
                    SettingStageDropObject(0, true, "ui_currencythumbnail", CurrencyUtil.GetThumbnailPath(CrnType.crystal));
                    SettingStageDropObject(1, true, "ui_currencythumbnail", CurrencyUtil.GetThumbnailPath(CrnType.gold));
                    SettingStageDropObject(2, true, "ui_currencythumbnail", CurrencyUtil.GetThumbnailPath(CrnType.Relic));
                    break;
            }
        }

        /// <summary>
        /// When on, takes a thumbnail from the Common cache and parents it with worldPositionStays
        /// false, so it adopts the base's local layout. When off, only the slot root is hidden.
        /// </summary>
        private void SettingStageDropObject(int index, bool on, string assetbundle = "", string path = "")
        {
            var dropObj = StageDropList[index];

            dropObj.m_kObject.SetActive(on);
            
            if(on)
            {
                dropObj.m_kExpectedCurrencyImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get(assetbundle, path);
                dropObj.m_kExpectedCurrencyImage.transform.SetParent(dropObj.m_kExpectedCurrencyImageBase, false);
            }
        }
        private void SetExpectedValueText(int index, long nCount)
        {
            var kItemInfo = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
            StageDrop dropObj = StageDropList[index];

            // Ruby amounts in a valubox are shown as the raw number. Every other amount goes
            // through FFInteger integer formatting.
            if (kItemInfo.Category == ItemCategory.valubox)
            {
                var valObj = kItemInfo.vbValus[index];
                if (valObj.Category == FF.Types.Valu.Category.CRN &&
                    valObj.CRN.Type == CrnType.RUBY)
                {
                    dropObj.m_kExpectedValueText.text = nCount.ToString();
                }
                else
                {
                    dropObj.m_kExpectedValueText.text = FFInteger.FormattedStr(nCount, FFInteger.FormatType.Integer);
                }
            }
            else
                dropObj.m_kExpectedValueText.text = FFInteger.FormattedStr(nCount, FFInteger.FormatType.Integer);
        }


        /// <summary>
        /// The maximum comes from the live world inventory count, not from the ValuObj count.
        /// Setting the value to max makes the popup start at "use all". Because that assignment
        /// changes Slider.value, it also fires the onValueChanged listener.
        /// </summary>
        void SetSliderMinMaxValue()
        {
            WorldEntity kItemInfo = s_kWorldContext.GetItemEntity(m_kValuObj.ITM.itemID);
            m_kSlider.minValue = 0;
            m_kSlider.maxValue = (float)kItemInfo.worldInvenItemCount.Value;
            m_kSlider.value = m_kSlider.maxValue;
        }

        protected override void UpdateItemCountText(int nCurrentValue, int nMaxValue)
        { 
            // Renders as "current/max", for example "3/10".
            m_kCountText.text = nCurrentValue + "/" + nMaxValue;
        }

        protected override void UpdateSliderValueChanaged(float fSliderValue)
        {
            base.UpdateSliderValueChanaged(fSliderValue);
            UpdateExpectedValueText((int)fSliderValue);
        }

        /// <summary>
        /// Each branch writes only to the slots that SetValueTypeIcon turned on for that category.
        /// </summary>
        void UpdateExpectedValueText(int nSliderValue)
        {
            var kItemInfo = Contexts.GameData.GetItem(m_kValuObj.ITM.itemID);
            long nCount = 0;
            

            if (kItemInfo.Category == ItemCategory.valubox)
            {
                for (int i = 0; i < kItemInfo.vbValus.Count; ++i)
                {
                    // The per-entry amount is computed for one use, then multiplied by the slider
                    // in long arithmetic. For example, amount 100 with slider 3 gives 300.
                    nCount = (long)GetExpectedValueByValuBox(kItemInfo, 1, i) * nSliderValue; 
                    SetExpectedValueText(i, nCount);
                }
            }
            else if (kItemInfo.Category == ItemCategory.stagedrop)
            {
                nCount = GetExpectedValueByStageDrop(kItemInfo, nSliderValue);
                SetExpectedValueText(0, nCount);
            }
            else if (kItemInfo.Category == ItemCategory.stagedropall)
            {
                nCount = GetExpectedValueByStageDropAll(kItemInfo, nSliderValue, CrnType.crystal);
                SetExpectedValueText(0, nCount);

                nCount = GetExpectedValueByStageDropAll(kItemInfo, nSliderValue, CrnType.gold);
                SetExpectedValueText(1, nCount);

                nCount = GetExpectedValueByStageDropAll(kItemInfo, nSliderValue, CrnType.Relic);
                SetExpectedValueText(2, nCount);
            }
        }

        /// <summary>
        /// GER entries contribute their count. Every other entry is read as currency and
        /// contributes CRN.amount. The (int) cast applies to nResult before the multiplication.
        /// </summary>
        int GetExpectedValueByValuBox(Item kItemInfo, int nSliderValue, int nIndex = 0)
        {
            long nResult = 0;
            ValuObj valObj = kItemInfo.vbValus[nIndex];

            if (valObj.Category == FF.Types.Valu.Category.GER && !string.IsNullOrEmpty(valObj.GER.ToString()))
            {
                nResult += valObj.GER.count;
            }
            else
            {
                nResult += valObj.CRN.amount;
            }

            return (int)nResult * nSliderValue;
        }

        /// <summary>
        /// The expected amount is sdClearCount times the idle-reward rate for the current main
        /// dungeon zone, floored at SDMinAmount and then multiplied by the slider. For example, 2 ×
        /// 150.5 = 301 is raised to a minimum of 500, and slider 3 gives 1500.
        /// </summary>
        long GetExpectedValueByStageDrop(Item kItemInfo, int nSliderValue)
        {
            int nStageID = s_kWorldContext.worldMainDungeonZone.Zone;
            var kFieldZoneInfo = Contexts.GameData.Get<FieldZoneV2>(nStageID);

            double kStageDropCrnPerClearTime = s_kWorldContext.GetIdleRewardDropCrnPerClearTime(kItemInfo.SDType, nStageID);

            double nSDClearCount = kItemInfo.sdClearCount;
            double nResult = nSDClearCount * kStageDropCrnPerClearTime;
            nResult = System.Math.Max((double)kItemInfo.SDMinAmount, nResult);

            return (long)(nSliderValue * nResult);
        }

        /// <summary>
        /// Same formula as the stagedrop case, but for the given currency and with a floor of 0
        /// instead of SDMinAmount.
        /// </summary>
        long GetExpectedValueByStageDropAll(Item kItemInfo, int nSliderValue, CrnType crn)
        {
            int nStageID = s_kWorldContext.worldMainDungeonZone.Zone;
            var kFieldZoneInfo = Contexts.GameData.Get<FieldZoneV2>(nStageID);

            int nMin = 0;

            double kStageDropCrnPerClearTime = s_kWorldContext.GetIdleRewardDropCrnPerClearTime(crn, nStageID);

            double nSDClearCount = kItemInfo.sdClearCount;
            double nResult = nSDClearCount * kStageDropCrnPerClearTime;
            nResult = System.Math.Max((double)nMin, nResult);

            return (long)(nSliderValue * nResult);
        }

        public override void OnClickConfirmButton()
        {
            // A zero count is rejected with a toast before any request is sent.
            if (m_kSlider.value <= 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_NOT_SET_AMOUNT_USE_ITEM");
                return;
            }
            var kItemInfo = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
            if(kItemInfo.Category == ItemCategory.valubox)
            {
                ExecueteValuBox();
            }
            else if(kItemInfo.Category == ItemCategory.stagedrop)
            {
                // Both stagedrop categories use the same useStageDrop command. Other categories do
                // nothing on confirm.
                ExecuteStageDropItem();
            }
            else if(kItemInfo.Category== ItemCategory.stagedropall)
            {
                ExecuteStageDropItem();
            }

        }

        /// <summary>
        /// The count is the slider value truncated to int. OpenResultPopup shows the loading window
        /// while the request runs.
        /// </summary>
        void ExecuteStageDropItem()
        {
            InvenUseStageDrop param = new InvenUseStageDrop
            {
                itemID = m_kValuObj.ITM.itemID,
                count = (int)m_kSlider.value
            };

            OpenResultPopup(ID_LOADING_WINDOW, API_COMMAND_USE_STAGE_DROP, param);
        }

        void ExecueteValuBox()
        {
            InvenUseValuBox param = new InvenUseValuBox
            {
                itemID = m_kValuObj.ITM.itemID,
                count = (int)m_kSlider.value
            };

            OpenResultPopup(ID_LOADING_WINDOW, API_COMMAND_USE_VALU_BOX, param);
        }


        /// <summary>
        /// Returns each placed thumbnail to the Common cache it was taken from, then clears the
        /// slot references.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            for (int i = 0, listCount = StageDropList.Count; i < listCount; ++i)
            {
                StageDrop dropObj = StageDropList[i];

                if (dropObj.m_kExpectedCurrencyImage != null)
                {
                    FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(StageDropList[i].m_kExpectedCurrencyImage);
                    dropObj.m_kExpectedCurrencyImage = null;
                }
                dropObj.m_kExpectedCurrencyImageBase = null;
            }
        }
    }
}
