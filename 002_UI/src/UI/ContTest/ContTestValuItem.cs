/*
 * Builds one button per item category, taken from a fixed list. Pressing a button opens the item
 * popup and tells it which category to list. The category travels as its enum name and is parsed
 * back inside the open callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace UI.ContTest
{
	public class ContTestValuItem : ContTestWindowBase
	{
		public GameObject ItemCatRows;

		/// <summary>
		/// Only these categories get buttons, and the buttons are created under ItemCatRows in this
		/// order.
		/// </summary>
		readonly GameEnums.ItemCategory[] ITEM_CATS = {
			GameEnums.ItemCategory.RawMaterial,
			GameEnums.ItemCategory.material,
			GameEnums.ItemCategory.GearEnh,
			GameEnums.ItemCategory.FoodMaterial,
			GameEnums.ItemCategory.FoodPart,
			GameEnums.ItemCategory.FoodBam,
			GameEnums.ItemCategory.FoodBan,
			GameEnums.ItemCategory.FoodPro,
			GameEnums.ItemCategory.FoodCha,
			GameEnums.ItemCategory.FoodSoup,
			GameEnums.ItemCategory.Freebie,
			GameEnums.ItemCategory.PotionHp,
			GameEnums.ItemCategory.SweepMedal,
			GameEnums.ItemCategory.vippoint,
			GameEnums.ItemCategory.HeartPiece,
			GameEnums.ItemCategory.GearTuning,
		};

		protected override void Start()
		{
			base.Start();

			foreach (GameEnums.ItemCategory itemCat in ITEM_CATS)
			{
				GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/ItemCatButton").CreateInst(ItemCatRows.transform);
				ContTestButton contButton = go.AddComponent<ContTestButton>();
				contButton.Params.Strs["itemCat"] = itemCat.ToString();
				contButton.OnClick.AddListener(OnItemCategoryButtonPressed);
				go.GetComponentInChildren<Text>().text = itemCat.ToString();
			}
		}

		private void OnItemCategoryButtonPressed(ContTestButtonParams prms)
		{
			UIOpener.OpenContTestUI("Valu/ItemPopup", (go) =>
			{
				// Enum.Parse reverses the itemCat.ToString() stored in Start.
				go.GetComponent<ContTestValuItemPopup>().SetCategory((GameEnums.ItemCategory)Enum.Parse(typeof(GameEnums.ItemCategory), prms.Strs["itemCat"]));
			});
		}
	}
}
