/*
 * Ready once the base checks pass and concert_open is unlocked. Playable only while the player
 * holds no relic in any part of any region.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut024TutorialPlayer : M3TutorialPlayer
    {
        public Tut024TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("concert_open");
        }

        public override bool IsPlayable()
        {
            var regions = System.Enum.GetValues(typeof(GameEnums.Region));
            var relicParts = System.Enum.GetValues(typeof(GameEnums.RelicPart));

            // Every region and relic-part pair is checked, and the first relic found returns
            // false, so a single relic anywhere blocks the tutorial.
            foreach (GameEnums.Region region in regions)
            {
                foreach (GameEnums.RelicPart relicPart in relicParts)
                {
                    var userRelic = Contexts.World.GetUserRelicIn(region, relicPart);
                    if (userRelic != null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
