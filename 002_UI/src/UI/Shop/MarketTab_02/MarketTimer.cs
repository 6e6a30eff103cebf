/*
 * Displays a countdown for the current market page in a Text element and rewrites it every frame.
 * Awake subscribes to time-type change events and builds the list of page ids whose time comes
 * from a refresh instance. ChangeTimeType switches the page and either fetches that instance or
 * clears it. Update takes the seconds left from the instance when one is set, and otherwise from
 * the page's close time minus game time. It colours the text red at one hour or less and white
 * above, and appends a suffix to the formatted time.
 */
using System.Collections.Generic;
using UI.Market;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Shop.MarketTab_02
{
    public class MarketTimer : MonoBehaviour, IWorldChangeTimeTypeEventHandler
    {
        public Text TimerText;
        FF.GameOpera.JsonObject.ContOpenInst _coInst;

        /// <summary>
        /// These are the page ids whose countdown uses a refresh instance. ChangeTimeType
        /// upper-cases incoming names before matching them against this list.
        /// </summary>
        List<string> _timerPage;

        // 要記錄的item (有上限 closetTime = nowTime + staticTime)
        List<string> _shopPageCloseTime;

        // 當前page
        public string _pageID;

        void Awake()
        {
            FF.GameInst.EventManager.StartListening<IWorldChangeTimeTypeEventHandler>(gameObject);

            // title == MarketSubPageInfo : Id === timerPage
            _timerPage = new List<string>();

            _timerPage.Add("DAILY"); // SUBMENU_1  // noTimerFlag
            _timerPage.Add("WEEKLY"); //SUBMENU_2
            _timerPage.Add("MONTHLY"); // SUBMENU_3
            _timerPage.Add("MONTHLY_PASSATYPE_1"); // PassDeal_1 // noTimerFlag
            _timerPage.Add("MONTHLY_PASSATYPE_2"); // PassDeal_2
            _timerPage.Add("MONTHLY_PASSATYPE_3"); // PassDeal_3

            // 這邊是各分頁每次切換存Timer
            _shopPageCloseTime = new List<string>();
            _shopPageCloseTime.Add("SUBMENU_3");

            // Here _pageID is whatever was set before Awake. If it is null or not listed, _coInst
            // stays null and Update uses the close time instead.
            if (_timerPage.Contains(_pageID))
            {
                // client 產生ContOpenInst
                _coInst = Contexts.World.GetShopPageRefreshInstForNow(_pageID);
            }

            TimerText.text = string.Empty;
        }

        public void Initialized(string pageID, Market.Market.MainTabType main, string pageTitle = "")
        {
        }

        [SerializeField] Color _red = new Color32(255, 104, 75, 255);
        [SerializeField] Color _white = new Color32(219, 217, 211, 255);

        void Update()
        {
            // The value stays 0 when there is neither an instance nor a page id, so the text shows
            // a zero time in red.
            double leftSec = 0;

            if (_coInst != null)
            {
                leftSec = _coInst.GetTimeLeft(Contexts.Start.GameTime);
            }
            else if (!string.IsNullOrEmpty(_pageID))
            {
                // After the close time has passed, this difference is negative and goes to the
                // formatter unchanged.
                leftSec = Contexts.World.GetShopPageCloseTime(_pageID) - Contexts.Start.GameTime;
            }

            // timer倒数 3600s = 1h display
            if (leftSec > 3600 && TimerText.color != _white)
            {
                // The colour is assigned only when it differs, so the Text is not touched every
                // frame. For example, 3601 s left shows white and 3600 s shows red.
                TimerText.color = _white;
            }
            else if (leftSec <= 3600 && TimerText.color != _red)
            {
                TimerText.color = _red;
            }

            string formatTime = TextFormatter.FormatTimeStringByInGame(leftSec);

            // The appended suffix reads as "ends after", so the label shows the time left until
            // the page ends.
            TimerText.text = formatTime + "后结束";
        }

        public void ChangeTimeType(string TimeName)
        {
            // Upper-casing lets a name such as "weekly" match "WEEKLY" in _timerPage.
            _pageID = TimeName.ToUpper();

            // For an id outside _timerPage _coInst is cleared, so Update falls back to the close
            // time.
            if (_timerPage.Contains(_pageID))
            {
                _coInst = Contexts.World.GetShopPageRefreshInstForNow(_pageID);
            }
            else
            {
                _coInst = null;
            }
        }
        void OnDestroy()
        {
            // This pairs with StartListening in Awake, so a destroyed object does not stay
            // registered for events.
            FF.GameInst.EventManager.StopListening<IWorldChangeTimeTypeEventHandler>(gameObject);
        }
    }
}
