/*
 * Lists shop products as buttons when the test window starts. Start walks every ShopPrd in game
 * data and skips ids that begin with "AreaPass". For each other product it creates a button,
 * stores the product id under "productID" and routes clicks to OnShopProductButtonPressed.
 */
using System;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.ContTest
{
    [Obsolete]
    public partial class ContTestValuShop : ContTestWindowBase
    {
        public GameObject ShopProducts;

        protected override void Start()
        {
            base.Start();

            foreach (GameData.JsonObject.ShopPrd shopPrd in Contexts.GameData.GetList<GameData.JsonObject.ShopPrd>())
            {
                if (!shopPrd.id.StartsWith("AreaPass"))
                {
                    GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/ItemCatButton")
                        .CreateInst(ShopProducts.transform, false);

                    ContTestButton productUIButton = go.AddComponent<ContTestButton>();
                    // The click handler receives this params object, so it reads the id under this
                    // same key.
                    productUIButton.Params.Strs["productID"] = shopPrd.id;
                    productUIButton.OnClick.AddListener(OnShopProductButtonPressed);

                    // The label is the localized product name followed by the id in parentheses.
                    go.GetComponentInChildren<Text>().text = $"{Contexts.Meta.TextService.Get(shopPrd.Name)} ({shopPrd.id})";
                }
            }
        }
    }
}
