/*
 * Shows one time-limited gift offer identified by a ShopCRM id. RefreshGift resets the timer,
 * resolves the CRM's ShopPrd, then fills the label, the store price and one icon per reward slot;
 * Update refreshes the countdown about once per second of game time and hands the id to
 * TimerAction when time runs out. Buying opens the market product popup and, on completion,
 * forwards the id to PopupGiftEvent.BuyPopupGiftAction; bci does the same for a purchase-status
 * response after applying its changes to the world state.
 */
using ShopPrd = GameData.JsonObject.ShopPrd;
using Text = UnityEngine.UI.Text;
using System.Collections.Generic;
using UI.Icons;
using UI.Shop.MarketTab_02;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static FF.Res.Shop;
using GameData.JsonObject;
using FF.GameOpera;
using FF;
using FF.Types.Valu;
using FENVOLIA.Backend;
using FF.Res;
using OBDEZA.IAP;

public class PopupGift : MonoBehaviour
{
	public Transform TranContent;
	public Image imgGiftIcon;
	public Text txtValue;
	public Text txtTimer;
	public Text txtPrice;
    public List<GameObject> IconSlots;

    /// <summary>
    /// Icons taken for the reward slots, returned to the pool on destroy.
    /// </summary>
    private readonly List<Icon> _icons = new List<Icon>();

    public UnityAction<string> TimerAction;

    private ShopPrd shopPrd;
    private string crmID;
    /// <summary>
    /// Game time of the last countdown refresh, used to limit UpdateTimer to one refresh per
    /// second.
    /// </summary>
    private double gameTime;
    private string formatStr;

    public void Init(string crmId)
    {
        crmID = crmId;
        // Zero makes the next UpdateTimer refresh at once.
        gameTime = 0;
        formatStr = Contexts.Meta.TextService.Get("POPUP_GIFT_FACE_02");
    }


    void Update()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        UpdateTimer();
    }

    void OnDestroy()
    {
        foreach (var item in _icons)
        {
            Utilities.GameObjectPool<string, Icon>.Return(item);
        }
        _icons.Clear();
    }

    public void RefreshGift(string crmId)
    {
        Init(crmId);
        UpdateTimer();
        // Must run before SetGiftInfo and SetGiftContent, which both read shopPrd.
        SetShopPrd();

        SetGiftInfo();
        SetGiftContent();
    }

    private void UpdateTimer()
    {
        var time = Contexts.Start.startGameTime.Value;
        // Example: expire time 1000 and game time 940 show 60 seconds; at or past 1000 the text is
        // left as is and TimerAction, called without a null check, receives the id.
        if (time - gameTime >= 1f)
        {
            gameTime = time;
            var remainTime = Contexts.World.GetShopCRMExpireTime(crmID) - gameTime;
            var mLapsedTime = Utilities.TextFormatter.FormatTimeStringByInGame(remainTime);
            if (remainTime <= 0)
            {
                TimerAction(crmID);
                return;
            }

            txtTimer.text = string.Format(formatStr, mLapsedTime);
        }
    }

    private void SetShopPrd()
    {
        var shopPrdID = Contexts.GameData.Get<ShopCRM>(crmID).ShopPrdID;
        shopPrd = Contexts.GameData.Get<ShopPrd>(shopPrdID);
    }

    private void SetGiftInfo()
    {
        txtValue.text = shopPrd.text1;
        txtPrice.text = MHIAPStoreListener.Instance.GetPriceTextForShopPrd(shopPrd);
    }

    private void SetGiftContent()
    {
        for (var i = 0; i < shopPrd.arrValus.Count; ++i)
        {
            // Rewards beyond the number of IconSlots are not shown.
            if (i >= IconSlots.Count)
            {
                continue;
            }
            else 
            {
                IconSlots[i].SetActive(true);
                // valu is declared inside the loop, so each click listener captures its own
                // reward.
                var valu = shopPrd.arrValus[i];
                var icon = IconPool.Instance.Get(valu, IconSlots[i].transform);
                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                icon.PointerClickEvent.AddListener(ev => UIOpener.OpenInfoTooltipOrPopup(ev, valu));
                _icons.Add(icon);
            }
        }
    }

    public void OnClickBuyHandler()
    {
        UIOpener.OpenMenuUI("ui_market", "Market_GoodsInfoPopup",
               (go) =>
               {
                   var uiProductInfo = go.GetComponent<ProductInfo>();
                   uiProductInfo.ModalOpenSfxID = "UI_POPUP";
                   uiProductInfo.Initialize(shopPrd);
                   // Completion only forwards the CRM id; this popup is not closed here.
                   uiProductInfo.PurchaseCompletedEvent += (sender, args) =>
                   {
                       if (null != PopupGiftEvent.Instance.BuyPopupGiftAction)
                       {
                           PopupGiftEvent.Instance.BuyPopupGiftAction(crmID);
                       }
                   };
               });
    }
    private void bci(L3FuncRes l3FuncRes)
    {
        var purchaseProductRes = FuncHelper.FuncResFromL3Res<ShopOrderStatusReq>(l3FuncRes);

        if (purchaseProductRes.IsOK)
        {
            Contexts.World.ApplyChanges(purchaseProductRes);
            // newDisplay and newCRM are optional parts of the response; each is applied only when
            // present, and the CRM only when valid.
            if (purchaseProductRes.newDisplay != null && purchaseProductRes.newDisplay.Count > 0)
            {
                foreach (Display disp in purchaseProductRes.newDisplay)
                {
                    Contexts.World.UpdateShopDisplayEntity(disp);
                }
            }

            if (purchaseProductRes.newCRM != null && purchaseProductRes.newCRM.IsValid)
            {
                Contexts.World.GetShopCRMEntity(purchaseProductRes.newCRM.crmID).ReplaceWorldShopCRM(purchaseProductRes.newCRM);
            }

            if (null != PopupGiftEvent.Instance.BuyPopupGiftAction)
            {
                PopupGiftEvent.Instance.BuyPopupGiftAction(crmID);
            }

        }
        else
        {
            // Failure codes other than this one are ignored.
            if (purchaseProductRes.fec == "SHOPPRD_CONTOPEN_INVALID")
            {
                UIOpener.OpenToastMessage("[TEST] 일정 종료 (서버 체크됨)");
            }
        }
    }
}
