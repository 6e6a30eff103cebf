using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Shop.MarketTab_02
{
    /// <summary>
    /// Holds the products of one shop display, in step order, and the step the player has reached
    /// (from the display's step index). Subclasses build the product shown for that step.
    /// </summary>
    public abstract class ProductContainer : MonoBehaviour
    {
        protected List<ShopPrd> _gdShopPrds;
        protected int stepIndex;
        protected SubTab _subTab;

        public void Initialize(List<ShopPrd> gdShopPrds, int stepPosition, SubTab subTab)
        {
            _gdShopPrds = gdShopPrds;
            stepIndex = stepPosition;
            _subTab = subTab;
            InitializeContent();
        }

        /// <summary>
        /// Catches up with a purchase made elsewhere on the page: a single product only refreshes
        /// its data; a sequence whose display step moved on pops to the display's current step.
        /// </summary>
        public virtual void Refresh()
        {
            if (_gdShopPrds == null || _gdShopPrds.Count == 0 || _gdShopPrds[0].Display == null)
            {
                return;
            }
            if (_gdShopPrds.Count == 1)
            {
                PopProductAnimation();
                return;
            }
            int newStep = Contexts.World.GetShopDisplayStepIdx(_gdShopPrds[0].Display.id);
            if (newStep > stepIndex)
            {
                // PopProductAnimation moves one step forward, so it ends on newStep.
                stepIndex = newStep - 1;
                PopProductAnimation();
            }
        }

        /// <summary>
        /// Rebuilds the whole page this container sits on: the page's content is removed and the
        /// page is shown again, which makes it fill itself anew.
        /// </summary>
        protected void TabPageRefresh()
        {
            if (_subTab == null)
            {
                return;
            }
            if (_subTab.Content != null)
            {
                for (int i = _subTab.Content.transform.childCount - 1; i >= 0; --i)
                {
                    Destroy(_subTab.Content.transform.GetChild(i).gameObject);
                }
            }
            _subTab.gameObject.SetActive(false);
            _subTab.gameObject.SetActive(true);
        }

        public abstract void InitializeContent();

        public abstract void OnClick();

        public abstract void PopProductAnimation();

        public virtual void OnEnable()
        {
        }
    }
}
