/*
 * Creates one row for each gacha menu of every train type. The current region-open and
 * pickup-limit open instances are fetched once at Start. The train type id chooses which setup
 * each row gets, and which of the two instances is passed in.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using System.Collections.Generic;
using FF;
using FF.Res;
using FF.World;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;


namespace UI.ContTest
{
    public class ContTestVillageStation : ContTestWindowBase
    {
        public GameObject GachaMenuRows;

        protected override void Start()
        {
            base.Start();

            // Fetched only here, so rows keep these instances for the window's lifetime.
            ContOpenInst coInstRegion = Contexts.Start.GetGDGachaRegionOpenForNow();
            ContOpenInst coInstPickupLimit = Contexts.Start.GetGDGachaPickupLimitForNow();
            
            List<GachaTrainType> gachaTrainTypes = Contexts.GameData.GetList<GachaTrainType>();
            foreach (GachaTrainType gtt in gachaTrainTypes)
            {
                var menus = gtt.Menus;
                foreach (GachaMenu menu in menus)
                {

                    var menuRow = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/StationGachaMenu")
                        .CreateInst(GachaMenuRows.transform, false)
                        .GetComponent<ContTestVillageStationGachaMenu>();

                    // NORMAL_TRAIN and any unknown id use the normal setup. REGION_TRAIN rows get
                    // the region instance, and PICKUP_TRAIN rows get the pickup-limit instance.
                    switch (gtt.id)
                    {
                        case "NORMAL_TRAIN":
                            menuRow.SetGachaMenu_NORMAL(menu);
                            break;
                        
                        case "REGION_TRAIN":
                            menuRow.SetGachaMenu_REGION(menu, coInstRegion);
                            break;
                        
                        case "PICKUP_TRAIN":
                            menuRow.SetGachaMenu_PICKUP(menu, coInstPickupLimit);
                            break;

                        default:
                            menuRow.SetGachaMenu_NORMAL(menu);
                            break;
                    }
                }
            }
        }
    }
}
