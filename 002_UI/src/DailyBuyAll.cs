/*
 * Tracks whether every display on this tab's page, apart from SD_DAILY_FREE, has reached step 0
 * with loop count 0, and shows the NotBuy child when not. UpdateContent gathers each ShopDisplay
 * of the page with its ShopPrds into gdShopPrds and then runs the check. OnClickDisplayRefresh
 * repeats the check on the gathered list.
 */
using FF;
using FF.Types;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using UI.Shop.MarketTab_02;
using UnityEngine;

public class DailyBuyAll : SubTab
{
    private bool canBuyAll = true;
    private List<M2SubTab.DirPrd> gdShopPrds = new List<M2SubTab.DirPrd>();
    public GameObject HitBuyAll;

    public override void OnClickDisplayRefresh()
    {
        CheckAllShop();
    }

    protected override void UpdateContent()
    {
        var gdPages = Contexts.GameData.GetList<ShopDisplay>().Where(item => item.Page.id == Page);
        foreach (var gdDisP in gdPages)
        {
            var gdShopPrdGroup = Contexts.GameData.GetList<ShopPrd>().Where(prd => prd.Display != null && prd.Display.id == gdDisP.id);
            if (gdShopPrdGroup != null)
            {
                gdShopPrds.Add(new M2SubTab.DirPrd
                {
                    DispID = gdDisP.id,
                    Slot = gdDisP.SubSlot,
                    Prds = gdShopPrdGroup.ToList()
                });
            }
        }
        CheckAllShop();
    }
        
    private void CheckAllShop()
    {
        // Without HitBuyAll the check is skipped, and NotBuy stays as it is.
        if (HitBuyAll == null)
        {
            return;
        }

        int buyCount = 0;
        foreach (var prd in gdShopPrds)
        {
            if (prd.DispID == "SD_DAILY_FREE")
            {
                continue;
            }

            int remainingStep = Contexts.World.GetShopDisplayStepIdx(prd.DispID);
            int remainingCount = Contexts.World.GetShopDisplayLoopCount(prd.DispID);
            if (remainingStep == 0 && remainingCount == 0)
            {
                buyCount++;
            }
        }
        // The total minus one accounts for the skipped free display: with 4 displays, all 3 others
        // must qualify.
        canBuyAll = buyCount == gdShopPrds.Count - 1 ? true : false;
        transform.Find("NotBuy").gameObject.SetActive(!canBuyAll);
    }
}
