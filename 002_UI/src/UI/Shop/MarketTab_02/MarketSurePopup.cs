/*
 * Confirmation popup for picking an optional item of a shop pass. Initialized stores the product
 * id, pass index and open id, and loads that pass's optional group. Closing the popup reopens
 * CustomRewardPopup and hands it those stored values. When a claim result succeeds, bmp replaces
 * the world's copy of the pass, notifies optional-set listeners and closes the popup.
 */
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using FF.GameOpera.JsonObject;
using FF.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameData;
using GameData.JsonObject;
using UI;
using UI.Market;

namespace UI.Shop.MarketTab_02
{
    public class MarketSurePopup : T2MenuUI
    {

        List<int> passIndexList;

        int _shopProId;
        int getProIndex;
        string _OpenId;

        #region Initialized
        /// <summary>
        /// This must run before OnClickClosePop, because that method forwards _shopProId,
        /// passIndexList and _OpenId to the next popup without reloading them.
        /// </summary>
        public void Initialized(int shopProId, int passIndex , string openId) {

            _shopProId = shopProId;
            getProIndex = passIndex;
            _OpenId = openId;

            // shopPass 原料
            passIndexList = Contexts.GameData.Get<ShopPass>(shopProId).optionalGroup;   
        }

        #endregion



        public void OnClickClosePop()
        {
            Close();

            // The reward popup opens after this popup closes. It receives the optional group
            // already loaded in Initialized.
            FF.UIOpener.OpenMenuUI("ui_market", "CustomRewardPopup", (GameObject go) =>
            {
                go.GetComponent<CustomRewardPopup>().Initialized(_shopProId, passIndexList, _OpenId);
            });

        }

            void bmp(L3FuncRes l3FuncRes)
        {
            var res = FuncHelper.FuncResFromL3Res<ShopClaimPassOptional>(l3FuncRes);
            // On a failed result nothing is updated and the popup stays open.
            if (res.IsOK)
            {
                var shopPass = res.newShopPass as FF.Res.Shop.Pass;
                // The returned pass replaces the entity looked up by its own index, not by
                // getProIndex.
                Contexts.World.GetShopPassEntity(shopPass.index).ReplaceWorldShopPass(shopPass);

                FF.GameInst.EventManager.TriggerEvent<IPassProductSetOptionalEventHandler>((handler, data) =>
                {
                    handler.SetOptional();
                });

                Close();
            }
        }
    }
}
