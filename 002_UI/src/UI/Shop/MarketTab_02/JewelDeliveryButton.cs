/*
 * Fills one subscription row's widgets from a ShopSubscr record, showing a claimable or
 * unclaimable state while the subscription is active now and a purchasable state otherwise. The
 * title comes from the first ShopPrd whose id contains the subscription id, falling back to the
 * raw subscription id. CheckClaim looks up the world entity again on each call and only allows a
 * claim when the current day is in the active range and later than the last claimed day.
 */
using CALTAVIA;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Shop.MarketTab_02
{
    public class JewelDeliveryButton : MonoBehaviour
    {
        private ShopSubscr _dShopSubscr;

        public GameObject Highlight;
        public LocalizedText TitleText;
        public Text MessageText;
        public Text RemainText;
        public Text StateText;

        /// <summary>
        /// Must be called before CheckClaim can return true, since it stores the record that
        /// CheckClaim reads.
        /// </summary>
        public void Initialized(ShopSubscr dShopSubscr)
        {
            _dShopSubscr = dShopSubscr;

            WorldEntity subsE = Contexts.World.GetShopSubscrEntity(_dShopSubscr.id);

            if (subsE.IsShopSubscrActiveForNow() == true)
            {
                FF.Res.Shop.Subscr subscr = subsE.worldShopSubscr.Value;
                int day = subsE.GetShopSubscrDayForNow();

                Highlight.SetActive(CheckClaim());
                TitleText.SetText(GetProductName(_dShopSubscr));
                MessageText.text = string.Format("매일 {0} 보석 지급!", _dShopSubscr.DailyValu.GetCount());
                // Remaining days leave out the current day: with activeDayCount 30 and day 0 this
                // shows 29.
                RemainText.text = string.Format("{0}일 남음", subscr.activeDayCount - day - 1);
                StateText.text = CheckClaim() ? "보상 받기" : "수령 불가";
                return;
            }

            Highlight.SetActive(false);
            TitleText.SetText(GetProductName(_dShopSubscr));
            MessageText.text = string.Format("매일 {0} 보석 지급!", _dShopSubscr.DailyValu.GetCount());
            RemainText.text = string.Empty;
            StateText.text = "구매 가능";
        }

        /// <summary>
        /// Matches by substring, so the first product in list order whose id contains the
        /// subscription id wins; returns null when none matches.
        /// </summary>
        private ShopPrd GetProduct(ShopSubscr dShopSubscr)
        {
            foreach (ShopPrd shopPrd in Contexts.GameData.GetList<ShopPrd>())
            {
                if (shopPrd.id.Contains(dShopSubscr.id))
                {
                    return shopPrd;
                }
            }
            return null;
        }

        private string GetProductName(ShopSubscr dShopSubscr)
        {
            ShopPrd product = GetProduct(dShopSubscr);
            if (product == null)
            {
                return dShopSubscr.id;
            }

            return product.Name;
        }

        private bool CheckClaim()
        {
            if (_dShopSubscr == null)
            {
                return false;
            }

            WorldEntity subsE = Contexts.World.GetShopSubscrEntity(_dShopSubscr.id);
            if (subsE.IsShopSubscrActiveForNow() == false)
            {
                // 활성화되지 않은 구독
                return false;
            }

            FF.Res.Shop.Subscr subscr = subsE.worldShopSubscr.Value;
            int day = subsE.GetShopSubscrDayForNow();
            if (subscr.IsDayInActiveRange(day) == false)
            {
                // 구독 기간 아님
                return false;
            }

            // A day equal to lastClaimDay counts as already claimed, so only a later day can be
            // claimed.
            if (day <= subscr.lastClaimDay)
            {
                // 구독 보상 이미 받음
                return false;
            }

            return true;
        }
    }
}
