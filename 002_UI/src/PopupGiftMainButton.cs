/*
 * Shows a main-screen button for the active popup gift, with a countdown. Start hides the button,
 * subscribes to PopupGiftEvent and runs SetButtonShow, which picks the latest-started unpurchased
 * PopupGift whose time window is open and shows the button only if such a gift exists. While the
 * button is shown, Update refreshes the timer at most once per second of game time and rescans
 * when the time runs out. A purchase also triggers a rescan, and clicking the button opens
 * PopupGiftScreen on curCMRID.
 */
using Text = UnityEngine.UI.Text;
using FF;
using FF.Types;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

public class PopupGiftMainButton : MonoBehaviour
{
    public LocalizedText TxtName;
    public Text TxtTimer;
    private bool isActive = false;
    private string curCMRID;
    private double gameTime = 0;

    void Start()
    {       
        this.gameObject.SetActive(false);
        SetAction();
        SetButtonShow();
        SetName();
    }

    void Update()
    {
        if (!isActive)
        {
            return;
        }

        double now = Contexts.Start.startGameTime.Value;
        // Limits refreshes to one per second of startGameTime; resetting gameTime to 0 makes the
        // next frame refresh once now is at least 1.
        if (now - gameTime >= 1)
        {
            gameTime = now;
            double time = Contexts.World.GetShopCRMExpireTime(curCMRID) - gameTime;            
            TxtTimer.text = Utilities.TextFormatter.FormatTimeStringByInGame(time);
            if (time <= 0)
            {
                SetButtonShow();
            }
        }        
    }

    void OnDestroy()
    {
        // Unsubscribes so the singleton's events stop calling into this destroyed component.
        PopupGiftEvent.Instance.PopupGiftAction -= GiftOpenCallback;
        PopupGiftEvent.Instance.BuyPopupGiftAction -= BuyPopupGiftCallBack;
    }

    void SetAction()
    {
        PopupGiftEvent.Instance.PopupGiftAction += GiftOpenCallback;
        PopupGiftEvent.Instance.BuyPopupGiftAction += BuyPopupGiftCallBack;
    }

    void GiftOpenCallback(string crmId)
    {
        // A gift already on the button keeps it; a newly opened gift does not replace it until the
        // next rescan.
        if (isActive)
        {
            return;
        }
        curCMRID = crmId;
        isActive = true;
        this.gameObject.SetActive(true);
    }

    void BuyPopupGiftCallBack(string crmId)
    {
        gameTime = 0;
        SetButtonShow();
    }

    void SetButtonShow()
    {
        // This local flag shadows the field and is copied into it at the end.
        bool isActive = false;
        double lastestTime = 0;
        double now = Contexts.Start.startGameTime.Value;
        var list = Contexts.World.GetShopCRMsWSDone();
        foreach (var item in list)
        {
            if (item.CrmType == CrmType.PopupGift)
            {
                var worldItem = Contexts.World.GetShopCRMEntity(item.id);
                if (worldItem.hasWorldShopCRM && worldItem != null && !worldItem.worldShopCRM.Value.purchased)
                {
                    double startDate = worldItem.worldShopCRM.Value.startDate;
                    double endDate = startDate + item.ExpireSec;
                    // The open window is [startDate, startDate + ExpireSec), and among open gifts
                    // the latest start wins: if starts 100 and 250 are both open, 250 is chosen.
                    // On equal starts the first one listed stays, and since lastestTime starts at
                    // 0, a gift starting at 0 is never picked.
                    if (now < endDate && now >= startDate)
                    {
                        if (lastestTime < startDate)
                        {
                            lastestTime = startDate;
                            curCMRID = item.id;
                            isActive = true;
                        }
                    }
                }
            }
        }
        this.isActive = isActive;
        this.gameObject.SetActive(isActive);
    }

    void SetName()
    {
        TxtName.SetText("限时礼包");
    }

    public void OnClickButtonHandler()
    {
        UIOpener.OpenMenuUI("ui_popup_gift", "PopupGiftScreen", (go) =>
        {
            go.GetComponent<PopupGiftScreen>().Init(curCMRID);
        });
    }
}
