
/*
 * Counts relics flagged as newly added, for the gallery list's new marker.
 */
namespace World.Badge
{
    public class ContBadgeManagerGallery : ContBadgeManager
    {
        public ContBadgeManagerGallery() : base()
        {
            // 遺物 新バー
            AddTargetID("c#gallery#list#new");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            if (targetID == "c#gallery#list#new")
            {
                foreach (var relicE in Contexts.World.GetGroup(WorldMatcher.WorldRelicGuid))
                {
                    // Relics without the new-added component are not counted.
                    if (relicE.hasWorldConfNewAdded && relicE.worldConfNewAdded.Value == true)
                    {
                        ++contNum;
                    }
                }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
