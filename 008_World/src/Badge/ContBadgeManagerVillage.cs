/*
 * Registers one open badge per VillageBuildings name and counts 1 for a building that is not open
 * yet but can be opened.
 */
using System;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UE = UnityEngine;

namespace World.Badge
{
    public class ContBadgeManagerVillage : ContBadgeManager
    {
        public ContBadgeManagerVillage()
        {
            foreach(var name in Enum.GetNames(typeof(GameEnums.VillageBuildings)))
            {
                AddTargetID("c#village#open#" + name);
            }
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            if(targetID.StartsWith("c#village#open#"))
            {
                // The building ID is the text after the prefix, e.g. c#village#open#hall gives
                // hall; an open building, or one that is not openable, adds nothing.
                string VillageBuildingID = targetID.Substring("c#village#open#".Length);
                if(Contexts.World.IsVillageBuildingOpen(VillageBuildingID) == false && Contexts.World.IsVillageBuildingOpenable(VillageBuildingID) == true)
                {
                    contNum += 1;
                }
            }
            else
            {
                HandleTargetIDMissingError(targetID);
            }
        }
    }
}
