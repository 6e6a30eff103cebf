/*
 * Fills the window with one subscription row per defined shop subscription. Existing children are
 * detached first, and each new row gets its data through SetupSubscr.
 */
using System.Linq;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestShopSubscr : ContTestWindowBase
    {
        public GameObject InstRows;

        protected override void Start()
        {
            base.Start();

            InstRows.transform.Cast<Transform>().ToList();
            InstRows.transform.DetachChildren();

            foreach (var dShopSubscr in Contexts.GameData.GetList<GameData.JsonObject.ShopSubscr>())
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/SubscrInst")
                    .CreateInst(InstRows.transform);

                var ui = go.GetComponent<ContTestShopSubscrInst>();
                ui.SetupSubscr(dShopSubscr);
            }
        }
    }
}
