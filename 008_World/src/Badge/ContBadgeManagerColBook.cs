/*
 * Counts collection-book units that have been obtained but whose unlock reward has not been
 * collected, and only after village_library_open is unlocked.
 */
using GameData;
using GameData.JsonObject;

namespace World.Badge
{
    public class ContBadgeManagerColBook : ContBadgeManager
    {
        public ContBadgeManagerColBook() : base()
        {
            // 收集图书 新解锁提示
            AddTargetID("c#colbook#unitopen#reward");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            if (targetID == "c#colbook#unitopen#reward")
            {
                if (Contexts.World.IsUnlocked("village_library_open"))
                    foreach (var item in Contexts.GameData.GetList<UnitTree>())
                    {
                        var info = Contexts.World.GetHeroStatsUnitEntity(item.unitID).worldHeroStatsUnitValues.Value;
                        // A unit qualifies when its get value is nonzero and its ID is absent from
                        // the collected-reward set.
                        if (info.@get != 0 && !Contexts.World.worldColBookUnitOpenReward.UnitIDs.Contains(item.unitID))
                            ++contNum;
                    }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
