/*
 * Shows one shop product as a popup: it fills reward icons, the title and the button text from the
 * product's game data, and then runs the purchase. For in-app products, it checks that the
 * product's display is open, creates an order through ShopUtil and passes it to the payment SDK.
 * When the SDK reports success, a timer calls OrderStatusReq, and BackOrderStatusReq applies the
 * result once the status is "finished". Products not priced in-app go through CallBuyShopPrd. A
 * successful result updates world shop displays, then either shows a mailed-rewards message or the
 * reward popup, closes the popup and raises the purchase-completed event.
 */
namespace UI.Shop.MarketTab_02
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using FENVOLIA.Backend;
    using FF;
    using FF.Res;
    using UI.Icons;
    using FF.GameLog;
    using GameData.JsonObject;
    using FF.Types.Valu;
    using Utilities;
    using ButtonComponents;
    using FF.Types;
    using OBDEZA.IAP;
    using UI.Shop;
    using UnityEngine.Purchasing;

    public partial class M1ProductInfo : ProductInfo, IMHIAPStorePurchaseListener
    {
        public List<GameObject> iconSlots;
        public List<GameObject> bigIconSlots;
        public GameObject smallIcons;
        public GameObject bigIcons;
        /// <summary>
        /// Icons taken from IconPool for this product, kept so OnDestroy can return them to the
        /// pool.
        /// </summary>
        private List<Icon> icons;

        public LocalizedText TitleText;
        public LocalizedText MsgText;
        public DarkableButton PurchaseButton;
        public LocalizedText ButtonText;



       

        /// <summary>
        /// Paired with OnDisable, so the shared store listener only reaches this popup while it is
        /// enabled.
        /// </summary>
        protected void OnEnable()
        {
            MHIAPStoreListener.Instance.AddListener(this);
        }

        protected void OnDisable()
        {
            MHIAPStoreListener.Instance.RemoveListener(this);
        }

        /// <summary>
        /// Hides every slot, uses the small slot set when the reward count fits it and the big set
        /// otherwise, then fills slots in order. Example: with 3 rewards and 4 small slots, the
        /// small set is used and slot 0 gets reward 0. If the product has never been bought and has
        /// a first bonus, slot 1 gets that bonus and the loop stops, so two icons show.
        /// </summary>
        protected override void InitializeProductIcons()
        {
            icons = new List<Icon>();
            iconSlots.ForEach(icon => { icon.SetActive(false); });
            bigIconSlots.ForEach(icon => { icon.SetActive(false); });
            var buyCount = Contexts.World.GetShopShopBuyCount(_gdShopPrd.id);
            bool isFirstBonusIcon = false;
            var curIcons = _gdShopPrd.arrValus.Count <= iconSlots.Count ? iconSlots: bigIconSlots;
            smallIcons.SetActive(_gdShopPrd.arrValus.Count <= iconSlots.Count);
            bigIcons.SetActive(!smallIcons.activeSelf);
            for (int index = 0; index < curIcons.Count; index++)
            {
                var icon = curIcons[index];
                ValuObj valuObj = null;
                // 處理第一個 icon : 正常只會顯示一個
                if (index == 0)
                {
                    valuObj = _gdShopPrd.arrValus[index];
                }
                // 購買次數為 0 而且有設定初次獎勵時，icon 改為顯示初次獎勵
                else if (buyCount <= 0 && _gdShopPrd.firstBonusValus != null && _gdShopPrd.firstBonusValus.Count > 0)
                {
                    valuObj = _gdShopPrd.firstBonusValus[0];
                    isFirstBonusIcon = true;
                }       
                else
                {
                    // Slots past the last reward get null and stay hidden.
                    valuObj = index < _gdShopPrd.arrValus.Count ? _gdShopPrd.arrValus[index] : null;
                }

                if (valuObj != null)
                {
                    var iconObj = IconPool.Instance.Get(valuObj);
                    iconObj.transform.SetParent(icon.transform);
                    iconObj.transform.localPosition = Vector2.zero;
                    iconObj.transform.localScale = Vector2.one;
                    iconObj.TouchPanel.SetActive(true);
                    // The lambda captures this iteration's valuObj, so each icon opens the tooltip
                    // for its own reward.
                    iconObj.PointerClickEvent.AddListener(value => { UIOpener.OpenInfoTooltipOrPopup(value, valuObj); });
                    icons.Add(iconObj);
                    icon.SetActive(true);
                    // Stops after the first-bonus icon, so the remaining slots stay hidden.
                    if (isFirstBonusIcon) break;
                }
            }

            TitleText.text.text = _gdShopPrd.Name;

            PurchaseButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
            
            // UpdateSubscrShopProduct returns early for free products, so only paid products reach
            // its subscription lookup.
            UpdateFreeShopProduct();

            
            
            UpdateSubscrShopProduct();
        }

        // 免费商品
        private void UpdateFreeShopProduct()
        {
            if (_gdShopPrd.priceFree)
            {
                // Free products use the reward wording with the product name as a format argument;
                // paid products get the plain confirm wording below.
                MsgText.SetText("INAPPSHOP_POPUP_MSG_PURCHASE_CONFIRM_02",_gdShopPrd.Name);
                ButtonText.SetText("INAPPSHOP_BTN_PURCHASE_REWARD");
                return;
            }

            MsgText.SetText("INAPPSHOP_POPUP_MSG_PURCHASE_CONFIRM");
            ButtonText.SetText("INAPPSHOP_BTN_PURCHASE_CONFIRM");
        }

        // 订阅商品
        private void UpdateSubscrShopProduct()
        {           
            if(_gdShopPrd.priceFree == true) return;

            // Only the first item-category reward is checked. The chain returns at the first
            // missing link: the item data, the subscription category, then the subscription data.
            var rewardVarchar = _gdShopPrd.arrValus.Where(reward => reward.Category == Category.ITM).FirstOrDefault();
            if(rewardVarchar == null) return;
                
            var gdShopSubscrItem = Contexts.GameData.Get<GameData.JsonObject.Item>(rewardVarchar.ITM.itemID);
            if(gdShopSubscrItem == null) return;
            if(gdShopSubscrItem.Category != GameEnums.ItemCategory.subscr) return;

            var item = Contexts.GameData.Get<ShopSubscr>(gdShopSubscrItem.SubsSubscrID);                
            if(item == null) return;

            Contexts.World.GetShopSubscrEntity(item.id).IsShopSubscrActiveForNow();
        }

        /// <summary>
        /// Used when the product's display is no longer open, both before ordering and when the
        /// server answers SHOPPRD_CONTOPEN_INVALID. It notifies listeners before closing.
        /// </summary>
        private void HandleDisplayInactive()
        {
            TriggerShopDisplayInactivatedEvent(this,EventArgs.Empty);
            Close();
        }

        public void OnClickPurchaseButton()
        {
            // An in-app product with no display skips the open check and orders with a null
            // openID. One with a display passes its currently open ID, after gathering the custom
            // choices.
            if (_gdShopPrd.IsPriceInApp )
            {
                
                if (_gdShopPrd.Display == null)
                {
                    CreateInAppPurchase(null);
                }
                else if (Contexts.World.IsShopDisplayActiveNow(_gdShopPrd.Display.id, out var openID))
                {
                    GetCustomIndex();
                    CreateInAppPurchase(openID);
                }
                else
                {
                    HandleDisplayInactive();
                }
            }
            else
            {
                CallBuyShopPrd();
            }
        }
        /// <summary>
        /// Indexes of the chosen optional rewards, rebuilt by GetCustomIndex and handed to ShopUtil
        /// when the order is created.
        /// </summary>
        List<int> customList=new List<int>();
        /// <summary>
        /// Treats the last strs.Count entries of arrValus as the chosen optional rewards, in the
        /// same order as optionalValuStr. Example: with 5 rewards and 2 optional lists, list 0 is
        /// matched against reward 3 and list 1 against reward 4. Each position j where that list's
        /// arrValus entry is == the reward is added.
        /// </summary>
        void GetCustomIndex()
        {
            customList.Clear();
            List<ValuObj> objs = _gdShopPrd.arrValus;

            var strs = _gdShopPrd.optionalValuStr;
            if (strs.Count <= 0)
                return;

            for (int i = 0; i < strs.Count; i++)
            {
                // Finds the optional list whose id equals this entry.
                var gdCustom = Contexts.GameData.GetList<OptionalValuStr>().FirstOrDefault(item => item.id == strs[i]);
                var values = gdCustom.arrValus;
                for (int j = 0; j < values.Count; j++)
                {
                    if (values[j] == objs[objs.Count - strs.Count + i])
                    {
                        customList.Add(j);
                    }
                }
            }
        }

        void CreateInAppPurchase(string openID)
        {  
            // This loading key must match the close calls in the failure paths, FailedCallback and
            // BackOrderStatusReq.
            UIOpener.OpenLoadingUI("shop/buyPrd/inApp");

            ShopUtil.customList = customList;

            ShopUtil.CallCreateInAppPurchase(openID, _gdShopPrd, res =>
            {
                // The order ID from the create-order reply is kept before the SDK takes over
                // payment.
                m_order_id = res.param.order_id;
                JalsaViaSDKBase.Instance.PayNJSDK(res.param.product_id, res.status, res.param.amount.ToString(),
                    res.param.month_pay_amount.ToString(), res.param.pay_url, res.param.order_id,
                    SuccessCallback, FailedCallback, "");
            }, fec =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
                // Only this error code closes the popup; other errors just clear the loading UI.
                if (fec == "SHOPPRD_CONTOPEN_INVALID")
                {
                    HandleDisplayInactive();
                }
            }, () => { UIOpener.CloseLoadingUI("shop/buyPrd/inApp"); });
        }

        string m_order_id;

        /// <summary>
        /// On success, applies world changes and then each new display. If rewards were mailed, it
        /// shows the mail message; otherwise it shows the reward popup, closes and raises the
        /// completion event. Any failure code shows the generic failure box.
        /// </summary>
        void BackCreateOrder(L3FuncRes l3FuncRes)
        {
            FF.Res.ShopTestBuyPrdInAppV3 res = FuncHelper.FuncResFromL3Res<FF.Res.ShopTestBuyPrdInAppV3>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                foreach (var newDisplay in res.newDisplay)
                {
                    Contexts.World.UpdateShopDisplayEntity(newDisplay);
                }

                
                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {                    
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    Close();
                    TriggerPurchaseCompletedEvent(this, EventArgs.Empty);
                }
            }
            else if (res.fec == "SHOPPRD_CONTOPEN_INVALID")
            {
                OnPurchaseFail();
            }
            else
            {
                OnPurchaseFail();
            }
        }

        void BackCreateOrderNotInapp(L3FuncRes l3FuncRes)
        {
            FF.Res.ShopBuyPrdV3 res = FuncHelper.FuncResFromL3Res<FF.Res.ShopBuyPrdV3>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                // The purchase is logged together with its reward results before the display is
                // updated.
                var gl = new FF.GameLog.LogData.shop.shop_buy("SHOP_FREE", _gdShopPrd.id, null);
                gl.AddRewardData(res.addValuResults);
                GameLog.Log(gl);             
                
                Contexts.World.UpdateShopDisplayEntity(res.newDisplay); 
                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {   
                    Close();
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    TriggerPurchaseCompletedEvent(this, EventArgs.Empty);          
                }
            }
            else if (res.fec == "SHOPPRD_CONTOPEN_INVALID")
            {
                OnPurchaseFail();
            }
            else
            {
                OnPurchaseFail();    
            }
        }

        void OnPurchaseFail()
        {
            UIOpener.OpenMessageBox("INAPPSHOP_POPUP_TITLE_FAILED_TO_BUY", "INAPPSHOP_POPUP_MSG_FAILED_TO_BUY",
                              MsgPopup.ButtonFlag.OK,
                              ui => { ui.GetComponent<MsgPopup>().SetButtonText(MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_CONFIRM"); });
        }

        /// <summary>
        /// The message names the product by its localized name. This popup closes right away. When
        /// the message box closes, a handler adds the completion event to this popup's CloseEvent
        /// and calls Close again.
        /// </summary>
        void OnPurchaseSuccess()
        {
            UIOpener.OpenMessageBox("INAPPSHOP_POPUP_TITLE_SUCCESS_TO_BUY",
                     Contexts.Meta.TextService.Get("INAPPSHOP_POPUP_MSG_SUCCESS_TO_BUY_TO_MAIL", Contexts.Meta.TextService.Get(_gdShopPrd.Name)),
                     MsgPopup.ButtonFlag.OK, go =>
                     {
                         go.GetComponent<MsgPopup>().CloseEvent += (sender, args) =>
                         {
                             CloseEvent += (senderA, argsB) => { TriggerPurchaseCompletedEvent(this, EventArgs.Empty); };
                             Close();
                         };
                     });
            Close();
        }

        protected override void OnDestroy()
        {
            // Returns each icon gathered by InitializeProductIcons to the pool.
            icons.ForEach(icon => { GameObjectPool<string, Icon>.Return(icon); });
        }

        public void OnMHIAPPurchaseProcess()
        {
        }

        /// <summary>
        /// Store listener callback: raises completion before closing. The failure callback below
        /// shows the failure box instead.
        /// </summary>
        public void OnMHIAPPurchaseCompleted()
        {
            TriggerPurchaseCompletedEvent(this, EventArgs.Empty);
            Close();
        }

        public void OnMHIAPPurchaseFailure()
        {
            OnPurchaseFail();
        }



        private void SuccessCallback()
        {
            UnityEngine.Debug.Log("-------- SuccessCallback");
            // The timer's name is kept in timerDriverName so BackOrderStatusReq can remove it once
            // the order is finished.
            timerDriverName = QKCoroutiner.AddTimer(OrderStatusReq, 10, 1);
        }



        private void FailedCallback()
        {
            UnityEngine.Debug.Log("-------- FailedCallback");

            UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
        }



        string timerDriverName;
        /// <summary>
        /// Reset to zero when an order status comes back finished.
        /// </summary>
        int m_req_count;

        /// <summary>
        /// Acts only when the reply is OK and the status is "finished". Any other reply leaves the
        /// timer running, so polling continues. When finished, it stops the timer, clears the
        /// loading UI, shows a toast, then applies changes, displays and CRM state.
        /// </summary>
        void BackOrderStatusReq(L3FuncRes l3FuncRes)
        {
            FF.Res.ShopOrderStatusReq res = FuncHelper.FuncResFromL3Res<FF.Res.ShopOrderStatusReq>(l3FuncRes);
            if (res.IsOK&& res.status== "finished")
            {
                QKCoroutiner.RemoveDriver(timerDriverName);
                Debug.Log("-----unity----- :   充值发货成功");
                UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
                UIOpener.OpenToastMessage("购买成功");
                m_req_count = 0;

                Contexts.World.ApplyChanges(res);
                if(res.newDisplay!=null && res.newDisplay.Count>0)
                {
                    foreach (var newDisplay in res.newDisplay)
                    {
                        // Null displays and displays without an id are skipped.
                        if (newDisplay != null&& newDisplay.id!=null)
                        {
                            Contexts.World.UpdateShopDisplayEntity(newDisplay);
                            
                        }
                    }
                    UnityEngine.Debug.Log("========打印购买之后设置======newDisplay: " + UnityEngine.JsonUtility.ToJson(res.newDisplay));
                }
                // CRM state is replaced only when the reply carries a valid one.
                if(res.newCRM!=null&& res.newCRM.IsValid)
                    Contexts.World.GetShopCRMEntity(res.newCRM.crmID).ReplaceWorldShopCRM(res.newCRM);

                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    Close();
                    TriggerPurchaseCompletedEvent(this, EventArgs.Empty);
                }
            }
        }
    }
}
