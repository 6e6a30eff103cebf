/*
 * Counts item-cost summons available at the station, both per train type and in total.
 */
using System;
using GameEnums;

namespace World.Badge
{
    public class ContBadgeManagerGacha : ContBadgeManager
    {
        public ContBadgeManagerGacha() : base()
        {
            // ガチャの無料召喚可能
            foreach (ETrainType traintype in Enum.GetValues(typeof(ETrainType)))
            {
                // Event train types get no target. item_avail_any is added on every pass, but the
                // HashSet keeps one copy.
                if (traintype != ETrainType.Event)
                {
                    AddTargetID($"c#gacha#item_avail#{traintype}");
                    AddTargetID("c#gacha#item_avail_any");
                }
            }
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#gacha#item_avail#"))
            {
                string trainType = targetID.Substring("c#gacha#item_avail#".Length);
                // A suffix that is not an ETrainType name throws FFException instead of being
                // ignored.
                if (!Enum.TryParse(trainType, out ETrainType trainTypeE))
                    throw new FFException("cannot parse " + trainType + " to ETrainType");
                // The unlock check uses the raw suffix string while the count uses the parsed
                // enum, and the count is cast to int.
                if (Contexts.World.IsUnlockTrain(trainType))
                {
                    contNum += (int)Contexts.World.GetGachaAvailCountByItemCost(trainTypeE);
                }
            }
            else if (targetID == "c#gacha#item_avail_any")
            {
                // The total count requires the station building to be open.
                if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.station.ToString()))
                {
                    contNum += (int)Contexts.World.GetGachaAvailCountByItemCost();
                }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
