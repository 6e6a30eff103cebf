/*
 * Shows a shop product that is limited both by time and by purchase count. Remaining time is world
 * hero game begin time plus the product's shprLimitTSec, minus startGameTime, looked up through
 * the open instance for OpenInstID. Awake destroys an already expired item. UpdateTimeLeftText
 * refreshes the countdown, or switches the bottom menu tab and shows a toast once time runs out.
 * UpdatePlayCountLimited calls the callback set through SeOnBuyProductCallBack and then destroys
 * the item when its count is used up, so the callback must be set before a purchase reaches that
 * check.
 */
using System;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using Utilities;

namespace UI.Market
{
    public class LimitedShopMarketItem : MarketItem
    {
        private Action m_funcOnBuyProductFinish;


        protected override void Awake()
        {
            // An expired item skips base setup and is removed. Example: begin 1000, limit 3600 and
            // start 5000 give -400.
            if(0 > GetProductRemainTime())
            {
                DestroyMarketItem();
                return;
            }
            base.Awake();
        }
        public void SeOnBuyProductCallBack(Action funcOnBuyProductFinish)
        {
            m_funcOnBuyProductFinish = funcOnBuyProductFinish;
        }

        protected override void UpdatePlayCountLimited(ContOpenInst coInst, ShopPrd dShopPrd)
        {
            // Only products with a positive cmPlayCnt are count-checked.
            if(0 < coInst.oContOpen.cmPlayCnt)
            {
                WorldEntity Ewoco_instance = Contexts.World.GetCOInstEntity(coInst.openID);
                // Purchases left are cmPlayCnt minus the entity's play count. For example, 3 - 3 =
                // 0 notifies the shop and removes this item.
                if (0 >= (coInst.oContOpen.cmPlayCnt - Ewoco_instance.worldContOpenPlayCount.Value))
                {                    
                    m_funcOnBuyProductFinish();
                    gameObject.SetActive(false);
                    Destroy(this.gameObject);
                }
            }
        }

        protected override void SetTimeTextGameObject()
        {
            if (null == _timeLeftText)
            {
                return;
            }
            _timeLeftText.gameObject.SetActive(true);
        }

        public override string GetTimeLeftText()
        {
            double productRemainTime = GetProductRemainTime();
            // Negative time is clamped to 0, so the text never shows a negative duration.
            return TextFormatter.FormatTimeString(Math.Max(0, productRemainTime), TextFormatter.TimeFormat.HMS_Without_TEXT);
        }

        private double GetProductRemainTime()
        {
            string gameOperaHashForNow = Contexts.Start.GameOperaHashForNow;
            double startGameTime = Contexts.Start.startGameTime.Value;
            double worldHeroGameBeginTime = Contexts.World.worldHeroGameBeginTime.Value;
            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(gameOperaHashForNow, ContOpenFeat.GDShopPrd, OpenInstID, startGameTime);
            var productLimitedTime = coInst.oContOpen.shprLimitTSec;
            // Example: begin 1000 + limit 3600 - start 4000 = 600 seconds left.
            var remainTime = worldHeroGameBeginTime + productLimitedTime - startGameTime;

            return remainTime;
        }

        protected override void UpdateTimeLeftText()
        {
            if (null == _timeLeftText)
            {
                return;
            }

            // On expiry the item is not destroyed here. The text is left unchanged and only the
            // tab switch and toast happen.
            if (0 > GetProductRemainTime())
            {
                GameInst.EventManager.TriggerEvent<FF.Events.IBottomMenuEventHandler>(
                    (handler, d) => handler.ToggleBottomMenuTab(2));
                FF.UIOpener.OpenToastMessage("Event_ToastPopup_Eed");
                return;
            }

            string timeLeftText = GetTimeLeftText();
            _timeLeftText.SetText(_timeLeftText.TextID, timeLeftText);
        }
    }
}
