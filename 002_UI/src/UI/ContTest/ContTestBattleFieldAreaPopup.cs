/*
 * Popup that shows a single field-area row: it clears any previous rows, instantiates the
 * field-area prefab under AreaRows and hands the area data to that row's InitFieldArea.
 */
using static FF.GameInst;
using GameData.JsonObject;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestBattleFieldAreaPopup : ContTestWindowBase
    {
        public GameObject AreaRows;

        public void InitFieldArea(GameData.JsonObject.FieldArea dFieldArea)
        {
            AreaRows.DestroyAllChildren();
            var FieldAreaInst = Contexts.Meta.AssetService
                .LoadAssetPrefab("ui_conttest", "Battle/FieldArea")
                .CreateInst(AreaRows.transform)
                .GetComponent<ContTestBattleFieldArea>();
            FieldAreaInst.InitFieldArea(dFieldArea);
        }
    }
}
