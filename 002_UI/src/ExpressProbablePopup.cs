/*
 * Lists every item the ITEM_EXPRESS gacha can give, using the first GachaRun whose menuID matches
 * that menu. Each item's shown chance is its group's rate times its own rate within the group. All
 * groups are flattened into one list of rows under Contents.
 */
using System.Linq;
using UnityEngine;
using Utilities;
using GameEnums;
using UI;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Icons;
using UI.Inventory;
using Meta;

public class ExpressProbablePopup : T2MenuUI
{
    public Transform Contents;
	PrefabAsset ExpressRow { get { return Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagestation", "ExpressProbablePopupRow"); } }
    #region Input

    public override void OnAndroidBackButton()
    {
        Close();
    }
    #endregion

    public void Initialize()
    {
        var menu1 = Contexts.GameData.Get<GachaMenu>("ITEM_EXPRESS");
        var runs = Contexts.GameData.GetList<GachaRun>();
        var rg = runs.FirstOrDefault((run) =>
        {
            return run.menuID == menu1.id;
        });
        foreach (var chanceGroup in rg.gcObj_chanceGroups) {
            foreach (var chance in chanceGroup.values)
            {
                var expressRow = ExpressRow.CreateInst(Contents, false).GetComponent<ExpressProbablePopupRow>();
                // Example: a group rate of 0.2 and an item rate of 0.5 give 0.2 × 100 × 0.5 = 10,
                // shown as "10%".
                expressRow.Initialize(chance.id, chanceGroup.rate * 100 * chance.rate);
            }
        }
    }
}
