/*
 * Item icon that also shows a relic set icon named by the item's potSetID. SetItemID is extended
 * so the set icon refreshes whenever the item changes, and CleanUp returns it to SPAPool after the
 * base cleanup.
 */
using GameData.JsonObject;
using UI.IconGrids;
using UnityEngine;
using UI.Asset;


namespace UI.Icons
{
    public class RelicPotIcon : ItemIcon
    {
        public GameObject RelicSetIconPanel;
        ObjectFromSPA _relicSetIcon;

        public override void SetItemID(string itemID)
        {
            base.SetItemID(itemID);
            UpdateRelicSetIconPanel();
        }

        private void UpdateRelicSetIconPanel()
        {
            SPAPool.Return(ref _relicSetIcon);

            Item item = Contexts.GameData.Get<Item>(ItemID);

            // An empty potSetID leaves no set icon, since the old one has already been returned.
            if (string.IsNullOrEmpty(item.potSetID))
            {
                return;
            }

            _relicSetIcon = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/RelicIconComponent/RelicSetIcons/" + item.potSetID, RelicSetIconPanel.transform);

            if (_relicSetIcon != null)
            {
                _relicSetIcon.gameObject.SetActive(true);
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();

            SPAPool.Return(ref _relicSetIcon);
        }
    }
}
