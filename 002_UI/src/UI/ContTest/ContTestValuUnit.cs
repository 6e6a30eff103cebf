/*
 * Shows the units of one family. SetFamily looks the family up by id and adds one UnitFamRow under
 * FamilyRows, and that row builds the add buttons.
 */
using FF.Res;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestValuUnit : ContTestWindowBase
    {
        public GameObject FamilyRows;

        /// <summary>
        /// Each call adds another row and removes none.
        /// </summary>
        public void SetFamily(string familyID)
        {
            GameData.JsonObject.UnitFamily dFamily = Contexts.GameData.Get<GameData.JsonObject.UnitFamily>(familyID);

            GameObject famRowGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/UnitFamRow")
                .CreateInst(FamilyRows.transform, false);
            ContTestValuUnitFamRow famRow = famRowGo.GetComponent<ContTestValuUnitFamRow>();
            famRow.SetupFamily(dFamily);
        }
    }
}
