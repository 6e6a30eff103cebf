/*
 * Shows a shop popup for a pass product: it lists the product's rewards and runs its purchase.
 * Initialize fills two icon grids. One holds the paid rewards of every requirement, and the other
 * holds only the rewards of requirements that the current mission value already reaches; rewards
 * of the same type are merged into one entry in both. The purchase takes one of two paths. In-app
 * products get a server-created order that is handed to the payment SDK, and the order status is
 * then polled until it reports finished. Other products are bought through CallBuyShopPrd. A
 * successful response applies the world changes, updates shop displays, shows the rewards or a
 * mail notice, raises a market-pass refresh event and closes the popup.
 */
using FF;
using FF.Events;
using FF.Res;
using static FF.Res.Shop;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System;
using System.Collections.Generic;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;
using ShopPrd = GameData.JsonObject.ShopPrd;

namespace UI.Shop.MarketTab_02
{
    public partial class MarketPassPopup : T2MenuUI, OBDEZA.IAP.IMHIAPStorePurchaseListener
    {
        /// <summary>
        /// Pooled icons placed by Initialize are kept here so that OnDestroy can return every one
        /// of them to the pool.
        /// </summary>
        List<Icon> ReleaseIcons = new List<Icon>();
        List<Icon> InstantIcons = new List<Icon>();

        [Header("標題")]
        public Text Title;
        public Text Head;
        [Header("釋出道具")]
        public GameObject ReleaseContainer;
        /// <summary>
        /// Each merged reward takes the next slot in list order, so this list needs at least as
        /// many slots as there are distinct reward types.
        /// </summary>
        public List<Transform> ReleaseIconSlots;
        [Header("已滿足道具")]
        public GameObject InstantContainer;
        public List<Transform> InstantIconSlots;

        ShopPrd _gdShopPrd;
        List<ShopPassRequire> _dRequires;
        /// <summary>
        /// Current mission progress. CheckClearPass compares it against each requirement's
        /// MissionValue to decide which rewards count as already earned.
        /// </summary>
        int _curMisVal;

        string m_order_id;
        int m_req_count;
        /// <summary>
        /// Holds the handle returned by the status-polling timer that SuccessCallback starts, so
        /// that a finished order can stop that timer.
        /// </summary>
        string timerDriverName;

        public void Initialize(ShopPrd gdShopPrd, List<ShopPassRequire> dRequires, int curMisVal)
        {
            _gdShopPrd = gdShopPrd;
            _dRequires = dRequires;
            _curMisVal = curMisVal;

            Title.text = _gdShopPrd.Name;
            Head.text = _gdShopPrd.Name;

            // GetPassProductReward(false) merges the paid rewards of every requirement, whether or
            // not it is cleared.
            List<ValuObj> releaseRewards = GetPassProductReward(false);
            if (0 < releaseRewards.Count)
            {
                int releaseIcnSlotIdx = 0;
                ReleaseContainer.SetActive(true);
                // All slots are hidden first, and then one slot is shown per reward, so any slots
                // left over stay hidden.
                ReleaseIconSlots.ForEach(icon => icon.gameObject.SetActive(false));
                foreach (ValuObj valuObj in releaseRewards)
                {
                    ValuObj content = null;

                    // A fresh CRN or ITM value is built from the merged entry for the icon and its
                    // tooltip. Any other category leaves content null.
                    if (valuObj.Category == Category.CRN)
                        content = ValuObj.CreateValuCRN(valuObj.CRN.Type, valuObj.CRN.amount);
                    else if (valuObj.Category == Category.ITM)
                        content = ValuObj.CreateValuITM(valuObj.ITM.itemID, valuObj.ITM.count);

                    Icon icon = IconPool.Instance.Get(content);
                    Transform iconSlot = ReleaseIconSlots[releaseIcnSlotIdx++];
                    iconSlot.gameObject.SetActive(true);
                    icon.transform.SetParent(iconSlot);
                    icon.transform.localPosition = Vector2.zero;
                    icon.transform.localScale = Vector2.one;
                    // The lambda captures this iteration's content, so each icon opens the tooltip
                    // for its own reward.
                    icon.PointerClickEvent.AddListener((value) => UIOpener.OpenInfoTooltipOrPopup(value, content));
                    ReleaseIcons.Add(icon);
                }
            }
            else
                ReleaseContainer.SetActive(false);

            // GetPassProductReward(true) keeps only the requirements whose MissionValue is at or
            // below the current progress.
            List<ValuObj> instantRewards = GetPassProductReward(true);
            if (0 < instantRewards.Count)
            {
                int instantIcnSlotIdx = 0;
                InstantContainer.SetActive(true);
                InstantIconSlots.ForEach(icon => icon.gameObject.SetActive(false));
                foreach (ValuObj valuObj in instantRewards)
                {
                    ValuObj content = null;

                    if (valuObj.Category == Category.CRN)
                        content = ValuObj.CreateValuCRN(valuObj.CRN.Type, valuObj.CRN.amount);
                    else if (valuObj.Category == Category.ITM)
                        content = ValuObj.CreateValuITM(valuObj.ITM.itemID, valuObj.ITM.count);

                    Icon icon = IconPool.Instance.Get(content);
                    Transform iconSlot = InstantIconSlots[instantIcnSlotIdx++];
                    iconSlot.gameObject.SetActive(true);
                    icon.transform.SetParent(iconSlot);
                    icon.transform.localPosition = Vector2.zero;
                    icon.transform.localScale = Vector2.one;
                    icon.PointerClickEvent.AddListener((value) => UIOpener.OpenInfoTooltipOrPopup(value, content));
                    InstantIcons.Add(icon);
                }
            }
            else
                InstantContainer.SetActive(false);
        }

        /// <summary>
        /// Adds obj2's quantity into obj in place, choosing the field by obj's category. A GACHA
        /// entry is left unchanged.
        /// </summary>
        public static void AddInto(ValuObj obj, ValuObj obj2)
        {
            switch (obj.Category)
            {
                case Category.CRN:
                    obj.CRN.amount += obj2.CRN.amount;
                    break;
                case Category.ITM:
                    obj.ITM.count += obj2.ITM.count;
                    break;
                case Category.GACHA:
                    break;
                case Category.GER:
                    obj.GER.count += obj2.GER.count;
                    break;
            }
        }

        /// <summary>
        /// Merges valuToAdd into the first entry of the same type. If no entry matches, it appends
        /// a copy. For example, two requirements that pay 100 and 50 of the same currency give one
        /// entry of 150.
        /// </summary>
        public static void AddValuIntoListMergingMUTABLE2(
            List<ValuObj> valuObjs,
            ValuObj valuToAdd)
        {
            for (int i = 0; i <= valuObjs.Count - 1; i++)
            {
                ValuObj valu = valuObjs[i];
                if (valu.IsSameTypeWith(valuToAdd))
                {
                    AddInto(valu, valuToAdd);
                    return;
                }
            }

            // The JSON round-trip appends a separate object rather than the requirement's own
            // reward. Without it, later merges would add into the requirement data itself.
            ValuObj copyToAdd = JsonUtility.FromJson<ValuObj>(JsonUtility.ToJson(valuToAdd));
            valuObjs.Add(copyToAdd);
        }

        /// <summary>
        /// With isClear false, every requirement's paid rewards are collected. With isClear true,
        /// only cleared requirements contribute. The result is a new merged list each call.
        /// </summary>
        List<ValuObj> GetPassProductReward(bool isClear)
        {
            List<ValuObj> rewardValus = new List<ValuObj>();

            foreach (ShopPassRequire dRequire in _dRequires)
            {
                // 取所有獎勵
                if (!isClear)
                {
                    foreach (ValuObj valuObj in dRequire.RewardValus_paid)
                    {
                        AddValuIntoListMergingMUTABLE2(rewardValus, valuObj);
                    }
                    // The all-rewards case skips the clear check entirely.
                    continue;
                }
                
                // 取得過該關卡的所有獎勵
                //判斷當前任務是否通過
                if (CheckClearPass(dRequire) == isClear)
                {
                    foreach (ValuObj valuObj in dRequire.RewardValus_paid)
                    {
                        AddValuIntoListMergingMUTABLE2(rewardValus, valuObj);
                    }
                }
            }

            return rewardValus;
        }

        /// <summary>
        /// A requirement counts as cleared when its MissionValue is at or below the current value.
        /// With progress 5, a MissionValue of 5 is cleared and a MissionValue of 6 is not.
        /// </summary>
        bool CheckClearPass(ShopPassRequire dRequire)
        {
            if (dRequire.MissionValue <= _curMisVal)
                return true;
            return false;
        }

        // 通卡背包購買
        public void OnClickPurchaseButton()
        {
            // In-app products need an active shop display, which also supplies the openID the
            // order is created with. If the display is inactive, the popup closes.
            if (_gdShopPrd.IsPriceInApp)
            {
                string openID;
                if (Contexts.World.IsShopDisplayActiveNow(_gdShopPrd.Display.id, out openID))
                    CreateInAppPurchase(openID);
                else
                    HandleDisplayInactive();
            }
            else
            {
                CallBuyShopPrd();
            }
        }

        void CreateInAppPurchase(string openID)
        {
            // This loading key must match every CloseLoadingUI call. On the success path the
            // loading UI stays open until the SDK fails or the order status reports finished.
            UIOpener.OpenLoadingUI("shop/buyPrd/inApp");

            ShopUtil.CallCreateInAppPurchase(openID, _gdShopPrd, (res) =>
            {
                // The order id from the server is handed to the SDK together with the callbacks
                // that decide what happens next.
                m_order_id = res.param.order_id;
                JalsaViaSDKBase.Instance.PayNJSDK(res.param.product_id, res.status, res.param.amount.ToString(), res.param.month_pay_amount.ToString(), res.param.pay_url, res.param.order_id, SuccessCallback, FailedCallback);
            },
            (fec) =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
                // An invalid display closes the popup. Every other error code only leaves the
                // loading UI closed.
                if (fec == "SHOPPRD_CONTOPEN_INVALID")
                    HandleDisplayInactive();
                else if (fec == "CRM_EXPIRED")
                    return;
                else return;
            },
            () =>
            {
                UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
            });
        }

        void HandleDisplayInactive()
        {
            Close();
        }

        /// <summary>
        /// The store listener is registered only while the popup is enabled, so purchase callbacks
        /// reach it only while it is shown.
        /// </summary>
        protected void OnEnable()
        {
            OBDEZA.IAP.MHIAPStoreListener.Instance.AddListener(this);
        }

        protected void OnDisable()
        {
            OBDEZA.IAP.MHIAPStoreListener.Instance.RemoveListener(this);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            // Both lists are returned so that no pooled icon stays parented under a destroyed
            // popup.
            ReleaseIcons.ForEach(icon => GameObjectPool<string, Icon>.Return(icon));
            InstantIcons.ForEach(icon => GameObjectPool<string, Icon>.Return(icon));
        }

        #region IMHIAPStorePurchaseListener Interface
        /// <summary>
        /// Closes the popup before notifying pass-product handlers of the purchase.
        /// </summary>
        public void OnMHIAPPurchaseProcess()
        {
            Close();

            // 通知通卡戰鬥系統 (需寫在Listen Puchase Success之內)
            GameInst.EventManager.TriggerEvent<IPassProductEventHandler>(
                (h, data) => { h.OnPurchaseProduct(); }
            );
        }

        public void OnMHIAPPurchaseCompleted()
        {
            Close();
        }

        public void OnMHIAPPurchaseFailure()
        {
            OnPurchaseFail();
        }

        void OnPurchaseFail()
        {
            UIOpener.OpenMessageBox(
                "INAPPSHOP_POPUP_TITLE_FAILED_TO_BUY",
                "INAPPSHOP_POPUP_MSG_FAILED_TO_BUY",
                MsgPopup.ButtonFlag.OK,
                go => go.GetComponent<MsgPopup>().SetButtonText(MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_CONFIRM")
                );
        }

        /// <summary>
        /// The product name is first resolved through the text service and then inserted into the
        /// mail-delivery success message.
        /// </summary>
        void OnPurchaseSuccess()
        {
            UIOpener.OpenMessageBox(
                "INAPPSHOP_POPUP_TITLE_SUCCESS_TO_BUY",
                Contexts.Meta.TextService.Get(
                    "INAPPSHOP_POPUP_MSG_SUCCESS_TO_BUY_TO_MAIL",
                    Contexts.Meta.TextService.Get(_gdShopPrd.Name)),
                MsgPopup.ButtonFlag.OK
            );
        }

        private void SuccessCallback()
        {
            Debug.Log("-------- SuccessCallback");

            // Starts polling the order status. The handle is stored so that OnOrderStatusResponse
            // can remove it once the order is finished.
            timerDriverName = QKCoroutiner.AddTimer(OrderStatusReq, 10, 1);
        }

        private void FailedCallback()
        {
            Debug.Log("-------- FailedCallback");
            // On SDK failure the loading UI opened by CreateInAppPurchase is closed, and the popup
            // stays open.
            UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
        }

        private void OnTestBuyPrdInAppResponse(L3FuncRes l3FuncRes)
        {
            var res = l3FuncRes.FuncResFromL3Res<ShopTestBuyPrdInAppV3>();

            if (res.IsOK)
            {
                // Changes are applied before the displays are updated and the market pass is
                // refreshed, so the refreshed panel reads the new state.
                Contexts.World.ApplyChanges(res);

                foreach (Display d in res.newDisplay)
                {
                    Contexts.World.UpdateShopDisplayEntity(d);
                }

                // Mailed rewards get a message box. Otherwise the added values are shown directly.
                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                }

                GameInst.EventManager.TriggerEvent<IRefeshMarketPass>(
                    (h, data) => { h.RefeshPanel(); }
                );

                HandleDisplayInactive();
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

        private void OnBuyShopPrdResponse(L3FuncRes l3FuncRes)
        {
            // Unlike the in-app path, this response carries a single display. It always shows the
            // value popup and then the success message.
            var res = l3FuncRes.FuncResFromL3Res<ShopBuyPrdV3>();

            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                Contexts.World.UpdateShopDisplayEntity(res.newDisplay);

                UIOpener.OpenCommonValuPopupUI(res.addValuResults);

                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {
                    OnPurchaseSuccess();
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

        /// <summary>
        /// Only an OK response whose status is "finished" is handled. Any other response does
        /// nothing here.
        /// </summary>
        private void OnOrderStatusResponse(L3FuncRes l3FuncRes)
        {
            var res = l3FuncRes.FuncResFromL3Res<ShopOrderStatusReq>();

            // 交易是否成功
            if (res.IsOK && res.status == "finished")
            {
                // The polling timer is stopped first so that no further status requests follow the
                // finished order.
                QKCoroutiner.RemoveDriver(timerDriverName);

                Debug.Log("-----unity----- :   充值发货成功");
                UIOpener.CloseLoadingUI("shop/buyPrd/inApp");
                UIOpener.OpenToastMessage("购买成功");

                m_req_count = 0;
                Contexts.World.ApplyChanges(res);
                if (res.newDisplay != null && res.newDisplay.Count > 0)
                {
                    foreach (Display d in res.newDisplay)
                    {
                        Contexts.World.UpdateShopDisplayEntity(d);
                    }
                    Debug.Log("========打印购买之后设置======newDisplay: " + JsonUtility.ToJson(res.newDisplay));
                }

                if (res.mailSent)
                {
                    OnPurchaseSuccess();
                }
                else
                {
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                }

                GameInst.EventManager.TriggerEvent<IRefeshMarketPass>(
                    (h, data) => { h.RefeshPanel(); }
                );

                HandleDisplayInactive();

                // The CRM entity is replaced only when the response carries a valid new CRM, and
                // this happens after the popup is closed.
                if (res.newCRM != null && res.newCRM.IsValid)
                {
                    Contexts.World.GetShopCRMEntity(res.newCRM.crmID).ReplaceWorldShopCRM(res.newCRM);
                }
            }
        }

        #endregion
    }
}
