/*
 * Scrolls the village view vertically toward the embassy and then branches on whether the embassy
 * is already open. The village tab and the wait for it to open come from M1FocusBuildingSection.
 */
using UI;
using UI.Village;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public class FocusEmbassyBuildingSection : M1FocusBuildingSection
    {
        protected override void FocusBuilding()
        {
            VillageUI villageUI = GetVillageTab().GetComponent<VillageUI>();
            RectTransform buildings = villageUI.Viewport;
            GameObject content = villageUI.Content;

            RectTransform rectToConver = buildings.GetComponent<RectTransform>();
            Vector3[] corners = new Vector3[4];
            rectToConver.GetWorldCorners(corners);

            RectTransform rectTransformToScale = content.GetComponent<RectTransform>();
            Vector3[] scalableCorners = new Vector3[4];
            rectTransformToScale.GetWorldCorners(scalableCorners);

            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so index 3 is
            // the bottom-right corner. Both corners are mapped into the viewport's local space.
            // Example: viewport corner at local y -500 and content corner at -1500 give 1000.
            Vector2 canvasLocalPosition = (Vector2)buildings.transform.InverseTransformPoint(corners[3]) - (Vector2)buildings.transform.InverseTransformPoint(scalableCorners[3]);

            Vector3 localPosition = content.transform.localPosition;
            // Only y is replaced; x is kept and z is set to 0.
            content.transform.localPosition = new Vector3(localPosition.x, canvasLocalPosition.y, 0);
        }

        /// <summary>
        /// An open embassy leads to the second next section, otherwise the first.
        /// </summary>
        protected override TutorialSection GetNextTutorialSection()
        {
            if (_toolkit.GetWorldContext().IsVillageBuildingOpen(GameEnums.VillageBuildings.embassy.ToString())) return NextTutorialSections[1];
            else                                                                                                 return NextTutorialSections[0];
        }
    }
}
