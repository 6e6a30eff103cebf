/*
 * Shows or hides this market item's buy panel based on whether the player holds an area pass. It
 * listens for world inventory count changes from Awake until OnDestroy, sets the panel once in
 * Start, and re-checks it on every count change.
 */
using UnityEngine;

namespace UI.Market
{
    public class AreaPassItem : MarketItem, IWorldInvenAnyItemCountListener
    {
        public GameObject BuyButtonPanel;

        protected override void Awake()
        {
            base.Awake();
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        protected override void Start()
        {
            base.Start();
            UpdateBuyButtonPanelState();
        }
        
        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            UpdateBuyButtonPanelState();
        }

        public void UpdateBuyButtonPanelState()
        {
            var itemEntity = Contexts.World.GetItemEntity("ITEM_AREA_PASS");
            // The panel is visible when the item entity is missing or its count is 0, so holding
            // even one pass hides it.
            BuyButtonPanel.SetActive(itemEntity == null || itemEntity.worldInvenItemCount.Value == 0);
        }
    }
}
