/*
 * Draws one shop product card and keeps its reward icons, which it borrows from the icon pool.
 * Initialized stores the product and round. UpdateShopPrd redraws everything from them, first
 * returning the previous icons so that repeated refreshes never add duplicates. Every UI reference
 * is optional and is skipped when unset.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using OBDEZA.IAP;
using UI.Icons;
using UnityEngine;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Shop.MarketTab_02
{
    /// <summary>
    /// The product card inside a container: name, price, remaining rounds and reward icons of one
    /// ShopPrd. A null product shows the sold-out state.
    /// </summary>
    public class ProductData : MonoBehaviour
    {
        public Text NameText;
        public Text PriceText;
        public Text RoundText;
        public Transform IconSlot;
        public GameObject SoldOut;

        private ShopPrd _gdShopPrd;
        private int _round;
        private readonly List<Icon> _icons = new List<Icon>();

        public void Initialized(ShopPrd gdShopPrd, int round)
        {
            _gdShopPrd = gdShopPrd;
            _round = round;
            UpdateShopPrd();
        }

        public void UpdateShopPrd()
        {
            // This runs before the null check, so a sold-out card also drops its old icons.
            CleanUp();

            if (SoldOut != null)
            {
                SoldOut.SetActive(_gdShopPrd == null);
            }
            if (_gdShopPrd == null)
            {
                return;
            }

            if (NameText != null)
            {
                NameText.text = _gdShopPrd.Name;
            }
            if (PriceText != null)
            {
                // In-app products take their price text from the store listener; otherwise free
                // products show the purchase-reward label and all others show PriceTextForTest.
                PriceText.text = _gdShopPrd.IsPriceInApp
                    ? MHIAPStoreListener.Instance.GetPriceTextForShopPrd(_gdShopPrd)
                    : (_gdShopPrd.priceFree ? Contexts.Meta.TextService.Get("INAPPSHOP_BTN_PURCHASE_REWARD") : _gdShopPrd.PriceTextForTest);
            }
            if (RoundText != null)
            {
                // A round of 0 or less leaves the text blank; a round of 3 shows "3".
                RoundText.text = _round > 0 ? _round.ToString() : string.Empty;
            }
            if (IconSlot != null && _gdShopPrd.arrValus != null)
            {
                foreach (var valu in _gdShopPrd.arrValus)
                {
                    // The icons are kept so that CleanUp can return them.
                    _icons.Add(IconPool.Instance.Get(valu, IconSlot));
                }
            }
        }

        public GameObject GetChildObject(string path)
        {
            // Searches by path below this card's transform; a missing child gives null.
            var child = transform.Find(path);
            return child != null ? child.gameObject : null;
        }

        /// <summary>
        /// Returns the reward icons to their pool.
        /// </summary>
        public void CleanUp()
        {
            _icons.ForEach(icon => { GameObjectPool<string, Icon>.Return(icon); });
            _icons.Clear();
        }
    }
}
