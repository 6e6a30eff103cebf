/*
 * Lets the player choose how many units of a market product to buy. Init loads the product by id,
 * shows its icon along with the icon and unit price of its first price entry, and starts the count
 * at 1. The plus and minus handlers keep the count between 1 and 999 and show the total cost.
 */
using Text = UnityEngine.UI.Text;
using FF;
using FF.Res;
using static FF.GameInst;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using FF.Types;
using UI;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public partial class TicketBuyUI : T2MenuUI
{
    public Transform IconSlot;
    public Transform ConsIconSlot;
    public Text TxtBuyNum;
    public Text TxtCurrConsNum;

    private Icon _icon;

    private string _ticketGuid = "";
    private string _marketTicketId = "";
    private int _buyNum;
    private int _priceNum;

    public void Init(string marketTicketId)
    {
        this.SpecialGetPrdsGuid();
        this._marketTicketId = marketTicketId;
        MarketPrd marketPrd = Contexts.GameData.Get<MarketPrd>(this._marketTicketId);
        var valu = marketPrd.valu;
        _icon = IconPool.Instance.Get(valu, IconSlot);
        _icon.gameObject.SetActive(true);
        _icon.TouchPanel.SetActive(true);
        _icon.PointerClickEvent.AddListener(delegate(UnityEngine.EventSystems.PointerEventData eventData)
        {
            UIOpener.OpenInfoTooltipOrPopup(eventData, valu);
        });

        // Only the first price entry of the product is used for the cost icon and unit price.
        var priceValu = marketPrd.GetPriceValu(0);
        var cons = GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common)
            .Get(priceValu.GetIconThumbnailAssetBundleName(), priceValu.GetIconThumbnailPath());
        cons.transform.SetParent(this.ConsIconSlot, false);
        // The price count is truncated to an int and kept as the unit price that UpdateBuyNum
        // multiplies.
        this._priceNum = (int)priceValu.GetCount();
        this.TxtCurrConsNum.text = this._priceNum.ToString();


        this._buyNum = 1;
        this.TxtBuyNum.text = this._buyNum.ToString();
    }

    private void UpdateBuyNum()
    {
        this.TxtBuyNum.text = this._buyNum.ToString();
        // The total is unit price times count: a price of 50 and a count of 3 shows 150; at the
        // 999 cap the product must still fit in an int.
        this.TxtCurrConsNum.text = (this._priceNum * this._buyNum).FormattedStr();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Only the product icon is returned to the pool here.
        if (_icon != null)
            GameObjectPool<string, Icon>.Return(_icon);
    }

    public void OnClickPlusHandler()
    {
        if (this._buyNum >= 999) return;
        this._buyNum++;
        this.UpdateBuyNum();
    }

    public void OnClickReduceHandler()
    {
        if (this._buyNum <= 1) return;
        this._buyNum--;
        this.UpdateBuyNum();
    }
}
