/*
 * Fills a market sub-tab. For each shop display on this tab's Page, it takes the first product
 * tied to that display, then creates each product's prefab under Content in display order.
 * Displays with no product add nothing.
 */
namespace UI.Shop.MarketTab_02
{
    using System.Linq;
    using System.Collections.Generic;
    using UnityEngine;
    using FF.Types.Valu;
    using FF.Types;
    using GameData.JsonObject;
    using GameEnums;


    public class M1SubTab : SubTab
    {
        protected override void UpdateContent()
        {
            List<ShopPrd> prds = new List<ShopPrd>();

            foreach (var gdDisP in Contexts.GameData.GetList<ShopDisplay>().Where(item => item.Page.id == Page))
            {
                var gdPrd = Contexts.GameData.GetList<ShopPrd>().Where(prd => prd.Display != null && prd.Display.id == gdDisP.id).FirstOrDefault();
                if (gdPrd != null)
                {
                    prds.Add(gdPrd);
                }
            }

            foreach (var prd in prds)
            {
                Contexts.Meta.AssetService.LoadAssetPrefab("ui", prd.prefabPath).CreateInst(Content.transform);
            }
        }

        /// <summary>
        /// Left empty, so a display refresh on this tab does nothing.
        /// </summary>
        public override void OnClickDisplayRefresh()
        {
        }

    }
}
