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
        /// Reads the display's step again after a purchase elsewhere on the page.
        /// </summary>
        public virtual void Refresh()
        {
            if (_gdShopPrds == null || _gdShopPrds.Count == 0 || _gdShopPrds[0].Display == null)
            {
                return;
            }
            int newStep = Contexts.World.GetShopDisplayStepIdx(_gdShopPrds[0].Display.id);
            if (newStep != stepIndex)
            {
                stepIndex = newStep;
                PopProductAnimation();
            }
        }

        /// <summary>
        /// Rebuilds the whole page this container sits on.
        /// </summary>
        protected void TabPageRefresh()
        {
            if (_subTab != null)
            {
                _subTab.RefreshContent();
            }
        }

        public abstract void InitializeContent();

        public abstract void OnClick();

        public abstract void PopProductAnimation();

        public virtual void OnEnable()
        {
        }
    }
}
