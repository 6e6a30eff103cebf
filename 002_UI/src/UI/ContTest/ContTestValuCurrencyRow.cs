/*
 * A row for one currency. It shows the currency's icon, its enum name with the localized name, its
 * vault amount in an editable field, and one button per fixed add amount. While enabled it listens
 * for vault value changes and re-reads the amount on each notification. Pressing set parses the
 * field as a long and sends it to the world's test setter, showing a toast on success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace UI.ContTest
{
	public partial class ContTestValuCurrencyRow : ContTestValuIconBase, IWorldAnyVaultValueListener
	{
		public Text RowDesc;
		public GameObject ButtonGridPanel;
		public InputField ValueToSet;

		/// <summary>
		/// CRN_MAX means no currency has been assigned, so UpdateValue skips calls from OnEnable
		/// that come before PopulateValues.
		/// </summary>
		private CrnType _crnT = CrnType.CRN_MAX;

		protected void OnEnable()
		{
			// 재화 상태 표시
			UpdateValue();

			Contexts.World.worldListenerUIEntity.AddWorldAnyVaultValueListener(this);
		}

		protected void OnDisable()
		{
			Contexts.World.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this);
		}

		public void PopulateValues(CrnType crnT)
		{
			_crnT = crnT;
			SetValuIcon(FF.Types.Valu.ValuObj.CreateValuCRN(crnT));

			string localizedName = Contexts.Meta.TextService.Get(GameData.JsonObject.Currency.GetNameTextID(crnT));
			RowDesc.text = crnT.ToString() + " (" + localizedName + ")";

			// Removes the buttons from any earlier call, so calling this again does not stack
			// duplicates.
			GameObjectEx.DestroyAllChildren(ButtonGridPanel);

			List<int> counts = new List<int>() { 1, 100, 10000, 100000000 };
			foreach (int amount in counts)
			{
				GameObject buttonGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/CurrencyRowAmountBtn").CreateInst(ButtonGridPanel.transform);
				ContTestButton contButton = buttonGo.AddComponent<ContTestButton>();
				contButton.Params.Strs["crnT"] = crnT.ToString();
				contButton.Params.Ints["amount"] = amount;
				// Each button carries the currency name and its amount (1, 100, 10000 or
				// 100000000) as parameters for the shared click handler.
				contButton.OnClick.AddListener(OnAddCurrencyButtonPressed);
				buttonGo.GetComponentInChildren<Text>().text = Utilities.FFInteger.FormattedStr(amount);
			}

			UpdateValue();
		}

		private void UpdateValue()
		{
			if (_crnT == CrnType.CRN_MAX)
				return;

			ValueToSet.text = Contexts.World.GetVaultCurrency(_crnT).ToString();
		}

		#region BtnEvent

		public void OnSetCurrencyButtonPressed()
		{
			long value;
			// Parsing rejects empty text, decimals, separators such as "1,000", and values outside
			// the long range; each of these gives an error toast.
			if (Int64.TryParse(ValueToSet.text, out value) == false)
			{
				UIOpener.OpenToastMessage(string.Format("Invalid Currency Value: {0}", ValueToSet.text));
				return;
			}

			// Don't Update Look.
			bool bResult = Contexts.World.CallTestSetCurrencyPre(_crnT, value);
			// A false result shows no message.
			if (bResult)
			{
				// Value Changed.
				UIOpener.OpenToastMessage("Value Updated.");
			}
		}

		#endregion // BtnEvent


		#region Listener

		/// <summary>
		/// Any vault change triggers a refresh, even one for another currency; the passed value is
		/// ignored and the amount is re-read.
		/// </summary>
		public void OnWorldAnyVaultValue(WorldEntity entity, FF.Res.VaultCrn value)
		{
			UpdateValue();
		}

		#endregion // Listener
	}
}
