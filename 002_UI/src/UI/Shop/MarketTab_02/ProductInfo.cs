using System;
using GameData.JsonObject;

namespace UI.Shop.MarketTab_02
{
    /// <summary>
    /// Purchase popup of one shop product. Subclasses fill the reward icons and run the purchase;
    /// they raise PurchaseCompletedEvent when the product was bought and
    /// ShopDisplayInactivatedEvent when its display has closed meanwhile.
    /// </summary>
    public abstract class ProductInfo : T2MenuUI
    {
        protected ShopPrd _gdShopPrd;

        public event EventHandler PurchaseCompletedEvent;
        public event EventHandler ShopDisplayInactivatedEvent;

        public void Initialize(ShopPrd gdShopPrd)
        {
            _gdShopPrd = gdShopPrd;
            InitializeProductIcons();
        }

        protected abstract void InitializeProductIcons();

        protected void TriggerPurchaseCompletedEvent(object sender, EventArgs args)
        {
            PurchaseCompletedEvent?.Invoke(sender, args);
        }

        protected void TriggerShopDisplayInactivatedEvent(object sender, EventArgs args)
        {
            ShopDisplayInactivatedEvent?.Invoke(sender, args);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
