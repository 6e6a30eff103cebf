/*
 * Ready when any region's embassy has reached level 10 and the embassy window is visible without
 * its developed popup on top. Always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using UI;

    public class Tut031TutorialPlayer : M1TutorialPlayer
    {
        public Tut031TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!IsRequiredEmbassyLevelExist())
            {
                return false;
            }

            if (!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<Embassy>())
            {
                return false;
            }

            if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<EmbassyDevelopedPopup>())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scans every region and returns true at the first embassy entity of level 10 or more.
        /// Regions with no entity are skipped, so if none qualifies it returns false.
        /// </summary>
        private bool IsRequiredEmbassyLevelExist()
        {
            var regions = System.Enum.GetValues(typeof(GameEnums.Region));
            foreach (GameEnums.Region region in regions)
            {
                var embassyRegionEntity = Contexts.World.GetEmbassyRegionEntity(region);
                if (embassyRegionEntity != null && embassyRegionEntity.worldEmbassyRegionGrowth.Level >= 10)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
