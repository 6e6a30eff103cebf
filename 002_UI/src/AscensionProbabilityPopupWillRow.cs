/*
 * Shows one item and its chance. The icon is taken from the shared IconPool and is handed back
 * with IconPool.Return, both when Initialize replaces it and in OnDestroy. Clicking the icon opens
 * an inventory detail popup for the item stored at the last Initialize.
 */
using Utilities;
using UnityEngine;
using UI;
using UI.Inventory;
using UI.Icons;
using UnityEngine.SceneManagement;
using Meta;
using UnityEngine.UI;
using GameData.JsonObject;
using GameEnums;

public class AscensionProbabilityPopupWillRow : MonoBehaviour
{
    public Transform ItemIconSlot;
    Icon _ItemIcon;
    public LocalizedText ItemNameText;
    public UnityEngine.UI.Text ProbText;
    /// <summary>
    /// Kept so the click handler can still read the item after Initialize returns.
    /// </summary>
    Item _dItem;
    public void Initialize(string dItemID, double rate)
    {
        if (_ItemIcon)
        {
            IconPool.Return(_ItemIcon);
            _ItemIcon = null;
        }

        var dItem = Contexts.GameData.Get<Item>(dItemID);
        _dItem = dItem;
        var vo = FF.Types.Valu.ValuObj.CreateValuITM(dItemID);
        _ItemIcon = IconPool.Instance.Get(vo);

        _ItemIcon.transform.SetParent(ItemIconSlot, false);
        // Routes clicks to OnClickItemEnchant, which reads _dItem at click time rather than
        // capturing dItem.
        _ItemIcon.PointerClickEvent.AddListener((eventData) => { OnClickItemEnchant(eventData); });


        ItemNameText.SetText(dItem.NameText);
        ProbText.text = $"{rate:0.##}%";
    }

    public void OnClickItemEnchant(UnityEngine.EventSystems.PointerEventData eventData)
    {

		// The popup is filled in its open callback with the item's value object, name, description
		// and sub-category text ID.
		FF.UIOpener.OpenMenuUI("ui_inven", "InventorySoulDetailPopup", go => {
			var popup = go.GetComponent<UIInventoryPopup>();
			popup.Initialize(FF.Types.Valu.ValuObj.CreateValuITM(_dItem.id), _dItem.NameText, _dItem.DescText, _dItem.SubCatTextID);
		});
    }

    private void OnDestroy()
    {
        if (_ItemIcon)
        {
            IconPool.Return(_ItemIcon);
            _ItemIcon = null;
        }
    }
}
