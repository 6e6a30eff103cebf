/*
 * Creates one button per Region enum value, labeled with the region's name. Pressing a button
 * opens the relic region window and passes the region, parsed back from the stored name, to
 * SetRegion.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace UI.ContTest
{
	public class ContTestValuRelic : ContTestWindowBase
	{
		public GameObject RegionRows;

		protected override void Start()
		{
			base.Start();

			// Enum.GetValues returns every defined value, so a newly added region gets a button
			// with no change here.
			foreach (GameEnums.Region region in Enum.GetValues(typeof(GameEnums.Region)))
			{
				GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/RelicRegionButton").CreateInst(RegionRows.transform);
				ContTestButton contButton = go.AddComponent<ContTestButton>();
				contButton.Params.Strs["region"] = region.ToString();
				contButton.OnClick.AddListener(OnRelicRegionButtonPressed);
				go.GetComponentInChildren<Text>().text = region.ToString();
			}
		}

		private void OnRelicRegionButtonPressed(ContTestButtonParams prms)
		{
			UIOpener.OpenContTestUI("Valu/RelicRegion", (go) =>
			{
				go.GetComponent<ContTestValuRelicRegion>().SetRegion((GameEnums.Region)Enum.Parse(typeof(GameEnums.Region), prms.Strs["region"]));
			});
		}
	}
}
