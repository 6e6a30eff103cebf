using UnityEngine;

namespace UI.Shop.MarketTab_02
{
    /// <summary>
    /// One page of the shop (a ShopPage ID) under a market tab. Each time the page is shown its
    /// content is rebuilt from the game data by UpdateContent; the market tabs show the page whose
    /// SubCategory is selected.
    /// </summary>
    public abstract class SubTab : MonoBehaviour
    {
        public Market.Market.SubTabType SubCategory = Market.Market.SubTabType.None;
        public string Page;
        public GameObject Content;

        protected virtual void OnEnable()
        {
            RefreshContent();
        }

        /// <summary>
        /// Removes what the page built last time and builds it again.
        /// </summary>
        public void RefreshContent()
        {
            if (Content != null)
            {
                for (int i = Content.transform.childCount - 1; i >= 0; --i)
                {
                    Destroy(Content.transform.GetChild(i).gameObject);
                }
            }
            UpdateContent();
        }

        protected abstract void UpdateContent();

        public virtual void OnClickDisplayRefresh()
        {
            RefreshContent();
        }
    }
}
