/*
 * Lists every item in one category. SetCategory sets the popup's title and creates one row per
 * matching item data entry, and each row fills itself in from its entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestValuItemPopup : ContTestWindowBase
	{
		private GameEnums.ItemCategory _itemCat;

		public Text CategoryName;
		public GameObject ItemRows;

		public void SetCategory(GameEnums.ItemCategory itemCat)
		{
			_itemCat = itemCat;
			CategoryName.text = itemCat.ToString();

			var list = Contexts.GameData.GetList<GameData.JsonObject.Item>().FindAll(e => e.Category == itemCat);
			foreach (GameData.JsonObject.Item dItem in list)
			{
				GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/ItemPopupItem").CreateInst(ItemRows.transform);
				ContTestValuItemPopupItem popupItem = go.GetComponent<ContTestValuItemPopupItem>();
				popupItem.SetItem(dItem);
			}
		}
	}
}
