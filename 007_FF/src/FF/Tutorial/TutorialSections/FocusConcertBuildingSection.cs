using UI.Village;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    /// <summary>
    /// This section will focus the concert building in village tab.
    /// </summary>
    public class FocusConcertBuildingSection : M1FocusBuildingSection
    {
        protected override void FocusBuilding()
        {
            // Find tab object to focus specific area
            var village = GetVillageTab().GetComponent<VillageUI>();
            // Aligns the bottom right corners of the viewport and the content so the concert
            // building comes into view.
            var target = village.Viewport;
            var content = village.Content;
            
            // Get corner of target object
            var targetRect = target.GetComponent<RectTransform>();
            var targetCorners = new Vector3[4];
            targetRect.GetWorldCorners(targetCorners);
            
            // Get corner of parent object of target object
            var contentRect = content.GetComponent<RectTransform>();
            var contentCorners = new Vector3[4];
            contentRect.GetWorldCorners(contentCorners);			
            
            // Calculate y position of parent object which bottom right of target object is same with bottom right of parent object
            var scrollPos = (Vector2) target.transform.InverseTransformPoint(targetCorners[3]) - (Vector2) target.transform.InverseTransformPoint(contentCorners[3]);
            
            // Located parent object to focusing bottom right of target object
            var pos = content.transform.localPosition;
            // Only y moves; x and z are replaced with the current x and 0.
            content.transform.localPosition = new Vector3(pos.x, scrollPos.y);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Needs at least two next sections: index 1 if the concert building is open, index 0
            // otherwise.
            if(_toolkit.GetWorldContext().IsVillageBuildingOpen(nameof(GameEnums.VillageBuildings.concert)))
            {
                return NextTutorialSections[1];
            }
            else
            {
                return NextTutorialSections[0];
            }
        }
    }
}
