/*
 * Ready behind the base checks and the station_friend_gatch unlock. Playable while its one-time
 * reward is untaken, or after that while the player can pay for one more run.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System.Linq;

    public class Tut021TutorialPlayer : M3TutorialPlayer
    {
        public Tut021TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsPlayable()
        {
            if (!Contexts.World.IsOneTimeRewardTaken("TUTO_GIVE_FRIEND_GACHA_TICKET"))
            {
                return true;
            }

            // Takes the single-run entry of the first menu of the FREE_TRAIN gacha type, prices it
            // at the current cost number and checks the player holds that cost.
            var gachaTrainType = _toolkit.GetGameDataService().GetList<GameData.JsonObject.GachaTrainType>().Where(item => item.id == "FREE_TRAIN").FirstOrDefault();
            var gachaRun = gachaTrainType.Menus.FirstOrDefault().RunOne;
            var currentCostNo = _toolkit.GetWorldContext().GetCurrentCostNoForGacha(gachaRun);
            var costPrice = gachaRun.GetCostValu(currentCostNo);
            return _toolkit.GetWorldContext().HasConsumable(costPrice);
        }

        public override bool IsReady()
        {
            if (!base.IsReady())
            {
                return false;
            }

            if (!_toolkit.GetWorldContext().IsUnlocked("station_friend_gatch"))
            {
                return false;
            }

            return true;
        }
    }

}
