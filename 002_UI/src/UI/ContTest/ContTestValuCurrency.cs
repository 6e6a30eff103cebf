/*
 * Creates one currency row for each Currency data entry whose type string parses as a CrnType,
 * skipping the rest. The parsed type is handed to the row, which fills itself in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestValuCurrency : ContTestWindowBase
	{
		public GameObject CurrencyRows;

		protected override void Start()
		{
			base.Start();

			var list = Contexts.GameData.GetList<GameData.JsonObject.Currency>();

			foreach (GameData.JsonObject.Currency jsonCrn in list)
			{
				CrnType crnT;
				if (Enum.TryParse(jsonCrn.type, out crnT))
				{
					GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/CurrencyRow").CreateInst(CurrencyRows.transform);
					ContTestValuCurrencyRow currencyRow = go.GetComponent<ContTestValuCurrencyRow>();
					currencyRow.PopulateValues(crnT);
				}
			}
		}
	}
}
