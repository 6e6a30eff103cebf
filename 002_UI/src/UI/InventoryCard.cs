/*
 * Fills an inventory card from a ValuObj, with a vault currency branch and an item branch chosen
 * by its Category. Both branches load an icon prefab from the ui bundle into the cleared thumbnail
 * panel and set the name and amount. The optional sub-category label is hidden for currencies. For
 * items it is shown only when the item has category text.
 */
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utilities;
using Vault = FF.Res.Vault;

namespace UI
{
    public class InventoryCard : ValuCard
    {
        public Transform thumbnailPanel;
        public LocalizedText nameText;
        public LocalizedText subCatText;
        public LocalizedText amountText;

        public void SetValuItem(ValuObj valuObj)
        {
            // The panel is cleared before the category check, so an entry of any other category
            // ends with an empty thumbnail and the old labels.
            thumbnailPanel.gameObject.DestroyAllChildren();
            
            string pieceIconPath = "UIImage/ValuIcons/";
            if (valuObj.Category == Category.Vault)
            {
                PrefabAsset vaultPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui",
                    pieceIconPath + valuObj.CRN.type);
                // The currency icon is sized to its sprite's native size; the call reads an Image
                // component from the prefab root.
                vaultPrefab?.CreateInst(thumbnailPanel)
                    .GetComponent<Image>().SetNativeSize();
                
                nameText.SetText(valuObj.CRN.GetNameTextID());
                long amount = valuObj.CRN.amount;
                amountText.gameObject.SetActive(amount > 0);
                amountText.SetText(FFInteger.FormattedStr(amount));

                // subCatText is optional, and Unity's bool conversion skips it when it is
                // unassigned or destroyed.
                if (subCatText)
                {
                    subCatText.gameObject.SetActive(false);
                }
                return;
            }

            if (valuObj.Category == Category.ITM)
            {
                Item item = Contexts.GameData.GetItem(valuObj.ITM.itemID);

                int amount = valuObj.ITM.count;

                // Item icons come from InventoryIcons keyed by the item's id, unlike currency
                // icons, which come from ValuIcons.
                string itemIconPath = "UIImage/InventoryIcons/" + item.id;
                PrefabAsset itemPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", itemIconPath);
                if (itemPrefab != null)
                {
                    itemPrefab.CreateInst(thumbnailPanel);
                }

                nameText.SetText(item.NameText);
                amountText.gameObject.SetActive(amount > 0);
                amountText.SetText(FFInteger.FormattedStr(amount));
                
                if (subCatText)
                {
                    // The sub-category text is written only when the item has non-empty category
                    // text.
                    bool active = !string.IsNullOrEmpty(item.catText);
                    subCatText.gameObject.SetActive(active);
                    if (active)
                    {
                        subCatText.SetText(item.catText);
                    }
                }
            }
        }
    }
}
