using UnityEngine;

namespace UI.Shop.MarketTab_02
{
    /// <summary>
    /// One page of a market tab: the products of the shop page Page, shown under Content. The tab
    /// switchers show the page whose SubCategory is picked; the page fills itself each time it is
    /// shown, and again when a display on it asks for a refresh.
    /// </summary>
    public abstract class SubTab : MonoBehaviour
    {
        public UI.Market.Market.SubTabType SubCategory;
        public string Page;
        public GameObject Content;

        protected abstract void UpdateContent();

        public virtual void OnClickDisplayRefresh()
        {
            UpdateContent();
        }

        protected virtual void OnEnable()
        {
            UpdateContent();
        }
    }
}
