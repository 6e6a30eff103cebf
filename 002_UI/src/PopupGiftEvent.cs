/*
 * Scene-wide hub for gift popups, reached through the static Instance set in Awake. A gift
 * response is handled in a coroutine that stores every running, unpurchased offer in the world
 * state and picks one the world state did not already hold as active. After waiting for loading
 * windows and any unit-synthesis animation it opens the gift screen for that offer and raises
 * PopupGiftAction; BuyPopupGiftAction is raised by the gift views on purchase.
 */
using System.Collections;
using System.Collections.Generic;
using FF;
using FF.GameOpera;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI;
using UnityEngine;
using UnityEngine.Events;

public class PopupGiftEvent : MonoBehaviour
{
    public static PopupGiftEvent Instance;

    public UnityAction<string> PopupGiftAction;
    public UnityAction<string> BuyPopupGiftAction;

    public bool IsPlayingUnitSynthAnim = false;

    private void Awake()
    {
        Instance = this;
    }

    private void PopUpGiftUI(L3FuncRes l3FuncRes)
    {
        StartCoroutine(WaitPopUpGiftUI(l3FuncRes));
    }

    private IEnumerator WaitPopUpGiftUI(L3FuncRes l3FuncRes)
    {
        var popupRes = FuncHelper.FuncResFromL3Res<PopupGiftRes>(l3FuncRes);

        if (null != popupRes)
        {
            var showCMRID = "";
            // Offers are judged one second ahead of the current game time.
            var time = Contexts.Start.startGameTime.Value + 1;

            for (var i = 0; i < popupRes.crms.Count; ++i)
            {
                var crm = popupRes.crms[i];
                var shopCrm = Contexts.GameData.Get<ShopCRM>(crm.crmID);

                // Example: startDate 1000 and ExpireSec 3600 make an unpurchased offer active for
                // 1000 <= time < 4600.
                if (time >= crm.startDate && time < crm.startDate + shopCrm.ExpireSec && !crm.purchased)
                {
                    var worldShopCRM = Contexts.World.GetShopCRMEntity(crm.crmID);
                    var expireTime = Contexts.World.GetShopCRMExpireTime(crm.crmID);

                    // Checked against the stored entry before it is replaced below, so only offers
                    // that were missing, expired, not yet started or purchased there are chosen;
                    // with several, the last one wins.
                    if (false == worldShopCRM.hasWorldShopCRM
                        || (worldShopCRM.hasWorldShopCRM && (time >= expireTime || time < worldShopCRM.worldShopCRM.Value.startDate ||  worldShopCRM.worldShopCRM.Value.purchased))
                        )
                    {
                        showCMRID = crm.crmID;
                    }
                    worldShopCRM.ReplaceWorldShopCRM(crm);
                }
            }

            if (showCMRID != "")
            {
                // Waits one frame before checking for loading windows.
                yield return null;
                yield return new WaitWhile(UIBattle.Instance.IsAnyLoadingWindowOpened);

                //전투 연출중이면 잠시 대기
                yield return new WaitWhile(() => IsPlayingUnitSynthAnim);

                UIOpener.OpenMenuUI("ui_popup_gift", "PopupGiftScreen",
                    (go) =>
                    {
                        go.GetComponent<PopupGiftScreen>().Init(showCMRID);
                    });

                if (null != PopupGiftAction)
                {
                    PopupGiftAction(showCMRID);
                }
            }
        }
        // Reset on every run, whether or not a popup was shown.
        IsPlayingUnitSynthAnim = false;
    }
}
