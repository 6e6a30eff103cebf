/*
 * Counts hero maps not yet received for the single unit-map-enter badge, adding one per such map
 * to the running total after the base class's share.
 */
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UE = UnityEngine;
using GameEnums;

namespace World.Badge
{
    public class ContBadgeManagerUnitMap : ContBadgeManager
    {
        public ContBadgeManagerUnitMap()
        {
            AddTargetID("c#unitmap#unitmapenter#done");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            // With no unit map on the world context this returns before the switch, so even an
            // unknown target ID is not reported in that case.
            if (Contexts.World.hasWorldUnitMap == false)
                return;
            switch (targetID)
            {
                case "c#unitmap#unitmapenter#done":
                    DetectionUnitMapEnter(ref contNum);
                    break;
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        void DetectionUnitMapEnter(ref int contNum)
        {
            if (Contexts.World.hasWorldUnitMap == false)
                return;
            foreach (UnitMap Map in Contexts.World.worldUnitMap.HeroMapList)
            {
                // Only maps whose receive flag is false add to the count.
                if (Map.receive == false)
                {
                    contNum += 1;
                }
            }
        }
    }

}
