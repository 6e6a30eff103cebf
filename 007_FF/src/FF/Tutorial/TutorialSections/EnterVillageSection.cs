/*
 * Picks NextTutorialSections[1] when the village building named by BuildingID is open, and [0]
 * otherwise, so both entries must exist.
 */
namespace FF.Tutorial.TutorialSections
{
    public class EnterVillageSection : M3TutorialSection
    {
        public string BuildingID;

        protected override TutorialSection GetNextTutorialSection()
        {
            if (_toolkit.GetWorldContext().IsVillageBuildingOpen(BuildingID))   return NextTutorialSections[1];
            else                                                                return NextTutorialSections[0];
        }
    }
}
