/*
 * Pages through every open, unpurchased popup gift. Init collects the gifts using the same time
 * window as the main button, remembers the requested gift's position as CurIndex, builds one
 * pageRect page and one indicator dot per gift, and shows the current page. Purchases and expired
 * timers both go through BuyCallBackHandler, which removes that gift's entry, dot and page
 * together so positions stay aligned. The screen closes when no gift remains, the arrow buttons
 * wrap around, and pageRect reports page changes back through PageRefreshHandler.
 */
using FF;
using FF.Types;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupGiftScreen : UI.T2MenuUI
{
    public PageRect pageRect;
    public PopupGift popupGift;
    public GameObject BtnLeft;
    public GameObject BtnRight;
    public GameObject pageIndex;
    public Transform PageIndexParent;
    /// <summary>
    /// Gifts in page order; each position here matches a pageRect page and, when dots exist, a
    /// PageIndexs entry.
    /// </summary>
    private List<ShopCRM> shopCRMs = new List<ShopCRM>();
    private int CurIndex = 0;
    /// <summary>
    /// Position of the lit dot, kept so RefreshPageIndex can switch that dot off when the position
    /// changes.
    /// </summary>
    private int oldIndex = 0;
    private List<PageIndex> PageIndexs = new List<PageIndex>();

    protected override void Start()
    {
        base.Start();
        PopupGiftEvent.Instance.BuyPopupGiftAction += BuyCallBackHandler;
        pageRect.delegetaCellActiveHandler = PageRefreshHandler;
        RefreshBtn();
    }

    protected override void OnDestroy()
    {
        PopupGiftEvent.Instance.BuyPopupGiftAction -= BuyCallBackHandler;
        pageRect.delegetaCellActiveHandler = null;
    }

    public void Init(string crmId)
    {
        double now = Contexts.Start.startGameTime.Value;
        var list = Contexts.World.GetShopCRMsWSDone();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].CrmType == CrmType.PopupGift)
            {
                var worldItem = Contexts.World.GetShopCRMEntity(list[i].id);
                if (worldItem.hasWorldShopCRM && worldItem != null && !worldItem.worldShopCRM.Value.purchased)
                {
                    double startDate = worldItem.worldShopCRM.Value.startDate;
                    double endDate = startDate + list[i].ExpireSec;
                    if (now < endDate && now >= startDate)
                    {
                        if (!worldItem.worldShopCRM.Value.purchased)
                        {
                            // Recorded before Add, so it holds the requested gift's position in
                            // shopCRMs.
                            if (list[i].id == crmId)
                            {
                                CurIndex = shopCRMs.Count;
                            }
                            shopCRMs.Add(list[i]);
                        }
                    }
                }
            }
        }
        AppPages();

        InitPageIndex();

        RefreshGift();
    }

    void AppPages()
    {
        pageRect.AddPages("PopupGift", shopCRMs.Count, (page, index) =>
        {
            var item = page.gameObject.GetComponent<PopupGift>();
            item.RefreshGift(shopCRMs[index].id);
            // Each page reports the end of its timer to GiftTimeEndCallback.
            item.TimerAction = GiftTimeEndCallback;
        });
    }

    void RefreshBtn()
    {
        // The arrows are hidden only when exactly one gift remains; nothing here shows them again.
        if (shopCRMs.Count == 1)
        {
            BtnLeft.SetActive(false);
            BtnRight.SetActive(false);
        }
    }

    void PageRefreshHandler(int pageNum)
    {
        CurIndex = pageNum;
        RefreshPageIndex();
    }

    void BuyCallBackHandler(string crmId)
    {
        // Buying the last remaining gift closes the screen directly.
        if (shopCRMs.Count == 1)
        {
            Close();
            return;
        }

        int index = 0;
        for (int i = 0; i < this.shopCRMs.Count; i++)
        {
            if (shopCRMs[i].id == crmId)
            {
                index = i;

                shopCRMs.RemoveAt(i);
                RemovePageIndex(i);
                pageRect.RemovePage(i);

                break;
            }
        }

        // The removed slot now holds the next gift, and if the last gift was removed the view
        // wraps to the first. With 3 gifts, buying position 1 shows the former position 2 at
        // position 1, and buying position 2 moves the view to 0.
        if(index == shopCRMs.Count)
        {
            index = 0;
        }

        CurIndex = index;
        RefreshGift();
        RefreshBtn();
    }

    void RefreshGift()
    {
        if (shopCRMs.Count == 0)
        {
            Close();
            return;
        }
        RefreshPageIndex();
        pageRect.SetPage(CurIndex);
    }

    void RefreshPageIndex()
    {
        if (oldIndex != CurIndex)
        {
            // Guarded because a removal can leave oldIndex past the end of the dot list.
            if (oldIndex < PageIndexs.Count)
            {
                PageIndexs[oldIndex].selected.SetActive(false);
            }
            oldIndex = CurIndex;
        }

        if (CurIndex < PageIndexs.Count)
        {
            PageIndexs[CurIndex].selected.SetActive(true);
        }
    }

    public void OnClickLeftHandler()
    {
        CurIndex--;
        // Wraps around: from position 0 the view goes to the last gift.
        CurIndex = CurIndex < 0 ? shopCRMs.Count - 1 : CurIndex;
        RefreshGift();
    }

    public void OnClickRightHandler()
    {
        CurIndex++;
        CurIndex = CurIndex >= shopCRMs.Count ? 0 : CurIndex;
        RefreshGift();
    }

    void GiftTimeEndCallback(string crmId)
    {
        // An expired gift is dropped the same way as a bought one.
        BuyCallBackHandler(crmId);
    }

    void InitPageIndex()
    {
        // With at most one gift and no dots yet, no dots are made.
        if (shopCRMs.Count <= 1 && PageIndexs.Count == 0)
        {
            return;
        }

        for (int i = 0; i < shopCRMs.Count; i++)
        {
            GameObject item = GameObject.Instantiate(pageIndex);
            GameObject selected = item.transform.Find("selected").gameObject;
            item.transform.SetParent(PageIndexParent);
            item.SetActive(true);
            // Every dot starts unlit; RefreshPageIndex lights the current one.
            selected.SetActive(false);

            PageIndex indexData = new PageIndex
            {
                item = item,
                selected = selected
            };
            PageIndexs.Add(indexData);
        }
    }

    void RemovePageIndex(int index)
    {
        // Destroys the dot object and drops its entry, so later dots shift down one position,
        // matching the removal from shopCRMs.
        GameObject.Destroy(PageIndexs[index].item);
        PageIndexs.RemoveAt(index);
    }

    class PageIndex
    {
        public GameObject item;
        public GameObject selected;
    }
}
