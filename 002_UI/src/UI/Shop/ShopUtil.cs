/*
 * Static helpers that send shop purchase requests to the server and turn the replies into
 * callbacks and UI feedback. Test purchases go through IMClient with a JSON payload, and the
 * returned changes are applied straight to the world context. In-app order creation goes through
 * the start context's server with the store SDK's session data, and the new order ID is kept in
 * static state. State also lives in static fields between calls: customList has to be filled
 * before CallCreateInAppPurchase reads it, and the stored fake product ID is handed out only once.
 */
using FF;
using FF.Res;
using GameData;
using FENVOLIA.Backend;
using System;
using System.Collections.Generic;
using UnityEngine;
using ShopTestBuyPrdInAppV3Req = FF.Param.ShopTestBuyPrdInAppV3;

namespace UI.Shop
{
    public static class ShopUtil
    {
        private static string s_mhFakeIAPProductID;
        /// <summary>
        /// Returns the stored product ID and resets it to null, so only the first call after it is
        /// set sees the value and any later call gets null.
        /// </summary>
        public static string GetAndClearFakeIAPProductID()
        {
            if (s_mhFakeIAPProductID == null) return null;
            var rt = s_mhFakeIAPProductID;
            s_mhFakeIAPProductID = null;
            return rt;
        }

        public static void ReqFakeIAP(string prdID, Action<InAppCreatePurchaseV3> cbSuccess, Action<string> cbFailFEC)
        {
            L2CBFunc l2Done = (l3FuncRes) =>
            {
                InAppCreatePurchaseV3 funcRes = FuncHelper.FuncResFromL3Res<InAppCreatePurchaseV3>(l3FuncRes);

                if (funcRes.IsOK)
                {
                    UnityEngine.Debug.Log("===1111============:   " + funcRes.fec);
                    cbSuccess.Invoke(funcRes);
                }else
                {
                    UIOpener.OpenToastMessage("MARKET_FAILED_TO_BUY");
                    cbFailFEC.Invoke(funcRes.fec);
                }
            };
        }

        public static void ReqTestShopBuyPrd(string prdID, Action cbSuccess)
        {
            L2CBFunc l2Done = (l3FuncRes) =>
            {
                // The reply type here is the response class, which is a different type from the
                // FF.Param request type behind the ShopTestBuyPrdInAppV3Req alias.
                ShopTestBuyPrdInAppV3 funcRes = FuncHelper.FuncResFromL3Res<ShopTestBuyPrdInAppV3>(l3FuncRes);

                if (funcRes.IsOK)
                {
                    // The returned changes are applied to the world first, and then each shop
                    // display entry is refreshed, so the popup that follows opens on updated
                    // state.
                    Contexts.World.ApplyChanges(funcRes);
                    foreach(var dis in funcRes.newDisplay)
                    {
                        Contexts.World.UpdateShopDisplayEntity(dis);
                    }

                    UIOpener.OpenCommonValuPopupUI(funcRes.addValuResults);

                    if(funcRes.mailSent == true)
                    {
                        UIOpener.OpenToastMessage("[TEST] Mail Sent.");
                    }
                }
                else
                {
                    // Only this one error code shows a toast; any other failure code is dropped
                    // without feedback, and cbSuccess is not called.
                    if(funcRes.fec == "SHOPPRD_CONTOPEN_INVALID")
                    {
                        UIOpener.OpenToastMessage("[TEST] 일정 종료 (서버 체크됨)");
                    }
                    
                }
            };

            // The alias is needed because the request and the reply share the name
            // ShopTestBuyPrdInAppV3 in different namespaces.
            var req = new ShopTestBuyPrdInAppV3Req();
            req.shopPrdID = prdID;

            string payload = JsonUtility.ToJson(req);
            IMClient.SendReq(Const.REQ_IAP_BUY, payload, l2Done);
        }

        /// <summary>
        /// Asks the server to create the order of an in-app product (the payment itself is made by
        /// the store SDK afterwards). cbSuccess gets the created order; cbFailFEC the server's error
        /// code; cbNetFail runs when the request did not reach the server.
        /// </summary>
        public static void CallCreateInAppPurchase(string openID, GameData.JsonObject.ShopPrd gdShopPrd, Action<InAppCreatePurchaseV3> cbSuccess, Action<string> cbFailFEC, Action cbNetFail)
        {
            // With no SDK instance, every session field below is sent as null instead of throwing.
            var sdk = JalsaViaSDKBase.Instance;
            var param = new FF.Param.InAppCreatePurchaseV3
            {
                pageOpenID = openID,
                shopPrdID = gdShopPrd.id,
                platform = "google",
                product_id = gdShopPrd.priceInApp,
                actoken = sdk != null ? sdk.Token : null,
                mid = sdk != null ? sdk.Mid : null,
                uid = sdk != null ? sdk.SDKUid : null,
                os = sdk != null ? sdk.os : null,
                channel = sdk != null ? sdk.channel : null,
                subchannel = sdk != null ? sdk.subchannel : null,
                optionalValuIndex = customList != null ? new List<int>(customList) : new List<int>()
            };
            // pageID is recorded before the call is sent, so it holds the latest opened page even
            // if the request later fails.
            pageID = openID;

            Contexts.Start.Server.CallSeqNoAPI<FF.Param.InAppCreatePurchaseV3>("inApp/createPurchaseV3", param, l3FuncRes =>
            {
                InAppCreatePurchaseV3 funcRes = FuncHelper.FuncResFromL3Res<InAppCreatePurchaseV3>(l3FuncRes);
                // Success needs both an OK result and the created flag; an OK reply without
                // created goes down the failure path and shows the toast.
                if (funcRes.IsOK && funcRes.created)
                {
                    m_order_id = funcRes.param.order_id;
                    cbSuccess?.Invoke(funcRes);
                }
                else
                {
                    UIOpener.OpenToastMessage("MARKET_FAILED_TO_BUY");
                    cbFailFEC?.Invoke(funcRes.fec);
                }
            }, strJsError =>
            {
                // A transport error only calls cbNetFail, with no toast, unlike a server-side
                // failure.
                cbNetFail?.Invoke();
            });
        }

        private static string m_order_id;
        private static int m_req_count;


        private static string timerDriverName;
        private static string pageID;
        /// <summary>
        /// CallCreateInAppPurchase copies this list at call time, so changes made afterwards don't
        /// reach a request already sent; null is sent as an empty list.
        /// </summary>
        public static List<int> customList;
    }
}
