/*
 * Flags dungeon features that are unlocked but whose village building is not yet marked open, with
 * one target per feature.
 */
using Utilities;

namespace World.Badge
{
    public class ContBadgeManagerDungeon : ContBadgeManager
    {
        public ContBadgeManagerDungeon() : base()
        {
            // 拠点 機能開放
            AddTargetID("c#dgn#open#" + UnlockContentsType.DAILY_Missions.ToDescription());
            AddTargetID("c#dgn#open#" + UnlockContentsType.DAILY_Challenge.ToDescription());
            AddTargetID("c#dgn#open#" + UnlockContentsType.DAILY_World.ToDescription());
            AddTargetID("c#dgn#open#" + UnlockContentsType.ECHO.ToDescription());
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#dgn#open#"))
            {
                // The text after the prefix is the feature's description string and serves as both
                // the building name and the unlock key; each target adds at most one.
                string category = targetID.Substring("c#dgn#open#".Length);
                if (!Contexts.World.IsVillageBuildingOpen(category) && Contexts.World.IsUnlocked(category))
                {
                    ++contNum;
                }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
