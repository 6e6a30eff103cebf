/*
 * Shows one gacha button's price and starts a recruit through a TrainStationGachaBridge when
 * clicked. UpdateGachaButton loads the train, menu, run and schedule and derives the current cost
 * from world state; the icon and amount text follow that cost and turn red when it cannot be paid.
 * On click the button pushes its state into the bridge and asks whether the gacha can start. Only
 * then does it ask the bridge to open the recruit popup with the train animation on.
 */
using System;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static FF.GameInst;
using FF.Param;
using FF.Types.Valu;
using Events;
using GameEnums;
using UI.Village.TrainStation;
using Utilities;
using ContOpenInst = FF.GameOpera.JsonObject.ContOpenInst;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
    public class TrainStationGachaButton : MonoBehaviour
    {
        [SerializeField] UI.ButtonComponents.DarkableButton m_kGachaButton;
        [SerializeField] Transform m_kIconImageBase;
        [SerializeField] Text m_kCurrencyAmountText;
        
        /// <summary>
        /// MAX until UpdateGachaButton runs.
        /// </summary>
        GameEnums.ETrainType m_eCurrentTrainType = GameEnums.ETrainType.MAX;

        ETrainStationGachaButtonType m_eButtonType;

        /// <summary>
        /// Icon taken from the common object cache; it goes back to the cache before a new one is
        /// taken.
        /// </summary>
        GameObject m_kIconImage;

        ContOpenInst m_kContOpenInst;
        GachaMenu m_kGachaMenu;
        GachaRun m_kGachaRun;
        ValuObj m_kCostValuObj;
        int m_nCostNo = -1;

        TrainStationGachaBridge m_kGachaBridge;
        
        /// <summary>
        /// Must run before any click, since OnClickGachaButton uses the bridge.
        /// </summary>
        public void Initialize(ETrainStationGachaButtonType eButtonType, TrainStationGachaBridge kGachaBridge)
        {
            m_eButtonType = eButtonType;
            m_kGachaBridge = kGachaBridge;
        }

        /// <summary>
        /// The schedule is optional; only region and pickup trains read it.
        /// </summary>
        public void UpdateGachaButton(GameEnums.ETrainType eTrainType, GachaMenu kGachaMenu, GachaRun kGachaRun, ContOpenInst kContOpenInst = null)
        {
            m_eCurrentTrainType = eTrainType;
            m_kContOpenInst = kContOpenInst;
            
            m_kGachaMenu = kGachaMenu;
            m_kGachaRun = kGachaRun;

            m_nCostNo = Contexts.World.GetCurrentCostNoForGacha(m_kGachaRun);
            m_kCostValuObj = m_kGachaRun.GetCostValu(m_nCostNo);

            SetCurrencyImage(m_kCostValuObj);
            SetCurrencyAmountText(m_kCostValuObj);
        }
        
        /// <summary>
        /// Re-reads the cost number from the updated world state and refreshes the icon and text to
        /// match.
        /// </summary>
        public void UpdateButtonAfterRecuitFinish()
        {
            m_nCostNo = Contexts.World.GetCurrentCostNoForGacha(m_kGachaRun);
            m_kCostValuObj = m_kGachaRun.GetCostValu(m_nCostNo);
            
            SetCurrencyImage(m_kCostValuObj);
            SetCurrencyAmountText(m_kCostValuObj);
        }
        
        /// <summary>
        /// Currency costs use the currency thumbnail bundle, and item costs use the item's
        /// thumbnail path, or an empty path if it has none. Any other category leaves no icon.
        /// </summary>
        void SetCurrencyImage(ValuObj kValuObj)
        {
            if (m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            Item itemData = null;

            switch (kValuObj.Category)
            {
                case Category.CRN:
                    m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui_currencythumbnail",
                        Currency.GetThumbnailPath(kValuObj.CRN.type));
                    break;

                case Category.ITM:
                    itemData = Contexts.GameData.Get <Item>(kValuObj.ITM.itemID);
                    m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui_itemthumbnail",
                        itemData.ThumbnailPath ?? "");
                    break;
            }

            if (m_kIconImage != null)
            {
                m_kIconImage.transform.SetParent(m_kIconImageBase.transform, false);
            }
        }

        /// <summary>
        /// Paid diamonds use the jewel format and other amounts the default format; the text is red
        /// when the player cannot pay.
        /// </summary>
        void SetCurrencyAmountText(ValuObj kValuObj)
        {
            bool bHasEnough = Contexts.World.HasConsumable(kValuObj);

            long amount = 0;
            switch (kValuObj.Category)
            {
                case Category.CRN:
                    amount = kValuObj.CRN.amount;
                    m_kCurrencyAmountText.text = kValuObj.CRN.Type == CrnType.paiddia ? FFInteger.FormattedStr(value: amount, type: FFInteger.FormatType.JEWEL) : FFInteger.FormattedStr(amount);
                    break;

                case Category.ITM:
                    amount = kValuObj.ITM.count;
                    m_kCurrencyAmountText.text = FFInteger.FormattedStr(amount);
                    break;
            }

            m_kCurrencyAmountText.color = bHasEnough ? Color.white : Color.red;
        }

        public void OnClickGachaButton()
        {
            // A region train whose stored schedule is no longer the current region opening is
            // refreshed instead of started. A toast is shown and handlers are told to update their
            // instance.
            if (m_eCurrentTrainType == GameEnums.ETrainType.REGION_TRAIN)
            {
                if (m_kContOpenInst.openID != Contexts.Start.GetGDGachaRegionOpenForNow().openID)
                {
                    ExecuteEvents.EventFunction<IRegionTrainUpdatecoInstEventHandler> eventFunc = delegate(IRegionTrainUpdatecoInstEventHandler handler, BaseEventData data)
                    {
                        handler.UpdatecoInst();
                    };
                    
                    UIOpener.OpenToastMessage("TOASTMSG_INFO_UPDATE_TIME");
                    FF.GameInst.EventManager.TriggerEvent(eventFunc); 
                    return;
                }
            }
            
            // This comes after the region test, so an outdated schedule still triggers a refresh
            // during the cooldown.
            if (m_kGachaBridge.IsBusy())
            {
                return;
            }
            
            m_kGachaBridge.UpdateGachaInfos(this.m_eCurrentTrainType, m_eButtonType, m_kContOpenInst, m_kGachaMenu, m_kGachaRun, m_kCostValuObj, m_nCostNo);
            // Failed states have already shown their toast inside the bridge, so only the possible
            // state needs handling here.
            ETrainGachaOpenState eOpenState = m_kGachaBridge.CheckPossibleStartGacha(); 
            
            switch (eOpenState)
            {
                case ETrainGachaOpenState.POSSILBE_GACHA:
                    // No per-request callback is passed and animation is on, so results go to the
                    // animated result screen.
                    m_kGachaBridge.TryOpenRecruitPopup(m_eButtonType, true, null);
                    break;
            }
        }

        /// <summary>
        /// Removes the click listeners from the button.
        /// </summary>
        private void OnDestroy()
        {
            m_kGachaButton.onClick.RemoveAllListeners();
            m_kGachaButton = null;
        }
    }
}
