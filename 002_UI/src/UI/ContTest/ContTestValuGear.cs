/*
 * Adds one row for every pair of specialty and gear part, skipping the Extra specialty. Each row
 * then lists the gear names for its pair.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestValuGear : ContTestWindowBase
	{
		public GameObject GearSpePartRows;

		protected override void Start()
		{
			base.Start();
			foreach (GameEnums.Specialty spe in Enum.GetValues(typeof(GameEnums.Specialty)))
			{
				if (spe == GameEnums.Specialty.Extra)
					continue;
				foreach (GameEnums.GearPart part in Enum.GetValues(typeof(GameEnums.GearPart)))
				{
					GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/GearSpePartRow").CreateInst(GearSpePartRows.transform);
					ContTestValuGearSpePartRow row = go.GetComponent<ContTestValuGearSpePartRow>();
					row.PopulateGearNames(spe, part);
				}
			}
		}
	}
}
