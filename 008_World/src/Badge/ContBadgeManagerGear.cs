
/*
 * Totals newly added cold gear for the gear new marker.
 */
namespace World.Badge
{
    public class ContBadgeManagerGear : ContBadgeManager
    {
        public ContBadgeManagerGear() : base()
        {
            // gear 新バー
            AddTargetID("c#coldgear#new");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            if (targetID == "c#coldgear#new")
            {
                foreach (WorldEntity coldGearE in Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID))
                {
                    if (coldGearE.IsWorldConfNewAdded() && coldGearE.hasWorldArmoryColdGearCount)
                    {
                        // Adds the stored count of each new gear entry, so an entry with count 3
                        // adds 3; entries without a count component add nothing.
                        contNum += coldGearE.worldArmoryColdGearCount.Value;
                    }
                }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
