using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UE = UnityEngine;
using GameEnums;

namespace World.Badge
{
    /// <summary>
    /// Counts unit badges. Each case adds to contNum after the base class has had its turn, so a
    /// caller's starting value is kept and added to.
    /// </summary>
    public class ContBadgeManagerUnit : ContBadgeManager
    {
        public ContBadgeManagerUnit()
        {
            AddTargetID("c#unit#list#new");
            AddTargetID("c#unit#list#better_gear_avail");
            AddTargetID("c#unit#list#ascend_avail");
            AddTargetID("c#unit#list#ascend_avail#early");
            AddTargetID("c#unit#list#ascend_avail#fix");
            AddTargetID("c#unit#list#ascend_avail#not_fix");
            AddTargetID("c#unit#list#uppsvsk#lvup_avail");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            // The base call runs first on every target, so each case only adds on top of what it
            // leaves in contNum.
            base.CalcContNum(targetID, ref contNum);

            WorldEntity[] list;
            switch(targetID)
            {
            case "c#unit#list#new":

                list = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for(int i = 0; i < list.Length; i++)
                {
                    WorldEntity wEnt = list[i];

                    // Counts any unit entity flagged as newly added, owned or not.
                    if (wEnt.hasWorldConfNewAdded && wEnt.worldConfNewAdded.Value == true)
                        contNum += 1;
                }
                break;

            case "c#unit#list#better_gear_avail":

                list = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for(int i = 0; i < list.Length; i++)
                {
                    WorldEntity wEnt = list[i];

                    // Only owned units past LockOpen count. A unit with a better piece in more
                    // than one gear slot still adds just 1.
                    if(wEnt.isWorldUserOwned == true && (WorldUnitFollowLevel)wEnt.worldUnitFollowLevel.Value > WorldUnitFollowLevel.LockOpen)
                    {
                        if(wEnt.worldUnitGearPartGABetterAvail.Value == true||
                            wEnt.worldUnitGearPartGBBetterAvail.Value == true||
                            wEnt.worldUnitGearPartGCBetterAvail.Value == true)
                            contNum += 1;
                    }
                }
                break;

            case "c#unit#list#ascend_avail":

                // No unit counts as ascend-ready until the TotemPole building is open.
                if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.hall.ToString()) == false)
                    break;
                list = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for (int i = 0; i < list.Length; i++)
                {
                    WorldEntity wEnt = list[i];

                    // Entries still marked Dirty are skipped, so a unit whose ascend state is
                    // waiting for a recount is left out of the total.
                    if (wEnt.hasWorldUnitAscendAvail && !wEnt.worldUnitAscendAvail.Dirty && wEnt.worldUnitAscendAvail.Avail)
                        contNum += 1;
                }

                break;

            case "c#unit#list#ascend_avail#fix":

                contNum += GetAscendAvailUnitContNum(true);

                break;

            case "c#unit#list#ascend_avail#not_fix":

                contNum += GetAscendAvailUnitContNum(false);

                break;

            // The early badge only shows while Ballroom is open and play#unit#ascend is below 5.
            // At a value of 5 or more it stays at zero.
            case "c#unit#list#ascend_avail#early":

                if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.hall.ToString()) == false ||
                    Contexts.World.GetWSInt("play#unit#ascend") >= 5)
                    break;
                list = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for (int i = 0; i < list.Length; i++)
                {
                    WorldEntity wEnt = list[i];

                    if (wEnt.hasWorldUnitAscendAvail && !wEnt.worldUnitAscendAvail.Dirty && wEnt.worldUnitAscendAvail.Avail)
                        contNum += 1;
                }

                break;

            case "c#unit#list#uppsvsk#lvup_avail":

                list = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for(int i = 0; i < list.Length; i++)
                {
                    WorldEntity wEnt = list[i];

                    if(wEnt.hasWorldUnitUpperPassiveSkillLevelUpAvail && wEnt.worldUnitUpperPassiveSkillLevelUpAvail.Value == true)
                    {
                        contNum += 1;
                    }
                }
            
                break;

            default:
                // Any target ID without a case goes to the base error handler, and contNum is left
                // unchanged here.
                HandleTargetIDMissingError(targetID);
                break;
            }
        }


        //  c#unit#list#ascend_avail#fix
        //  c#unit#list#ascend_avail#not_fix
        int GetAscendAvailUnitContNum(bool isFixMat)
        {
            // Returns the number of ascend-ready units whose first material filter has a CondUnit
            // (isFixMat true) or has none (false). Gives 0 while Ballroom is closed.
            int contNum = 0;
            if(Contexts.World.IsVillageBuildingOpen(VillageBuildings.hall.ToString()) == true)
            {
                var wEnts = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
                for(int i = 0; i < wEnts.Length; i++)
                {
                    WorldEntity wEnt = wEnts[i];

                    if(wEnt.hasWorldUnitAscendAvail && !wEnt.worldUnitAscendAvail.Dirty && wEnt.worldUnitAscendAvail.Avail)
                    {
                        // Units without a GD unit, or whose GD unit is not a Unit, are skipped and
                        // never counted.
                        Unit uniqueUnit = wEnt.hasWorldGDUnit ? wEnt.worldGDUnit.GDUnit as Unit : null;
                        if(uniqueUnit != null)
                        {
                            UnitAscend ascend = Contexts.GameData.Get<UnitAscend>(uniqueUnit.id);
                            // A unit with an empty MatUnitFilters list matches neither fix nor
                            // not_fix, so it counts toward neither badge.
                            bool isMatch = ascend.MatUnitFilters.Count > 0 &&
                                (isFixMat ? ascend.MatUnitFilters[0].CondUnit != null : ascend.MatUnitFilters[0].CondUnit == null);

                            if(isMatch)
                            {
                                contNum += 1;
                            }
                        }
                    }
                }
            }
            return contNum;
        }
    }
}
