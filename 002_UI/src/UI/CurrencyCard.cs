/*
 * Fills a value card from a ValuObj reward entry, choosing the branch by its category string. Each
 * branch replaces the thumbnail with an icon prefab loaded from the ui bundle, then sets the name
 * and amount labels. CRN entries take the icon path from the currency type. ITM entries take the
 * icon path from the item ID and the name from the game-data Item.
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
    public class CurrencyCard : ValuCard
    {
        public Transform thumbnailPanel;
        public LocalizedText nameText;
        public LocalizedText amountText;

        public void SetValuObj(ValuObj valuObj)
        {
            string currencyIconPath = "UIImage/ValuIcons/";

            // The two category checks are separate ifs, so a category other than CRN or ITM leaves
            // the card untouched.
            if (valuObj.category == "CRN")
            {
                thumbnailPanel.gameObject.DestroyAllChildren();
                // The null-conditional skips instantiation when no prefab exists for the type,
                // which leaves the thumbnail panel empty.
                Contexts.Meta.AssetService.LoadAssetPrefab("ui", currencyIconPath + valuObj.CRN.type)
                    ?.CreateInst(thumbnailPanel);

                nameText.SetText(valuObj.CRN.GetNameTextID());
                long amount = valuObj.CRN.amount;
                // Amounts of zero or below hide the label, but its text is still set.
                amountText.gameObject.SetActive(amount > 0);
                amountText.SetText(FFInteger.FormattedStr(amount));
            }

            if (valuObj.category == "ITM")
            {
                thumbnailPanel.gameObject.DestroyAllChildren();
                
                Item item = Contexts.GameData.GetItem(valuObj.ITM.itemID);

                string pieceIconPath = "UIImage/ValuIcons/" + valuObj.ITM.itemID;
                PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", pieceIconPath);
                // A missing item icon leaves the panel empty while the name and amount are still
                // filled.
                if (prefabAsset != null)
                {
                    GameObject valuObject = prefabAsset.CreateInst(thumbnailPanel);
                    // Centers the instance in the panel by setting the pivot and both anchors to
                    // the middle and zeroing its local position.
                    valuObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                    valuObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                    valuObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                    valuObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                }

                nameText.SetText(item.NameText);
                int amount = valuObj.ITM.count;
                amountText.gameObject.SetActive(amount > 0);
                amountText.SetText(FFInteger.FormattedStr(amount));
            }
        }
    }
}
