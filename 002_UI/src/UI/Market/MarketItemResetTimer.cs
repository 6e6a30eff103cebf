/*
 * Each frame writes targetMarketItem's remaining time into timerText, using MARKET_TIME_LEFT when
 * the text service has that key, and BTL_TIME_LEFT otherwise.
 */
using UnityEngine;
namespace UI.Market
{
    public class MarketItemResetTimer : MonoBehaviour
    {
        public LocalizedText timerText;
        public MarketItem targetMarketItem;

        void Update()
        {
            string textID = (Contexts.Meta.TextService.Has("MARKET_TIME_LEFT")) ? "MARKET_TIME_LEFT" : "BTL_TIME_LEFT";
            timerText.SetText(textID, targetMarketItem.GetTimeLeftText());
        }
    }
}
