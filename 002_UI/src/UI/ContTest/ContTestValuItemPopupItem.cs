/*
 * A row for one item. It shows the item's icon, id, name and current count in an editable field,
 * plus one "+count" button per amount. While enabled it listens for inventory count changes and
 * refreshes the field. For vippoint items the field shows the shop VIP point value instead of an
 * inventory count. Pressing set parses the field as an int and sends it to the world's test
 * setter.
 */
using System;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace UI.ContTest
{
	public partial class ContTestValuItemPopupItem : ContTestValuIconBase, IWorldInvenAnyItemCountListener
	{
		/// <summary>
		/// COUNTS_SMALL is used only for PotionHp items; every other category gets COUNTS.
		/// </summary>
		private readonly int[] COUNTS = { 1, 10, 1000 };
		private readonly int[] COUNTS_SMALL = { 1, 10, 100 };

		private GameData.JsonObject.Item _dItem;

		public Text ItemID;
		public Text ItemName;
		public GameObject AddButtons;
		public InputField ValueToSet;

		protected void OnEnable()
		{
			// 재화 상태 표시
			UpdateValue();

			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}

		protected void OnDisable()
		{
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
		}

		public void SetItem(GameData.JsonObject.Item dItem)
		{
			_dItem = dItem;
			ItemID.text = dItem.id;
			ItemName.text = dItem.NameText;
			SetValuIcon(FF.Types.Valu.ValuObj.CreateValuITM(dItem.id));

			foreach (int count in dItem.Category == GameEnums.ItemCategory.PotionHp ? COUNTS_SMALL : COUNTS)
			{
				GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/ItemPopupItemAddBtn").CreateInst(AddButtons.transform);
				ContTestButton contButton = go.AddComponent<ContTestButton>();
				contButton.Params.Ints["count"] = count;
				contButton.OnClick.AddListener(OnItemAddButtonPressed);
				go.GetComponentInChildren<Text>().text = string.Format("+{0}", count);
			}

			UpdateValue();
		}

		private void UpdateValue()
		{
			// _dItem is null until SetItem runs, so this skips calls from OnEnable that come
			// earlier.
			if (_dItem == null)
				return;

			if (_dItem.Category == GameEnums.ItemCategory.vippoint)
			{
				ValueToSet.text = Contexts.World.GetShopVipPoint().ToString();
				return;
			}

			ValueToSet.text = Contexts.World.GetInvenItemCount(_dItem.id).ToString();
		}

		#region BtnEvent

		public void OnSetItemButtonPressed()
		{
			int value;
			// Values above 2147483647, decimals and empty text fail to parse and give an error
			// toast.
			if (Int32.TryParse(ValueToSet.text, out value) == false)
			{
				UIOpener.OpenToastMessage(string.Format("Invalid Item Value: {0}", ValueToSet.text));
				return;
			}

			// Don't Update Look.
			bool bResult = Contexts.World.CallTestSetItemPre(_dItem.id, value);
			if (bResult)
			{
				// Value Changed.
				UIOpener.OpenToastMessage("Value Updated.");
			}
		}

		#endregion // BtnEvent


		#region Listener

		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			// Any item count change refreshes the field, even one for another item; the passed
			// value is ignored and the count is re-read.
			UpdateValue();
		}

		#endregion // Listener
	}
}
